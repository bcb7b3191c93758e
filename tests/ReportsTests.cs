using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace bravoDor.Tests
{
    public class ReportsTests
    {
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

        static string RunFolder(string sub)
        {
            string run = Environment.GetEnvironmentVariable("SITE_RUN");
            if (string.IsNullOrEmpty(run))
            {
                DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "db/seed")))
                    dir = dir.Parent;
                run = Path.Combine(dir.FullName, "run");
            }
            return Path.Combine(run, sub);
        }

        [Fact]
        public void AGReportMenus_CompilesTheOfficeFilesIntoTheDatabase()
        {
            string dir = RunFolder("c:/atbpsdata");
            File.WriteAllText(Path.Combine(dir, "p1.txt"), "header\n" +
                "61101|1|N|C|L1|S|61001|2071001010000|05/04/2024|7|GP1|A|pay|1000|100|900|1|1|0|12|01|1\n" +
                "61102|2|N|C|L1|S|61001|2071001010000|05/04/2024|8|GP2|A|pay|2000|0|2000|1|0|0|12|01|1\n");
            Site site = Site.As("u14");
            site.PostEvent("lnkcompiledata", "");
            AssertShows(site, "alert('Data has been uploaded')");
            Assert.Contains("61102", File.ReadAllText(RunFolder("c:/upload/p1.txt")));
            site.PostEvent("lnkcompiledata", "");
            AssertShows(site, "Duplicate entry");
        }
    }
}
