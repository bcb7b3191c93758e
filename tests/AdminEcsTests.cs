/*
 * Exercises the ECS, budget, CTA and administrator report pages end to end through a Site browser
 * object: each test signs in as a seeded user, posts form fields, then checks either values read
 * back from the page or text files the page writes under /AGReports or /Admin. Post turns a flat
 * name/value list into the dictionary PostBack takes, Ecs opens one link from the ECS home, and
 * PostingAbstract runs the posting report for a period. Every expected number, token and batch
 * comes from the seeded rows, so a test fails if those rows change.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The ECS (u15), budget (u17), CTA (u31) and admin report jobs, on the rows of db/seed/31-adminecs.sql.
    public class AdminEcsTests
    {
        /// <summary>
        /// Posts a postback naming the button and whether it is an image button. The pairs are read
        /// two at a time as name then value; an odd count throws on pairs[i + 1], and a repeated
        /// name keeps its last value. With no pairs the dictionary handed to PostBack is empty.
        /// </summary>
        static string Post(Site site, string button, bool image, params string[] pairs)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            return site.PostBack(f, button, image);
        }

        /// <summary>
        /// Signs in as u15, requires the landing page to be the ECS home, then follows one of its
        /// links. The regex needs an id that ends with the given text and an href later in the same
        /// tag, and it follows the href in group 1.
        /// </summary>
        static Site Ecs(string link)
        {
            Site site = Site.As("u15");
            Site.AssertAt(site, "/Admin/EcsHome.aspx");
            // The link text goes into the pattern unescaped, so only plain control ids such as
            // lnkBatchAssigning are passed.
            site.Get(Regex.Match(site.Html, "id=\"[^\"]*" + link + "\"[^>]*href=\"([^\"]*)\"").Groups[1].Value);
            Site.AssertPageRendered(site);
            return site;
        }

        // The administrator's posting abstract for the period.
        static Site PostingAbstract(string from, string to)
        {
            // Runs the posting report as u6 and returns the page without checking it; each caller
            // reads txtReportText or an alert. The date field names differ in case (txtFromDate,
            // txtTodate) and are posted exactly as written.
            Site site = Site.As("u6");
            site.Get("/Admin/PostingAbsReport.aspx");
            Post(site, "btnSubmit", false, "txtFromDate", from, "txtTodate", to);
            return site;
        }

        // A passed ECS bill whose split matches its amount joins the office's current batch.
        [Fact]
        public void EcsBatch_AssignsTheCurrentBatchToAPassedEcsBill()
        {
            Site site = Ecs("lnkBatchAssigning");
            // Year 2026 and the five digits 31001 are posted; the page must expand them into the
            // fifteen-digit token asserted next, which starts with the year and ends with the
            // typed digits.
            Post(site, "ibtnTokenGo", true, "CboTokenYear", "2026", "txttokenno", "31001");
            Assert.Equal("202601010031001", ValueOf(site, "txttokenno"));
            Assert.Equal("35000", ValueOf(site, "txtecs"));
            Assert.Equal("1000", ValueOf(site, "txtptax"));
            Assert.Equal("1011512261", ValueOf(site, "txtBatch"));
            // Submitting posts no field pairs; the alert text is matched exactly, including its
            // quotes.
            Post(site, "btnSubmit", false);
            Assert.Contains("alert('Batch Number is updated')", site.Html);
        }

        [Fact]
        public void EcsBatch_UnknownToken_IsNotCorrectInThisLevel()
        {
            Site site = Ecs("lnkBatchAssigning");
            // 31999 has no bill at this level, so the lookup shows the alert and no bill values.
            Post(site, "ibtnTokenGo", true, "CboTokenYear", "2026", "txttokenno", "31999");
            Assert.Contains("alert('Token Number Not Correct in this Level')", site.Html);
        }

        // The reports and the RBI ACH credit file of a credited batch are written with the batch's records.
        [Fact]
        public void EcsHome_WritesTheReportsAndTheAchFileOfTheBatch()
        {
            Site site = Site.As("u15");
            // The batch number is posted with btnRBI. The batch's period and amounts must then
            // appear in the three fields, which shows the batch was found as credited.
            Post(site, "btnRBI", false, "txtbatch", "01011012261");
            Site.AssertPageRendered(site);
            Assert.Equal("10/12/2026", ValueOf(site, "txtFromDate"));
            Assert.Equal("30000", ValueOf(site, "txtmaxamt"));
            Assert.Equal("76000", ValueOf(site, "txttotal"));
            // The same batch number is posted again for the download, so the files are written for
            // that batch.
            Post(site, "btnDownload", false, "txtbatch", "01011012261");
            // The link href is relative, which is why it is prefixed with /Admin/ before it is
            // fetched.
            string ach = Regex.Match(site.Html, "id=\"lnkRBIReport\"[^>]*href=\"([^\"]*)\"").Groups[1].Value;
            Assert.Contains("ACH-CR-", ach);
            site.Get("/Admin/" + ach);
            // The asserted digits are the batch total 76000 followed by two zeros, left-padded
            // with zeros to thirteen characters.
            Assert.Contains("0000007600000", site.Html);
            Assert.Contains("P. Kumar", site.Html);
            Assert.Contains("31000031", site.Html);
            site.Get("/AGReports/BankBrAbs01011012.txt");
            // The branch line must show the account as two digits, five asterisks and two digits,
            // then 51000, with any run of whitespace between the parts.
            Assert.Matches("SBI Main Branch\\s+32\\*{5}01\\s+51000", site.Html);
        }

        // A batch of 14 offices, the first with 30 NSD credits: the NSD list runs onto one more page, and each office has its total, ECS net included.
        [Fact]
        public void EcsHome_LongNsdListTakesOneMorePageAndEveryOfficeHasItsTotal()
        {
            Site site = Site.As("u15");
            Post(site, "btnRBI", false, "txtbatch", "01010912262");
            Assert.Equal("09/12/2026", ValueOf(site, "txtFromDate"));
            site.Get("/AGReports/Dodebit01010912.txt");
            // "NSD Details" appearing twice means the heading is printed on a second page once the
            // first office's 30 credits overflow the first.
            Assert.Equal(2, Regex.Matches(site.Html, "NSD Details").Count);
            site.Get("/AGReports/Payreg-01010912262.txt");
            // Thirteen of the fourteen offices have the same total line of 1000; the first office
            // is checked alone below.
            Assert.Equal(13, Regex.Matches(site.Html, "-Total +1000 ").Count);
            // For office 10001 the last figure, 21000, is 24000 less 3000, so its total includes
            // the net columns.
            Assert.Matches("10001 +-Total +24000 +0 +3000 +0 +21000", site.Html);
        }

        [Fact]
        public void EcsHome_BatchNotCredited_SaysItIsYetToBeCredited()
        {
            Site site = Site.As("u15");
            Post(site, "btnRBI", false, "txtbatch", "01011112261");
            // An uncredited batch fills no fields, so txtFromDate stays empty besides the message
            // appearing.
            Assert.Equal("EcsBatch Yet to be Credited.....", site.TextOf("errmsg"));
            Assert.Equal("", ValueOf(site, "txtFromDate"));
        }

        // The settlement-date changes made in the period are listed.
        [Fact]
        public void EcsHistory_ListsTheCreditDateChangesOfThePeriod()
        {
            Site site = Ecs("lnkECSHistory");
            Post(site, "btnSave", false, "txtFromDate", "01/12/2026", "txtToDate", "07/12/2026");
            Site.AssertPageRendered(site);
            // The first window, 1 to 7 December 2026, must list the batch and the reason its
            // credit date changed.
            Assert.Contains("01010912261", site.Html);
            Assert.Contains("RBI clearing closed on 08/12", site.Html);
            // A window a year and a month earlier must leave that batch out, which shows the
            // period filter is applied.
            Post(site, "btnSave", false, "txtFromDate", "01/01/2025", "txtToDate", "07/01/2025");
            Assert.DoesNotContain("01010912261", site.Html);
        }

        // The month's employees paid twice by name or by account are listed in two files.
        [Fact]
        public void DuplicateLists_ListTheMonthsRepeatedNamesAndAccounts()
        {
            Site site = Site.As("u15");
            Assert.Contains("href=\"../Admin/DuplicateEmployeeAcnoDetails.aspx\"", site.Html);
            site.Get("/Admin/DuplicateEmployeeAcnoDetails.aspx");
            // Month 11 of 2026 is posted; each file must then name the repeated payee or account
            // exactly twice.
            Post(site, "btnSearch", false, "drpMonth", "11", "drpYear", "2026");
            Assert.Contains("alert('File Created Successfully....')", site.Html);
            site.Get("/AGReports/DuplicateEmployee-0101.txt");
            Assert.Equal(2, Regex.Matches(site.Html, "P. Kumar").Count);
            site.Get("/AGReports/DuplicateAccountNo-0101.txt");
            Assert.Equal(2, Regex.Matches(site.Html, "31000022").Count);
        }

        [Fact]
        public void DuplicateLists_WithoutMonth_AskForMonthAndYear()
        {
            Site site = Site.As("u15");
            site.Get("/Admin/DuplicateEmployeeAcnoDetails.aspx");
            // Only the year is posted, so the month is unset and the page asks for both.
            Post(site, "btnSearch", false, "drpYear", "2026");
            Assert.Contains("alert('select month & year....')", site.Html);
        }

        // From the budget home, the balance of a DO's head this quarter and the report of its bills.
        [Fact]
        public void BudgetBalance_ShowsTheQuartersBalanceAndReportsTheBills()
        {
            Site site = Site.As("u17");
            Site.AssertAt(site, "/Admin/BudgetHome.aspx");
            site.Get("BudgetBalance.aspx");
            Post(site, "btnSearch", false, "txtdocode", "31001", "txtdpcode", "205400095AA0101");
            Site.AssertPageRendered(site);
            // The label is compared in full, spacing included: an allotment of 750000 less 200000
            // already used leaves 550000.
            Assert.Equal("Available Balance     -> 750000 - 200000 = 550000", site.TextOf("lblmessage2"));
            Assert.Contains("202601010031005", site.Html);
            // The same DO and head codes are posted again for the report; the file's name is built
            // from DO code 31001.
            Post(site, "Btnreport", false, "txtdocode", "31001", "txtdpcode", "205400095AA0101");
            Assert.Contains("BudgetBal31001.txt Report is Downloaded in TextReports Folder", site.Html);
            Assert.Contains("202601010031006", site.TextOf("txtReportText"));
        }

        [Fact]
        public void BudgetBalance_HeadWithoutFma_ShowsTheBalance()
        {
            Site site = Site.As("u17");
            site.Get("/Admin/BudgetBalance.aspx");
            // This head has no revision or FMA, so the label reads 0 and the balance line is still
            // shown.
            Post(site, "btnSearch", false, "txtdocode", "31001", "txtdpcode", "205400095AA0102");
            Assert.Equal("REV/FMA =0", site.TextOf("lblMessage3"));
            Assert.StartsWith("Available Balance", site.TextOf("lblmessage2"));
        }

        [Fact]
        public void BudgetBalance_HeadWithoutAllotment_SaysSo()
        {
            Site site = Site.As("u17");
            site.Get("/Admin/BudgetBalance.aspx");
            // This head has no allotment at all, so the page answers with an alert and not with a
            // balance.
            Post(site, "btnSearch", false, "txtdocode", "31001", "txtdpcode", "220201101AA0203");
            Assert.Contains("alert('No budget allotment done for the given DOCode/Dpcode')", site.Html);
        }

        // The CTA finds a batch's bills and lists the bills reverted on a day.
        [Fact]
        public void RevertEcsBatch_ShowsTheBatchAndTheRevertedBills()
        {
            Site site = Site.As("u31");
            Site.AssertAt(site, "/Admin/RevertEcsBatch.aspx");
            // Looking up the batch fills the record count and total for its single bill, 12000,
            // and lists the bill's token.
            Post(site, "ibtnBatchGo", true, "txtBatchNo", "01010912261");
            Assert.Equal("1", ValueOf(site, "txtrecords"));
            Assert.Equal("12000", ValueOf(site, "txttotAmt"));
            Assert.Contains("202601010031004", site.Html);
            // The lnkReports event switches to the reports view before btnReport is posted with
            // the day the bill was reverted.
            site.PostEvent("lnkReports", "");
            Post(site, "btnReport", false, "txtFromDate", "11/12/2026");
            Assert.Contains("Account closed, bill sent back", site.Html);
        }

        [Fact]
        public void RevertEcsBatch_Confirm_RevertsTheBillAndReportsIt()
        {
            Site site = Site.As("u31");
            Post(site, "ibtnBatchGo", true, "txtBatchNo", "01010806261");
            // Status 5 and the remark are posted with the confirm button; once reverted, the batch
            // can no longer be looked up.
            Post(site, "btnConfirm", false, "drbRevertedBillStatus", "5", "txtRemarks", "Payee bank merged, resend");
            Assert.Equal("Updated Sucessfully", site.TextOf("lblMessage"));
            Post(site, "ibtnBatchGo", true, "txtBatchNo", "01010806261");
            Assert.Equal("Batch Number does not Exist", site.TextOf("lblMessage"));
            site.PostEvent("lnkReports", "");
            // The revert happens during the run, so the report is asked for today's date, as the
            // test process formats it (dd/MM/yyyy).
            Post(site, "btnReport", false, "txtFromDate", System.DateTime.Now.ToString("dd/MM/yyyy"));
            Assert.Contains("Payee bank merged, resend", site.Html);
        }

        [Fact]
        public void RevertEcsBatch_UnknownBatch_DoesNotExist()
        {
            Site site = Site.As("u31");
            // A batch number with no rows gives the same message as a batch whose bills were
            // reverted.
            Post(site, "ibtnBatchGo", true, "txtBatchNo", "01010112269");
            Assert.Equal("Batch Number does not Exist", site.TextOf("lblMessage"));
        }

        // The CTA's abstract counts the bills presented in the period per treasury.
        [Fact]
        public void BillStatusAbstract_CountsThePeriodsBillsPerTreasury()
        {
            Site site = Site.As("u31");
            // The home page's link must carry the treasury code in its query string; the test
            // checks it and then follows it.
            string link = Regex.Match(site.Html, "href=\"(BillstatusAbstract.aspx[^\"]*)\"").Groups[1].Value;
            Assert.Equal("BillstatusAbstract.aspx?TOCode=0101", link);
            site.Get(link);
            Post(site, "btnsubmit", false, "txtFrom", "25/11/2026", "txtTO", "29/11/2026");
            Assert.Contains("Sub Treasury - Egmore", site.Html);
            // The row is compared as exact HTML, width attributes included. Its last four counts
            // (0, 1, 0, 3) add up to the 4 shown in the first two cells.
            Assert.Contains("<tr><td width=150px>4</td><td width=150px>4</td><td width=150px>0</td><td width=150px>1</td><td width=150px>0</td><td width=150px>3</td></tr>", site.Html);
        }

        // The month's B. list gives each day's payments other than by cheque and its receipts.
        [Fact]
        public void PayRecpt_ListsTheMonthsPaymentsAndReceiptsByDate()
        {
            Site site = Site.As("u6");
            Assert.Contains("href=\"PayRecpt.aspx\"", site.Html);
            site.Get("PayRecpt.aspx");
            Site.AssertPageRendered(site);
            // The month and year controls sit inside user controls, so their posted names carry
            // the "$" prefixes.
            Post(site, "btngenerate", false, "MonthCombo1$cboMonth", "December", "YearCombo1$cboYear", "2026");
            // The line for 2 December must show 51000.00, with any whitespace between date and
            // amount.
            Assert.Matches("02/12/2026\\s+51000\\.00", site.TextOf("txtReportText"));
            Assert.Equal("PayRecpt0101", site.TextOf("lblFileName"));
        }

        // The posting abstract gives each head's receipts and payments by day, with the 7610 recoveries.
        [Fact]
        public void PostingAbstract_PostsThePeriodsReceiptsAndPaymentsByDay()
        {
            Site site = PostingAbstract("02/12/2026", "03/12/2026");
            string text = site.TextOf("txtReportText");
            Assert.Contains("(Payment)Posting Details for the date of 02/12/2026 to 03/12/2026", text);
            Assert.Matches("2054[^\\r\\n]*53000", text);
            // The 7610 recovery line shows its sub-code and 2000, with flexible whitespace between
            // parts.
            Assert.Matches("7610 :\\s+31FA\\s+-\\s+2000", text);
            Assert.Equal("RepPostingAbs0212", site.TextOf("lblFileName"));
        }

        // Two days of one head and two heads a section: head lines and grand totals are the sums of their lines.
        [Fact]
        public void PostingAbstract_TotalsAreTheSumsOfTheirLines()
        {
            Site site = PostingAbstract("14/09/2026", "15/09/2026");
            string text = site.TextOf("txtReportText");
            // A line that starts with head 2054, padded with spaces or zeros, must end in 50000,
            // the sum of its two days.
            Assert.Matches("\n2054[ 0]* 50000\r?\n", text);
            Assert.Equal(2, Regex.Matches(text, "\n0070[ 0]* 300\r?\n").Count);
            // In each Gr.Total line the greedy [ 0-9]* backtracks to the last space, so group 1 is
            // the last number on that line; the five totals must appear in this order.
            Assert.Equal("54600 50200 2100 2300 2300", string.Join(" ", Regex.Matches(text, "Gr\\.Total[ 0-9]* (\\d+)\r?\n").Cast<Match>().Select(m => m.Groups[1].Value)));
        }

        // Two heads of major head 2054 on one day add up in its day, head and grand totals; the credits follow as CR-Total.
        [Fact]
        public void PostingAbstract_TwoHeadsOfAMajorHeadOnOneDayAndTheCreditTotal()
        {
            Site site = PostingAbstract("14/07/2026", "16/07/2026");
            string text = site.TextOf("txtReportText");
            // The head line of 2054 must be followed at once by a line that begins with the same
            // 47000, its sum for the day.
            Assert.Matches("\n2054[ 0]* 47000\r?\n[ 0]* 47000 ", text);
            // The grand total of 60300 must be followed by two lines, then a line of dashes, then
            // CR-Total 700.
            Assert.Matches("Gr\\.Total[ 0]* 60300\r?\n[^\n]*\n[^\n]*\n-+\r?\nCR-Total[ 0]* 700\r?\n", text);
            Assert.Matches(" 9 +10 +Total\r?\n", text);
        }

        [Fact]
        public void PostingAbstract_ShortDate_AsksToCheckIt()
        {
            // The from date has a one-digit day, and that alone makes the page refuse the period.
            Site site = PostingAbstract("2/12/2026", "03/12/2026");
            Assert.Contains("alert('Please check the Date')", site.Html);
        }

        // Form T.N.T.C. 121 lists the cheques not yet realised on the date, with their total.
        [Fact]
        public void UnencashedCheques_ListsTheChequesNotRealisedOnTheDate()
        {
            // The page is reached as u7 through the link on its home; the address is requested
            // with its spelling as the page has it.
            Site site = Site.As("u7");
            Assert.Contains("href=\"../Admin/UnEncahsedChq.aspx\"", site.Html);
            site.Get("/Admin/UnEncahsedChq.aspx");
            Post(site, "btnSubmit", false, "txtFromDate", "25/10/2026");
            string text = site.TextOf("txtReportText");
            Assert.Contains("Pending of Cheques not Realised as on 25/10/2026", text);
            Assert.Contains("AB31001", text);
            // Both cheques are seeded; AB31002 must be left out of the list as of 25/10/2026,
            // while AB31001 is listed.
            Assert.DoesNotContain("AB31002", text);
            // The total must be 70000, so the cheque that is left out is also left out of the sum.
            Assert.Matches("Total Amount  :\\s+70000", text);
        }
    }
}
