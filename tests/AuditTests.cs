using System.Collections.Generic;
using Xunit;

namespace bravoDor.Tests
{
    // Issue 16: the auditor picks a token, is routed to its bill type's audit form, saves it and sees it again.
    public class AuditTests
    {
        // The auditor's home with the running part of a seeded token (db/seed/50-audit.sql) entered.
        static Site Token(string user, string token)
        {
            Site site = Site.As(user);
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            return site;
        }

        // Bill Sub Category-1 chosen in the bill header: BillInfo sends the auditor to that sub-category's form.
        static void Pick(Site site, string subCategory)
        {
            string list = site.NameOf("cboBillSubCategory1");
            site.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", list }, { list, subCategory } }, null, false);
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
        public void PickToken_ShowsTheBillAndRoutesToTheSubCategoryForm()
        {
            Site site = Token("u2", "50001");
            Site.AssertAt(site, "/Audit/AuditDefault.aspx");
            Site.AssertPageRendered(site);
            AssertShows(site, "Book Adjustment Bills");
            Pick(site, "150100");
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            Site.AssertPageRendered(site);
        }

        [Fact]
        public void PickToken_RefusesAnUnknownToken()
        {
            Site site = Token("u2", "50999");
            AssertShows(site, "Incorrect Token Number");
        }

        [Fact]
        public void Adjustment_IsSavedAndShownAgainForUpdate()
        {
            Site site = Token("u2", "50002");
            Pick(site, "150100");
            Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtPrev_TokenNo", "202601010050001",
                "txtPrev_Tokendt", "01/12/2026", "txtAmount", "0");
            AssertShows(site, "Saved successfully.");
            site.PostBack(new Dictionary<string, string> { { site.NameOf("chkSelection"), "on" } }, "btnContinue", false);
            Site.AssertAt(site, "/audit/Adjustment.aspx");
            AssertShows(site, "value=\"205400095AA0101\"");
            AssertShows(site, "value=\"Update\"");
            Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "999999999AA0209", "txtAmount", "0");
            AssertShows(site, "DPCode Not valid");
        }
    }
}
