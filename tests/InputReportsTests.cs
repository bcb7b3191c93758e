using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;

namespace bravoDor.Tests
{
    // Issue 22: the input desk's daily reports (u5, from "Reports" on its home) on the bills and challans of db/seed/62-inputreports.sql (05/11/2026).
    public class InputReportsTests
    {
        const string Day = "05/11/2026";

        static Dictionary<string, string> Fields(params string[] pairs)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            return f;
        }

        static string Alert(Site site)
        {
            Match m = Regex.Match(site.Html, "alert\\('([^']*)'\\)");
            return m.Success ? m.Groups[1].Value : site.TextOf("errmsg");
        }

        // The input desk's home, "Reports" on the day, then a link of the report menu.
        static Site Menu(string link)
        {
            Site site = Site.As("u5");
            Dictionary<string, string> f = Fields("txtTransDate", Day, "cboInputType", "Reports");
            f["__EVENTTARGET"] = "cboInputType";
            site.PostBack(f, null, false);
            if (link != null)
                site.PostEvent(link, "");
            return site;
        }

        // Generates a report, checks the page's message, then opens the file it wrote.
        static string Generate(Site site, string button, string message, string open, params string[] pairs)
        {
            site.PostBack(Fields(pairs), button, false);
            Assert.Equal(message, Alert(site));
            site.PostBack(Fields(pairs), open, false);
            return site.Html;
        }

        [Fact]
        public void Job15_ReportsOnTheInputDeskShowsTheDailyReportMenu()
        {
            Site site = Menu(null);
            Site.AssertPageRendered(site);
            Assert.Contains("Daily Reports", site.Html);
            site.PostEvent("lnkReceiptDeposit", "");
            Site.AssertAt(site, "/Reports/ReceiptDeposit.aspx");
        }

        [Fact]
        public void Job16_Input1_RegistersTheDaysBillsWithTotalsCertificateAndAbstract()
        {
            string text = Generate(Menu("lnkInput1"), "btnPrint", "Input1 is Generated Successfully...", "cmdImport", "txtdatTr", Day);
            Assert.Contains("Major Head Total(2054)                                                                 50000       5000        45000", text);
            Assert.Contains("REFUNDS", text);
            Assert.Contains("Certified that(Cash = 2 Dept. Trans. = 1", text);
            Assert.Matches("3  412    2202 .* 20000 +20000 +0 +20000 +1", text);
        }

        [Fact]
        public void Job16_Input1_OpenBeforeGenerateAsksForIt()
        {
            Site site = Menu("lnkInput1");
            site.PostBack(Fields("txtdatTr", "01/01/2020"), "cmdImport", false);
            Assert.Equal("Please Generate the Report", Alert(site));
        }

        [Fact]
        public void Job17_Input2_RegistersTheDaysReceiptsAndTheAbstract()
        {
            string text = Generate(Menu("lnkInput2"), "btnPrint", "Input2 is Generated Successfully...", "Cmddload", "txtDatTr", Day);
            Assert.Contains("R000062004 ABC Contractors", text);
            Assert.Contains("Certified that(C = 2 D  = 0  Deposits C = 1", text);
        }

        [Fact]
        public void Job17_Input2_OnADayWithoutReceiptsSaysSo()
        {
            Site site = Menu("lnkInput2");
            site.PostBack(Fields("txtDatTr", "01/01/2020"), "btnPrint", false);
            Assert.Contains("No records to generate reports- Download Report to check for RBD", site.Html);
        }

        [Fact]
        public void Job18_Validate_ListsTheBillsWhoseFiguresDisagree()
        {
            string text = Generate(Menu("Lnkvalidate"), "btnPrint", "Validate Report is Generated Successfully...", "cmdImport", "txtdatTr", "04/11/2026", "txttodate", Day);
            Assert.Contains("202601010062001         Deductions (P3) total differs from Deduction", text);
            Assert.Contains("202601010062002         220201101AA0310         21000         20000              1000", text);
        }

        [Fact]
        public void Job20_PayFund_ListsTheFundsRecoveredFromTheBills()
        {
            string text = Generate(Menu("lnkPayFunds"), "btnGo", "PayFund Report is generated Successfully...", "cmdImport", "txtDatTr", Day);
            Assert.Matches("411    8009     GPF       0062001 .* 4800", text);
        }

        [Fact]
        public void Job21_Deposit_ListsTheDepositPayments()
        {
            string text = Generate(Menu("lnkPayDeposit"), "btnGo", "Pay Deposit Report is generated Successfully...", "cmdImport", "txtDatTr", Day);
            Assert.Matches("0062004  Executive Engineer, PWD\\[32010\\]Refund of security deposit .* 3000", text);
        }

        [Fact]
        public void Job22_ReceiptDeposit_ListsTheDepositChallans()
        {
            string text = Generate(Menu("lnkReceiptDeposit"), "btnGo", "Deposit Receipt is generated Successfully...", "cmdImport", "txtDatTr", Day);
            Assert.Matches("844300103AA0001  Civil Deposits(.|\\n)*SD62004 +5000", text);
        }

        [Fact]
        public void Job23_Rbd_SumsTheMonthDayByDay()
        {
            Site site = Menu("lnkRBDMonthly");
            site.PostBack(Fields("txtfromdate", "01/11/2026", "txttodate", "30/11/2026"), "btngo", false);
            Assert.Equal("RBD Report is Generated", Alert(site));
            site.Get("/TextReports/rbd101-11-2026 to 30-11-2026.txt");
            Assert.Contains("RESERVE BANK DEPOSIT STATEMENT FOR THE MONTH OF November - 2026", site.Html);
            Assert.Contains(" 05/11/2026|    4|          68750|    4|           8800|", site.Html);
        }
    }
}
