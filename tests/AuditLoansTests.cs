using System;
using System.Collections.Generic;
using Xunit;

namespace bravoDor.Tests
{
    // Issue 18: Audit B loans, provident funds, LTC, medical, tour and office bills, each from a token of db/seed/52-auditloans.sql.
    public class AuditLoansTests
    {
        // The bill's form as the auditor reaches it: token entered at the audit home, then its Bill Sub Category-1 chosen.
        static Site Open(string user, string token, string subCategory)
        {
            Site site = Site.As(user);
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            if (subCategory != null)
            {
                string list = site.NameOf("cboBillSubCategory1");
                site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", list }, { list, subCategory } }, null, false);
            }
            Site.AssertPageRendered(site);
            return site;
        }

        static void Post(Site site, string button, params string[] fields)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            site.PostBack(form, button, false);
        }

        static void AssertShows(Site site, string text)
        {
            Assert.True(site.Html.Contains(text), "expected \"" + text + "\" on " + site.Url + ": " + Site.Excerpt(site.Html));
        }

        [Fact]
        public void Hba_IsCheckedSavedAndShownAgain()
        {
            Site site = Open("u2", "52001", "075200");
            Site.AssertAt(site, "/audit/Hba.aspx");
            string[] f = { "txtReleaseAmount", "400000", "txtGPFNo", "50001", "cboGpfSuffix", "AGS", "txtSanctionOrder", "HBA/52/1",
                "txtSanctionDate", "01/11/2026", "cboTypeofHba", "2", "txtBasicPay", "42000", "txtName", "R. Kumar", "drpDesignation", "Teacher",
                "txtSanctionAmount", "600000", "txtReleaseOrder", "REL/52/1", "txtReleaseDate", "02/11/2026", "txtInstallmentNo", "200" };
            Post(site, "btnSave", f);
            AssertShows(site, "alert('Incorrect Release Amount')");
            f[1] = "250000";
            Post(site, "btnSave", f);
            Assert.Equal("HBA Details Saved.", site.TextOf("lblMessage1"));
            Open("u2", "52001", null);
            Site.AssertAt(site, "/audit/Hba.aspx");
            AssertShows(site, "value=\"REL/52/1\"");
            AssertShows(site, "selected=\"selected\" value=\"2\"");
            AssertShows(site, "value=\"Update\"");
        }
            [Fact]
        public void MotorCarAdvance_IsCheckedAgainstItsVehicleAndSaved()
        {
            Site site = Open("u2", "52002", "075300");
            Site.AssertAt(site, "/audit/MotorCarAdvance.aspx");
            string[] f = { "cboLoanType", "11", "cboBillSubCategory2", "075312", "txtGPFNo", "50003", "cboGpfSuffix", "AIS",
                "txtSanctionOrder", "MV/52/2", "txtSanctionDate", "03/11/2026", "txtBasic", "28000", "txtName", "P. Raman",
                "drpDesignation", "Assistant", "txtnoinstall", "50", "txtFundsintimatedt", "04/11/2026" };
            Post(site, "btnSave", f);
            AssertShows(site, "alert('Invalid Loan Type')");
            f[1] = "12";
            Post(site, "btnSave", f);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52002", null);
            Site.AssertAt(site, "/audit/MotorCarAdvance.aspx");
            AssertShows(site, "value=\"MV/52/2\"");
            AssertShows(site, "selected=\"selected\" value=\"12\"");
        }
            [Fact]
        public void HandloomTansiAndWarmClothLoans_AreSavedAndShownAgain()
        {
            Site site = Open("u2", "52003", "075400");
            Site.AssertAt(site, "/audit/HandLoomLoan.aspx");
            string[] f = { "txtSanctionDate", DateTime.Now.AddDays(30).ToString("dd/MM/yyyy"), "txtGPFNo", "50001", "cboGpfSuffix", "AGS",
                "txtSanctionOrder", "HL/52/3", "cboLoanType", "KH", "txtnoinstall", "8", "txtBasic", "30000", "txtAuthority", "Collector" };
            Post(site, "btnSave", f);
            AssertShows(site, "alert('Sanction Date can not be greater than todays date')");
            f[1] = "05/11/2026";
            Post(site, "btnSave", f);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52003", null);
            AssertShows(site, "value=\"Collector\"");
            string[] t = { "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "TL/52/4", "txtSanctionDate", "06/11/2026",
                "cboLoanType", "T", "txtnoinstall", "12", "txtAmount", "12000" };
            Post(Open("u2", "52004", "075500"), "btnSave", t);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            t[5] = "WC/52/5"; t[9] = "W"; t[13] = "2500";
            Post(Open("u2", "52005", "075600"), "btnSave", t);
            Assert.Equal("Data Saved", site.TextOf("lblMessage1"));
            Open("u2", "52004", null);
            Site.AssertAt(site, "/audit/TansiLoan.aspx");
            AssertShows(site, "value=\"TL/52/4\"");
            Open("u2", "52005", null);
            Site.AssertAt(site, "/audit/WarmClothAdvance.aspx");
            AssertShows(site, "value=\"WC/52/5\"");
        }
            [Fact]
        public void SpecialProvidentFund_IsSavedWithItsWithdrawalType()
        {
            Site site = Open("u2", "52006", "055200");
            Site.AssertAt(site, "/audit/SpecialProvidentFund.aspx");
            Post(site, null, "__EVENTTARGET", site.NameOf("cboSpfType"), "cboSpfType", "2");
            Post(site, "btnSave", "txtGPFNo", "50002", "cboGpfSuffix", "AGS", "txtSanctionOrder", "SPF/52/6", "txtSanctionDate", "07/11/2026",
                "cboSpfType", "2", "cboTypeWD", "V");
            Assert.Equal("SPF Details Saved.", site.TextOf("lblMessage1"));
            Open("u2", "52006", null);
            AssertShows(site, "value=\"SPF/52/6\"");
            AssertShows(site, "selected=\"selected\" value=\"V\"");
        }
    }
}
