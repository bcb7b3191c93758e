using System.Collections.Generic;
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
            Site site = Site.As(user);
            site.PostBack(Form("txtTokenNo", token), "ibtnTokenGo", true);
            Assert.True(false, Site.Excerpt(site.Html.Substring(site.Html.IndexOf("Token"))));
            site.PostEvent("lnkbtnVolume", "");
            return site;
        }

        static Site Register(string page)
        {
            Site site = Volume("u2", "53001");
            site.PostBack(Form("__EVENTTARGET", site.NameOf("drpvolume"), "drpvolume", "../PreAudit/" + page), null, false);
            Site.AssertAt(site, "/PreAudit/" + page);
            Site.AssertPageRendered(site);
            return site;
        }

        static void Shows(Site site, params string[] texts)
        {
            foreach (string text in texts)
                Assert.True(site.Html.Contains(text), "expected \"" + text + "\" on " + site.Url + ": " + Site.Excerpt(site.Html));
        }

        [Fact]
        public void Volume_ListsTheRegistersAndOpensTheChosenOne()
        {
            Site site = Volume("u2", "53001");
            Site.AssertAt(site, "/PreAudit/MainForm.aspx");
            Shows(site, "Leave Particulars", "S.C.R. Register");
            Register("Pleaders.aspx");
        }
    }
}
