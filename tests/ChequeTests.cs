/*
 * Tests that drive the cheque pages through Site sessions: each test signs in as a user, moves
 * between pages with PostEvent or Get, sends fields through Post, and checks label text, input
 * values or the raw HTML. The shared helper Menu opens a page from the cheque user's start page,
 * and Post supplies every form post. Several tests change seeded rows by delivering, cancelling,
 * renaming, numbering or printing cheques, so the tokens and cheque numbers each test picks matter
 * to the others.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The cheque section (u7, u43007) and the counter's cheque issue (u1), on the passed bills of db/seed/43-cheque.sql.
    public class ChequeTests
    {
        /// <summary>
        /// Forwards to PostForm with the fixed name ibtnchqGo added, so the tests in this class
        /// post without repeating it. target is the control raising the postback, or null when a
        /// button is clicked. pairs alternate field name and value.
        /// </summary>
        static void Post(Site site, string target, string button, params string[] pairs)
        {
            PostForm(site, target, button, "ibtnchqGo", pairs);
        }

        // The cheque user's menu item.
        static Site Menu(string link)
        {
            // Signing in must land on the cheque entry page before the menu link is posted;
            // otherwise the test fails here rather than on the target page.
            Site site = Site.As("u7");
            Site.AssertAt(site, "/Cheque/chequeentry.aspx");
            site.PostEvent(link, "");
            return site;
        }

        // A passed bill split into two individual cheques whose total is the bill amount.
        [Fact]
        public void ChequeEntry_SplitsAPassedBillIntoIndividualCheques()
        {
            Site site = Site.As("u7");
            // The bill amount 90000 checked next must equal the sum of the two amounts below:
            // 50000 + 40000.
            Post(site, "txtTokenNo", null, "txtTokenNo", "43002");
            Assert.Equal("90000", ValueOf(site, "txtBillAmount"));
            Post(site, "RadioButtonList1", null, "RadioButtonList1", "I");
            string[] names = { "R. Kumar", "S. Devi" }, amounts = { "50000", "40000" };
            for (int i = 1; i <= 2; i++)
            {
                // Each pass first adds a row to the individual grid, then fills and confirms it.
                // The radio choice and cheque count are sent again with every post.
                Post(site, "lbtnEmpFamAdd", null, "RadioButtonList1", "I", "txtNoofCheques", "2");
                // Row i's controls are named dgrdIndList$ctl0i$, so i = 1 gives
                // dgrdIndList$ctl01$. The fixed "ctl0" prefix only fits rows 1 to 9.
                string row = "dgrdIndList$ctl0" + i + "$";
                // The row's ctl02 control is the postback target that commits the row. ctl00
                // carries the payee name and ctl01 the amount.
                Post(site, row + "ctl02", null, "RadioButtonList1", "I", "txtNoofCheques", "2",
                    row + "txtSlNo", i.ToString(), row + "ctl00", names[i - 1], row + "ctl01", amounts[i - 1]);
                Assert.Equal("Individual:" + i + "." + names[i - 1] + " added successfully.", site.TextOf("lblMessage"));
            }
            // Saving runs only after both rows are added, so the cheque total tallies with the
            // bill.
            Post(site, null, "btnSave", "RadioButtonList1", "I", "txtNoofCheques", "2");
            Assert.Equal("Cheque Details Saved Successfully", site.TextOf("lblMessage"));
        }

        /// <summary>
        /// A bill with no input recorded yet (token 43005) is stopped at the token lookup, before
        /// any cheque fields are used.
        /// </summary>
        [Fact]
        public void ChequeEntry_BillWithoutInput_AsksForInputFirst()
        {
            Site site = Site.As("u7");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43005");
            Assert.Equal("Feed Input First & Try again...", site.TextOf("lblMessage"));
        }

        // The waiting cheques get serial numbers from the leaves given.
        [Fact]
        public void ChequeDataGenerate_NumbersTheWaitingCheques()
        {
            Site site = Menu("lbtnChequePrepare");
            // Some cheques must be waiting before the run, or the drop to 0 below would prove
            // nothing.
            Assert.NotEqual("0", site.TextOf("lblNcheques"));
            // The range 600001 to 600050 gives 50 leaves, enough for every waiting cheque, so none
            // are left over.
            Post(site, null, "BtnGenerate", "txtChqalphano", "AB", "txtChequeStartNo", "600001", "txtChequeEndNo", "600050");
            Assert.Equal("Cheque Numbers Generated", site.TextOf("lblMessage"));
            Assert.Equal("0", site.TextOf("lblNcheques"));
        }

        // The leaves given number that many waiting cheques, ending on the last leaf; the rest wait for the next range.
        [Fact]
        public void ChequeDataGenerate_NumbersNoFurtherThanTheLastLeaf()
        {
            Site site = Site.As("u43107");
            site.PostEvent("lbtnChequePrepare", "");
            // Seven cheques wait. The first range of five leaves, 700101 to 700105, numbers five
            // of them and leaves 2 waiting.
            Assert.Equal("7", site.TextOf("lblNcheques"));
            Post(site, null, "BtnGenerate", "txtChqalphano", "AB", "txtChequeStartNo", "700101", "txtChequeEndNo", "700105");
            Assert.Equal("2", site.TextOf("lblNcheques"));
            // The next five leaves, 700106 to 700110, cover the remaining 2. Leaves 700108 to
            // 700110 are left unassigned.
            Post(site, null, "BtnGenerate", "txtChqalphano", "AB", "txtChequeStartNo", "700106", "txtChequeEndNo", "700110");
            Assert.Equal("0", site.TextOf("lblNcheques"));
            site.PostEvent("lblBillStatus", "");
            // Tokens 43103 to 43105 take the last leaf of the first range (700105) and the first
            // two leaves of the second (700106, 700107).
            string[] tokens = { "43103", "43104", "43105" }, numbers = { "700105", "700106", "700107" };
            for (int i = 0; i < 3; i++)
            {
                // radbillStatusby 1 is the by-token query used here, as in
                // BillStatus_ByToken_ShowsTheCheques.
                Post(site, null, "btnSubmitbyToken", "radbillStatusby", "1", "txtQueryTokenNo", tokens[i]);
                Assert.Equal(numbers[i], ValueOf(site, "txtchequeno"));
            }
        }

        // The numbered cheques are laid out with payee and amount in words, once; the menu's other print pages open.
        [Fact]
        public void ChequePrinting_PrintsEachNumberedChequeOnce()
        {
            Site site = Menu("LnkPaoCheckSBI");
            Post(site, null, "btnGenerate");
            Assert.Equal("Cheques are Generated Successfully", site.TextOf("lblMessage"));
            string text = site.TextOf("lblChequetext");
            Assert.Contains("M. Anand", text);
            Assert.Contains("Twelve Thousand Five Hundred", text);
            Assert.Contains("12500/-", text);
            // 17,77,77,777 is written in crore and lakh grouping. The two spaces before "Only" are
            // matched exactly.
            Assert.Contains("Seventeen crore Seventy Seven Lakh Seventy Seven Thousand Seven Hundred Seventy Seven  Only", text);
            site.PostEvent("LnkPaoSouthSBI", "");
            // The first print has already taken the numbered cheques, so this page finds none.
            Post(site, null, "btnGenerate");
            Assert.Equal("There are no Cheques to print...", site.TextOf("lblMessage"));
            site.PostEvent("lnkpaochequeprt", "");
            Site.AssertAt(site, "/Cheque/Paochequeprinting1.aspx");
            // The same holds on the third print page, reached through its menu link.
            Post(site, null, "btnGenerate");
            Assert.Equal("There are no Cheques to print...", site.TextOf("lblMessage"));
        }

        // The new PAO printing from the menu lays out the numbered cheque with payee and amount in words, once.
        [Fact]
        public void PaoChequePrintingNew_PrintsTheNumberedCheques()
        {
            Site site = Site.As("u43207");
            site.PostEvent("lnkpaochequenew", "");
            Site.AssertAt(site, "/Cheque/Paochequeprinting.aspx");
            Post(site, null, "btnGenerate");
            Assert.Equal("Cheques are Generated Successfully", site.TextOf("lblMessage"));
            Assert.Contains("N. Priya", site.TextOf("lblChequetext"));
            Assert.Contains("Four Thousand Three Hundred Twenty One", site.TextOf("lblChequetext"));
            // Printing a second time finds nothing, which shows each cheque is laid out only once.
            Post(site, null, "btnGenerate");
            Assert.Equal("There are no Cheques to print...", site.TextOf("lblMessage"));
        }

        // A printed, undelivered cheque is cancelled; a delivered one is refused.
        [Fact]
        public void ChequeCancellation_CancelsUndeliveredChequesOnly()
        {
            Site site = Menu("lbtnChequeCancel");
            // A range whose from and to numbers are equal cancels a single cheque. Cheque 430220
            // was delivered, so the refusal is read from the raw HTML. The \" in the literal
            // matches a double quote in that message.
            Post(site, null, "btnCancel", "txtChequeNo", "430220", "txtChequeToNo", "430220");
            Assert.Contains("Cheques have been issued, You can\"t Cancel the Cheque(s)", site.Html);
            // Cheque 430210 is printed but not delivered, so it is cancelled.
            Post(site, null, "btnCancel", "txtChequeNo", "430210", "txtChequeToNo", "430210");
            Assert.Equal("Cheques Cancelled", site.TextOf("lblMessage"));
        }

        // The payee name of a cheque is looked up and replaced.
        [Fact]
        public void ChequeNameAlter_ReplacesThePayee()
        {
            Site site = Menu("lnlalterchqname");
            Post(site, null, "ibtnchqGo", "txtChequeNo", "430201");
            Assert.Equal("A. Raman", ValueOf(site, "txtOChequename"));
            Post(site, null, "btnupdate", "txtChequeNo", "430201", "txtNChequename", "A. Ramanathan");
            Assert.Contains("Name has been updated", site.Html);
            // A fresh lookup after the update shows the stored name, not a value left over in the
            // form.
            Post(site, null, "ibtnchqGo", "txtChequeNo", "430201");
            Assert.Equal("A. Ramanathan", ValueOf(site, "txtOChequename"));
            // An unknown number is reported in the page HTML rather than in a label.
            Post(site, null, "ibtnchqGo", "txtChequeNo", "999999");
            Assert.Contains("Verify the Cheque number", site.Html);
        }

        // A printed cheque is found by number and year and revalidated with a reason.
        [Fact]
        public void ChequeRevalidation_RevalidatesAPrintedCheque()
        {
            Site site = Menu("ChequeRevalidation");
            Post(site, null, "btnViewDetails", "txtChequeNo", "430202", "drpChequeYear", "2026");
            Assert.Equal("B. Latha", ValueOf(site, "txtToWhom"));
            Assert.Equal("20000", ValueOf(site, "txtChequeAmount"));
            // hdfConfirm set to 1 is posted with the reason, as it is in the realisation test.
            Post(site, null, "btnChequeRevalidate", "txtChequeNo", "430202", "txtReason", "Time barred", "hdfConfirm", "1");
            Assert.Contains("Cheque Revalidated Successfully.", site.Html);
            Post(site, null, "btnViewDetails", "txtChequeNo", "430299", "drpChequeYear", "2026");
            Assert.Equal("Cheque Not Found", site.TextOf("lblMessage"));
        }

        // A delivered cheque gets its realisation date.
        [Fact]
        public void ChequeRealisation_RecordsTheRealisedDate()
        {
            Site site = Menu("ChequeRealisation");
            Post(site, null, "btnViewDetails", "txtChequeNo", "430220", "drpChequeYear", "2026");
            // The delivery date is shown as dd-MMM-yyyy, while the realisation date below is
            // posted as dd/MM/yyyy.
            Assert.Equal("18-Nov-2026", ValueOf(site, "txtChequeDyDate"));
            // The realisation page uses the same button name, btnChequeRevalidate. An empty date
            // is refused before anything is stored.
            Post(site, null, "btnChequeRevalidate", "txtChequeNo", "430220", "txtDate", "", "hdfConfirm", "1");
            Assert.Equal("Please fill all Fields", site.TextOf("lblMessage"));
            Post(site, null, "btnChequeRevalidate", "txtChequeNo", "430220", "txtDate", "20/11/2026", "hdfConfirm", "1");
            Assert.Contains("Cheque Realised Successfully.", site.Html);
        }

        // The counter delivers a printed cheque by token; the token then has nothing left to issue.
        [Fact]
        public void ChequeIssue_DeliversTheChequesOfAToken()
        {
            Site site = Site.As("u1");
            site.PostEvent("lnkChequeissue", "");
            Site.AssertAt(site, "/Cheque/ChequeIssue.aspx");
            // Choosing the token fills the cheque list. Choosing cheque 430230 then fills its
            // amount, 33000.
            Post(site, "txtTokenNo", null, "txtTokenNo", "43023");
            Post(site, "drpcqNumber", null, "drpcqNumber", "430230");
            Assert.Equal("33000", ValueOf(site, "txtcqamt"));
            // Adding puts the cheque and its receiver into the dgrdDetails grid. Saving delivers
            // only the rows added there.
            Post(site, "addChequedetails", null, "drpcqNumber", "430230", "txtCqDeliveredTo", "V. Office Assistant");
            Assert.Contains("V. Office Assistant", site.TextOf("dgrdDetails"));
            Post(site, null, "btnSave", "drpcqNumber", "430230", "txtCqDeliveredTo", "V. Office Assistant");
            Assert.Contains("Cheque Delivered. Included for Input", site.Html);
            // A fresh Get discards the page state, so the repeated token lookup reads what was
            // stored.
            site.Get("/Cheque/ChequeIssue.aspx");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43023");
            Assert.Contains("Cheque Already Issued...", site.Html);
        }

        // Clear drops the added cheques, so saving the next token does not deliver the first token's cheque.
        [Fact]
        public void ChequeIssue_ClearDropsTheAddedChequesOfTheFirstToken()
        {
            Site site = Site.As("u1");
            site.PostEvent("lnkChequeissue", "");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43060");
            Post(site, "drpcqNumber", null, "drpcqNumber", "430600");
            Post(site, "addChequedetails", null, "drpcqNumber", "430600", "txtCqDeliveredTo", "W. Peon");
            // Clearing drops the added row for cheque 430600 before the next token is loaded.
            site.PostEvent("cmdCleardetails", "");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43061");
            // Token 43061 has no added deliveries, so the save is refused.
            Post(site, null, "btnSave");
            Assert.Contains("Delivery Date for all cheque is required...", site.Html);
            site.Get("/Cheque/ChequeIssue.aspx");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43060");
            // Token 43060 is still open, which shows its cleared cheque was not delivered by the
            // save above.
            Assert.DoesNotContain("Cheque Already Issued...", site.Html);
        }

        // The status of a bill by token shows its cheques.
        [Fact]
        public void BillStatus_ByToken_ShowsTheCheques()
        {
            Site site = Menu("lblBillStatus");
            Post(site, null, "btnSubmitbyToken", "radbillStatusby", "1", "txtQueryTokenNo", "43020");
            Assert.Equal("45000", ValueOf(site, "txtBillAmount"));
            // Both cheque numbers of the bill are listed in one field, separated by a comma and a
            // space.
            Assert.Equal("2", ValueOf(site, "txtNoOfCheque"));
            Assert.Equal("430201, 430202", ValueOf(site, "txtchequeno"));
            // Posting again with the token the page now holds must render the page and show the
            // same two numbers once each, with nothing appended.
            Post(site, null, "btnSubmitbyToken", "radbillStatusby", "1", "txtQueryTokenNo", ValueOf(site, "txtQueryTokenNo"));
            AssertPageRendered(site);
            Assert.Equal("430201, 430202", ValueOf(site, "txtchequeno"));
            Post(site, null, "btnSubmitbyToken", "radbillStatusby", "1", "txtQueryTokenNo", "43005");
            Assert.Equal("40000", ValueOf(site, "txtBillAmount"));
            // The same query works for a bill with no cheques (token 43005) and leaves the number
            // field empty.
            Assert.Equal("", ValueOf(site, "txtchequeno"));
        }

        // A bill whose cheques did not tally (status 11) is reset; another bill is refused.
        [Fact]
        public void ResetBillStatus_ResetsOnlyNotTalliedBills()
        {
            Site site = Menu("lblresetbillstatus");
            Post(site, "txtTokenNo", null, "txtTokenNo", "43021");
            // Token 43021 is not a not-tallied bill, so the lookup stops with this message.
            Assert.Equal("You can modify only Cheque Amount not tallied bills", site.TextOf("lblMessage"));
            Post(site, "txtTokenNo", null, "txtTokenNo", "43030");
            Assert.Equal("52000", ValueOf(site, "txtBillAmount"));
            // Token 43030 qualifies; its amount 52000 loads, and the status from drpSetBillStatus
            // is then saved.
            Post(site, null, "btnSave", "drpSetBillStatus", "7");
            Assert.Equal("Bill Status Updated successfully.", site.TextOf("lblMessage"));
        }

        // The cheque user's own password, after the code's strength rule refuses a weak one.
        [Fact]
        public void ChangePassword_ChangesTheChequeUsersPassword()
        {
            Site site = Site.As("u43007");
            site.PostEvent("lnkPassword", "");
            Site.AssertAt(site, "/Cheque/ChangePassword.aspx");
            // The correct old password is sent, so the refusal comes from the strength rule alone.
            // Only the start of the message is checked.
            Post(site, null, "btnSubmit", "txtoldPassword", "Pass@123", "txtPassword", "weakpass", "txtConfirmpassword", "weakpass");
            Assert.StartsWith("Primary Password should contain", site.TextOf("lblMessage"));
            // A password with capitals, digits and a symbol passes the same check.
            Post(site, null, "btnSubmit", "txtoldPassword", "Pass@123", "txtPassword", "NewPass@43", "txtConfirmpassword", "NewPass@43");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
        }
    }
}
