/*
 * Drives the site as an auditor, a scroll user, a PAO user and an earth-form clerk through bill
 * registers, pre-audit reports, scroll upload, Form 24G and the electricity and marriage advance
 * forms, then asserts on the rendered text, alerts and messages. Three helpers open the session a
 * test starts from: Header follows an auditor's header link, Report goes through the pre-audit
 * input form into one report, and Token loads a token so the site opens that token's form. Fields
 * go in as name/value pairs through the statically imported Post. Within a test the order matters,
 * because a later post depends on rows an earlier one saved, such as an upload made twice or an
 * advance saved and then corrected.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // Bill registers, 70-A distribution, pre-audit reports, e-scroll upload, Form 24G and the earth audit forms,
    // on the bills and service books of db/seed/44-registers.sql.
    public class RegistersTests
    {
        // An auditor's register link in the page header.
        static Site Header(string link)
        {
            // The link is raised as a postback event from u3's landing page, so the returned site
            // is on whatever page that link leads to.
            Site site = Site.As("u3");
            site.PostEvent(link, "");
            return site;
        }

        // The pre-audit report input form (header link), submitted with an employee and a date, then one report of its menu.
        static Site Report(string date, string page)
        {
            Site site = Site.As("u3");
            // The input form's address is read from the href on u3's page rather than written out,
            // so the test follows wherever the page points.
            site.Get(Regex.Match(site.Html, "href=\"([^\"]*InputForm.aspx)\"").Groups[1].Value);
            // Employee 44001 with suffix AGS and the given date are submitted; the date decides
            // which day's data the reports show.
            Post(site, "btnSubmit", "txtEmpIdNo", "44001", "drpEMPSuffix", "AGS", "txtdate", date);
            Site.AssertAt(site, "/PreAuditReports/MainReports.aspx");
            // The page name goes into the pattern unescaped, so its dot matches any character,
            // which still matches the literal file name.
            site.Get(Regex.Match(site.Html, "href=\"([^\"]*" + page + ")\"").Groups[1].Value);
            Site.AssertPageRendered(site);
            return site;
        }

        static Site Token(string token)
        {
            // u2 posts the token with the image button; the earth tests below then expect the form
            // that belongs to that token, for example 44020 opening Electricity.aspx.
            Site site = Site.As("u2");
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            return site;
        }

        [Fact]
        public void BillRegister_CountsOctoberPayBills()
        {
            Site site = Header("lnkbtnBillRegister");
            Site.AssertAt(site, "/BillRegister/BillRegister.aspx");
            // btngrid fills the register for October 2026.
            Post(site, "btngrid", "txtFromDate", "01/10/2026", "txtToDate", "31/10/2026");
            Site.AssertShows(site, "202601010044003");
            // the opening balance counts every office's bills (the code passes no office), so other start data adds to it
            Assert.Equal(new[] { "3", "1", "1" }, new[] { site.TextOf("txtRecived"), site.TextOf("txtDisposed"), site.TextOf("txtReturn") });
            // The closing balance must equal opening plus received less disposed less returned;
            // with an opening of 5, that is 5 + 3 - 1 - 1 = 6.
            Assert.Equal(int.Parse(site.TextOf("txtOB")) + 3 - 1 - 1, int.Parse(site.TextOf("txtCB")));
            // The same date range is posted to the N.F.D. report, which is expected on
            // BillRegisterReport.aspx and to list token 44006.
            Post(site, "btnNFDReport", "txtFromDate", "01/10/2026", "txtToDate", "31/10/2026");
            Site.AssertAt(site, "/BillRegister/BillRegisterReport.aspx");
            Site.AssertShows(site, "( N . F . D )");
            Site.AssertShows(site, "202601010044006");
        }

        [Fact]
        public void BillRegisterBAS_GroupsBySection()
        {
            Site site = Header("lnkBillregisterBAS");
            Post(site, "btnFDReport", "txtFromDate", "01/10/2026", "txtToDate", "31/10/2026");
            Site.AssertAt(site, "/BillRegister/BillRegisterReport.aspx");
            Site.AssertShows(site, "F . D BASWISE");
            Site.AssertShows(site, "Pay Section");
            Site.AssertShows(site, "202601010044004");
        }

        [Fact]
        public void BillDistribution_MarksBillsReceivedForTheForm70ARegister()
        {
            Site site = Header("lnkbtnBillReceive");
            Dictionary<string, string> f = new Dictionary<string, string>();
            // For each token, the lazy Singleline pattern takes the name of the nearest chkreceive
            // checkbox after that token's span and ticks it with "on".
            foreach (string token in new[] { "202601010044004", "202601010044006" })
                f[Regex.Match(site.Html, token + "</span>.*?name=\"([^\"]*chkreceive)\"", RegexOptions.Singleline).Groups[1].Value] = "on";
            // Only the two ticked checkboxes are posted with btnSave; the page answers with an
            // alert script.
            site.PostBack(f, "btnSave", false);
            Site.AssertShows(site, "alert('Record Saved!')");
            // On reload, token 44004 must no longer be listed, because it was marked received.
            site.Get("BillDistribution.aspx");
            Assert.DoesNotContain("202601010044004", site.Html);
            // The 70-A report is asked for today's date, since the bills were marked received
            // during this run.
            site = Report(DateTime.Now.ToString("dd/MM/yyyy"), "BillDistributionReport.aspx");
            Site.AssertShows(site, "T.N.T.C.FORM 70-A");
            Site.AssertShows(site, "202601010044006");
        }

        [Fact]
        public void DailyTokenStatus_ListsTheDaysTokens()
        {
            Site site = Report("20/10/2026", "DailyTokenDetails.aspx");
            Site.AssertShows(site, "D A I L Y");
            Site.AssertShows(site, "202601010044012");
            Site.AssertShows(site, "Report Generate For 20/10/2026");
        }

        [Fact]
        public void Article99_ListsAdvancesAndTheirEarlierTokens()
        {
            Site site = Report("20/10/2026", "Adv_Drawn_Art99.aspx");
            // The columns must appear in order, separated by whitespace: the advance token, DO
            // 10002, the head, 9500, Y, then the earlier token and its 9000.
            Assert.Matches("202601010044013\\s+10002\\s+220201101AA0203\\s+9500\\s+Y\\s+202601010044012\\s+9000", site.Html);
        }

        [Fact]
        public void EmployeeReports_ShowServiceAndLastPay()
        {
            Site site = Report("20/10/2026", "HistoryOfService.aspx");
            Site.AssertShows(site, "K. Ramesh");
            Site.AssertShows(site, "Junior Assistant");
            site.Get("LastPayCertificate.aspx");
            // The pipe is escaped so the pattern looks for a literal separator between "Total:"
            // and the amount.
            Assert.Matches("Total:\\s*\\|\\s*53575.00", site.Html);
        }

        [Fact]
        public void ScrollUpload_SavesTheFilesChallansOnce()
        {
            Site site = Site.As("u28");
            site.Get("RBIScrollUpload.aspx");
            // Two scroll entries, serials 44601 and 44602, with amounts 700 and 900, all on 21
            // October.
            string xml = "<scroll><data><cslno>44601</cslno><scdt>2026-10-21</scdt><bncd>320010000</bncd><amnt>700</amnt><napt>A</napt></data>"
                + "<data><cslno>44602</cslno><scdt>2026-10-21</scdt><bncd>320010000</bncd><amnt>900</amnt><napt>B</napt></data></scroll>";
            Dictionary<string, string> f = new Dictionary<string, string> { { "DropDownList1", "-1" } };
            site.PostFile(f, "btnSave", "File1", "scroll44.xml", xml);
            Site.AssertShows(site, "File Converted Successfully..");
            // The same file name and content sent a second time must be refused as already
            // uploaded, so the first upload has to have been stored.
            site.PostFile(f, "btnSave", "File1", "scroll44.xml", xml);
            Site.AssertShows(site, "File Already Uploaded..");
            // A file whose name does not end in .xml is refused with the page's error.
            site.PostFile(f, "btnSave", "File1", "scroll44.txt", "x");
            Site.AssertShows(site, "Error: Select A XML File..");
        }

        [Fact]
        public void ScrollUpload_AvailabilityWithAShortDateShowsTheMessage()
        {
            Site site = Site.As("u28");
            site.Get("RBIScrollUpload.aspx");
            // "1/10/2026" is one character shorter than dd/MM/yyyy; the page stays where it is and
            // its error mentions the length.
            Site.Post(site, "btnAvailability", "txtFromDate", "1/10/2026", "txtToDate", "31/10/2026");
            Site.AssertAt(site, "/ScrollUpload/RBIScrollUpload.aspx");
            Assert.Contains("length", site.TextOf("errmsg"));
        }

        [Fact]
        public void Form24G_IsSavedAndShownAgain()
        {
            Site site = Site.As("u6");
            // The path is relative to the page u6 lands on.
            site.Get("../Twenntyfour/TweentyFourG.aspx");
            Post(site, "btnsave", "txtAccount", "4401234", "txtoffice", "PAO Chennai 44", "txtAddress1", "Rajaji Salai", "txtCity", "Chennai",
                "txtstate", "33", "txtPincode", "600001", "txtCode", "044", "txtstd", "25671234", "txtEmail", "pao@example.in",
                "txtresname", "K. Ramesh", "txtreDestination", "PAO", "txtresAddress1", "Rajaji Salai", "txtresCity", "Chennai",
                "txtresState", "33", "txtresPin", "600001", "txtresCode", "044", "txtresstd", "25671235", "txtresEmail", "kr@example.in", "txtCategory", "S");
            Assert.Equal("Data has been saved Sucessfully", site.TextOf("lblError"));
            // On reopening, the saved office fills the box and the button reads UPDATE, showing
            // the record is now found.
            site.Get("TweentyFourG.aspx");
            Site.AssertShows(site, "value=\"PAO Chennai 44\"");
            Site.AssertShows(site, "value=\"UPDATE\"");
        }

        [Fact]
        public void Electricity_MeterReadingsAddUpToTheBill()
        {
            Site site = Token("44020");
            Site.AssertAt(site, "/earth/Electricity.aspx");
            // The month and bill-date pairs are reused by every post below; bill[5] holds the
            // date, and the first save swaps it for one in 2099.
            string[] bill = { "MonthCombo1$cboMonth", "October", "MonthCombo2$cboMonth", "November", "txtBillDate", "05/12/2026" };
            // The office is posted alone, as a change of cboOfficeCode, before any meter is added.
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "cboOfficeCode" }, { "cboOfficeCode", "4401" } }, null, false);
            // Groups of four: meter number, previous reading, current reading and amount; 1200 +
            // 1800 gives the 3000 checked after the loop.
            string[] meters = { "M44011", "100", "250", "1200", "M44012", "50", "200", "1800" };
            for (int i = 0; i < meters.Length; i += 4)
            {
                // Each add posts the office and bill fields again together with one meter's group.
                Post(site, "btnaddebbilldetails", "cboOfficeCode", "4401", bill[0], bill[1], bill[2], bill[3], bill[4], bill[5], "cboMeterNo1", meters[i],
                    "txtPreviousReading", meters[i + 1], "txtCurrentReading", meters[i + 2], "txtebamount", meters[i + 3]);
                Site.AssertShows(site, "alert('Meter Details added Successfully')");
            }
            Site.AssertShows(site, "value=\"3000\"");
            // A bill date after today is refused with an alert before the save.
            Post(site, "btnSave", "cboOfficeCode", "4401", bill[0], bill[1], bill[2], bill[3], bill[4], "05/12/2099");
            Site.AssertShows(site, "alert('Bill Date can not be greater than todays date')");
            Post(site, "btnSave", "cboOfficeCode", "4401", bill[0], bill[1], bill[2], bill[3], bill[4], bill[5]);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
        }

        [Fact]
        public void Marriage_AdvanceIsSavedAndListed()
        {
            Site site = Token("44030");
            Site.AssertAt(site, "/earth/Marriage.aspx");
            Post(site, "btnsave", "txtGPFNo", "44001", "cboGpfSuffix", "AGS", "cboSex", "Male", "txtName", "K. Ramesh", "drpDesignation", "Assistant",
                "txtSanctionOrderNo", "SO-44/2026", "txtSanctionDate", "05/12/2026", "cboWhom", "2 -> Son", "txtMarriageDate", "20/11/2026",
                "txtAmt", "30000", "txtInstallments", "10");
            Assert.Equal("Marriage Advance Details Saved", site.TextOf("lblMessage1"));
            // Searching by GPF number and suffix lists the advance just saved, shown by its
            // sanction order number.
            site.PostBack(new Dictionary<string, string> { { "txtGPFNo", "44001" }, { "cboGpfSuffix", "AGS" } }, "ImageButton1", true);
            Site.AssertShows(site, "SO-44/2026");
        }

        [Fact]
        public void Marriage_ThirdAdvanceIsRefused()
        {
            // Subscriber 44002's earlier advances make this request refused with an alert instead
            // of saved.
            Site site = Token("44031");
            Post(site, "btnsave", "txtGPFNo", "44002", "cboGpfSuffix", "AGS", "cboSex", "Female", "txtName", "M. Lakshmi", "drpDesignation", "Superintendent",
                "txtSanctionOrderNo", "SO-44/2026-3", "txtSanctionDate", "05/12/2026", "cboWhom", "3 -> Daughter", "txtMarriageDate", "20/11/2026",
                "txtAmt", "90000", "txtInstallments", "10");
            Site.AssertShows(site, "alert('Marriage Advance Already Sanctioned Two Times')");
        }

        // A second advance, the subscriber's first drawn before, is saved and then corrected.
        [Fact]
        public void Marriage_SecondAdvanceIsUpdated()
        {
            // The same field list is saved once and then posted again with a changed value.
            string[] bill = { "txtGPFNo", "44003", "cboGpfSuffix", "AGS", "cboSex", "Female", "txtName", "S. Meena", "drpDesignation", "Assistant",
                "txtSanctionOrderNo", "SO-44/2026-4", "txtSanctionDate", "05/12/2026", "cboWhom", "1 -> Self", "txtMarriageDate", "20/11/2026",
                "txtAmt", "30000", "txtInstallments", "10" };
            Site site = Token("44035");
            Post(site, "btnsave", bill);
            Assert.Equal("Marriage Advance Details Saved", site.TextOf("lblMessage1"));
            // The token is loaded again so the second save finds the stored advance and reports
            // Updated instead of Saved.
            site = Token("44035");
            Post(site, "btnsave", Join(bill, "txtInstallments", "12"));
            Assert.Equal("Marriage Advance Details Updated", site.TextOf("lblMessage1"));
        }

        [Fact]
        public void Electricity_EditedMeterRowIsSaved()
        {
            Site site = Token("46601");
            string[] meter = { "cboOfficeCode", "4401", "MonthCombo1$cboMonth", "October", "MonthCombo2$cboMonth", "November", "txtBillDate", "05/12/2026",
                "cboMeterNo1", "M44011" };
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", "cboOfficeCode" }, { "cboOfficeCode", "4401" } }, null, false);
            // The first add stores meter M44011 with amount 500.
            Post(site, "btnaddebbilldetails", Join(meter, "txtPreviousReading", "100", "txtCurrentReading", "200", "txtebamount", "500"));
            // the row's Edit link loads it into the entry boxes; the new readings and amount replace the stored ones
            site.PostEvent(Regex.Match(site.Html, "DataGrid1\\$ctl\\d+\\$ctl00").Value, "");
            // The edited row is added again with 800, and the gross amount must then be 800, not
            // 500 + 800 = 1300.
            Post(site, "btnaddebbilldetails", Join(meter, "txtPreviousReading", "100", "txtCurrentReading", "260", "txtebamount", "800"));
            Assert.Equal("800", ValueOf(site, "txtgrossamt"));
        }

        [Fact]
        public void Marriage_ShortSanctionDateIsReported()
        {
            Site site = Token("46602");
            // "5/12/2026" has a one-digit day, which the page does not accept as dd/MM/yyyy.
            Post(site, "btnsave", "txtGPFNo", "44001", "cboGpfSuffix", "AGS", "cboSex", "Male", "txtName", "K. Ramesh", "drpDesignation", "Assistant",
                "txtSanctionOrderNo", "SO-466/2026", "txtSanctionDate", "5/12/2026", "cboWhom", "2 -> Son", "txtMarriageDate", "20/11/2026",
                "txtAmt", "30000", "txtInstallments", "10");
            // The form stays on Marriage.aspx and reports the date format in an alert.
            Site.AssertAt(site, "/earth/Marriage.aspx");
            Site.AssertShows(site, "alert('Sanction Date should be a valid date in dd/MM/yyyy format')");
        }
    }
}
