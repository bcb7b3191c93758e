/*
 * Report pages reached from a report user's home are checked by logging in, opening the page,
 * posting its inputs, then following the iframe the page renders to the viewer page, which shows
 * the report path and the parameters sent. Report leaves the site on that viewer page, so
 * AssertReport must be called with its result. Other tests cover the header and menu links,
 * validator messages, a post that asks for no report, and a page opened without a login.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    public class MiseReportsTests
    {
        // Opens a report page from the user's home, posts the inputs with the button, then opens the iframe's report.
        static Site Report(string user, string page, Dictionary<string, string> fields, string button)
        {
            Site site = Site.As(user);
            Site.AssertAt(site, "/MiseReports/Main.aspx");
            // The page must be linked from the home, so a report the user's menu does not offer
            // fails here before it is opened directly.
            Assert.Contains("href=\"" + page + "\"", site.Html);
            site.Get("/MiseReports/" + page);
            Site.AssertPageRendered(site);
            site.PostBack(fields, button, false);
            Site.AssertPageRendered(site);
            // Only the first iframe carrying a src attribute is taken; a post that asks for no
            // report renders none and the test stops here with an excerpt of the page.
            Match src = Regex.Match(site.Html, "<iframe[^>]*\\bsrc=\"([^\"]*)\"");
            Assert.True(src.Success, "no report asked for: " + Site.Excerpt(site.Html));
            // The src sits in markup, so entities such as &amp; between query parameters are
            // decoded before it is requested.
            site.Get(WebUtility.HtmlDecode(src.Groups[1].Value));
            Site.AssertPageRendered(site);
            return site;
        }

        static void AssertReport(Site site, string report, params string[] parameters)
        {
            // The viewer page shows the report's path under reportPath, with the folder prefixed
            // to the report name.
            Assert.Equal("/treasuryApp/" + report, site.TextOf("reportPath"));
            // Entities are decoded and whitespace runs collapsed to one space, so fragments such
            // as "TOCode</td><td>0101" match whatever line breaks the table is rendered with.
            string table = Regex.Replace(WebUtility.HtmlDecode(site.Html), "\\s+", " ");
            foreach (string p in parameters)
                Assert.Contains(p, table);
        }

        [Fact]
        public void HomeHeaderShowsUserAndMainMenuReturnsHome()
        {
            // u22's header gives its user id and office code 0101; the admin-main link returns
            // home from a report page and logout lands on the login page.
            Site site = Site.As("u22");
            Site.AssertAt(site, "/MiseReports/Main.aspx");
            Assert.Equal("u22", site.TextOf("lblUserID"));
            Assert.Equal("0101", site.TextOf("lblTOCode"));
            site.Get("/MiseReports/CPS.aspx");
            site.PostEvent("lbtnAdminMain", "");
            Site.AssertAt(site, "/MiseReports/Main.aspx");
            site.PostEvent("lbtnLogout", "");
            Site.AssertAt(site, "/Admin/login.aspx");
        }

        [Fact]
        public void BillStatusReportTakesBothDates()
        {
            // Dates keyed as dd/MM/yyyy reach this report as M/d/yyyy without padding: 05/03/2026
            // arrives as 3/5/2026.
            AssertReport(Report("u21", "BillStatusReport.aspx", Fields("txtFromDate", "05/03/2026", "txtToDate", "20/03/2026"), "BtnDate"),
                "BillStatusMain", "TOCode</td><td>0101", "3/5/2026", "3/20/2026");
        }

        [Fact]
        public void EcsNonEcsBillTypeDetailsUsesFromDateWhenToIsBlank()
        {
            // With the to date left blank the from date is sent for both: 07/04/2026 gives
            // 4/7/2026 twice.
            AssertReport(Report("u24", "ECSNonECSBillTypeDetails.aspx", Fields("txtFromDate", "07/04/2026"), "btnView"),
                "ECSNonECSBillTypeDetails", "FromDate</td><td>4/7/2026", "ToDate</td><td>4/7/2026");
        }

        [Fact]
        public void RealisedChequeReportSendsType()
        {
            AssertReport(Report("u21", "RealisedChequeReport.aspx", Fields("txtFromDate", "01/02/2026", "txtToDate", "28/02/2026"), "BtnDate"),
                "RealisedCheque", "Type</td><td>Realised Cheque", "2/28/2026");
        }

        [Fact]
        public void TopListTakesTheRange()
        {
            AssertReport(Report("u22", "List.aspx", Fields("txtFromDate", "01/01/2026", "txtToDate", "31/01/2026"), "btnView"),
                "TopList", "1/31/2026", "TOCode</td><td>0101");
        }

        [Fact]
        public void ImmediateReliefTakesTheRange()
        {
            AssertReport(Report("u24", "ImmediateRelief.aspx", Fields("txtFromDate", "10/06/2026", "txtToDate", "12/06/2026"), "BtnDate"),
                "ImmediateRelief", "fromdate</td><td>6/10/2026", "todate</td><td>6/12/2026");
        }

        [Fact]
        public void GpfFinalSettlementSendsStatus()
        {
            AssertReport(Report("u21", "GPF.aspx", Fields("txtFromDate", "01/05/2026", "txtToDate", "15/05/2026"), "btnView"),
                "GPF_Final_Settlement", "Status</td><td>GPF", "5/15/2026");
        }

        [Fact]
        public void CorpusTotalTakesMonthAndYear()
        {
            AssertReport(Report("u22", "CORPUS.aspx", Fields("DDLMonth", "8", "DDLyear", "2025"), "BtnCheck"),
                "CorpusTotal", "Month</td><td>8", "Year</td><td>2025");
        }

        [Fact]
        public void PostingRegisterAbstractSendsNextMonthNumber()
        {
            // The month list's value is sent one higher: 10 posted arrives as Month 11; the report
            // server address is sent as the url parameter.
            AssertReport(Report("u21", "PosRegisterReport.aspx", Fields("DrpDPCode0", "10", "YearCombo1", "2026"), "btnView"),
                "PostingRegisterAbstract", "Month</td><td>11", "Year</td><td>2026", "url</td><td>http://127.0.0.1:8080/ReportServer");
        }

        [Fact]
        public void DepositsAbstractSendsConsolidatedHead()
        {
            // The same one-up shift holds here: DrpDPCode0 value 2 arrives as Month 3.
            AssertReport(Report("u24", "DepositsRpt.aspx", Fields("DrpHead", "8443", "DrpDPCode0", "2", "YearCombo1", "2025"), "btnView"),
                "AbstractDepositsRpt", "ConsolidateHead</td><td>8443", "Month</td><td>3", "Year</td><td>2025");
        }

        [Fact]
        public void WaterMasterListsTheOffice()
        {
            // No fields are posted, only the button; the office code 0101 still reaches the
            // report.
            AssertReport(Report("u22", "WaterMaster.aspx", null, "btnView"), "WaterMaster", "tocode</td><td>0101");
        }

        [Fact]
        public void Tntc70aListsBasAndUnitFromTheDatabase()
        {
            Site site = Site.As("u21");
            site.Get("/MiseReports/TNTC70A.aspx");
            // The BAS and unit lists must show these option texts before values 2 and 2 are
            // posted.
            Assert.Contains("Contingent Section", site.Html);
            Assert.Contains("Unit II", site.Html);
            // This report takes zero-padded MM/dd/yyyy: 01/03/2026 arrives as 03/01/2026, unlike
            // the unpadded 3/5/2026 of the bill status report.
            AssertReport(Report("u21", "TNTC70A.aspx", Fields("DDLBAS", "2", "DDLUnit", "2", "txtFromDate", "01/03/2026", "txtTODate", "31/03/2026"), "btnView"),
                "TNTC70A", "BAS</td><td>2", "Unit</td><td>2", "FromDate</td><td>03/01/2026", "TODate</td><td>03/31/2026");
        }

        [Fact]
        public void TwentyFourGNonSalary()
        {
            AssertReport(Report("u24", "tweentyFourG.aspx", Fields("txtFromDate", "01/04/2026", "txtToDate", "30/06/2026", "DDLpattern", "Quarterly", "DDLgazzate", "G"), "BtnDate"),
                "TweentyFourGNonSalary", "Patteren</td><td>Quarterly", "Gazzatte</td><td>G", "ToDate</td><td>06/30/2026");
        }

        [Fact]
        public void CpsWithoutMonthShowsTheValidatorAndTheCodesMessage()
        {
            Site site = Site.As("u21");
            site.Get("/MiseReports/CPS.aspx");
            // Only the year is posted, so the page shows the month validator's text together with
            // a format error message and renders no report iframe.
            site.PostBack(Fields("DDLyear", "2026"), "BtnCheck", false);
            Assert.Contains("Select the Month", site.Html);
            Assert.Contains("Input string was not in a correct format", site.Html);
            Assert.DoesNotMatch("<iframe[^>]*\\bsrc=", site.Html);
        }

        [Fact]
        public void ReportPageWithoutLoginGoesToLogin()
        {
            // A fresh Site has no login, so the report page sends it to the login page.
            Site site = new Site();
            site.Get("/MiseReports/DCRG.aspx");
            Site.AssertAt(site, "/Admin/login.aspx");
        }

        [Fact]
        public void BillStatusDateNotInDayMonthYearShowsTheValidatorMessage()
        {
            Site site = Site.As("u24");
            site.Get("/MiseReports/BillStatusReport.aspx");
            // A yyyy-MM-dd date fails the dd/MM/yyyy validator, whose text appears in revTranDate.
            site.PostBack(Fields("txtFromDate", "2026-03-05"), "BtnDate", false);
            Assert.Equal("From Date must be dd/MM/yyyy", site.TextOf("revTranDate"));
        }

        // The PR cash recovery report gets the dates as MM/dd/yyyy alone, with a range and with the from date only.
        [Fact]
        public void PrCashRecoverySendsTheDatesWithoutTime()
        {
            AssertReport(Report("u21", "PRCashRecoveryRpt.aspx", Fields("txtFromDate", "01/03/2026", "txtToDate", "31/03/2026"), "btnView"),
                "PRCashRecoveryRpt", "FromDate</td><td>03/01/2026</td>", "ToDate</td><td>03/31/2026</td>", "TOCode</td><td>0101");
            // With the from date alone, 05/03/2026 is sent as 03/05/2026 for both the from and the
            // to date.
            AssertReport(Report("u21", "PRCashRecoveryRpt.aspx", Fields("txtFromDate", "05/03/2026"), "btnView"),
                "PRCashRecoveryRpt", "FromDate</td><td>03/05/2026</td>", "ToDate</td><td>03/05/2026</td>");
        }
    }
}
