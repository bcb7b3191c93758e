/*
 * These xUnit tests drive the input desk's daily reports through `Site` sessions logged in as u5
 * (one as u62005). Most tests reach the report menu through `Menu`, which posts back the Input
 * Type list with "Reports" for `Day` and then follows a menu link. `Generate` then posts the date
 * fields with a generate button, checks the page's alert and posts the same fields with an open
 * button to read the written text. Cross-check and counter-payment reports skip the menu;
 * `ReportOf` reads them from the home page's report box.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The input desk's daily reports (u5, from "Reports" on its home) on the bills and challans of db/seed/62-inputreports.sql (05/11/2026).
    public class InputReportsTests
    {
        /// <summary>
        /// `Menu`, `ReportOf` and most tests use this date; the tests that pass other dates look at
        /// days with no input or at other seeded rows.
        /// </summary>
        const string Day = "05/11/2026";

        // The input desk's home, "Reports" on the day, then a link of the report menu.
        static Site Menu(string link)
        {
            Site site = Site.As("u5");
            Dictionary<string, string> f = Fields("txtTransDate", Day, "cboInputType", "Reports");
            // Naming the list as the event target makes the postback act as a change of the Input
            // Type list, which is why no button is passed.
            f["__EVENTTARGET"] = "cboInputType";
            site.PostBack(f, null, false);
            // With a null link the session stays on the report menu, as the menu test needs.
            if (link != null)
                site.PostEvent(link, "");
            return site;
        }

        // Generates a report, checks the page's message, then opens the file it wrote.
        static string Generate(Site site, string button, string message, string open, params string[] pairs)
        {
            site.PostBack(Fields(pairs), button, false);
            // The URL and a page excerpt are the failure message, so a wrong or missing alert
            // shows where the session ended up.
            Assert.True(message == Alert(site), site.Url + " " + Site.Excerpt(site.Html));
            // The open button gets the same field pairs as the generate button, so it opens the
            // report for the same date or range.
            site.PostBack(Fields(pairs), open, false);
            return site.Html;
        }

        [Fact]
        public void ReportsOnTheInputDeskShowsTheDailyReportMenu()
        {
            Site site = Menu(null);
            Site.AssertPageRendered(site);
            Assert.Contains("Daily Reports", site.Html);
            // Following one link and landing on its page shows the menu's links post back to the
            // report pages.
            site.PostEvent("lnkReceiptDeposit", "");
            Site.AssertAt(site, "/Reports/ReceiptDeposit.aspx");
        }

        [Fact]
        public void Input1_RegistersTheDaysBillsWithTotalsCertificateAndAbstract()
        {
            string text = Generate(Menu("lnkInput1"), "btnPrint", "Input1 is Generated Successfully...", "cmdImport", "txtdatTr", Day);
            // The head's figures read 50000 less 5000 giving 45000.
            Assert.Contains("Major Head Total(2054)                                                                 50000       5000        45000", text);
            Assert.Contains("REFUNDS", text);
            Assert.Contains("Certified that(Cash = 2 Dept. Trans. = 1", text);
            // The regex tolerates any serial and text between the fixed columns; only the head,
            // the amounts and the trailing count must match.
            Assert.Matches("3 +\\d+ +2202 .* 20000 +20000 +0 +20000 +1", text);
        }

        [Fact]
        public void Input1_OpenBeforeGenerateAsksForIt()
        {
            Site site = Menu("lnkInput1");
            // No report was generated for this date first, so opening it must ask for generation
            // instead of showing a file.
            site.PostBack(Fields("txtdatTr", "01/01/2020"), "cmdImport", false);
            Assert.Equal("Please Generate the Report", Alert(site));
        }

        [Fact]
        public void Input2_RegistersTheDaysReceiptsAndTheAbstract()
        {
            string text = Generate(Menu("lnkInput2"), "btnPrint", "Input2 is Generated Successfully...", "Cmddload", "txtDatTr", Day);
            Assert.Contains("R000062004 ABC Contractors", text);
            Assert.Contains("Certified that(C = 3 D  = 0  Deposits C = 1", text);
        }

        [Fact]
        public void Input2_OnADayWithoutReceiptsSaysSo()
        {
            Site site = Menu("lnkInput2");
            // 01/01/2020 has no seeded receipts, so generation returns the no-records text in the
            // page rather than an alert.
            site.PostBack(Fields("txtDatTr", "01/01/2020"), "btnPrint", false);
            Assert.Contains("No records to generate reports- Download Report to check for RBD", site.Html);
        }

        [Fact]
        public void Validate_ListsTheBillsWhoseFiguresDisagree()
        {
            // A two-day range, 04/11/2026 to 05/11/2026, is passed through both from and to
            // fields.
            string text = Generate(Menu("Lnkvalidate"), "btnPrint", "Validate Report is Generated Successfully...", "cmdImport", "txtdatTr", "04/11/2026", "txttodate", Day);
            Assert.Contains("202601010062001         Deductions (P3) total differs from Deduction", text);
            // The figures read 21000 against 20000, a difference of 1000.
            Assert.Contains("202601010062002         220201101AA0310         21000         20000              1000", text);
        }

        [Fact]
        public void Funds_ExtractsTheFundDeductionsByHeadAndSubAccount()
        {
            string text = Generate(Menu("lnkReceiptFunds"), "btnGenerate", "Fund Extract Report is generated successfully...", "cmdImport", "txtdatTr", Day);
            // The pipe-separated row has its text column cut to a fixed width, so the name appears
            // truncated.
            Assert.Contains("0062001|Treasury Officer, Ch|     50000|      4800|", text);
            Assert.Matches("Sub Account No. :\\d+", text);
            Assert.Contains("Funds Abtract", text);
        }

        [Fact]
        public void PayFund_ListsTheFundsRecoveredFromTheBills()
        {
            string text = Generate(Menu("lnkPayFunds"), "btnGo", "PayFund Report is generated Successfully...", "cmdImport", "txtDatTr", Day);
            // `\d+` absorbs the leading serial and `.*` the columns between the bill number and
            // the 4800 recovered.
            Assert.Matches("\\d+ +8009     GPF       0062001 .* 4800", text);
        }

        [Fact]
        public void Deposit_ListsTheDepositPayments()
        {
            string text = Generate(Menu("lnkPayDeposit"), "btnGo", "Pay Deposit Report is generated Successfully...", "cmdImport", "txtDatTr", Day);
            Assert.Matches("0062004  [^\\[]*\\[32010\\]Refund of security deposit .* 3000", text);
        }

        [Fact]
        public void ReceiptDeposit_ListsTheDepositChallans()
        {
            string text = Generate(Menu("lnkReceiptDeposit"), "btnGo", "Deposit Receipt is generated Successfully...", "cmdImport", "txtDatTr", Day);
            Assert.Matches("844300103AA0001  Civil Deposits(.|\\n)*SD62004 +5000", text);
        }

        [Fact]
        public void ReceiptDeposit_PrintsEachMajorHeadTotalUnderItsOwnHead()
        {
            // 20/08/2026 is used instead of `Day` because it holds challans under more than one
            // major head.
            string text = Generate(Menu("lnkReceiptDeposit"), "btnGo", "Deposit Receipt is generated Successfully...", "cmdImport", "txtDatTr", "20/08/2026");
            // The total line must come right after the last SD62015 row and before the next head's
            // code, and SD62016 follows that code. This proves the 3000 total of 2 challans is
            // printed under its own head, not under the next one.
            Assert.Matches("SD62015[^\\n]*\\n\\s*\\*\\*\\* MH\\. Total \\*\\*\\* +3000 +2\\s+844900101AA0001[^\\n]*\\n[^\\n]*SD62016", text);
            Assert.Matches("SD62017[^\\n]*\\n\\s*\\*\\*\\* MH\\. Total \\*\\*\\* +700 +2\\s", text);
        }

        [Fact]
        public void Rbd_SumsTheMonthDayByDay()
        {
            Site site = Menu("lnkRBDMonthly");
            site.PostBack(Fields("txtfromdate", "01/11/2026", "txttodate", "30/11/2026"), "btngo", false);
            Assert.Equal("RBD Report is Generated", Alert(site));
            // The file name is built from both dates with dashes instead of slashes, and it
            // contains spaces.
            site.Get("/TextReports/rbd101-11-2026 to 30-11-2026.txt");
            Assert.Contains("RESERVE BANK DEPOSIT STATEMENT FOR THE MONTH OF November - 2026", site.Html);
            // The 05/11/2026 row's two count and amount pairs read 4 and 68750, then 5 and 18600.
            Assert.Contains(" 05/11/2026|    4|          68750|    5|          18600|", site.Html);
        }
        [Fact]
        public void Chitta_WritesTheMonthsReceiptsByMajorHead()
        {
            Site site = Menu("lnkReceiptchitta");
            site.PostBack(Fields("txtFromDate", "01/11/2026", "txtToDate", "30/11/2026"), "btnGenerate1", false);
            // A null `errmsg` means the page showed no error text after generating.
            Assert.Null(site.TextOf("errmsg"));
            site.Get("/TextReports/chittaextract.txt");
            Assert.Contains("Receipt for the month of Nov   2026", site.Html);
            Assert.Matches("   5\\|       10000\\|(.|\\n)*10000\\|       10000\\s+Stamp Commission          200", site.Html);
        }

        [Fact]
        public void Chitta_TotalsAHeadOnceWithTheSumOfItsDays()
        {
            Site site = Menu("lnkReceiptchitta");
            site.PostBack(Fields("txtFromDate", "01/10/2026", "txtToDate", "31/10/2026"), "btnGenerate1", false);
            site.Get("/TextReports/chittaextract.txt");
            // October has exactly two `Total|` lines, one per head, so a head spread over several
            // days is still totalled once.
            Assert.Equal(2, Regex.Matches(site.Html, "Total\\|").Count);
            // A head's day amounts summing to 7500 give a single 7500 total, followed by its 150
            // stamp commission.
            Assert.Matches("Total\\|       7500\\|.*\\s+7500\\|        7500     Stamp Commission          150", site.Html);
            Assert.Matches("Total\\|        600\\|.*\\s+600\\|         600\\s+Taxes on Veh:        600", site.Html);
        }

        [Fact]
        public void Stamp_ListsTheChallansOfTheDPCodeWithTheDiscount()
        {
            Site site = Menu("lnkStamp");
            // Naming `txtDpcode` as the event target posts a change of the DP code first, which is
            // when the code is checked (see the unknown-code test).
            Dictionary<string, string> f = Fields("txtFromDate", "01/11/2026", "txtToDate", "30/11/2026", "txtDpcode", "003000102AA0001", "__EVENTTARGET", "txtDpcode");
            site.PostBack(f, null, false);
            // Generate and open post only the DP code, and the dates are sent only with the change
            // postback.
            site.PostBack(Fields("txtDpcode", "003000102AA0001"), "btnGo", false);
            site.PostBack(Fields("txtDpcode", "003000102AA0001"), "cmdImport", false);
            // The challan row reads 9800 plus 200 discount making 10000.
            Assert.Contains("   1|05/11/2026|1000062|S. Lakshmi          |         9800|          200|        10000|", site.Html);
            Assert.Contains("|          280|", site.Html);
        }

        [Fact]
        public void Stamp_RefusesAnUnknownDPCode()
        {
            Site site = Menu("lnkStamp");
            Dictionary<string, string> f = Fields("txtFromDate", "01/11/2026", "txtToDate", "30/11/2026", "txtDpcode", "999999999ZZ0000", "__EVENTTARGET", "txtDpcode");
            site.PostBack(f, null, false);
            // The same change postback that accepts a known code shows this label for an unknown
            // one, with two spaces before the "!".
            Assert.Equal("Invalid DP Code  !", site.TextOf("lbl_message"));
        }

        [Fact]
        public void DepositChitta_ListsTheDepositsOfTheDO()
        {
            Site site = Menu("lnkDepositchitta");
            site.PostBack(Fields("txtFromDate", "01/11/2026", "txtToDate", "30/11/2026", "txtDOCode", "32010"), "btnPrint", false);
            site.PostBack(Fields("txtFromDate", "01/11/2026", "txtToDate", "30/11/2026"), "cmdImport", false);
            // The refund row is shown as 0 received, 3000 paid and a net of -3000.
            Assert.Matches("0062004 +0 +3000 +-3000  Refund of security deposit", site.Html);
            Assert.Matches("000062004 +5000 +0 +5000  ABC Contractors", site.Html);
            // The grand total reads 5000 received less 3000 paid giving 2000, over 2 rows.
            Assert.Matches("Grand Total : +5000 +3000 +2000 +2", site.Html);
            // a date typed with backslashes still prints and opens the report of the report folder
            site = Menu("lnkDepositchitta");
            // Only the from date uses backslashes; the grand total must match the slash-dated run
            // above.
            site.PostBack(Fields("txtFromDate", "01\\11\\2026", "txtToDate", "30/11/2026", "txtDOCode", "32010"), "btnPrint", false);
            site.PostBack(Fields("txtFromDate", "01\\11\\2026", "txtToDate", "30/11/2026"), "cmdImport", false);
            Assert.Matches("Grand Total : +5000 +3000 +2000 +2", site.Html);
        }

        [Fact]
        public void ViewRecords_ShowsTheDaysChallansAndSaysWhenNone()
        {
            Site site = Site.As("u5");
            // "View (P1) Records" on the home page opens the record viewer for the day without
            // going through the report menu.
            Dictionary<string, string> f = Fields("txtTransDate", Day, "cboInputType", "View (P1) Records", "__EVENTTARGET", "cboInputType");
            site.PostBack(f, null, false);
            site.PostBack(Fields("txtTransDate", Day, "drpViewlist", "Receipt Master - [R1]"), "btnSubmit", false);
            Assert.Contains("20260101000062004", site.Html);
            Assert.Contains("ABC Contractors", site.Html);
            site.PostBack(Fields("txtTransDate", Day, "drpViewlist", "SRCode/Name - [RN]"), "btnSubmit", false);
            // A list entry with no rows for the day gives this exact text in `errmsg` instead of
            // an empty grid.
            Assert.Equal("No Records Exists in - SRCode/Name - [RN]", site.TextOf("errmsg"));
        }

        /// <summary>
        /// Logs in as u5, picks the input type for `Day` as a list change and returns the text the
        /// home page puts in its report box.
        /// </summary>
        static string ReportOf(string inputType)
        {
            Site site = Site.As("u5");
            Dictionary<string, string> f = Fields("txtTransDate", Day, "cboInputType", inputType, "__EVENTTARGET", "cboInputType");
            site.PostBack(f, null, false);
            return site.TextOf("txtReportText");
        }

        [Fact]
        public void CrossCheck_TotalsInput1AndInput2()
        {
            string text = ReportOf("Cross Check Input");
            Assert.Contains("| Input - I |     48000|     25000|     73000|", text);
            Assert.Contains("| Input- II |     18600|      4800|     23400|", text);
            Assert.Contains("Cheque-total   :     45000", text);
        }

        [Fact]
        public void CounterPaymentRegister_ListsTheChequesByDO()
        {
            string text = ReportOf("Counter Payment Register Report");
            Assert.Matches("1\\.   620001     10001-Treasury Officer, Chennai0062001 +Treasury Officer, Chennai +1 +30000", text);
            // The society's single 15000 cheque is followed by a dashed line and its 15000 total.
            Assert.Matches("Chennai Co-op Society +1 +15000\\s+-+\\s+Total +15000", text);
        }

        [Fact]
        public void Revenue_NetsTheRefundsOffTheReceiptsByHead()
        {
            Site site = Menu("Linkbutton1");
            // The revenue report takes a month range and writes to the page's report box, not to a
            // file.
            site.PostBack(Fields("txtfromdate", "01/11/2026", "txttodate", "30/11/2026"), "btnAccept", false);
            string text = site.TextOf("txtReportText");
            // Each head reads receipts, refunds and net, here 1500 less 750 giving 750; a head
            // without refunds keeps its full 14000.
            Assert.Matches("0070   Other Administrative Ser +1500 +750 +750", text);
            Assert.Matches("0030   Stamps and Registration +14000 +0 +14000", text);
        }

        [Fact]
        public void ChangePassword_ChangesItAndRefusesAWrongOldOne()
        {
            // The password change runs as a separate user, u62005, not as the desk user u5.
            Site site = Site.As("u62005");
            site.Get("/Reports/ChangePassword.aspx");
            site.PostBack(Fields("txtoldPassword", "Wrong@123", "txtPassword", "Newpass@62", "txtConfirmpassword", "Newpass@62"), "btnSubmit", false);
            // The wrong old password is tried first, so the second post can still give
            // `Site.Password` as the old one.
            Assert.Equal("Old Password is Not Correct...", site.TextOf("lblMessage"));
            site.PostBack(Fields("txtoldPassword", Site.Password, "txtPassword", "Newpass@62", "txtConfirmpassword", "Newpass@62"), "btnSubmit", false);
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
        }

        [Fact]
        public void Deposit_SubtotalsEachDPCodeAndTotalsEachMajorHead()
        {
            string text = Generate(Menu("lnkPayDeposit"), "btnGo", "Pay Deposit Report is generated Successfully...", "cmdImport", "txtDatTr", "19/08/2026");
            // A DP code subtotal line is 100 or more spaces, then 3000 and its count of 2.
            Assert.Matches("\\n {100,}3000 +2\\s", text);
            Assert.Matches("MH\\. Total \\*\\*\\* +3000 +2\\s", text);
            // Each major head gets its own total line: 3000 over 2 payments and 700 over 1.
            Assert.Matches("MH\\. Total \\*\\*\\* +700 +1\\s", text);
        }
    }
}
