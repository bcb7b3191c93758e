/*
 * Integration tests drive the pre-audit registers of the web application through the shared Site
 * client, one browser-like session per test. Each test logs in as a user and picks a bill token on
 * the audit home page. It then follows the header's Volume link, or opens a register from the
 * drpvolume list, and chains postbacks on that one Site. Each step therefore works on the page,
 * form values and server state the previous step left behind. The helpers build each postback in a
 * different way: Submit rebuilds the whole form from the current HTML, Change sends only the given
 * fields, and Click raises a grid link. Shows, TextOf and ValueOf then check the rendered HTML.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The auditor opens a token (db/seed/53-preaudit.sql) and goes to its pre-audit volumes and registers.
    public class PreAuditTests
    {
        // The auditor's home with the token picked, then the header's Volume link.
        static Site Volume(string user, string token)
        {
            // The header link is raised with an empty event argument on whatever page Pick left,
            // so the token chosen there decides which volume page opens.
            Site site = Pick(Site.As(user), token);
            site.PostEvent("lnkbtnVolume", "");
            return site;
        }

        /// <summary>
        /// Loads the audit home first, so the token postback is sent from that page, then posts the
        /// token box with the ibtnTokenGo image button. It returns the same Site so calls can
        /// chain, as in Pick(site, token).PostEvent(...).
        /// </summary>
        static Site Pick(Site site, string token)
        {
            site.Get("/Audit/AuditDefault.aspx");
            site.PostBack(Fields("txtTokenNo", token), "ibtnTokenGo", true);
            return site;
        }

        /// <summary>
        /// Always uses user u2 and token 53001, so every register test starts from the same bill.
        /// The drpvolume value is a relative page path, and the AssertAt check confirms that the
        /// list's postback really navigated to that page.
        /// </summary>
        static Site Register(string page)
        {
            Site site = Volume("u2", "53001");
            Change(site, "drpvolume", "../PreAudit/" + page);
            Site.AssertAt(site, "/PreAudit/" + page);
            Site.AssertPageRendered(site);
            return site;
        }

        // Posts the form as a browser does: the text boxes and selected options as they stand, then the given fields; the
        // page's button is raised by its id (the embedded PersonalDetails control has buttons of the same ids).
        static void Submit(Site site, string button, params string[] fields)
        {
            // Keys are written in order, so a later value replaces an earlier one: scraped text
            // boxes first, then selects, then the caller's fields, then the button as event
            // target.
            Dictionary<string, string> form = new Dictionary<string, string>();
            // A text input with no value attribute is posted as an empty string, because the
            // failed group's Value is empty. Only text inputs and selects are gathered, so radio
            // buttons and checkboxes must be passed in fields, as the tests do with radType and
            // radService.
            foreach (Match m in Regex.Matches(site.Html, "<input[^>]*type=\"text\"[^>]*>"))
                form[Regex.Match(m.Value, "name=\"([^\"]*)\"").Groups[1].Value] = WebUtility.HtmlDecode(Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            // Only selects whose tag starts with name= and whose chosen option is written exactly
            // as selected="selected" before value are picked up. A select with no selected option
            // is left out of the post.
            foreach (Match m in Regex.Matches(site.Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                Match o = Regex.Match(m.Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
                if (o.Success)
                    form[m.Groups[1].Value] = WebUtility.HtmlDecode(o.Groups[1].Value);
            }
            // Fields come in name/value pairs mapped through site.NameOf. An odd-length array
            // throws on fields[i + 1]. Because fields are written after the scraped values, a
            // repeated name in a Concat'ed array overrides the earlier pair.
            for (int i = 0; i < fields.Length; i += 2)
                form[site.NameOf(fields[i])] = fields[i + 1];
            // A null button leaves the event target to the fields, as Click does by passing
            // __EVENTTARGET itself, or sends no event target at all when the button goes in as a
            // plain name/value pair.
            if (button != null)
                form["__EVENTTARGET"] = button;
            site.PostBack(form, null, false);
            Site.AssertPageRendered(site);
        }

        // A grid link (Edit/Delete of the first row whose link matches) posted with the form as it stands.
        static void Click(Site site, string link)
        {
            // The HTML is decoded first so entity-encoded quotes in the javascript hrefs become
            // plain quotes the pattern can match. The link text is escaped, so a full control name
            // taken from another regex also matches. The first match in document order wins, and
            // if nothing matches the post goes with an empty target.
            Match m = Regex.Match(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*" + Regex.Escape(link) + ")'");
            Submit(site, null, "__EVENTTARGET", m.Groups[1].Value);
        }

        // An AutoPostBack control's change, with the other fields given.
        static void Change(Site site, string id, string value, params string[] fields)
        {
            // Unlike Submit, no page values are scraped, so only the given fields and the changed
            // control are posted. The target uses the control's form name from NameOf, while the
            // value is keyed by the raw id.
            Dictionary<string, string> form = Fields(fields);
            form["__EVENTTARGET"] = site.NameOf(id);
            form[id] = value;
            site.PostBack(form, null, false);
        }

        static void Shows(Site site, params string[] texts)
        {
            // The failure message carries the page's errmsg text and an excerpt of the HTML, so a
            // server-side error shows in the test output.
            foreach (string text in texts)
                Assert.True(site.Html.Contains(text), "expected \"" + text + "\" on " + site.Url + ": " + site.TextOf("errmsg") + Site.Excerpt(site.Html));
        }

        [Fact]
        public void Volume_ListsTheRegistersAndOpensTheChosenOne()
        {
            // Volume lands on MainForm, which lists the registers. Register then opens one of them
            // in a fresh session, checking that the list's navigation works.
            Site site = Volume("u2", "53001");
            Site.AssertAt(site, "/PreAudit/MainForm.aspx");
            Shows(site, "Leave Particulars", "S.C.R. Register");
            Register("Pleaders.aspx");
        }

        [Fact]
        public void HistoryVolumes_ShowTheGpfFbfAndSpfRowsOfTheBillsEmployee()
        {
            Site site = Site.As("u2");
            Pick(site, "53002");
            // The sub-category is set on token 53002's bill before the Volume link is raised with
            // the full header control name and the GPF number and suffix posted beside it.
            Change(site, "cboBillSubCategory1", "050100");
            site.PostBack(Fields("__EVENTTARGET", "TopHeader1$lnkbtnVolume", "txtGPFNo", "53001", "cboGpfSuffix", "AGS"), null, false);
            Site.AssertAt(site, "/PreAudit/GPFVolume.aspx");
            Shows(site, "GO 53/2025", "GO 54/2026");
            // The same session picks other tokens, and the Volume link now leads to the FBF and
            // then the SPF volume, so the page opened depends on the picked token.
            Pick(site, "53003").PostEvent("lnkbtnVolume", "");
            Site.AssertAt(site, "/PreAudit/FBFVolume.aspx");
            Shows(site, "M. Selvi", "FBF 19/2026", "Immediate Relief", "Final Settlement");
            Pick(site, "53006").PostEvent("lnkbtnVolume", "");
            Site.AssertAt(site, "/PreAudit/SPFVolume.aspx");
            Shows(site, "SPF 8/2026", "SPF 2000", "Subscription", "Interest");
        }

        [Fact]
        public void TelephoneVolume_ListsTheBillsOfTheTelephoneJustSaved()
        {
            Site site = Pick(Site.As("u2"), "53008");
            // Sub-category and office code are changed one after the other as separate
            // AutoPostBacks before the save, as a user would pick them.
            Change(site, "cboBillSubCategory1", "115300");
            Change(site, "cboOfficeCode", "53001");
            site.PostBack(Fields("cboOfficeCode", "53001", "MonthCombo1$cboMonth", "November", "YearCombo1$cboYear", "2026", "txtPreviousReading", "1490",
                "txtCurrentReading", "1600", "txtBillDate", "01/12/2026", "cboChallan", "No"), "btnSave", false);
            Assert.Equal("Bill saved successfully.", site.TextOf("lblMessage1"));
            site.PostEvent("lnkbtnVolume", "");
            Change(site, "drpvolume", "../PreAudit/TelphoneVolume.aspx");
            // After the save, the telephone volume must list the number and the amounts, so the
            // register reads the bill just saved.
            Shows(site, "0452530001", "1350", "1600");
        }

        [Fact]
        public void NGPayBill_RegistersThePayBillJustSaved()
        {
            Site site = Pick(Site.As("u2"), "53007");
            Change(site, "cboBillSubCategory1", "010200");
            site.PostBack(Fields("MonthCombo1$cboMonth", "January", "YearCombo1$cboYear", "2026", "MonthCombo2$cboMonth", "February", "YearCombo2$cboYear", "2026",
                "txtGross", "50000", "txtDeductions", "2500", "txtPtax", "200", "txtNsdtotal", "700"), "btnSave", false);
            Assert.Equal("Saved successfully.", site.TextOf("lblsaved"));
            site.PostEvent("lnkbtnVolume", "");
            Change(site, "drpvolume", "../PreAudit/NGPaybill.aspx");
            // The pay bill volume opens with the saved bill's gross, 50000, already in its
            // container's gross box.
            Assert.Equal("50000", ValueOf(site, "txtgross", inContainer: true));
            Submit(site, "btnAddNew", "txtslo", "SLO 5301", "MonthCombo1$cboMonth", "November");
            // Submit carries the page's text boxes forward, so this second add reuses the previous
            // entries and changes only the token and gross.
            Submit(site, "btnAddNew", "txttokenno", "202601010053001", "txtgross", "42000");
            Shows(site, "Record Saved!", "202601010053007", "50000.00", "42000.00", "SLO 5301");
            // The first grid row's Edit is expected to load the 42000 entry. Saving 43000 then
            // replaces that row while the 50000 row stays.
            Click(site, "lnkEdit");
            Assert.Equal("42000.00", ValueOf(site, "txtgross", inContainer: true));
            Submit(site, "btnAddNew", "txtgross", "43000");
            Shows(site, "43000.00", "50000.00");
            // The pattern finds the row showing token 202601010053007 and takes the next lnkDelete
            // after it, so only the 50000 row is deleted.
            Click(site, Regex.Match(WebUtility.HtmlDecode(site.Html), ">202601010053007<.*?__doPostBack\\('([^']*lnkDelete)'", RegexOptions.Singleline).Groups[1].Value);
            Assert.DoesNotContain("50000.00", site.Html);
            Shows(site, "43000.00");
        }

        [Fact]
        public void TAVolume_SavesTheVisitOfTheBillAndListsIt()
        {
            Site site = Volume("u2", "53004");
            Site.AssertAt(site, "/PreAudit/TAVolume.aspx");
            Site.AssertPageRendered(site);
            // A plain PostBack carries only these fields. The listed row must show the place, the
            // from date and the amount 3500.
            site.PostBack(Fields("txtfromdate", "02/11/2026", "txttodate", "04/11/2026", "txtplace", "Chennai"), "btnAddNew", false);
            Shows(site, "Record Saved!", "Chennai", "02/11/2026", "3500");
            // Edit then a save with a new place is expected to leave both Trichy and Chennai on
            // the page.
            Click(site, "lnkEdit");
            Submit(site, "btnAddNew", "txtplace", "Trichy");
            Shows(site, "Record Saved!", "Trichy", "Chennai");
        }

        [Fact]
        public void MedicalCharges_SavesTheClaimOfTheBillAndListsIt()
        {
            Site site = Volume("u2", "53005");
            Site.AssertAt(site, "/PreAudit/MedicalCharges.aspx");
            Site.AssertPageRendered(site);
            site.PostBack(Fields("ddltowhom", "Spouse", "txtPeriodFrom", "01/10/2026", "txtPeriodTo", "15/10/2026"), "btnAddNew", false);
            Shows(site, "Record Saved", "Spouse", "15/10/2026", "7500");
            // An AutoPostBack on the GPF box must keep the typed number, 53002, in the box.
            Change(site, "txtGPFNo", "53002");
            Assert.Equal("53002", ValueOf(site, "txtGPFNo"));
        }

        [Fact]
        public void PersonalDetails_LoadsTheEmployeeAndSavesTheChanges()
        {
            Site site = Register("PersonalDetails.aspx");
            // The employee loads on the suffix list's change, with the ID box sent alongside.
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            Assert.Contains("M. Selvi", site.Html);
            site.PostBack(Fields("txtEMPIDNo", "53001", "drpEMPSuffix", "AGS", "txtEMPName", "M. Selvi Rani", "txtDOB", "15/03/1975", "txtDOS", "01/06/2000",
                "txtDOR", "31/03/2035", "txtDOI", "01/06/2026", "txtHomeTown", "Trichy", "radType", "0", "radService", "0", "txtEarnedLEave", "110",
                "txtUnearnedPrivate", "30", "txtUnearnedMedical", "40", "txtHalfPay", "60", "txtExtraordinary", "100"), "btnSave", false);
            Shows(site, "Details Saved");
            // A new session reopens the register and reloads the employee, so the edited name,
            // home town and earned leave must come from storage, not from the posted form.
            site = Register("PersonalDetails.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            Shows(site, "M. Selvi Rani", "Trichy", "110");
        }

        // The service type picked before a birth date, then an employee (db/seed/53-preaudit.sql, 46101) whose lists
        // select the stored entries, one of them not in its list, and keep them on a save.
        [Fact]
        public void PersonalDetails_SelectsTheEmployeesEntriesAndKeepsThemOnSave()
        {
            Site site = Register("PersonalDetails.aspx");
            Change(site, "radService", "0");
            Site.AssertAt(site, "/PreAudit/PersonalDetails.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "46101");
            Shows(site, "<option selected=\"selected\" value=\"205400095AA0209\">205400095AA0209</option>");
            // The save goes as the btnSave name/value pair rather than an event target. The
            // scraped selects carry the stored entries chosen on load, which is how the save keeps
            // them.
            Submit(site, null, "btnSave", "Save", "radType", "0", "radService", "0", "txtHomeTown", "Salem");
            Shows(site, "Details Saved");
            site = Register("PersonalDetails.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "46101");
            Shows(site, "<option selected=\"selected\" value=\"Typist\">Typist</option>", "Salem");
        }

        [Fact]
        public void EarningsThenDeductions_TotalTheMonthAndGiveTheNet()
        {
            Site site = Register("EarningsAndDeductions.aspx");
            // The month's key fields are reused for the Change and both adds, so each row lands
            // under the same employee, date and MC number.
            string[] month = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDate", "01/11/2026", "txtMcNo", "5301" };
            Change(site, "txtMcNo", "5301", month);
            site.PostBack(Fields(month.Concat(new[] { "ddlPayBreakUp", "011", "txtAmount", "30000", "txtReason", "Nov" }).ToArray()), "btnAdd", false);
            site.PostBack(Fields(month.Concat(new[] { "ddlPayBreakUp", "012", "txtAmount", "12000", "txtReason", "Nov" }).ToArray()), "btnAdd", false);
            // The breakups 30000 and 12000 add up to the 42000.00 total checked next.
            Shows(site, "Record Saved", "Dearness A", "30000.00");
            Assert.Equal("42000.00", site.TextOf("txtTotal"));
            // The tempered pattern takes the lnkEdit whose row reaches "Dearness A" without
            // passing another lnkEdit, so it edits that row and not the first one in the grid.
            Click(site, Regex.Match(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*lnkEdit)'(?:(?!lnkEdit).)*?>Dearness A<", RegexOptions.Singleline).Groups[1].Value);
            Submit(site, "btnAdd");
            Shows(site, "Record Updated");
            // Re-saving the row unchanged must give "Record Updated", keep the breakup label from
            // falling back to "--Select", and leave the total at 42000.00.
            Assert.DoesNotMatch("lbldPayBreakUp[^>]*>--Select", site.Html);
            Assert.Equal("42000.00", site.TextOf("txtTotal"));
            // Apply the Same For Next Month asks for the new date and MC No; Add Record copies the month's rows under them.
            Submit(site, "btnApply");
            // The second btnApply posts the new date and MC number. The copied month shows the
            // same row and the same 42000.00 total.
            Submit(site, "btnApply", "txtDate", "01/12/2026", "txtMcNo", "5302");
            Shows(site, "Dearness A", "30000.00");
            Assert.Equal("42000.00", site.TextOf("txtTotal"));
            Change(site, "drpvolume", "../PreAudit/Deductions.aspx");
            Site.AssertAt(site, "/PreAudit/Deductions.aspx");
            site.PostBack(Fields("txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDeducDate", "01/11/2026", "txtMcNo", "5301", "ddlDeducCode", "800901101AA0000",
                "txtTokenNo", "202601010053001", "txtTokenDate", "02/12/2026", "txtSerialNo", "1", "radPayMode", "M", "txtAmount", "2500", "txtReason", "GPF"), "btnAdd", false);
            Shows(site, "Record Saved", "GPF");
            // The net is the month's 42000.00 earnings less the 2500 GPF deduction, 39500.00.
            Assert.Equal("39500.00", site.TextOf("txtNetTotal"));
            // November's row shows 30 days. Applying the deduction to 01/12/2026 must give 31,
            // December's days, with no 30 left on the page.
            Assert.Matches("lbldNoOfDays[^>]*>30<", site.Html);
            string[] next = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDeducDate", "01/11/2026", "txtMcNo", "5301", "txtTokenNo", "202601010053001", "txtTokenDate", "02/12/2026" };
            site.PostBack(Fields(next), "btnApply", false);
            site.PostBack(Fields(next.Concat(new[] { "txtNextDate", "01/12/2026" }).ToArray()), "btnApply", false);
            Assert.Matches("lbldNoOfDays[^>]*>31<", site.Html);
            Assert.DoesNotMatch("lbldNoOfDays[^>]*>30<", site.Html);
        }

        // The pre-audit reports' input form (header link) for the employee, then the salary slip from its menu.
        static Site Slip(string emp)
        {
            Site site = Site.As("u2");
            // The input form's URL is read from the home page's link rather than fixed, so the
            // test follows whatever path the header renders.
            site.Get(Regex.Match(site.Html, "href=\"([^\"]*InputForm.aspx)\"").Groups[1].Value);
            // The employee and date go through Site.Post with btnSubmit. The slip link is then
            // taken from the page that post returns.
            Site.Post(site, "btnSubmit", "txtEmpIdNo", emp, "drpEMPSuffix", "AGS", "txtdate", "13/12/2026");
            site.Get(Regex.Match(site.Html, "href=\"([^\"]*PayLeaveSalarySlip.aspx)\"").Groups[1].Value);
            Site.AssertPageRendered(site);
            return site;
        }

        [Fact]
        public void PayLeaveSalarySlip_PrintsTheLatestPayAsEditedAndItsTotals()
        {
            Site site = Slip("53031");
            // The slip is fixed-width text, so the expected strings include the padding and the |
            // separators.
            Shows(site, "PAO - Chennai", "R. Kannan", "|Dearness A |14000.00   |GPF", "|House Rent |2500.00    |SPF", "|Pay        |28000.00");
            // Earnings total 14000 + 2500 + 28000 = 44500.00. The deductions column totals 3500.00
            // and the third column 0.
            Assert.Matches(@"\|Total\s+\|44500\.00\s+\|Total\s+\|3500\.00\s+\|Total\s+\|0\s+\|", site.Html);
            site = Register("EarningsAndDeductions.aspx");
            string[] month = { "txtEmpIdNo", "53031", "txtEMPSuffix", "AGS", "txtDate", "01/11/2026", "txtMcNo", "5311" };
            Change(site, "txtMcNo", "5311", month);
            // A November pay of 29500 is added for the same employee, so the latest pay on the
            // slip must change.
            site.PostBack(Fields(month.Concat(new[] { "ddlPayBreakUp", "011", "txtAmount", "29500", "txtReason", "Nov" }).ToArray()), "btnAdd", false);
            Shows(site, "Record Saved");
            // The new total follows from the edit: 44500 - 28000 + 29500 = 46000.00. Employee
            // 53032 must show zero in all three totals.
            Shows(Slip("53031"), "|Pay        |29500.00", "|Total      |46000.00");
            Assert.Matches(@"\|Total\s+\|0\s+\|Total\s+\|0\s+\|Total\s+\|0\s+\|", Slip("53032").Html);
        }

        [Fact]
        public void LeaveParticulars_SavesTheLeaveAndDebitsTheBalance()
        {
            Site site = Register("LeaveParticulars.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            // The earned leave balance is read before the adds, so the check below does not depend
            // on its starting value.
            int earned = int.Parse(ValueOf(site, "txtEarnedLEave", inContainer: true));
            Submit(site, "btnAddNew", "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtOrderNo", "5301", "txtOrderDate", "01/12/2026", "drpKindOfLeave", "0",
                "txtDaysAdmissible", "10", "txtFromDate", "07/12/2026", "txtToDate", "16/12/2026", "txtPost", "Assistant", "txtStation", "Madurai");
            // The second add reuses the first one's fields but asks for 70 days of kind 3. It must
            // be refused with "Leave Credit Not Available" and no "Record Saved".
            Submit(site, "btnAddNew", "txtOrderNo", "5302", "drpKindOfLeave", "3", "txtDaysAdmissible", "70");
            Shows(site, "Leave Credit Not Available", "Earned Leave", "07/12/2026");
            Assert.DoesNotContain("Record Saved", site.Html);
            // Only the first add's 10 days are debited: a balance of, say, 110 must read 100.
            Assert.Equal((earned - 10).ToString(), ValueOf(site, "txtEarnedLEave", inContainer: true));
            // The refused leave must not appear as a Half Pay row within the dgrdLeave table.
            Assert.DoesNotContain("Half Pay", Regex.Match(site.Html, "dgrdLeave.*</table>", RegexOptions.Singleline).Value);
        }

        [Fact]
        public void LeaveParticulars_SavesAnOrderNumberAbove32767()
        {
            Site site = Register("LeaveParticulars.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            // 40001 is above 32767, the largest 16-bit signed integer, and the order must still
            // save and be listed.
            Submit(site, "btnAddNew", "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtOrderNo", "40001", "txtOrderDate", "01/02/2027", "drpKindOfLeave", "0",
                "txtDaysAdmissible", "1", "txtFromDate", "08/02/2027", "txtToDate", "08/02/2027", "txtPost", "Assistant", "txtStation", "Madurai");
            Shows(site, "40001", "08/02/2027");
        }

        [Fact]
        public void LTCDetails_NumbersAndListsTheJourneys()
        {
            Site site = Register("LTCDetails.aspx");
            string[] journey = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtBlockyear", "2022-2025", "txtOrderNo", "LTC/5301", "txtOrderDate", "01/10/2026",
                "radNature", "H", "radLtcAvailed", "SF", "txtFromDate", "10/10/2026", "txtToDate", "15/10/2026", "txtPlace", "Kanyakumari" };
            Submit(site, "btnAdd", journey);
            // Appended pairs override the journey's place and LTC availed, so the second journey
            // differs only there. The LTC number then reads 2.
            Submit(site, "btnAdd", journey.Concat(new[] { "txtPlace", "Ooty", "radLtcAvailed", "SA" }).ToArray());
            Shows(site, "Record Saved", "Kanyakumari", "Ooty", "SA");
            Assert.Equal("2", ValueOf(site, "txtLTCNo", inContainer: true));
        }

        [Fact]
        public void LoansAndAdvances_SavesEditsAndDeletesALoan()
        {
            Site site = Register("LoansAndAdvances.aspx");
            string[] loan = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "drpNatureOfLoan", "765001101AA0005", "txtSanctionOrderNo", "5301", "txtorderdate", "05/09/2026",
                "txtAmountSanctioned", "10000", "txtAmountOfRecovery", "1000", "txtNoOfInstallments", "10", "ddlLoanCode", "765001101AA0005", "txtCommencementOfRecovery", "10/2026" };
            Submit(site, "btnAddNew", loan);
            // The second loan overrides the nature, sanction number and amount. Deleting the first
            // grid row must remove only the 10000.00 loan.
            Submit(site, "btnAddNew", loan.Concat(new[] { "drpNatureOfLoan", "800901101AA0000", "txtSanctionOrderNo", "5302", "txtAmountSanctioned", "40000" }).ToArray());
            Shows(site, "Record Saved", "Festival Advanc", "10000.00", "40000.00");
            Click(site, "lnkDelete");
            Assert.DoesNotContain("10000.00", site.Html);
            Shows(site, "40000.00");
        }

        [Fact]
        public void LoansAndAdvances_DeletesALoanWithASanctionNumberAbove32767()
        {
            Site site = Register("LoansAndAdvances.aspx");
            Submit(site, "btnAddNew", "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "drpNatureOfLoan", "765001101AA0005", "txtSanctionOrderNo", "40001",
                "txtorderdate", "05/10/2026", "txtAmountSanctioned", "7700", "txtAmountOfRecovery", "770", "txtNoOfInstallments", "10",
                "ddlLoanCode", "765001101AA0005", "txtCommencementOfRecovery", "11/2026");
            Shows(site, "7700.00");
            // The row is chosen by its sanction number 40001, above 32767, and its delete must
            // take the 7700.00 loan off the grid.
            Click(site, Regex.Match(WebUtility.HtmlDecode(site.Html), ">40001<.*?__doPostBack\\('([^']*lnkDelete)'", RegexOptions.Singleline).Groups[1].Value);
            Assert.DoesNotContain("7700.00", site.Html);
        }

        [Fact]
        public void ServiceDetails_AddsThePostsAndNamesTheCurrentOne()
        {
            Site site = Register("ServiceDetails.aspx");
            string[] post = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtPostName", "Junior Assistant", "txtOrderNo", "G.O. 5301", "txtOrderDate", "20/05/2000",
                "txtFromDate", "01/06/2000", "ddlFromSession", "FN", "txtTodate", "31/05/2010", "ddlToSession", "AN", "txtPlace", "Madurai", "txtSubstance", "Substantive", "txtBasicPay", "4000" };
            Submit(site, "btnSave", post);
            // The second post starts where the first ended and has an empty to date. Both posts
            // are listed and the post number reads 2.
            Submit(site, "btnSave", post.Concat(new[] { "txtPostName", "Assistant", "txtFromDate", "01/06/2010", "txtTodate", "" }).ToArray());
            Shows(site, "Record Saved", "Junior Assistant", "31/05/2010", "01/06/2010");
            Assert.Equal("2", ValueOf(site, "txtPostNo", inContainer: true));
        }

        [Fact]
        public void Objections_NumbersListsAndDeletes()
        {
            Site site = Register("Objections.aspx");
            Submit(site, "btnAddNew", "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDescription", "Sanction order not attached");
            Submit(site, "btnAddNew", "txtDescription", "Increment date not verified");
            Shows(site, "Record Saved", "Sanction order not attached", "Increment date not verified");
            // The first row's delete removes the first objection, so its description must be gone.
            Click(site, "lnkDelete");
            Assert.DoesNotContain("Sanction order not attached", site.Html);
        }

        [Fact]
        public void OSRegister_SavesTheAdvanceAndItsAdjustment()
        {
            Site site = Site.As("u2");
            Pick(site, "53002");
            Change(site, "cboBillSubCategory1", "050100");
            // The GPF number is set on token 53002's bill. Token 53001's OS register is then
            // expected to open with that number filled in.
            Change(site, "txtGPFNo", "53001", "cboGpfSuffix", "AGS");
            Pick(site, "53001").PostEvent("lnkbtnVolume", "");
            Change(site, "drpvolume", "../PreAudit/OSRegister.aspx");
            Assert.Equal("53001", ValueOf(site, "txtEmpGPFNo", inContainer: true));
            Submit(site, "btnAddNew", "txtOrderNo", "5301", "txtOrderDate", "01/11/2026", "txtReason", "Tour advance");
            Shows(site, "Record Saved");
            Assert.Equal("1", ValueOf(site, "txtSerialNo", inContainer: true));
            // The adjustment uses btnadd, a different button from the btnAddNew that saved the
            // advance.
            Submit(site, "btnadd", "txtTokenNoDet", "202601010053004", "txtAmountDet", "3000", "txtChallenNO", "53001", "txtDate", "05/12/2026",
                "txtChallenAmt", "500", "txtExcessPayment", "0", "txtAdjustmentDate", "06/12/2026");
            Shows(site, "Record Saved", "202601010053004", "3000.00", "06/12/2026");
        }

        [Fact]
        public void Pleaders_ListsTheFeesPaidInTheCase()
        {
            Site site = Register("Pleaders.aspx");
            // The date box opens with 02/12/2026 filled in. The first fee is saved under that date
            // and the second under 20/11/2026.
            Assert.Equal("02/12/2026", ValueOf(site, "txtDate", inContainer: true));
            Submit(site, "btnAddNew", "txtCaseNo", "OS 53/2026", "txtSubject", "Land acquisition", "txtAmount", "5000");
            Submit(site, "btnAddNew", "txtTokenNo", "202601010053005", "txtDate", "20/11/2026", "txtAmount", "2500");
            Shows(site, "Record saved", "202601010053001", "202601010053005", "5000.00", "20/11/2026");
            // Deleting the row of token 202601010053001 removes the 5000.00 fee and leaves the
            // second fee.
            Click(site, Regex.Match(WebUtility.HtmlDecode(site.Html), ">202601010053001<.*?__doPostBack\\('([^']*lnkDelete)'", RegexOptions.Singleline).Groups[1].Value);
            Assert.DoesNotContain("5000.00", site.Html);
            Shows(site, "202601010053005", "2500.00");
        }

        [Fact]
        public void PrizesAndAwards_ListsTheAwards()
        {
            Site site = Register("PrizesAndAwards.aspx");
            Submit(site, "btnAddNew", "txtName", "K. Arun", "txtdesig", "Teacher", "txtDepart", "School", "txtAward", "Best Tchr", "txtAmount", "10000");
            Submit(site, "btnAddNew", "txtTokenNo", "202601010053005", "txtName", "R. Devi", "txtAward", "Merit");
            // The first two awards, posted without a date, are listed with 02/12/2026.
            Shows(site, "Record saved", "K. Arun", "R. Devi", "Best Tchr", "02/12/2026");
            // A date typed as 5/12/2026 must be listed zero-padded as 05/12/2026.
            Submit(site, "btnAddNew", "txtTokenNo", "202601010053004", "txtName", "S. Ravi", "txtDate", "5/12/2026");
            Shows(site, "S. Ravi", "05/12/2026");
        }

        [Fact]
        public void SCRRegister_ListsSanctionAgainstPayment()
        {
            Site site = Register("S_C_R_Register.aspx");
            Submit(site, "btnAddNew", "txtGONO", "GO 5301", "txtGODate", "15/11/2026", "txtSanctionAmount", "50000", "txtPaidAmount", "42000", "txtSubject", "Flood relief");
            // The second add keeps the first one's remaining fields and changes the token, GO
            // number and paid amount. Both GOs are listed.
            Submit(site, "btnAddNew", "txtTokenNo", "202601010053005", "txtGONO", "GO 5302", "txtPaidAmount", "8000");
            Shows(site, "Record saved", "GO 5301", "GO 5302", "42000.00", "15/11/2026");
        }

        static Site Settlement(string link, string tapal, params string[] fields)
        {
            Site site = Site.As("u2");
            // The settlement page is opened from the home page's link. The department change is an
            // AutoPostBack sent before the save.
            site.PostEvent(link, "");
            Change(site, "Drpdept", "5301");
            // The caller's fields are appended after the base ones, so a repeated name such as
            // txtTapalDate replaces the base value.
            Submit(site, "btnSave", new[] { "txtTapalNo", tapal, "txtTapalDate", "01/12/2026", "txtAuthNo", "AG" + tapal, "txtAuthDate", "05/12/2026",
                "txtNameDesignation", "S. Lakshmi", "Drpdept", "5301", "Drpdesignaion", "5311", "txtDOR", "30/11/2026", "txtAmount", "350000", "drpDDO", "10001" }.Concat(fields).ToArray());
            return site;
        }

        [Fact]
        public void DcrgFinalSettlement_RegistersTheAuthorisations()
        {
            Site site = Settlement("LinkBtnDCRA", "T5301", "txtPPONo", "PPO 5301");
            Site.AssertAt(site, "/PreAudit/DCRGFinalSettlement.aspx");
            Shows(site, "Saved successfully.");
            Submit(site, "btnSave", "txtTapalNo", "T5302", "txtTapalDate", "02/12/2026", "txtAuthNo", "AGT5302", "txtAuthDate", "06/12/2026", "txtNameDesignation", "P. Raman",
                "Drpdesignaion", "5312", "txtPPONo", "PPO 5302", "txtDOR", "30/11/2026", "txtAmount", "120000", "drpDDO", "10001");
            // The grid must show both PPOs and the first save's department and designation values
            // joined as 5301-5311.
            Shows(site, "Saved successfully.", "PPO 5301", "PPO 5302", "5301-5311", "02/12/2026");
        }

        [Fact]
        public void GpfFinalSettlement_RegistersTheAuthorisationAgainstTheGpfNumber()
        {
            Site site = Settlement("LinkBtnGPF", "G5301", "txtGPFNo", "53001", "Drpgpfsuffix", "AGS");
            Site.AssertAt(site, "/PreAudit/GPFFinalSettlement.aspx");
            // The listing must join the GPF number and suffix as 53001-AGS.
            Shows(site, "Saved successfully.", "53001-AGS", "S. Lakshmi");
        }

        [Fact]
        public void FinalSettlement_RefusesATapalDateAfterToday()
        {
            // The appended tapal date, three days after today, overrides the base date and must be
            // refused, with PPO 5309 absent from the list.
            Site site = Settlement("LinkBtnDCRA", "T5309", "txtPPONo", "PPO 5309", "txtTapalDate", System.DateTime.Today.AddDays(3).ToString("dd/MM/yyyy"));
            Shows(site, "Tapal Date Cannot Be Greater Than ToDay date");
            Assert.DoesNotContain(">PPO 5309<", site.Html);
        }

        [Fact]
        public void NGPayBill_OpensForATokenWithoutAPayBillSavedFirst()
        {
            // A different user opens token 53001 without saving a pay bill first. The page must
            // still render with the token filled in.
            Site site = Pick(Site.As("u5302"), "53001");
            site.PostEvent("lnkbtnVolume", "");
            Change(site, "drpvolume", "../PreAudit/NGPaybill.aspx");
            Site.AssertAt(site, "/PreAudit/NGPaybill.aspx");
            Site.AssertPageRendered(site);
            Assert.Equal("202601010053001", ValueOf(site, "txttokenno", inContainer: true));
        }
    }
}
