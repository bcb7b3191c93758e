/*
 * Drives the audit pages of a web application through a `Site` client. Each test opens a bill by
 * its token, posts form fields and checks alerts, messages and rendered HTML. A typical test first
 * posts a value the page must refuse, then corrects one array entry and posts again so that the
 * save succeeds. It then reopens the same token to confirm the values were stored. The two helpers
 * `Open` and `GridRow` are shared by all tests, and the tests depend on the bills that the seed
 * script named in the class comment provides under the listed tokens.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace bravoDor.Tests
{
    // Audit of loans, provident funds, LTC, medical, tour and office bills, each from a token of db/seed/52-auditloans.sql.
    public class AuditLoansTests
    {
        // The bill's form as the auditor reaches it: token entered at the audit home, then its Bill Sub Category-1 chosen.
        static Site Open(string user, string token, string subCategory)
        {
            Site site = Site.As(user);
            // The token is posted with the Go image button before any sub category is chosen, so
            // the list of sub categories exists on the page when it is selected below.
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            // A null sub category skips the selection, and callers use this to reopen a bill that
            // has already been saved. In those tests the following assertions read the page that
            // the token post leads to.
            if (subCategory != null)
            {
                // The list's rendered name is looked up rather than hard coded, because the same
                // name is used both as the event target and as the posted field key.
                string list = site.NameOf("cboBillSubCategory1");
                // Setting `__EVENTTARGET` to the list posts back as its change event without
                // clicking any button, so the page can switch to the sub category's form.
                site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", list }, { list, subCategory } }, null, false);
            }
            // Every opened page is checked for rendering before the caller posts to it.
            Site.AssertPageRendered(site);
            return site;
        }

        // Fills the text boxes of a grid's row in edit mode (in page order) and clicks the link with the given text, e.g. "Update".
        static void GridRow(Site site, string link, Dictionary<string, string> more, params string[] texts)
        {
            // The extra fields are copied into a new dictionary, so the caller's dictionary is not
            // changed when text boxes and the event target are added to it. A null `more` throws
            // here.
            Dictionary<string, string> form = new Dictionary<string, string>(more);
            // Only text inputs whose name contains `$ctl` are matched, which picks out the text
            // boxes inside the grid's rows rather than the page's own fields. The matches are kept
            // in page order.
            MatchCollection boxes = Regex.Matches(site.Html, "<input type=\"text\"[^>]* name=\"([^\"]*\\$ctl[^\"]*)\"");
            // The texts are paired with the matched boxes by position. More texts than boxes
            // throws, and passing no texts leaves every box unposted, as the Edit click in the
            // tour advance test does.
            for (int i = 0; i < texts.Length; i++)
                form[boxes[i].Groups[1].Value] = texts[i];
            // The HTML is decoded first so that the quotes around the `__doPostBack` argument
            // match even if the page writes them as entities. `Regex.Match` returns the first link
            // with that text, so with several rows the first row's link is the one clicked. The
            // link text goes into the pattern unescaped.
            Match target = Regex.Match(WebUtility.HtmlDecode(site.Html), "__doPostBack\\('([^']*)',''\\)\">" + link + "</a>");
            // The link's postback target becomes `__EVENTTARGET`, which makes the post act as a
            // click on that link.
            form["__EVENTTARGET"] = target.Groups[1].Value;
            site.PostBack(form, null, false);
        }

        [Fact]
        public void Hba_IsCheckedSavedAndShownAgain()
        {
            Site site = Open("u2", "52001", "075200");
            Site.AssertAt(site, "/audit/Hba.aspx");
            // The fields are flat name and value pairs, so each odd index holds the value of the
            // name just before it. Here f[1] is the release amount and f[21] is the release order.
            string[] f = { "txtReleaseAmount", "400000", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtSanctionOrder", "HBA/52/1",
                "txtSanctionDate", "01/11/2026", "cboTypeofHba", "2", "txtBasicPay", "42000", "txtName", "R. Kumar", "drpDesignation", "Teacher",
                "txtSanctionAmount", "600000", "txtReleaseOrder", "REL/52/1", "txtReleaseDate", "02/11/2026", "txtInstallmentNo", "200" };
            Site.Post(site, "btnSave", f);
            // A release of 400000 against a sanction of 600000 is refused, and the fixed value
            // 250000 is then accepted.
            Site.AssertShows(site, "alert('Incorrect Release Amount')");
            f[1] = "250000";
            Site.Post(site, "btnSave", f);
            Assert.Equal("HBA Details Saved.", site.TextOf("lblMessage1"));
            Open("u2", "52001", null);
            Site.AssertAt(site, "/audit/Hba.aspx");
            Site.AssertShows(site, "value=\"REL/52/1\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"2\"");
            Site.AssertShows(site, "value=\"Update\"");
            // Changing only the release order and saving again exercises the update path. That
            // path reports the total sanction amount instead of the saved message.
            f[21] = "REL/52/2";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Total Sanction Amount - 600000", site.TextOf("lblMessage1"));
            Open("u2", "52001", null);
            Site.AssertShows(site, "value=\"REL/52/2\"");
        }
            [Fact]
        public void MotorCarAdvance_IsCheckedAgainstItsVehicleAndSaved()
        {
            Site site = Open("u2", "52002", "075300");
            Site.AssertAt(site, "/audit/MotorCarAdvance.aspx");
            string[] f = { "cboLoanType", "11", "cboBillSubCategory2", "075312", "txtGPFNo", "50003", "cboGpfSuffix", "AIS",
                "txtSanctionOrder", "MV/52/2", "txtSanctionDate", "03/11/2026", "txtBasic", "28000", "txtName", "P. Raman",
                "drpDesignation", "Assistant", "txtnoinstall", "50", "txtFundsintimatedt", "04/11/2026" };
            Site.Post(site, "btnSave", f);
            // Loan type 11 is refused with vehicle sub category 075312, and f[1] = 12 is then
            // accepted.
            Site.AssertShows(site, "alert('Invalid Loan Type')");
            f[1] = "12";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52002", null);
            Site.AssertAt(site, "/audit/MotorCarAdvance.aspx");
            Site.AssertShows(site, "value=\"MV/52/2\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"12\"");
        }
            [Fact]
        public void HandloomTansiAndWarmClothLoans_AreSavedAndShownAgain()
        {
            Site site = Open("u2", "52003", "075400");
            Site.AssertAt(site, "/audit/HandLoomLoan.aspx");
            // f[1] is the sanction date, set 30 days ahead so that it is refused as later than
            // today.
            string[] f = { "txtSanctionDate", DateTime.Now.AddDays(30).ToString("dd/MM/yyyy"), "txtGPFNo", "50001", "cboGpfSuffix", "AGS",
                "txtSanctionOrder", "HL/52/3", "cboLoanType", "KH", "txtnoinstall", "8", "txtBasic", "30000", "txtAuthority", "Collector" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('Sanction Date can not be greater than todays date')");
            f[1] = "05/11/2026";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52003", null);
            Site.AssertShows(site, "value=\"Collector\"");
            // The same pairs are posted for two tokens. t[5] is the sanction order, t[9] the loan
            // type and t[13] the amount, so the second post changes only those three values.
            string[] t = { "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "TL/52/4", "txtSanctionDate", "06/11/2026",
                "cboLoanType", "T", "txtnoinstall", "12", "txtAmount", "12000" };
            // Sub category 075500 opens the TANSI loan form and 075600 opens the warm cloth form,
            // which the checks after the two reopens confirm.
            Site.Post(Open("u2", "52004", "075500"), "btnSave", t);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            t[5] = "WC/52/5"; t[9] = "W"; t[13] = "2500";
            Site.Post(Open("u2", "52005", "075600"), "btnSave", t);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52004", null);
            Site.AssertAt(site, "/audit/TansiLoan.aspx");
            Site.AssertShows(site, "value=\"TL/52/4\"");
            Open("u2", "52005", null);
            Site.AssertAt(site, "/audit/WarmClothAdvance.aspx");
            Site.AssertShows(site, "value=\"WC/52/5\"");
        }
            [Fact]
        public void SpecialProvidentFund_IsSavedWithItsWithdrawalType()
        {
            Site site = Open("u2", "52006", "055200");
            Site.AssertAt(site, "/audit/SpecialProvidentFund.aspx");
            // Changing `cboSpfType` through its event target before saving lets the page show the
            // fields for type 2, which include the withdrawal type list posted next.
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboSpfType"), "cboSpfType", "2");
            // A blank sanction date must leave the page with an error in `errmsg` and an empty
            // save message. This shows that nothing was saved.
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "SPF/52/6", "txtSanctionDate", "",
                "cboSpfType", "2", "cboTypeWD", "V");
            Site.AssertAt(site, "/audit/SpecialProvidentFund.aspx");
            Assert.False(string.IsNullOrEmpty(site.TextOf("errmsg")));
            Assert.Equal("", site.TextOf("lblMessage1"));
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "SPF/52/6", "txtSanctionDate", "07/11/2026",
                "cboSpfType", "2", "cboTypeWD", "V");
            Assert.Equal("SPF Details Saved.", site.TextOf("lblMessage1"));
            Open("u2", "52006", null);
            Site.AssertShows(site, "value=\"SPF/52/6\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"V\"");
        }
            [Fact]
        public void Tpf_TakesItsSubscriberLinesAndIsSaved()
        {
            Site site = Open("u2", "52007", "055300");
            Site.AssertAt(site, "/audit/Tpf.aspx");
            // f[1] is the TPF number, f[3] the name and the last entry the sanction amount. Each
            // `btnAdNew` post adds one subscriber line with these values.
            string[] f = { "txtTPFNumber", "T52071", "txtName", "A. Selvam", "txtDOB", "10/06/1975", "txtDOR", "30/06/2035", "cboPFloanNature", "p",
                "txtPay", "30000", "cboPFloanPurpose", "2", "txtSanctionOrder", "TPF/52/7", "txtSanctionDate", "08/11/2026", "txtAGamt", "0", "txtSubs", "0",
                "txtRefund", "0", "txtIDA", "0", "txtWdl", "0", "txtpendingloanamt", "0", "txtBalance", "40000", "txtconamt", "0", "txtnoinstall", "0",
                "txtCommencmentDt", "01/12/2026", "txtSanctionAmt", "18000" };
            Site.Post(site, "btnAdNew", f);
            Site.AssertShows(site, "alert('TPF Detail Added Successfully...')");
            // The second line changes only number, name and amount, and its grid row must then
            // show the name, 12000 and the pay of 30000.
            f[1] = "T52072"; f[3] = "B. Rani"; f[f.Length - 1] = "12000";
            Site.Post(site, "btnAdNew", f);
            Site.AssertShows(site, "<td>B. Rani</td><td>12000</td><td>30000</td>");
            // The save is posted with no fields, because the subscriber lines were already added
            // through `btnAdNew`.
            Site.Post(site, "btnSave");
            Site.AssertShows(site, "alert('Data Saved successfully')");
            Site.AssertShows(site, "TPF account balance verified");
            Open("u2", "52007", null);
            Site.AssertAt(site, "/audit/Tpf.aspx");
            // Reopening shows the first line, with its 18000, and the Update button, which
            // indicates the saved bill is loaded for editing.
            Site.AssertShows(site, "<td>A. Selvam</td><td>18000</td>");
            Site.AssertShows(site, "value=\"Update\"");
        }
            [Fact]
        public void LtcBills_TakeTheFamilyMembersAndAreSaved()
        {
            Site site = Open("u2", "52008", "145200");
            Site.AssertAt(site, "/audit/LtcBill.aspx");
            // The add link opens an empty family member row in edit mode, which `GridRow` then
            // fills.
            site.PostEvent("lbtnEmpFamAdd", "");
            // The texts go to the row's text boxes in page order. An age of 140 is refused, and
            // the same row with age 40 and a date is then accepted.
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlRelationship"), "2" } }, "1", "K. Meena", "140", "F", "Y", "");
            Site.AssertShows(site, "alert('Check Age')");
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlRelationship"), "2" } }, "1", "K. Meena", "40", "F", "Y", "12/05/2005");
            Site.AssertShows(site, "alert('Emp.Fam.Member :1 added successfully.')");
            // f[1] is the advance drawn and f[11] the sanction order. An advance of 15000 is
            // refused as not the bill amount and 16000 is accepted.
            string[] f = { "txtAdvDrawn", "15000", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtBasic", "42000", "txtBlockYear", "2026-2029",
                "txtSanctionOrder", "LTC/52/8", "txtSanctionDate", "09/11/2026" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('Adv.Drawn  is NOT  the Bill Amount!')");
            f[1] = "16000";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Bill Saved Successfully", site.TextOf("lblMessage1"));
            Open("u2", "52008", null);
            Site.AssertShows(site, "value=\"2026-2029\"");
            Site.AssertShows(site, "<td>K. Meena</td><td>40</td><td>F</td>");

            Open("u2", "52009", "145300");
            Site.AssertAt(site, "/audit/LTCDetailed.aspx");
            site.PostEvent("lbtnEmpFamAdd", "");
            // The detailed LTC row has eight text boxes, two more than the plain LTC row, and the
            // last two appear together in the saved grid row.
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlRelationship"), "3" } }, "2", "K. Arun", "12", "M", "R", "01/02/2014", "Chennai", "4200");
            Site.AssertShows(site, "alert('Emp.Fam.Member :2 added successfully.')");
            // The same pairs are reused for the second token with a new advance and sanction
            // order.
            f[1] = "21000"; f[11] = "LTC/52/9";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Bill Saved Successfully", site.TextOf("lblMessage1"));
            Open("u2", "52009", null);
            Site.AssertShows(site, "value=\"LTC/52/9\"");
            Site.AssertShows(site, "<td>Chennai</td><td>4200</td>");
        }
            [Fact]
        public void MedicalBill_TakesItsEmployeesAndIsSavedWhenTheyMakeTheBill()
        {
            Site site = Open("u2", "52010", "115200");
            Site.AssertAt(site, "/audit/MedicalBill.aspx");
            site.PostEvent("lbtnAddEmp", "");
            // Each employee row is added through the add link and its Update link. The GPF suffix
            // list is posted as an extra field because it is not a text box.
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlGpfSuffix"), "AGS" } }, "50001", "R. Kumar", "6000", "5500", "5000");
            Site.AssertShows(site, "alert('GPF No.:50001 Added successfully.')");
            Site.Post(site, "btnSave");
            // With only the first employee, the individual sanctioned amounts fall short of the
            // bill and the save is refused. Adding the second employee lets the next save pass.
            Site.AssertShows(site, "alert('Total of Individual Sanctioned Amount is lesser than the Bill Amount')");
            site.PostEvent("lbtnAddEmp", "");
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlGpfSuffix"), "AGS" } }, "50002", "S. Lakshmi", "4500", "4200", "4000");
            Site.Post(site, "btnSave");
            Assert.Equal("Data saved", site.TextOf("lblMessage1"));
            Open("u2", "52010", null);
            Site.AssertShows(site, "S. Lakshmi");
            Site.AssertShows(site, "value=\"Update\"");
        }
            [Fact]
        public void TourAdvanceAndItsSettlement_AreSaved()
        {
            Site site = Open("u2", "52011", "145400");
            Site.AssertAt(site, "/audit/TourAdvance.aspx");
            Site.Post(site, "cmdAdd", "txtAdvamount", "4000");
            // Posting an advance amount without a GPF number is refused before any line is added.
            Site.AssertShows(site, "alert('GPF Number is Required')");
            Site.Post(site, "cmdAdd", "txtGpfNo", "50001", "cboGpfSuffix", "AGS", "txtAdvamount", "4000");
            Site.Post(site, "cmdAdd", "txtGpfNo", "50003", "cboGpfSuffix", "AIS", "txtAdvamount", "3000");
            Site.Post(site, "btnSave", "txtSanctionOrder", "TA/52/11", "txtSanctionDate", "10/11/2026");
            Assert.Equal("Bill Saved Successfully", site.TextOf("lblMessage1"));
            Open("u2", "52011", null);
            Site.AssertShows(site, "value=\"TA/52/11\"");
            // Each grid row renders one label whose id contains `_lblGpfNo_`, so counting those
            // ids counts the saved lines. Two lines were added above.
            Assert.Equal(2, Regex.Matches(site.Html, "_lblGpfNo_").Count);

            Open("u2", "52012", "145500");
            Site.AssertAt(site, "/audit/TourAdvanceSet.aspx");
            // Changing the advance amount through its event target alone, with no recovery
            // entered, raises the alert asking for recovery details.
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("txtAdvanceAmount"), "txtAdvanceAmount", "5000");
            Site.AssertShows(site, "alert('Enter Recovery Details ')");
            // A challan date with a one digit day sets `errmsg`, and the recovery line is then
            // absent from the page. The date 11/11/2026 is accepted.
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtAdvanceAmount", "5000", "txtChalanNo", "CH52012",
                "txtChalanDate", "1/11/2026", "txtChalanAmt", "1500");
            Site.AssertAt(site, "/audit/TourAdvanceSet.aspx");
            Assert.False(string.IsNullOrEmpty(site.TextOf("errmsg")));
            Assert.DoesNotContain("Recovery of the unspent advance credited", site.Html);
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtAdvanceAmount", "5000", "txtChalanNo", "CH52012",
                "txtChalanDate", "11/11/2026", "txtChalanAmt", "1500");
            Site.AssertShows(site, "Recovery of the unspent advance credited");
            Open("u2", "52012", null);
            Site.AssertShows(site, "value=\"5000\"");
            Site.AssertShows(site, "value=\"Update\"");
        }
            [Fact]
        public void Telephone_IsSavedWithTheExcessRemittedByChallan()
        {
            Site site = Open("u2", "52013", "115300");
            Site.AssertAt(site, "/audit/Telephone.aspx");
            // Choosing office 52001 through its change event fills a field with 600, and the later
            // challan amount of 600 matches it.
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboOfficeCode"), "cboOfficeCode", "52001");
            Site.AssertShows(site, "value=\"600\"");
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboChallan"), "cboChallan", "Yes");
            // f[1] is the bill date, set five days ahead so that it is refused. The challan list
            // is posted as Yes both here and by its change event above, so the challan fields are
            // present.
            string[] f = { "txtBillDate", DateTime.Now.AddDays(5).ToString("dd/MM/yyyy"), "cboOfficeCode", "52001", "MonthCombo1$cboMonth", "November",
                "YearCombo1$cboYear", "2026", "txtPreviousReading", "12000", "txtCurrentReading", "12640", "cboChallan", "Yes", "txtChallanNo", "5213",
                "txtChallanDate", "20/11/2026", "txtChallanAmount", "600" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('Bill Date can not be greater than todays date')");
            f[1] = "15/11/2026";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Bill saved successfully.", site.TextOf("lblMessage1"));
            Open("u2", "52013", null);
            Site.AssertShows(site, "value=\"12640\"");
            Site.AssertShows(site, "value=\"Update\"");
        }
            [Fact]
        public void Water_IsSavedForAMeterOfTheOffice()
        {
            Site site = Open("u2", "52014", "115400");
            Site.AssertAt(site, "/audit/Water.aspx");
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboOfficeCode"), "cboOfficeCode", "52002");
            Site.AssertShows(site, "WM52002");
            // A current reading of 3100 below the previous 3400 is refused, and f[1] = 3950 is
            // then accepted.
            string[] f = { "txtCurrentReading", "3100", "cboOfficeCode", "52002", "cboMeterNo", "WM52002", "MonthCombo1$cboMonth", "November",
                "YearCombo1$cboYear", "2026", "txtPreviousReading", "3400", "txtBillDate", "16/11/2026" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('Current Reading must be greater than previous Reading')");
            f[1] = "3950";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Bill saved successfully.", site.TextOf("lblMessage1"));
            Open("u2", "52014", null);
            Site.AssertShows(site, "value=\"3950\"");
            Site.AssertShows(site, "value=\"Update\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"WM52002\"");
            // Only the current reading is posted for the update. The reopen afterwards checks that
            // the meter selection is still kept.
            Site.Post(site, "btnSave", "txtCurrentReading", "3960");
            Assert.Equal("Bill Updated successfully.", site.TextOf("lblMessage1"));
            Open("u2", "52014", null);
            Site.AssertShows(site, "value=\"3960\"", "selected=\"selected\" value=\"WM52002\"");
        }
            [Fact]
        public void Rent_IsCheckedAgainstTheRentDueAndSavedWithItsVouchers()
        {
            Site site = Open("u2", "52015", "115500");
            Site.AssertAt(site, "/audit/rent.aspx");
            // The voucher of 16000 is added before the save, and the bill's value of 16000 is
            // shown on the page after the save.
            Site.Post(site, "btnAdd", "txtVoucherNo", "RV52/1", "txtAmount", "16000", "txtOfficeName", "Treasury Office");
            Site.AssertShows(site, "RV52/1");
            // f[1] is the income tax. 20000 is refused as more than the bill, and 1600 is
            // accepted.
            string[] f = { "txtIncomeTax", "20000", "cboOfficeCode", "52003", "MonthCombo1$cboMonth", "October", "YearCombo1$cboYear", "2026",
                "MonthCombo2$cboMonth", "November", "YearCombo2$cboYear", "2026", "txtdays", "0" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('IT cannot be greater than Bill Amount')");
            f[1] = "1600";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Site.AssertShows(site, "value=\"16000\"");
            Open("u2", "52015", null);
            Site.AssertShows(site, "value=\"1600\"");
            Site.AssertShows(site, "RV52/1");
        }
            [Fact]
        public void OfficeBills_CheckTheChallanOfTheExcessAndTheDaysOfTheToMonth()
        {
            // The bill is 600 over the office's limit: a blank or other challan amount is refused and nothing is saved.
            Site site = Open("u2", "46501", "115300");
            // The office and then the challan list are changed through their events before the
            // save, as on the telephone page.
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboOfficeCode"), "cboOfficeCode", "52001");
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("cboChallan"), "cboChallan", "Yes");
            string[] f = { "txtChallanAmount", "", "txtBillDate", "15/11/2026", "cboOfficeCode", "52001", "MonthCombo1$cboMonth", "November",
                "YearCombo1$cboYear", "2026", "txtPreviousReading", "100", "txtCurrentReading", "200", "cboChallan", "Yes", "txtChallanNo", "4651",
                "txtChallanDate", "20/11/2026" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert(' Incorrect Challan Amount')");
            // A challan of 500 is refused just like the blank one, and the empty save message
            // confirms no bill was stored.
            f[1] = "500";
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert(' Incorrect Challan Amount')");
            Assert.Equal("", site.TextOf("lblMessage1"));

            // February 2027 has 28 days: 2 x 8000 + 10 x (8000 / 28).
            Open("u2", "46502", "115500");
            // No vouchers are added before this save, and the gross rent comes only from the
            // months and the days of the to month.
            Site.Post(site, "btnSave", "txtIncomeTax", "0", "cboOfficeCode", "52003", "MonthCombo1$cboMonth", "January", "YearCombo1$cboYear", "2027",
                "MonthCombo2$cboMonth", "February", "YearCombo2$cboYear", "2027", "txtdays", "10");
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Assert.Equal("18850", Site.ValueOf(site, "txtgrossrent"));
        }
            [Fact]
        public void LtcBill_RefusesABlankAgeAndAShortSanctionDate()
        {
            Site site = Open("u2", "46503", "145200");
            site.PostEvent("lbtnEmpFamAdd", "");
            // A blank age is refused with the same alert as an age of 140.
            GridRow(site, "Update", new Dictionary<string, string> { { site.NameOf("ddlRelationship"), "2" } }, "1", "K. Meena", "", "F", "Y", "");
            Site.AssertShows(site, "alert('Check Age')");
            // The sanction date is written with a one digit day and a two digit year, and the
            // format alert is expected.
            Site.Post(site, "btnSave", "txtAdvDrawn", "16000", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtBasic", "42000",
                "txtBlockYear", "2026-2029", "txtSanctionOrder", "LTC/465/3", "txtSanctionDate", "9/11/26");
            Site.AssertShows(site, "alert('Sanction Date should be in dd/MM/yyyy format')");
        }
            [Fact]
        public void PermanentAdvance_IsSavedWithItsWorkCode()
        {
            Site site = Open("u2", "52016", "115600");
            Site.AssertAt(site, "/audit/Per_advance.aspx");
            // f[1] is the sanction date, set three days ahead and refused, then replaced by a past
            // date.
            string[] f = { "txtSanctionDate", DateTime.Now.AddDays(3).ToString("dd/MM/yyyy"), "txtSanctionOrderNo", "PA/52/16", "drpArticle", "Y",
                "txtWorkCode", "W5216001" };
            Site.Post(site, "btnSave", f);
            Site.AssertShows(site, "alert('Sanction Date can not be greater than todays date')");
            f[1] = "12/11/2026";
            Site.Post(site, "btnSave", f);
            Assert.Equal("Bill Saved Successfully", site.TextOf("lblMessage1"));
            // After the save the page shows the checklist line that confirms the sanction is
            // enclosed.
            Site.AssertShows(site, "Sanction of the permanent advance enclosed");
            Open("u2", "52016", null);
            Site.AssertShows(site, "value=\"W5216001\"");
            Site.AssertShows(site, "selected=\"selected\" value=\"Y\"");
        }
            [Fact]
        public void MotorCarAdvance_RefusesASecondLoanOfTheSameVehicleAndLooksUpTheFirst()
        {
            Site site = Open("u2", "52017", "075300");
            // The vehicle sub category 075313 is already covered by an earlier loan of GPF 50002,
            // which the page reports.
            Site.Post(site, "btnSave", "cboLoanType", "13", "cboBillSubCategory2", "075313", "txtGPFNo", "50002", "cboGpfSuffix", "AGS",
                "txtSanctionOrder", "MV/52/17", "txtSanctionDate", "05/11/2026", "txtBasic", "26000", "txtName", "S. Lakshmi",
                "drpDesignation", "Teacher", "txtnoinstall", "40", "txtFundsintimatedt", "06/11/2026");
            Site.AssertShows(site, ">Loan Already Sanctioned<");
            // The lookup image button is posted with the GPF number and suffix. It lists the
            // earlier sanction order MV/52/90, which no test here enters.
            site.PostBack(new Dictionary<string, string> { { "txtGPFNo", "50002" }, { "cboGpfSuffix", "AGS" } }, "ImageButton1", true);
            Site.AssertShows(site, "MV/52/90");
        }

        // Token 46401's advance is within the bill, so no recovery is entered; token 46401 of office 4630 waits for its PAO
        // Auditor4 (u46313), the last audit level there, whose button only shows the checklist, in passing mode as well.
        [Fact]
        public void TourAdvanceSettlement_IsSavedWithoutRecoveryAndShowsTheAuditor4TheChecklistWhenPassing()
        {
            Site site = Open("u2", "46401", "145500");
            // The advance amount is changed through its event, and the save then goes through
            // without any challan fields.
            Site.Post(site, null, "__EVENTTARGET", site.NameOf("txtAdvanceAmount"), "txtAdvanceAmount", "3000");
            Site.Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtAdvanceAmount", "3000");
            Site.AssertShows(site, "Recovery of the unspent advance credited");
            site = Open("u46313", "46401", null);
            Site.AssertAt(site, "/audit/TourAdvanceSet.aspx");
            // The Auditor4's own save, the Continue button and the passing link are posted in that
            // order, so the bill reaches passing mode.
            Site.Post(site, "btnSave");
            site.PostBack(null, "btnContinue", false);
            site.PostEvent("lbtnBillPassing", "");
            // In passing mode the page shows `BILL_PASSING` and a button labelled Show Checklist.
            Site.AssertShows(site, "BILL_PASSING", "value=\"Show Checklist\"");
            Site.Post(site, "btnSave");
            Site.AssertShows(site, "Recovery of the unspent advance credited");
        }

        // After an edited line is updated the next line is added; lines of a bill refused for its total are not kept.
        [Fact]
        public void TourAdvance_AddsALineAfterAnEditedOneAndKeepsNoLinesOfARefusedBill()
        {
            Site site = Open("u2", "46402", "145400");
            Site.Post(site, "cmdAdd", "txtGpfNo", "50001", "cboGpfSuffix", "AGS", "txtAdvamount", "4000");
            Site.Post(site, "cmdAdd", "txtGpfNo", "50003", "cboGpfSuffix", "AIS", "txtAdvamount", "3000");
            // With no texts, only the first row's Edit link is clicked, which puts the GPF 50001
            // line into edit mode.
            GridRow(site, "Edit", new Dictionary<string, string>());
            // This add replaces the edited line's 4000 with 3500 instead of adding a line. The
            // next add then appends GPF 50002, which gives three lines.
            Site.Post(site, "cmdAdd", "txtGpfNo", "50001", "cboGpfSuffix", "AGS", "txtAdvamount", "3500");
            Site.Post(site, "cmdAdd", "txtGpfNo", "50002", "cboGpfSuffix", "AGS", "txtAdvamount", "1000");
            Assert.Equal(3, Regex.Matches(site.Html, "_lblGpfNo_").Count);
            // 3500 + 3000 + 1000 = 7500 does not match the bill amount, so the save is refused.
            Site.Post(site, "btnSave", "txtSanctionOrder", "TA/464/2", "txtSanctionDate", "10/11/2026");
            Site.AssertShows(site, "alert('Sum of Individual Amount is not equal to Bill Amount')");
            // The bill is reopened with its sub category, and no grid line labels remain.
            Open("u2", "46402", "145400");
            Assert.Empty(Regex.Matches(site.Html, "_lblGpfNo_"));
        }

        // A TPF line sanctioned within four months of retirement is objected to by its own nature, not by the nature the
        // list shows at the save: a part final withdrawal is, a final settlement (S) is not.
        [Fact]
        public void Tpf_ObjectsToASanctionNearRetirementByTheNatureOfEachLine()
        {
            Site site = Open("u2", "56951", "055300");
            // The retirement date of 31/12/2026 is two months after the sanction of 01/11/2026,
            // and f[9] is the nature of the line, p for the first.
            string[] f = { "txtTPFNumber", "T56952", "txtName", "B. Mala", "txtDOB", "10/06/1967", "txtDOR", "31/12/2026", "cboPFloanNature", "p",
                "txtPay", "30000", "cboPFloanPurpose", "2", "txtSanctionOrder", "TPF/569/5", "txtSanctionDate", "01/11/2026", "txtAGamt", "0", "txtSubs", "0",
                "txtRefund", "0", "txtIDA", "0", "txtWdl", "0", "txtpendingloanamt", "0", "txtBalance", "40000", "txtconamt", "0", "txtnoinstall", "0",
                "txtCommencmentDt", "01/12/2026", "txtSanctionAmt", "10000" };
            Site.Post(site, "btnAdNew", f);
            // The second line uses nature S, a final settlement, which the near-retirement check
            // does not apply to.
            f[1] = "T56951"; f[3] = "A. Sekar"; f[9] = "S";
            Site.Post(site, "btnAdNew", f);
            Site.AssertShows(site, "alert('TPF Detail Added Successfully...')");
            // The save posts the list with S, so the objection for the first line must come from
            // that line's stored nature.
            Site.Post(site, "btnSave", "cboPFloanNature", "S");
            Site.AssertShows(site, "alert('Data Saved successfully')");
            // Continuing after the save leads to the page that lists the objections, which the
            // next two assertions read.
            Site.Continue(site);
            Site.AssertShows(site, "T56952/B. Mala - Advance sanctioned within four months of retirement");
            Assert.DoesNotContain("T56951/A. Sekar - Advance", site.Html);
        }

        // A TANSI loan above its limit (Rs.10000) is objected to when its instalment count is left empty.
        [Fact]
        public void TansiLoan_AboveItsLimitIsObjectedToWithoutAnInstalmentCount()
        {
            Site site = Open("u2", "46403", "075500");
            // The amount of 12000 is above the limit and the instalment count is blank. The bill
            // is still saved, and the objection appears only after Continue.
            Site.Post(site, "btnSave", "txtGPFNo", "50003", "cboGpfSuffix", "AIS", "txtSanctionOrder", "TL/464/3", "txtSanctionDate", "06/11/2026",
                "cboLoanType", "T", "txtnoinstall", "", "txtAmount", "12000");
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Site.Continue(site);
            Site.AssertShows(site, "Bill amount exceeds the maximum advance");
        }
    }
}
