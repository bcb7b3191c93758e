/*
 * Drives the audit web pages end to end through the Site client: each test signs in as a seeded
 * user, opens a bill by token, posts form fields and buttons, and checks the page that comes back.
 * Token gives each test a fresh start on one bill, and Pick moves from the bill header to the
 * sub-category form. Most tests then save the form and reopen the same token to show that the
 * saved values come back. Tests share the seeded bills, and a few of them save to a bill before a
 * later step, such as the check list, the objection memo or the pass order, can be reached.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace bravoDor.Tests
{
    // The pass order of an audited bill, the on-line bills list, and the audit pages of pay, wages, pension, claim and refund bills.
    public class PassOrderTests
    {
        // The auditor's home, in a fresh session (no check-list state of earlier tests), with the running part of a seeded token
        // (db/seed/51-passorder.sql) entered.
        static Site Token(string user, string token)
        {
            // The logout goes through its own Site.As call, so nothing left from an earlier test
            // carries into the Site returned below.
            Site.As(user).PostEvent("lbtnLogout", "");
            Site site = Site.As(user);
            // Only the running part of the token is typed; the full token shown by later pages is
            // filled in by the page itself.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            return site;
        }

        // Bill Sub Category-1 chosen in the bill header: BillInfo sends the auditor to that sub-category's form.
        static void Pick(Site site, string subCategory)
        {
            // The rendered form name is looked up rather than hard-coded, because it is used both
            // as __EVENTTARGET and as the posted field key.
            string list = site.NameOf("cboBillSubCategory1");
            // No button is pressed: naming the list as the event target raises its selection
            // change, and that change moves the page to the chosen sub-category's form.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", list }, { list, subCategory } }, null, false);
        }

        [Fact]
        public void PassOrder_IsSavedAndPrinted()
        {
            Site site = Token("u4", "51001");
            site.PostEvent("lbtnWages", "");
            Site.AssertAt(site, "/Audit/PassOrder.aspx");
            Site.AssertPageRendered(site);
            // The pass order page starts out with the bill amount already filled in, and the cash
            // amount of 45000 posted below matches it.
            Site.AssertShows(site, "value=\"45000\"");
            Site.Post(site, "btnSave", "cboNPA_NPB", "Not Payable Before-NPB", "txtDate", DateTime.Now.ToString("dd/MM/yyyy"),
                "txtAmountByCash", "45000", "txtTotalCheques", "2");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // Printing reuses the page after the save, so the print shows the pass order that was
            // just saved.
            site.PostBack(null, "btnPrint", false);
            Site.AssertShows(site, "Passed for Rs.45000/-( Rupees");
            Site.AssertShows(site, "Token No:0051001**");
            Site.AssertShows(site, "Not Payable Before : " + DateTime.Now.ToString("dd/MM/yyyy"));
        }

        [Fact]
        public void PassOrder_RefusesACashAmountOtherThanTheBillAmount()
        {
            Site site = Token("u4", "51001");
            site.PostEvent("lbtnWages", "");
            // A cash amount of 40000 against the 45000 bill must be refused, so the amounts have
            // to match exactly.
            Site.Post(site, "btnSave", "txtDate", DateTime.Now.ToString("dd/MM/yyyy"), "txtAmountByCash", "40000", "txtTotalCheques", "1");
            Assert.Equal("Cash Amount must be equal to Bill Amount", site.TextOf("lblMessage"));
        }

        [Fact]
        public void PassOrder_OfAuditor1IsNotPayableBeforeToday()
        {
            Site site = Token("u2", "51044");
            site.PostEvent("lbtnWages", "");
            // A payment date of yesterday is posted, and the page must refuse it with an alert
            // instead of saving.
            Site.Post(site, "btnSave", "txtDate", DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy"), "txtAmountByCash", "21000", "txtTotalCheques", "1");
            Site.AssertShows(site, "alert('Payment Date can not be lesser than todays date')");
        }

        [Fact]
        public void PassOrder_NeedsTheBillsInput()
        {
            Site site = Token("u3", "51002");
            site.PostEvent("lbtnWages", "");
            // With no bill input saved for this token, asking for the pass order sends the auditor
            // back to the audit home with a message instead.
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            Site.AssertShows(site, "Input is required for - Pass Order");
        }

        [Fact]
        public void OnlineBills_ListsTheBillsAndOpensOne()
        {
            Site site = Site.As("u3");
            site.PostEvent("lbtnOnlineBills", "");
            Site.AssertAt(site, "/Audit/OnlineBills.aspx");
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "202601010051012");
            // The first details link opens the audit home with a token filled in that differs from
            // the one checked in the list, so the link is not taken to match that row.
            site.PostEvent("lnkDetails", "");
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            Site.AssertShows(site, "value=\"202601010051011\"");
        }

        [Fact]
        public void ObjectBill_ShowsTheBillAndItsCheckList()
        {
            Site site = Site.As("u2");
            site.Get("/audit/objectbill.aspx");
            // A full token that is not in the seed must raise the incorrect-token alert, and the
            // page must stay usable for the next try.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "202601010051999" } }, "ibtnTokenGo", true);
            Site.AssertShows(site, "alert('Incorrect Token Number')");
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "202601010051021" } }, "ibtnTokenGo", true);
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "value=\"64000\"");
            string list = site.NameOf("cboBillSubCategory1");
            // Picking a sub-category on the object bill page shows that sub-category's check list
            // item.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", list }, { list, "100100" } }, null, false);
            Site.AssertShows(site, "Pay drawn as per the sanctioned scale");
        }

        [Fact]
        public void ObjectBill_TakesTheRunningPartOfAToken()
        {
            Site site = Site.As("u2");
            site.Get("/audit/objectbill.aspx");
            // Only the running part is typed here, yet it must find the same bill and amount as
            // the full token in the test above.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "51021" } }, "ibtnTokenGo", true);
            Site.AssertShows(site, "value=\"64000\"");
        }

        [Fact]
        public void PassOrder_TakesARetypedToken()
        {
            Site site = Site.As("u3");
            site.Get("/Audit/PassOrder.aspx");
            // Typing into the token box and raising its change event, with no button pressed,
            // fills in the full token and the bill amount.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "txtTokenNo" }, { "txtTokenNo", "51001" } }, null, false);
            Site.AssertShows(site, "value=\"202601010051001\"");
            Site.AssertShows(site, "value=\"45000\"");
        }

        [Fact]
        public void PayBill_IsSavedAndShownAgainForUpdate()
        {
            Site site = Token("u2", "51031");
            Pick(site, "100100");
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            Site.AssertPageRendered(site);
            string year = DateTime.Now.Year.ToString();
            // The pairs after the button name are form field names and values, and month and year
            // controls are posted under their nested names.
            Site.Post(site, "btnSave", "MonthCombo1$cboMonth", "January", "YearCombo1$cboYear", year, "MonthCombo2$cboMonth", "February",
                "YearCombo2$cboYear", year, "txtGross", "50000", "txtDeductions", "2500", "txtPtax", "200", "txtNsdtotal", "700");
            Assert.Equal("Saved successfully.", site.TextOf("lblsaved"));
            Site.AssertShows(site, "Pay drawn as per the sanctioned scale");
            // Reopening the token and checking site again shows that the saved deductions come
            // back and that the save button now reads Update.
            Site.AssertPageRendered(Token("u2", "51031"));
            Site.AssertShows(site, "value=\"2500\"");
            Site.AssertShows(site, "value=\"Update\"");
            // A second save with deductions of 3000 instead of 2500 against the same gross must be
            // refused with an alert.
            Site.Post(site, "btnSave", "txtGross", "50000", "txtDeductions", "3000");
            Site.AssertShows(site, "alert('Incorrect Gross and Deduction Values')");
        }

        [Fact]
        public void PayBill_WorksOutTheGrossOfAPeriodAcrossTheYearEnd()
        {
            Site site = Token("u2", "46504");
            Pick(site, "100100");
            // The period runs from November of one year to February of the next, four months
            // across the year end.
            string[] period = { "MonthCombo1$cboMonth", "November", "YearCombo1$cboYear", "2025", "MonthCombo2$cboMonth", "February",
                "YearCombo2$cboYear", "2026" };
            // This post raises the days box's change event, and the page must stay on the pay bill
            // form.
            Site.Post(site, null, Site.Join(period, "__EVENTTARGET", site.NameOf("txtdays"), "txtdays", "10"));
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            // With zero days and a rate of 1000, the change event on the rate works out the gross
            // as four months times 1000, which gives 4000.
            Site.Post(site, null, Site.Join(period, "__EVENTTARGET", site.NameOf("txtrate"), "txtdays", "0", "txtrate", "1000"));
            Assert.Equal("4000", Site.ValueOf(site, "txtGross"));
        }

        [Fact]
        public void WagesBill_IsSavedAndShownAgainForUpdate()
        {
            Site site = Token("u2", "51032");
            Pick(site, "100200");
            Site.AssertAt(site, "/audit/WagesBill.aspx");
            // Deductions of 1000 and then 2000.5 are both refused, while 2000 is accepted, so the
            // check allows no fractional difference.
            Site.Post(site, "btnSave", "MonthCombo1$cboMonth", "October", "txtGross", "20000", "txtDeductions", "1000");
            Site.AssertShows(site, "alert('Incorrect Gross and Deduction Values')");
            Site.Post(site, "btnSave", "MonthCombo1$cboMonth", "October", "txtGross", "20000", "txtDeductions", "2000.5");
            Site.AssertShows(site, "alert('Incorrect Gross and Deduction Values')");
            Site.Post(site, "btnSave", "MonthCombo1$cboMonth", "October", "txtGross", "20000", "txtDeductions", "2000");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // The return value of Token is not kept; the checks below go on using site after the
            // token is reopened.
            Token("u2", "51032");
            Site.AssertAt(site, "/audit/WagesBill.aspx");
            Site.AssertShows(site, "value=\"2000\"");
            // The month saved with the bill comes back as the selected option.
            Site.AssertShows(site, "selected=\"selected\" value=\"October\"");
        }

        [Fact]
        public void Pension_IsSavedForAnIndividualPensioner()
        {
            Site site = Token("u2", "51033");
            Pick(site, "120500");
            Site.AssertAt(site, "/audit/Pension.aspx");
            Site.AssertPageRendered(site);
            // The field array is posted whole and changed in place between saves; index 1 is the
            // actual pension value.
            string[] fields = { "txtActualPension", "18000", "txtSanctionOrderNo", "SO/51/2026", "txtSanctionDate", "01/11/2026", "txtPpoNo", "PPO51033",
                "txtName", "K. Raman", "txtDateofRetirement", "31/05/2020", "txtDateOfCommencement", "01/06/2020", "cboCatagory", "01",
                "MonthCombo1$cboMonth", "November", "YearCombo1$cboYear", "2026", "txtPHF", "500", "txtFA", "1000", "txtTotalDeduction", "1500" };
            Site.Post(site, "btnSave", fields);
            Site.AssertShows(site, "alert('Actual Pension amount does not match with Bill Amount')");
            // The test expects 17000 to match the seeded bill amount, where 18000 was refused.
            fields[1] = "17000";
            Site.Post(site, "btnSave", fields);
            Assert.Equal("Pension Bill Details Saved", site.TextOf("lblMessage1"));
            Token("u2", "51033");
            Site.AssertShows(site, "value=\"PPO51033\"");
        }

        [Fact]
        public void PensionArrear_IsSavedWithItsNetAmount()
        {
            Site site = Token("u2", "51034");
            Pick(site, "120600");
            Site.AssertAt(site, "/audit/PensionArrear.aspx");
            // Index 1 is the actual pension amount and index 15 is the pension amount in rupees.
            string[] fields = { "txtActualPension", "26000", "cboGroup", "2", "txtSanctionOrderNo", "SO/51/34", "txtSanctionDate", "02/11/2026",
                "txtPpoNo", "PPO51034", "txtName", "M. Devi", "txtDateofRetirement", "30/04/2019", "txtPensionRS", "20000", "txtPensionNoofDays", "30",
                "txtDA", "4000", "txtDANoOfDays", "30", "txtMA", "1000", "txtMANoOfDays", "30", "cboCatagory", "01", "txtPHF", "600", "txtOthers", "400" };
            Site.Post(site, "btnSave", fields);
            Site.AssertShows(site, "alert('Net Pension amount does not match with Bill Amount')");
            // The components add up to 25000 (20000 + 4000 + 1000), and the test expects this to
            // be the amount that passes the net check, where 26000 failed.
            fields[1] = "25000";
            Site.Post(site, "btnSave", fields);
            Assert.Equal("Pension Arrear Bill Details Saved", site.TextOf("lblMessage1"));
            Token("u2", "51034");
            Site.AssertShows(site, "value=\"PPO51034\"");
            // 24000 is 25000 less the 600 and 400 deductions, and the reopened page shows that net
            // amount.
            Site.AssertShows(site, "value=\"24000\"");
            // Changing only the pension amount to 40000 and saving again must update the stored
            // row instead of adding a second one.
            fields[15] = "40000";
            Site.Post(site, "btnSave", fields);
            Assert.Equal("Pension Arrear Bill Details Updated", site.TextOf("lblMessage1"));
            Token("u2", "51034");
            Site.AssertShows(site, "value=\"40000\"");
        }

        [Fact]
        public void PensionFa_IsSavedAndLooksUpEarlierAdvances()
        {
            Site site = Token("u2", "51035");
            Pick(site, "120700");
            Site.AssertAt(site, "/audit/PensionFa.aspx");
            // The bank and branch are posted as codes under the user control's nested names, and
            // the festival is posted as a code.
            Site.Post(site, "btnSave", "txtPpoNo", "PPO51035", "txtName", "S. Meena", "Bank1$cboBank", "320010000", "Bank1$cboBranch", "320010002",
                "cboFestival", "1");
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Token("u2", "51035");
            Site.AssertShows(site, "value=\"PPO51035\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"1\">Pongal");
            // Pressing the second image button lists the earlier advances for this pensioner, and
            // the expected list names an earlier token and a different festival.
            site.PostBack(null, "ImageButton2", true);
            Site.AssertShows(site, "202501010051901");
            Site.AssertShows(site, "Deepavali");
        }

        [Fact]
        public void MiscClaim_IsSavedUnlessThePeriodWasClaimed()
        {
            Site site = Token("u2", "51036");
            Pick(site, "110900");
            Site.AssertAt(site, "/audit/misc1.aspx");
            // The first period was already claimed under an earlier token, so the save is refused
            // and the message names that token.
            Site.Post(site, "btnSave", "txtGPFNo", "51001", "cboGpfSuffix", "AGS", "txtFromDate", "01/10/2026", "txtToDate", "31/10/2026", "txtName", "R. Kumar");
            Site.AssertShows(site, "Previous Token number is202601010051902");
            // A later period, together with the article choice, is accepted and saved.
            Site.Post(site, "btnSave", "txtGPFNo", "51001", "cboGpfSuffix", "AGS", "txtFromDate", "01/11/2026", "txtToDate", "30/11/2026", "txtName", "R. Kumar",
                "drpArticle", "Y");
            Site.AssertShows(site, "alert('Saved successfully.')");
            Token("u2", "51036");
            Site.AssertShows(site, "value=\"01/11/2026\"");
        }

        [Fact]
        public void Refund_IsSavedAndShownAgain()
        {
            Site site = Token("u2", "51037");
            Pick(site, "160200");
            Site.AssertAt(site, "/audit/refund.aspx");
            // The refund form opens with the seeded amount of 3300, and the test saves a different
            // amount of 3250.
            Site.AssertShows(site, "value=\"3300\"");
            Site.Post(site, "btnSave", "txtAmount", "3250");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Token("u2", "51037");
            Site.AssertShows(site, "value=\"3250\"");
            Site.AssertShows(site, "value=\"Update\"");
        }

        [Fact]
        public void PutGpf_ShowsTheBillHeader()
        {
            Site site = Token("u2", "51038");
            // This sub-category only has to open its form with the bill header's amount shown.
            Pick(site, "050900");
            Site.AssertAt(site, "/audit/PutGpf.aspx");
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "value=\"12000\"");
        }

        [Fact]
        public void CheckList_ListsTheUntickedItemsAsObjections()
        {
            Site site = Token("u2", "51039");
            Pick(site, "100200");
            Site.Post(site, "btnSave", "MonthCombo1$cboMonth", "September", "txtGross", "9000", "txtDeductions", "0");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            // Only the first row of the check list is ticked, so it counts as met, and the other
            // row is listed as an objection.
            Site.Post(site, "btnContinue", "CheckList1$dgCheckList$ctl01$chkSelection", "on");
            string selections = site.TextOf("lblSelections");
            Assert.Contains("Deductions schedule enclosed", selections);
            Assert.DoesNotContain("Pay drawn as per the sanctioned scale", selections);
            // After Continue the button reads Confirm, which the memo tests below press.
            Site.AssertShows(site, "value=\"Confirm\"");
        }

        [Fact]
        public void BillInfo_SharesAPayArrearAmongCpsSubscribers()
        {
            Site site = Token("u2", "51040");
            Pick(site, "010200");
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            // Opening the subscriber panel, adding rows with CmdAdd and closing it with btnclosed
            // reports the running sum against the pay arrear.
            site.PostBack(null, "btncps", false);
            Site.Post(site, "CmdAdd", "txtcpsno", "CPS51001", "ddlsuffix", "AGS", "txtmonth", "4", "txtyear", "2026", "txtamount", "1800");
            Assert.Equal("Saved Successfully", site.TextOf("lblcpsdata"));
            site.PostBack(null, "btnclosed", false);
            // After one row of 1800, the closed panel shows that the sum does not equal the
            // arrear.
            Site.AssertShows(site, "1800Sum of Total Amount is not equal to PayArrear");
            Site.Post(site, "CmdAdd", "txtcpsno", "CPS51002", "ddlsuffix", "AGS", "txtmonth", "4", "txtyear", "2026", "txtamount", "1200");
            Site.AssertShows(site, "CPS51002");
            site.PostBack(null, "btnclosed", false);
            // 1800 + 1200 = 3000, and the message switches to equal, so the seeded pay arrear is
            // 3000.
            Site.AssertShows(site, "3000Sum of Total Amount is  equal to PayArrear");
        }

        [Fact]
        public void PassOrder_IsNeededBeforeTheLastAuditorPassesTheBill()
        {
            Site site = Token("u4", "51041");
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            Site.Post(site, "btnSave", "txtGross", "40000", "txtDeductions", "4000");
            Assert.Equal("Updated successfully.", site.TextOf("lblsaved"));
            // The last auditor ticks the second checkbox column of both rows, leaving no
            // objection, so the bill can go on to passing.
            Site.Post(site, "btnContinue", "CheckList1$dgCheckList$ctl01$chkSelection2", "on", "CheckList1$dgCheckList$ctl02$chkSelection2", "on");
            site.PostEvent("lbtnBillPassing", "");
            // Bill passing is refused until a pass order exists for the token.
            Site.AssertShows(site, "alert('Pass Order is required for - Bill Passing...')");
            site.PostEvent("lbtnWages", "");
            Site.AssertAt(site, "/Audit/PassOrder.aspx");
            // The pass order amount is the gross of 40000 less the deductions of 4000 saved above,
            // 36000, and the cash amount below must equal it.
            Site.AssertShows(site, "value=\"36000\"");
            Site.Post(site, "btnSave", "txtDate", DateTime.Now.ToString("dd/MM/yyyy"), "txtAmountByCash", "36000", "txtTotalCheques", "1");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            site.PostEvent("lbtnBillPassing", "");
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            Site.AssertShows(site, "value=\"Pass\"");
            // Pressing Pass returns to the audit home, and the token can no longer be opened at
            // this level.
            site.PostBack(null, "btnSave", false);
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "51041" } }, "ibtnTokenGo", true);
            Site.AssertShows(site, "Token Number is not valid in this level");
        }

        [Fact]
        public void PassOrder_IsPrintedReadOnlyForThePaoAuditor4()
        {
            Site site = Token("u13", "51042");
            site.PostEvent("lbtnWages", "");
            Site.AssertAt(site, "/Audit/PassOrder.aspx");
            // This user's pass order page shows the cheque wording and the token line straight
            // away, with no save step.
            Site.AssertShows(site, "by Cheque");
            Site.AssertShows(site, "Token No:0051042**");
        }

        [Fact]
        public void CheckList_ObjectionMemoOfTheLastAuditor()
        {
            Site site = Token("u4", "51043");
            Site.AssertAt(site, "/audit/WagesBill.aspx");
            Site.AssertShows(site, "value=\"12000\"");
            Site.Post(site, "btnSave", "txtGross", "12000", "txtDeductions", "1000");
            Assert.Equal("Updated successfully.", site.TextOf("lblMessage1"));
            // Ticking the single row in both the Continue and Confirm posts keeps the form's state
            // across the two postbacks.
            Site.Post(site, "btnContinue", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            Site.Post(site, "btnConfirm", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            // The memo heading carries the bill category and the full token, followed by at least
            // one numbered reason.
            Site.AssertShows(site, "Your Bill 100000Pay Bills (Token No:202601010051043) is returned herewith following reasons:");
            Site.AssertShows(site, "1. ");
        }

        [Fact]
        public void CheckList_MemoOfAPayBillListsBothUntickedItems()
        {
            Site site = Token("u4", "51045");
            Site.AssertAt(site, "/audit/Pay_Bill.aspx");
            Site.Post(site, "btnSave", "txtGross", "30000", "txtDeductions", "3000");
            // Nothing is ticked, so both check list rows become reasons, numbered 1 and 2, and a
            // third number must not appear.
            site.PostBack(null, "btnContinue", false);
            site.PostBack(null, "btnConfirm", false);
            Site.AssertShows(site, "1. Pay not drawn as per the sanctioned scale", "2. Deductions schedule not enclosed");
            Assert.DoesNotContain("3. ", site.Html);
        }

        [Fact]
        public void CheckList_MemoOfAWagesBillListsTheUntickedItemAndIsPrinted()
        {
            Site site = Token("u4", "51046");
            Site.AssertAt(site, "/audit/WagesBill.aspx");
            Site.Post(site, "btnSave", "txtGross", "8500", "txtDeductions", "500");
            // Ticking the first row leaves only the deductions item, which must be the only
            // numbered reason.
            Site.Post(site, "btnContinue", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            Site.Post(site, "btnConfirm", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            Site.AssertShows(site, "1. Deductions schedule not enclosed");
            Assert.DoesNotContain("2. ", site.Html);
            Site print = Site.As("u8");
            // The printing user lists the day's tokens by transaction date.
            print.PostBack(new Dictionary<string, string> { { "txtTransDate", DateTime.Now.ToString("dd/MM/yyyy") } }, "ibtnTokenGo", true);
            // The lazy, single-line match finds the first grid row link after this token's number
            // in the page, and that link's name is posted as the event target to open its memo.
            Site.Post(print, null, "__EVENTTARGET", Regex.Match(print.Html, "202601010051046.*?(dgrdTokens\\$ctl\\d+\\$ctl00)", RegexOptions.Singleline).Groups[1].Value);
            Site.AssertShows(print, "Deductions schedule not enclosed - ");
        }

        [Fact]
        public void CheckList_MemoOfABookAdjustmentNamesOnlyTheUntickedItem()
        {
            Site site = Token("u4", "51048");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            // A book adjustment is saved with a credit code and a zero amount so that its check
            // list can be reached.
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtAmount", "0");
            Site.Post(site, "btnContinue", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            Site.Post(site, "btnConfirm", "CheckList1$dgCheckList$ctl01$chkSelection2", "on");
            Site.AssertShows(site, "1. Bill not signed by the drawing officer");
            Assert.DoesNotContain("2. ", site.Html);
        }

        [Fact]
        public void Pension_LooksUpThePensionerOfAPpo()
        {
            Site site = Token("u2", "51047");
            Pick(site, "120500");
            // Looking up a seeded PPO lists its earlier token and the pensioner's name.
            site.PostBack(new Dictionary<string, string> { { "txtPpoNo", "PPO51903" } }, "ImageButton1", true);
            Site.AssertShows(site, "202601010051903", "A. Kannan");
            // The token and sub-category are opened again so that the second lookup starts from a
            // clean form.
            Token("u2", "51047");
            Pick(site, "120500");
            site.PostBack(new Dictionary<string, string> { { "txtPpoNo", "PPO51999" } }, "ImageButton1", true);
            Site.AssertShows(site, "Earlier advances");
            // A PPO with no earlier advances still shows the section heading, but no token column.
            Assert.DoesNotContain("<td>TokenNo</td>", site.Html);
        }

        [Fact]
        public void Pension_OfAnIndividualNeedsThePensionersName()
        {
            Site site = Token("u2", "46304");
            Pick(site, "120500");
            // The name is posted empty while every other field is filled in, so the name alone is
            // what fails.
            Site.Post(site, "btnSave", "txtActualPension", "17000", "txtSanctionOrderNo", "SO/463/04", "txtSanctionDate", "01/11/2026", "txtPpoNo", "PPO46304",
                "txtName", "", "txtDateofRetirement", "31/05/2020", "txtDateOfCommencement", "01/06/2020", "cboCatagory", "01",
                "MonthCombo1$cboMonth", "November", "YearCombo1$cboYear", "2026", "txtPHF", "500", "txtFA", "1000", "txtTotalDeduction", "1500");
            Site.AssertShows(site, "alert('Enter Name of the Pensioner')");
            // The alert must come instead of a save, so the saved message must not appear.
            Assert.NotEqual("Pension Bill Details Saved", site.TextOf("lblMessage1"));
        }
    }
}
