/*
 * Drives the main-account web pages through Site. The report tests open a session as u14, submit a
 * period on the report home page, open one report and match its decoded text with regular
 * expressions. The entry tests open a session as u20 and follow a link to a form or start on the
 * receipt home page. They fill the form over several postbacks, save it, reload the record by its
 * number and check the fields. Menu and Report give each report check a new session. The local
 * Post keeps one dictionary of fields per test, so each later postback sends again what was typed
 * before.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    public class MainAccountTests
    {
        // The Report user sets April 2024 (or the given period) on MAReportHome (reached from its home page) and lands on the menu.
        static Site Menu(string from = "01/04/2024", string to = "30/04/2024")
        {
            Site site = Site.As("u14");
            // Site.As for u14 is expected to land on the report menus page, so a user with another
            // home page fails here before any report is read.
            Site.AssertAt(site, "/Reports/AGReportMenus.aspx");
            site.Get("MAReportHome.aspx");
            Site.AssertPageRendered(site);
            // Submitting both dates with btnSubmit moves the session to the menu list. The reports
            // opened later are checked against the period set here, so Report always calls Menu
            // first.
            site.PostBack(Fields("txtFromDate", from, "txtToDate", to), "btnSubmit", false);
            Site.AssertAt(site, "/MAccountReport/ReportMenulist.aspx");
            return site;
        }

        /// <summary>
        /// Opens one report page for the period and returns the text of the txtReportText box with
        /// HTML entities decoded, so the regexes can match plain characters. Every call goes
        /// through Menu and so starts a new session.
        /// </summary>
        static string Report(string page, string from = "01/04/2024", string to = "30/04/2024")
        {
            Site site = Menu(from, to);
            site.Get(page);
            Site.AssertPageRendered(site);
            return System.Net.WebUtility.HtmlDecode(site.TextOf("txtReportText"));
        }

        [Fact]
        public void ReportMenulist_LinksEveryMainAccountReport()
        {
            Site site = Menu();
            // Both report pages must appear as relative href values in the raw markup, so a change
            // in quoting or path fails the check.
            Assert.Contains("href=\"AllCrReport.aspx\"", site.Html);
            Assert.Contains("href=\"MainReconcAcct.aspx\"", site.Html);
        }

        [Fact]
        public void AllCrReport_TotalsTheCashRecoveredPerSubAccount()
        {
            string text = Report("AllCrReport.aspx");
            // Each row is a sub-account number followed by its amount, and the grand total must be
            // their sum: 1500.00 plus 1600.00 gives 3100.00.
            Assert.Matches(@"23\s+1500\.00", text);
            Assert.Matches(@"24\s+1600\.00", text);
            Assert.Matches(@"Gr\.Total\s+3100\.00", text);
        }

        [Fact]
        public void TotalDeduct_TotalsTheDeductionsPerSubAccount()
        {
            string text = Report("TotalDeduct.aspx");
            // The optional comma lets the amount appear with or without a thousands separator, so
            // both 4000 and 4,000 pass.
            Assert.Matches(@"23\s+4,?000", text);
            Assert.Matches(@"27\s+2,?000", text);
        }

        [Fact]
        public void AppendixA_SPFReceiptsAndCPFChargesPerSubAccount()
        {
            // Sub-account 23 shows 4000 in its first column, then seven zero columns, then 4000 as
            // the row total. A change in the report's column count changes the {7}.
            Assert.Matches(@"23\s+4000(\s+0){7}\s+4000", Report("SPFReport.aspx"));
            // [^G]+ runs from row 24 up to the first G, so Gr.Total must be the next text holding
            // that letter and must equal the row's 1200.
            Assert.Matches(@"24\s+1200[^G]+Gr\.Total\s+1200", Report("CPF8011PayReport.aspx"));
        }

        [Fact]
        public void AppendixA_ASubAccountNetOfARefundIsNotCarriedIntoTheNext()
        {
            // The three reports have seven, six and twelve zero columns between the amount and the
            // row total. The same figure at both ends shows that nothing else was added to
            // sub-account 24.
            Assert.Matches(@"24\s+1200(\s+0){7}\s+1200", Report("SPFReport.aspx", "01/07/2024", "31/07/2024"));
            Assert.Matches(@"24\s+1200(\s+0){6}\s+1200", Report("SPF8009PayReport.aspx", "01/07/2024", "31/07/2024"));
            Assert.Matches(@"24\s+400(\s+0){12}\s+400", Report("SDReport.aspx", "01/07/2024", "31/07/2024"));
        }

        [Fact]
        public void ConsolidPayReport_ChargesBalanceTheReceipts()
        {
            // The grand total line holds receipts, charges and net: 110700.00 less 6500.00 gives
            // 104200.00.
            Assert.Matches(@"Gr\. Total\s+110700\.00\s+-6500\.00\s+104200\.00", Report("ConsolidPayReport.aspx"));
            // The receipt report's grand total must equal the receipts column of the payment
            // report, 110700.00.
            Assert.Matches(@"Gr\.Total\s+110700\.00", Report("ConsolidRecReport.aspx"));
        }

        [Fact]
        public void MainReconcAcct_ReconcilesTheListOfPayments()
        {
            string text = Report("MainReconcAcct.aspx");
            // Each figure is matched after its own label, with any whitespace between the label
            // and the amount.
            Assert.Matches(@"Total as per List of Payment\s+110200\.00", text);
            Assert.Matches(@"Total Deduction\s+6500\.00", text);
        }

        // May 2024: the vouchers' net exceeds the challans' net, and an A.M (+) bill of 2000 is on record.
        [Fact]
        public void MainReconcAcct_TheNetLineTakesInTheAmountAddedAsPerTheAM()
        {
            string text = Report("MainReconcAcct.aspx", "01/05/2024", "31/05/2024");
            Assert.Matches(@"Amount Added as per the A\.M:-\s+2000\.00", text);
            // Group 1 is the amount on a line that starts with whitespace and then Net. Group 2 is
            // the digits after "Net   :" further on. [\s\S]* spans line breaks and, being greedy,
            // reaches the last such line.
            Match net = Regex.Match(text, @"\n\s+Net\s+(\d+)\.00\s[\s\S]*\nNet   :(\d+)");
            Assert.True(net.Success);
            // The test expects the two net figures to be equal once the A.M amount is counted in.
            Assert.Equal(net.Groups[2].Value, net.Groups[1].Value);
        }

        [Fact]
        public void CR_ABSReport_GrandTotalIsTheSumOfTheGroupTotals()
        {
            string text = Report("CR_ABSReport.aspx", "01/06/2024", "30/06/2024");
            // Group totals are matched by head code, and the trailing \s keeps 1750 from matching
            // the start of a longer number. 1750 plus 700 gives the grand total 2450.
            Assert.Matches(@"Total\s+205400095AA\s+1750\s", text);
            Assert.Matches(@"Total\s+220201101AA\s+700\s", text);
            Assert.Matches(@"Grand Total\s+2450\s", text);
        }

        static string Alert(Site site)
        {
            // Returns the text inside the first alert('...') on the page. When there is none the
            // match fails and the group value is an empty string.
            return Regex.Match(site.Html, "alert\\('([^']*)'\\)").Groups[1].Value;
        }

        // The AM user keys a pay-bill amendment with two pay heads, it is saved under a new token and shown again.
        [Fact]
        public void AM_PayBillAmendmentSavedAndShownAgain()
        {
            Site site = Site.As("u20");
            site.PostEvent("linkAM", "");
            Site.AssertAt(site, "/AMReports/AM.aspx");
            // Each selection is posted on its own, with no button, so the page can react to that
            // field before the next one is sent.
            site.PostBack(Fields("DrpBillType", "100000"), null, false);
            site.PostBack(Fields("txtDPcode", "205400095AA0101"), null, false);
            site.PostBack(Fields("PayBreakup1$cboDesc", "011"), null, false);
            // The head's code is read back from the page after the head is chosen, then posted
            // unchanged with the amount. btnAdd adds the head of 1200 to the breakup, and the next
            // two lines add a second head of 300.
            site.PostBack(Fields("PayBreakup1$txtCode", ValueOf(site, "PayBreakup1_txtCode", decode: false), "PayBreakup1$txtAmount", "1200"), "PayBreakup1$btnAdd", false);
            site.PostBack(Fields("PayBreakup1$cboDesc", "012"), null, false);
            site.PostBack(Fields("PayBreakup1$txtCode", ValueOf(site, "PayBreakup1_txtCode", decode: false), "PayBreakup1$txtAmount", "300"), "PayBreakup1$btnAdd", false);
            site.PostBack(Fields("txtxsrsa", "412", "txtDate", "15/05/2024", "rbtnas", "Less"), "btnSave", false);
            // The alert text has two spaces between its words and must match exactly.
            Assert.Equal("Saved  Successfully", Alert(site));
            string token = ValueOf(site, "txtTokenNo", decode: false);
            // The token is taken from its box after saving and posted without its first eight
            // characters. The third argument is true here, as for every ibtnTokenGo post in these
            // tests.
            site.PostBack(Fields("txtTokenNo", token.Substring(8)), "ibtnTokenGo", true);
            Assert.Equal("205400095AA0101", ValueOf(site, "txtDPcode", decode: false));
            Assert.Equal("15/05/2024", ValueOf(site, "txtDate", decode: false));
            Assert.Contains("1200", site.Html);
            // The save button labelled UPDATE shows the record was loaded for editing and not
            // opened blank.
            Assert.Equal("UPDATE", ValueOf(site, "btnSave", decode: false));
        }

        [Fact]
        public void AM_AnUnknownSubAccountIsRefused()
        {
            Site site = Site.As("u20");
            site.PostEvent("linkAM", "");
            // Sub-account 999 is not on record, so the save is refused with a message in
            // lblMessage rather than an alert.
            site.PostBack(Fields("txtxsrsa", "999", "txtDate", "15/05/2024"), "btnSave", false);
            Assert.Equal("SRSANO. Invalid", site.TextOf("lblMessage"));
        }

        /// <summary>
        /// Merges the name and value pairs into f and posts the whole dictionary, so fields given
        /// in earlier calls are sent again. A test must keep one f across its calls. pairs must
        /// hold an even count, or pairs[i + 1] reads past the end and throws.
        /// </summary>
        static void Post(Site site, Dictionary<string, string> f, string button, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            // The third PostBack argument is true only when the button is ibtnTokenGo.
            site.PostBack(f, button, button == "ibtnTokenGo");
        }

        // An AM CR challan with two heads is saved under a new AM challan number and loaded again.
        [Fact]
        public void AMCRChallan_SavedWithItsHeadsAndLoadedAgain()
        {
            Site site = Site.As("u20");
            site.PostEvent("lnkAMCRChallan", "");
            Site.AssertAt(site, "/AMReports/AMCRChallanInput.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            // The payment and DO details are posted in two steps with no button before any head is
            // added.
            Post(site, f, null, "cboPaymentType", "Cash", "cboDOType", "Non-Gazetted", "txtDateofTr", "20/05/2024", "txtDPCode", "2054");
            Post(site, f, null, "txtDOCode", "10001", "cboDrawingOfficer", "10001", "txtBillAmount", "800", "DDLAMSign", "+");
            // Each btnAdd post adds one head. The second call overwrites the detail code and
            // amount in f, so only the current head is sent.
            Post(site, f, "CRDetails1$btnAdd", "CRDetails1$txtDPCode", "00095AA7720", "CRDetails1$txtAmount", "500");
            Post(site, f, "CRDetails1$btnAdd", "CRDetails1$txtDPCode", "00095AA7739", "CRDetails1$txtAmount", "300");
            // Removing the detail fields keeps the save posts from sending the last head's code
            // and amount again.
            f.Remove("CRDetails1$txtDPCode");
            f.Remove("CRDetails1$txtAmount");
            Post(site, f, "btnSave", "txtBillAmount", "700");
            // A bill amount of 700 against heads of 500 plus 300 is refused, and 800 then saves.
            Assert.Equal("PayBreakup is not matching Challan Amount", site.TextOf("lblMessage"));
            Post(site, f, "btnSave", "txtBillAmount", "800");
            Assert.StartsWith("Challan Number is ", site.TextOf("lblMessage"));
            // "Challan Number is " is 18 characters long, so Substring(18) leaves just the number.
            // The lookup box then takes it without its first eight characters.
            string challan = site.TextOf("lblMessage").Substring(18);
            site.PostBack(Fields("txtChallanNo", challan.Substring(8)), "ibtnTokenGo", true);
            Assert.Equal("800", ValueOf(site, "txtBillAmount", decode: false));
            Assert.Equal("20/05/2024", ValueOf(site, "txtDateofTr", decode: false));
            Assert.Equal("Update", ValueOf(site, "btnSave", decode: false));
            // The stored head is expected as the DP code typed in txtDPCode, 2054, followed by the
            // detail code 00095AA7739.
            Assert.Contains("205400095AA7739", site.Html);
        }

        // An AM funds-remittance challan is saved under a new AM challan number and loaded again; a wrong funds code is refused.
        [Fact]
        public void AMFunds_SavedAndLoadedAgain()
        {
            Site site = Site.As("u20");
            site.PostEvent("lnkAMFunds", "");
            Site.AssertAt(site, "/AMReports/AMFunds.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            // An unknown funds code gives a message naming it. SP fills the DP code box, which the
            // next assertion checks.
            Post(site, f, null, "txtfundscode", "ZZ");
            Assert.Equal("ZZ is not valid.", site.TextOf("lblMessage"));
            Post(site, f, null, "txtfundscode", "SP");
            Assert.Equal("801100105AA0009", ValueOf(site, "txtDPCode", decode: false));
            // f still holds txtfundscode SP from the earlier call, so the save sends it along with
            // the sign, date, name, sub-account, remarks and amount.
            Post(site, f, "btnSave", "DDLAMSign", "-", "txtDateofTr", "21/05/2024", "txtName", "R. Kumar", "txtSANo", "24", "txtRemarks", "short credit", "txtAmount", "750");
            Assert.StartsWith("Data Saved. Challan Number is ", site.TextOf("lblMessage"));
            // "Data Saved. Challan Number is " is 30 characters long, so Substring(30) leaves the
            // number.
            string challan = site.TextOf("lblMessage").Substring(30);
            site.PostBack(Fields("txtChallanNo", challan.Substring(8)), "ibtnTokenGo", true);
            Assert.Equal("R. Kumar", ValueOf(site, "txtName", decode: false));
            Assert.Equal("750", ValueOf(site, "txtAmount", decode: false));
            Assert.Equal("Update", ValueOf(site, "btnSave", decode: false));
        }

        // On its home page the AM user saves a receipt challan with two heads; it is loaded again; a wrong total is refused.
        [Fact]
        public void AMReceipt_SavedWithItsHeadsAndLoadedAgain()
        {
            Site site = Site.As("u20");
            // u20 is expected to land on the receipt page itself, so no link is followed.
            Site.AssertAt(site, "/AMReports/Recipt.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, null, "cboType", "Cash", "cboDOType", "Non-Gazetted", "txtDateofTr", "22/05/2024", "DDLAMSign", "+", "txtSANo", "23");
            Post(site, f, null, "txtDPCode", "0030");
            Post(site, f, "AMReciptDetails1$btnAdd", "AMReciptDetails1$txtDPCode", "00102AA0002", "AMReciptDetails1$txtAmount", "1000");
            Post(site, f, "AMReciptDetails1$btnAdd", "AMReciptDetails1$txtDPCode", "00103AA0004", "AMReciptDetails1$txtAmount", "250");
            f.Remove("AMReciptDetails1$txtDPCode");
            f.Remove("AMReciptDetails1$txtAmount");
            // Heads of 1000 and 250 add up to 1250, so a bill amount of 1200 is refused and 1250
            // is accepted.
            Post(site, f, "btnSave", "txtBillAmount", "1200");
            Assert.Equal("Bill Amount should match with Sum of Breakups.", site.TextOf("lblMessage"));
            Post(site, f, "btnSave", "txtBillAmount", "1250");
            Assert.StartsWith("Data Saved. Challan Number is ", site.TextOf("lblMessage"));
            string challan = site.TextOf("lblMessage").Substring(30);
            site.PostBack(Fields("txtChallanNo", challan.Substring(8)), "ibtnTokenGo", true);
            Assert.Equal("1250", ValueOf(site, "txtBillAmount", decode: false));
            Assert.Equal("22/05/2024", ValueOf(site, "txtDateofTr", decode: false));
            // The second head is expected as the typed DP code 0030 followed by 00103AA0004.
            Assert.Contains("003000103AA0004", site.Html);
        }

        [Fact]
        public void ReportPage_SavesTheReportAndRefusesOneWithoutAFileName()
        {
            Site site = Menu();
            site.Get("AllCrReport.aspx");
            // imgSave is posted with no fields of its own. The all-CR report saves, while the CR
            // abstract page asks for a file name for the same request.
            site.PostBack(null, "imgSave", true);
            Assert.Contains("Report is saved into", site.TextOf("lblMessage"));
            site.Get("CR_ABSReport.aspx");
            site.PostBack(null, "imgSave", true);
            Assert.Equal("Please give the File Name", site.TextOf("lblMessage"));
        }
    }
}
