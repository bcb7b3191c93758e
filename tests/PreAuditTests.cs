using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace bravoDor.Tests
{
    // Issue 19: the auditor opens a token (db/seed/53-preaudit.sql) and goes to its pre-audit volumes and registers.
    public class PreAuditTests
    {
        static Dictionary<string, string> Form(params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return form;
        }

        // The auditor's home with the token picked, then the header's Volume link.
        static Site Volume(string user, string token)
        {
            return Pick(Site.As(user), token);
        }

        static Site Pick(Site site, string token)
        {
            site.Get("/Audit/AuditDefault.aspx");
            site.PostBack(Form("txtTokenNo", token), "ibtnTokenGo", true);
            site.PostEvent("lnkbtnVolume", "");
            return site;
        }

        static Site Register(string page)
        {
            Site site = Volume("u2", "53001");
            Change(site, "drpvolume", "../PreAudit/" + page);
            Site.AssertAt(site, "/PreAudit/" + page);
            Site.AssertPageRendered(site);
            return site;
        }

        // An AutoPostBack control's change, with the other fields given.
        static void Change(Site site, string id, string value, params string[] fields)
        {
            Dictionary<string, string> form = Form(fields);
            form["__EVENTTARGET"] = site.NameOf(id);
            form[id] = value;
            site.PostBack(form, null, false);
        }

        static void Shows(Site site, params string[] texts)
        {
            foreach (string text in texts)
                Assert.True(site.Html.Contains(text), "expected \"" + text + "\" on " + site.Url + ": " + site.TextOf("errmsg") + Site.Excerpt(site.Html));
        }

        [Fact]
        public void Volume_ListsTheRegistersAndOpensTheChosenOne()
        {
            Site site = Volume("u2", "53001");
            Site.AssertAt(site, "/PreAudit/MainForm.aspx");
            Shows(site, "Leave Particulars", "S.C.R. Register");
            Register("Pleaders.aspx");
        }
    
        [Fact]
        public void HistoryVolumes_ShowTheGpfAndFbfRowsOfTheBillsEmployee()
        {
            Site site = Site.As("u2");
            Pick(site, "53002");
            Change(site, "cboBillSubCategory1", "050100");
            Change(site, "lnkbtnVolume", "", "txtGPFNo", "53001", "cboGpfSuffix", "AGS");
            Site.AssertAt(site, "/PreAudit/GPFVolume.aspx");
            Shows(site, "GO 53/2025", "GO 54/2026");
            Pick(site, "53003");
            Site.AssertAt(site, "/PreAudit/FBFVolume.aspx");
            Shows(site, "M. Selvi", "FBF 19/2026", "Immediate Relief", "Final Settlement");
        }

        [Fact]
        public void TAVolume_SavesTheVisitOfTheBillAndListsIt()
        {
            Site site = Volume("u2", "53004");
            Site.AssertAt(site, "/PreAudit/TAVolume.aspx");
            Site.AssertPageRendered(site);
            site.PostBack(Form("txtfromdate", "02/11/2026", "txttodate", "04/11/2026", "txtplace", "Chennai"), "btnAddNew", false);
            Shows(site, "Record Saved!", "Chennai", "02/11/2026", "3500");
        }

        [Fact]
        public void MedicalCharges_SavesTheClaimOfTheBillAndListsIt()
        {
            Site site = Volume("u2", "53005");
            Site.AssertAt(site, "/PreAudit/MedicalCharges.aspx");
            Site.AssertPageRendered(site);
            site.PostBack(Form("ddltowhom", "Spouse", "txtPeriodFrom", "01/10/2026", "txtPeriodTo", "15/10/2026"), "btnAddNew", false);
            Shows(site, "Record Saved", "Spouse", "15/10/2026", "7500");
        }

        [Fact]
        public void PersonalDetails_LoadsTheEmployeeAndSavesTheChanges()
        {
            Site site = Register("PersonalDetails.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            Assert.Contains("M. Selvi", site.Html);
            site.PostBack(Form("txtEMPIDNo", "53001", "drpEMPSuffix", "AGS", "txtEMPName", "M. Selvi Rani", "txtDOB", "15/03/1975", "txtDOS", "01/06/2000",
                "txtDOR", "31/03/2035", "txtDOI", "01/06/2026", "txtHomeTown", "Trichy", "radType", "0", "radService", "0", "txtEarnedLEave", "110",
                "txtUnearnedPrivate", "30", "txtUnearnedMedical", "40", "txtHalfPay", "60", "txtExtraordinary", "100"), "btnSave", false);
            Shows(site, "Details Saved");
            site = Register("PersonalDetails.aspx");
            Change(site, "drpEMPSuffix", "AGS", "txtEMPIDNo", "53001");
            Shows(site, "M. Selvi Rani", "Trichy", "110");
        }
    
        [Fact]
        public void EarningsThenDeductions_TotalTheMonthAndGiveTheNet()
        {
            Site site = Register("EarningsAndDeductions.aspx");
            string[] month = { "txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDate", "01/11/2026", "txtMcNo", "5301" };
            Change(site, "txtMcNo", "5301", month);
            site.PostBack(Form(month.Concat(new[] { "ddlPayBreakUp", "011", "txtAmount", "30000", "txtReason", "Nov" }).ToArray()), "btnAdd", false);
            site.PostBack(Form(month.Concat(new[] { "ddlPayBreakUp", "012", "txtAmount", "12000", "txtReason", "Nov" }).ToArray()), "btnAdd", false);
            Shows(site, "Record Saved", "Dearness A", "30000.00");
            Assert.Equal("42000.00", site.TextOf("txtTotal"));
            Change(site, "drpvolume", "../PreAudit/Deductions.aspx");
            Site.AssertAt(site, "/PreAudit/Deductions.aspx");
            site.PostBack(Form("txtEmpIdNo", "53001", "txtEMPSuffix", "AGS", "txtDeducDate", "01/11/2026", "txtMcNo", "5301", "ddlDeducCode", "800901101AA0000",
                "txtTokenNo", "202601010053001", "txtTokenDate", "02/12/2026", "txtSerialNo", "1", "radPayMode", "M", "txtAmount", "2500", "txtReason", "GPF"), "btnAdd", false);
            Shows(site, "Record Saved", "GPF");
            Assert.Equal("39500.00", site.TextOf("txtNetTotal"));
        }
    }
}
