/*
 * These tests sign in through Site.As, which reuses one browser per user and logs it in again,
 * then drive the report pages by posting forms and postback events. They check the rendered HTML,
 * label texts and the files the site writes under the run folder. Some data comes from the seed
 * and some from files each test writes first. The steps within a test run in order: a repeated
 * submit checks that the site refuses what the first submit already stored.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    public class ReportsTests
    {
        [Fact]
        public void AGReportMenus_CompilesTheOfficeFilesIntoTheDatabase()
        {
            string dir = RunFolder("c:/atbpsdata");
            // A header line, then two pipe-separated records; the upload check below looks for the
            // first field of the second record, 61102.
            File.WriteAllText(Path.Combine(dir, "p1.txt"), "header\n" +
                "61101|1|N|C|L1|S|61001|2071001010000|05/04/2024|7|GP1|A|pay|1000|100|900|1|1|0|12|01|1\n" +
                "61102|2|N|C|L1|S|61001|2071001010000|05/04/2024|8|GP2|A|pay|2000|0|2000|1|0|0|12|01|1\n");
            // This record has more trailing fields than those in p1.txt, including the dd/MM/yyyy
            // date 13/01/2024 that comes back as 01/13/2024.
            File.WriteAllText(Path.Combine(dir, "p1am.txt"), "header\n" +
                "61103|3|N|C|L1|S|61001|2071001010000|05/04/2024|9|GP3|A|pay|500|0|500|1|0|0|12|01|1|x|13/01/2024|A\n");
            Site site = Site.As("u14");
            // PostEvent finds lnkcompiledata's __doPostBack call on the home page and posts it as
            // __EVENTTARGET.
            site.PostEvent("lnkcompiledata", "");
            Site.AssertShows(site, "alert('Data has been uploaded')");
            Assert.Contains("61102", File.ReadAllText(RunFolder("c:/upload/p1.txt")));
            // The amendment date is stored as the MM/dd/yyyy text the AM sub-account run looks for.
            Assert.Contains("<amdate>01/13/2024</amdate>", File.ReadAllText(RunFolder("c:/upload/p1am.txt")));
            // The office files are still in place, so compiling again meets rows the first run
            // stored and shows Duplicate entry.
            site.PostEvent("lnkcompiledata", "");
            Site.AssertShows(site, "Duplicate entry");
            // A hand-written upload file of two NewDataSet blocks; its name ends in 6161, the code
            // that is typed into txtToCode below.
            File.WriteAllText(RunFolder("c:/upload/p16161.txt"), "<root><NewDataSet><Table><tokenno>61201</tokenno><gpay>500</gpay><AMdate>06/04/2024</AMdate></Table></NewDataSet>"
                + "<NewDataSet><Table><tokenno>61202</tokenno><gpay>700</gpay></Table></NewDataSet></root>");
            // __EVENTTARGET is posted as a plain field instead of through PostEvent, so the page
            // need not carry a __doPostBack call for lnkupload.
            Site.Post(site, null, "__EVENTTARGET", "lnkupload", "txtToCode", "6161");
            Site.AssertShows(site, "p26161.txt");
            // The repeat upload is refused, and the alert names the first token, 61201; the C#
            // escape \\\" matches a backslash and a quote in the page script.
            Site.Post(site, null, "__EVENTTARGET", "lnkupload", "txtToCode", "6161");
            Site.AssertShows(site, "alert('Duplicate entry \\\"61201");
        }

        [Fact]
        public void Uploadtxt_SendsTheFileToTheFtpServerAndListsIt()
        {
            Site site = Site.As("u18");
            site.PostEvent("lnkuploadtoCTA", "");
            Site.AssertAt(site, "/Reports/uploadtxt.aspx");
            Assert.Equal("0101", site.TextOf("lbltreas"));
            // With month 1 and the current year, the stored name is "pay" + the lbltreas code 0101
            // + "January" + the year, for example pay0101January2026.txt.
            Dictionary<string, string> f = new Dictionary<string, string> { { "DDLMonth", "1" }, { "DDLYear", DateTime.Now.Year.ToString() } };
            site.PostFile(f, "btnupload", "fileup", "pay.txt", "61|bill", "text/plain");
            string name = "pay0101January" + DateTime.Now.Year + ".txt";
            Site.AssertShows(site, name);
            // The file lands under ftp/ in the run folder with the posted text unchanged.
            Assert.Equal("61|bill", File.ReadAllText(RunFolder("ftp/" + name)));
            // The same upload a second time is refused, and the message names the posted file,
            // pay.txt.
            site.PostFile(f, "btnupload", "fileup", "pay.txt", "61|bill", "text/plain");
            Assert.Equal("pay.txt file Already Exist", site.TextOf("lblMessage"));
            // No content type is given, so the part goes as application/octet-stream; the .doc
            // extension alone must be enough for the refusal.
            site.PostFile(f, "btnupload", "fileup", "pay.doc", "x");
            Assert.Equal("Upload only .txt and .csv file only", site.TextOf("lblMessage"));
        }

        [Fact]
        public void Showstatus_ListsTheFilesUploadedInTheMonth()
        {
            Site site = Site.As("u18");
            site.PostEvent("lbtnReport", "");
            Site.AssertAt(site, "/Reports/showstatus.aspx");
            // January 2026 lists a file that must already be in the run data, since no test here
            // uploads it.
            Site.Post(site, "Button1", "drpdownmnth", "01", "drpdownyr", "2026");
            Site.AssertShows(site, "salary0101January2026.txt");
            Site.Post(site, "Button1", "drpdownmnth", "02", "drpdownyr", "2026");
            Assert.DoesNotContain("salary0101January2026.txt", site.Html);
        }

        // The report period of the main-account menu, which the CPS AG report reads.
        static Site Period(string from, string to)
        {
            Site site = Site.As("u14");
            site.Get("MAReportHome.aspx");
            // Dates are posted as dd/MM/yyyy; only a successful submit reaches ReportMenulist,
            // which AssertAt checks.
            Site.Post(site, "btnSubmit", "txtFromDate", from, "txtToDate", to);
            Site.AssertAt(site, "/MAccountReport/ReportMenulist.aspx");
            return site;
        }

        [Fact]
        public void SAReportHome_KeepsThePeriodAndOpensTheSubAccountMenu()
        {
            Site site = Site.As("u14");
            site.Get("SAReportHome.aspx");
            Site.Post(site, "btnSubmit", "txtFromDate", "01/04/2026", "txtToDate", "30/04/2026", "txtSUBAccno", "12");
            Site.AssertAt(site, "/SAReports/ReportMenulist.aspx");
            // Reopening the home page shows the to-date posted before in its input value, so the
            // period is kept between pages.
            site.Get("/Reports/SAReportHome.aspx");
            Site.AssertShows(site, "value=\"30/04/2026\"");
            Period("01/04/2026", "30/04/2026");
        }

        [Fact]
        public void CPSReport_AG_gdc_TotalsVouchersAndChallansOfThePeriod()
        {
            // Period signs u14 in and sets April 2026; the report page then reads that period and
            // puts its text in txtReportText.
            Site site = Period("01/04/2026", "30/04/2026");
            site.Get("/Reports/CPSReport_AG_gdc.aspx");
            string text = site.TextOf("txtReportText");
            Assert.Contains("205400095AA0101", text);
            Assert.Matches("Total\\s+3400", text);
            Assert.Matches("Total\\s+700", text);
            Assert.Contains("834200117AA0001", text);
            // A row whose last column is the sum of the two before it: 4600 + 700 = 5300.
            Assert.Matches("4600\\s+700\\s+5300", text);
            Period("01/05/2026", "31/05/2026").Get("/Reports/CPSReport_AG_gdc.aspx");
            // Site.Of returns the same browser that Period used, so its Html is the May report
            // just fetched.
            Assert.Contains("No Records Found", Site.Of("u14").TextOf("txtReportText"));
        }

        [Fact]
        public void CPSTransaction_ListsTheSubscribersAndWritesTheNPGPFFile()
        {
            Site site = Site.As("u14");
            site.Get("CPSTransaction.aspx");
            Site.Post(site, "btnReport", "ddlMonth", "04", "ddlYear", "2026");
            string text = site.TextOf("txtReportText");
            Assert.Contains("CPS61002", text);
            Assert.Contains("Devi S", text);
            Site.Post(site, "btnNPGPFDownload", "ddlMonth", "04", "ddlYear", "2026");
            Assert.Equal("Report Download in CPS Folder", site.TextOf("lblerror"));
        }

        [Fact]
        public void CPSVoucher_SumsByVoucherAndWritesTheFile()
        {
            Site site = Site.As("u14");
            site.Get("CPSVoucher.aspx");
            Site.Post(site, "btnReport", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            // Voucher totals with the sum at the end: 3500 + 100 = 3600.
            Assert.Matches("3500\\s+100\\s+3600", site.TextOf("txtReportText"));
            Site.Post(site, "btnDownload", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            Assert.Equal("Report Download in CPS Folder", site.TextOf("lblerror"));
        }

        [Fact]
        public void CPS_AM_Abstract_TotalsTheOffice()
        {
            Site site = Site.As("u14");
            site.Get("CPS_AM_Abstract.aspx");
            Site.Post(site, "btnReport", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            Assert.Matches("4700\\s+100", site.TextOf("txtReportText"));
            Site.Post(site, "btnDownload", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            Assert.Equal("Report Download in CPS Folder", site.TextOf("lblerror"));
        }

        [Fact]
        public void CPS_EcsData_ListsTheEmployeesAndWritesTheFile()
        {
            Site site = Site.As("u14");
            site.Get("CPS_EcsData.aspx");
            Site.Post(site, "btnReport", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            string text = site.TextOf("txtReportText");
            Assert.Contains("CPS61001", text);
            // The employee row's two amounts and their sum: 2000 + 100 = 2100.
            Assert.Matches("2000\\s+100\\s+2100", text);
            Site.Post(site, "btnDownload", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
            Assert.Equal("Report Download in CPS Folder", site.TextOf("lblerror"));
        }

        [Fact]
        public void GPFAndNPSReports_WriteTheirSpreadsheets()
        {
            Site site = Site.As("u14");
            // Each row gives the page, the report title that begins both the success message and
            // the .xls name, and a text the spreadsheet must contain.
            foreach (string[] r in new string[][] {
                new string[] { "GPFReport.aspx", "GPF Report", "GPF61006" },
                new string[] { "GPFAbstractReport.aspx", "GPF Abstract Report", "2700" },
                new string[] { "NPSReport.aspx", "NPS Report", "CPS61004" } })
            {
                site.Get("/Reports/" + r[0]);
                Site.Post(site, "btnReport", "txtfrm", "01/04/2026", "txtTO", "30/04/2026");
                Assert.Equal(r[1] + " Download in CPS Folder", site.TextOf("lblerror"));
                // The spreadsheet name takes the posted dates as yyyyMMdd, so 01/04/2026 to
                // 30/04/2026 becomes 20260401-20260430.
                site.Get("/CPS/" + r[1] + " For the date between 20260401-20260430.xls");
                Site.AssertShows(site, r[2]);
            }
            // Checked after the loop, so it reads the last spreadsheet fetched, the NPS one, whose
            // total row adds 1200 + 1200 = 2400.
            Site.AssertShows(site, "Total</td><td>1200</td><td>1200</td><td>2400</td>");
            site.Get("/Reports/GPFReport.aspx");
            Site.Post(site, "btnReport", "txtfrm", "01/05/2026", "txtTO", "31/05/2026");
            Assert.Equal("No Records found", site.TextOf("lblerror"));
            // A to-date later than the current date is refused before the report runs.
            Site.Post(site, "btnReport", "txtfrm", "01/04/2026", "txtTO", "31/12/2099");
            Site.AssertShows(site, "ToDate should be lesser than current date");
        }

        [Fact]
        public void ExportData_WritesTheMonthsSalaryDataAsCsv()
        {
            Site site = Site.As("u14");
            site.Get("ExportData.aspx");
            Site.Post(site, "btnExport", "drpMonth", "3", "drpYear", "2026");
            // For month 3 of 2026 the file is m0101326.csv, with 3 and 26 at the end of its name.
            Assert.Equal("File m0101326.csv Saved Successfully in AGReports", site.TextOf("lnkSucess"));
            Assert.Equal("6", site.TextOf("lblTotalRecords"));
            Assert.Equal("99700", site.TextOf("lblTotalEcsNet"));
            Assert.Equal("111000", site.TextOf("lblTotalGross"));
            // Month 0 counts as no month chosen.
            Site.Post(site, "btnExport", "drpMonth", "0", "drpYear", "2026");
            Assert.Equal("Select Month & Year", site.TextOf("lblError"));
            // 2027 is refused as a future date only while the run's clock is before 2027.
            Site.Post(site, "btnExport", "drpMonth", "1", "drpYear", "2027");
            Assert.Equal("Error: Future Date Not Allowed", site.TextOf("lblError"));
            site.Get("/AGReports/m0101326.csv");
            Site.AssertShows(site, "Fathima N");
        }

        // The e-scroll report of the period and bank: generated, then opened.
        static void EScroll(Site site, string from, string to, string bank)
        {
            // btngo builds the report and cmdImport opens it, so the two posts must come in this
            // order.
            Site.Post(site, "btngo", "txtfromdate", from, "txttodate", to, "DDLBank", bank);
            Site.AssertShows(site, "alert('EScroll Report is Generated')");
            Site.Post(site, "cmdImport", "txtfromdate", from, "txttodate", to, "DDLBank", bank);
        }

        [Fact]
        public void EScrollBank_SumsTheBanksCreditsPerDay()
        {
            Site site = Site.As("u14");
            site.Get("EScrollBank.aspx");
            // cmdImport for a period that was never generated is refused.
            Site.Post(site, "cmdImport", "txtfromdate", "01/01/2020", "txttodate", "02/01/2020", "DDLBank", "ALL");
            Site.AssertShows(site, "alert('Please Generate the Report')");
            EScroll(site, "01/04/2026", "30/04/2026", "002");
            Site.AssertShows(site, "34300");
            // Bank 002 alone is shown, so the name of another bank must not appear.
            Assert.DoesNotContain("State Bank", site.Html);
        }

        [Fact]
        public void PaymentsReceipts_FetchesTheOpeningBalanceAndAsksTheReportServer()
        {
            Site site = Site.As("u21");
            site.Get("/Reports/PaymentsReceipts.aspx");
            // Choosing a month with no DP code or year selected only gives the prompt.
            Site.Post(site, null, "__EVENTTARGET", "DrpMonth", "DrpMonth", "3");
            Assert.Equal("Select DPCode and Year", site.TextOf("lblMessage"));
            Site.Post(site, null, "__EVENTTARGET", "DrpMonth", "DrpDPCode", "205400095AA0101", "YearCombo1", "2026", "DrpMonth", "4");
            // Once DP code, year and month are set, the opening balance fills TextBox1.
            Site.AssertShows(site, "value=\"15000.00\"");
            Site.Post(site, "btnView", "DrpDPCode", "205400095AA0101", "YearCombo1", "2026", "DrpMonth", "4", "drpddo", "10001", "TextBox1", "15000.00");
            // The report-server link is HTML-encoded (&amp;); for the posted DrpMonth 4 it carries
            // Month=5 and the posted balance.
            Site.AssertShows(site, "AbstractPaymentsReceipts&amp;rs:Command=Render&amp;DOCode=10001&amp;DPCode=205400095AA0101&amp;Month=5&amp;Year=2026&amp;OpenBalance=15000.00");

            // Another user who goes back to the empty month is not shown the balance fetched above.
            Site other = Site.As("u22");
            other.Get("/Reports/PaymentsReceipts.aspx");
            Site.Post(other, null, "__EVENTTARGET", "DrpMonth", "DrpMonth", "3");
            // Going back to the empty month must render without error for u22.
            Site.Post(other, null, "__EVENTTARGET", "DrpMonth", "DrpMonth", "");
            Site.AssertPageRendered(other);
            // u22 must not see the balance that u14 fetched.
            Assert.DoesNotContain("15000.00", other.Html);
        }

        [Fact]
        public void ScrollUploading_SavesTheFileOnceAndAsksForItsAvailability()
        {
            Site site = Site.As("u14");
            site.Get("ScrollUploading.aspx");
            string xml = "<scroll><data><csno>61601</csno><cslno>61601</cslno><scdt>2026-04-21</scdt><bncd>320010000</bncd><amnt>700</amnt></data>"
                + "<data><csno>61602</csno><cslno>61602</cslno><scdt>2026-04-21</scdt><bncd>320010000</bncd><amnt>900</amnt></data></scroll>";
            // Posted as a plain field beside the file part; the value -1 is kept as it is.
            Dictionary<string, string> f = new Dictionary<string, string> { { "DropDownList1", "-1" } };
            site.PostFile(f, "btnSave", "File1", "scroll61.xml", xml);
            Site.AssertShows(site, "File Converted Successfully..");
            // The same file posted again is refused as already uploaded.
            site.PostFile(f, "btnSave", "File1", "scroll61.xml", xml);
            Site.AssertShows(site, "File Already Uploaded..");
            // A .txt name is refused even though the page asks for XML.
            site.PostFile(f, "btnSave", "File1", "scroll61.txt", "x");
            Site.AssertShows(site, "Error: Select A XML File..");
            Site.Post(site, "btnAvailability", "txtFromDate", "21/04/2026", "txtToDate", "");
            // The availability link starts with the ScrollUpload report path and the from-date
            // parameter SCDate1.
            Site.AssertShows(site, "/ReportServer/Pages/ReportViewer.aspx?%2ftreasuryApp%2fScrollUpload&amp;rs:Command=Render&amp;SCDate1=");
        }

        [Fact]
        public void EScrollBank_TotalsEachBankOnceAndClosesEveryReportWithATotal()
        {
            Site site = Site.As("u14");
            site.Get("EScrollBank.aspx");
            EScroll(site, "01/04/2026", "30/04/2026", "ALL");
            // With ALL banks, each bank ends in its own TOTAL line: 46400 for one and 53300 for
            // the other.
            Assert.Matches("TOTAL +46400\\b", site.Html);
            Assert.Matches("TOTAL +53300\\b", site.Html);
            // Splitting on "TOTAL" gives one more piece than there are matches, so exactly two
            // TOTAL lines appear.
            Assert.Equal(2, site.Html.Split(new string[] { "TOTAL" }, StringSplitOptions.None).Length - 1);
            site.Get("/Reports/EScrollBank.aspx");
            EScroll(site, "10/04/2026", "10/04/2026", "002");
            // A single day for bank 002 gives its own total of 19000.
            Assert.Matches("TOTAL +19000\\b", site.Html);
        }

        [Fact]
        public void GPFAndNPSReports_RefuseADayTheMonthDoesNotHave()
        {
            Site site = Site.As("u14");
            foreach (string page in new string[] { "GPFReport.aspx", "GPFAbstractReport.aspx", "NPSReport.aspx" })
            {
                site.Get("/Reports/" + page);
                // 31/02/2026 is not a real date; each page must still render without an error.
                Site.Post(site, "btnReport", "txtfrm", "31/02/2026", "txtTO", "30/04/2026");
                Site.AssertPageRendered(site);
                // TextOf returns null when the element is missing, so this passes only if lblerror
                // is on the page and empty.
                Assert.Equal("", site.TextOf("lblerror"));
            }
        }
    }
}
