using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace bravoDor.Tests
{
    // Drives the started site (./site start) over HTTP as a user would.
    public class SiteTests
    {
        const string Password = "Pass@123", Secondary = "sec123";

        // One browser per user for the whole run: the login refuses a second session of a user whose
        // earlier session still holds its UsersAvailable row.
        static readonly Dictionary<string, Site> browsers = new Dictionary<string, Site>();

        static Site BrowserOf(string user)
        {
            lock (browsers)
            {
                if (!browsers.ContainsKey(user))
                    browsers[user] = new Site();
                return browsers[user];
            }
        }

        static void AssertPageRendered(Site site)
        {
            Assert.True(site.Status == 200, site.Url + " answered " + site.Status + ": " + Excerpt(site.Html));
            Assert.DoesNotContain("Server Error in", site.Html);
            string error = site.TextOf("errmsg");
            Assert.True(string.IsNullOrEmpty(error), site.Url + " shows an error: " + error);
        }

        static string Excerpt(string html)
        {
            string text = Regex.Replace(html, "<[^>]*>", " ");
            return text.Length > 600 ? text.Substring(0, 600) : text;
        }

        static void AssertAt(Site site, params string[] paths)
        {
            foreach (string path in paths)
                if (string.Equals(site.Url.AbsolutePath, path, StringComparison.OrdinalIgnoreCase))
                    return;
            Assert.Fail("expected " + string.Join(" or ", paths) + ", at " + site.Url + " (" + site.TextOf("errmsg") + " " + site.TextOf("lblMessage") + ")");
        }

        static string SeedValue(string file, string table, string column)
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "db/seed")))
                dir = dir.Parent;
            string sql = File.ReadAllText(Path.Combine(dir.FullName, "db/seed/" + file));
            Match m = Regex.Match(sql, "INSERT INTO " + table + "\\s*\\(([^)]*)\\)\\s*VALUES\\s*\\(([^)]*)\\)", RegexOptions.IgnoreCase);
            string[] columns = Regex.Split(m.Groups[1].Value.Trim(), "\\s*,\\s*");
            MatchCollection values = Regex.Matches(m.Groups[2].Value, "'([^']*)'|[^,\\s]+");
            string value = values[Array.IndexOf(columns, column)].Value;
            return value.Trim('\'');
        }

        // Issue 3: Page_Load reads getFtpinform through SqlHelper and shows the office's version.
        [Fact]
        public void LoginPage_ShowsTheVersionKeptInTheDatabase()
        {
            Site site = new Site();
            site.Get("/Admin/login.aspx");
            AssertPageRendered(site);
            Assert.Equal(SeedValue("01-office.sql", "FtpInform", "AppVersion"), site.TextOf("Label2"));
        }

        // Issue 4: each user type lands on the start page Login sends it to.
        [Theory]
        [InlineData(1, "/Counter/EcsNewCounterMain.aspx")]
        [InlineData(2, "/Audit/AuditDefault.aspx")]
        [InlineData(3, "/Audit/AuditDefault.aspx")]
        [InlineData(4, "/Audit/AuditDefault.aspx")]
        [InlineData(5, "/Input/InputMain.aspx")]
        [InlineData(6, "/Admin/AdminHome.aspx")]
        [InlineData(7, "/Cheque/chequeentry.aspx")]
        [InlineData(8, "/Admin/PrintDefault.aspx")]
        [InlineData(9, "/Query/QueryDefault.aspx")]
        [InlineData(10, "/Bank/BankChallanAccept.aspx")]
        [InlineData(11, "/SuperUser/SPDefault.aspx")]
        [InlineData(12, "/OnlineUser/OnlineMain.aspx")]
        [InlineData(13, "/Audit/AuditDefault.aspx")]
        [InlineData(14, "/Reports/AGReportMenus.aspx")]
        [InlineData(15, "/Admin/EcsHome.aspx")]
        [InlineData(16, "/Input/ChequeInput.aspx")]
        [InlineData(17, "/Admin/BudgetHome.aspx")]
        [InlineData(18, "/Reports/uploadMenus.aspx")]
        [InlineData(19, "/Input/ReceiptMain.aspx")]
        [InlineData(20, "/AMReports/Recipt.aspx")]
        [InlineData(21, "/MiseReports/Main.aspx")]
        [InlineData(22, "/MiseReports/Main.aspx")]
        [InlineData(23, "/Super/MainMenu.aspx")]
        [InlineData(24, "/MiseReports/Main.aspx")]
        [InlineData(25, "/Admin/DDOLogin.aspx")]
        [InlineData(26, "/Counter/OnlineBillCounter.aspx")]
        [InlineData(27, "/Admin/MHCodeChange.aspx")]
        [InlineData(28, "/ScrollUpload/ScrollHome.aspx")]
        [InlineData(31, "/Admin/RevertEcsBatch.aspx")]
        public void Login_LandsOnTheHomePageOfItsType(int userType, params string[] home)
        {
            Site site = BrowserOf("u" + userType);
            site.Login("u" + userType, Password, Secondary);
            AssertAt(site, home);
            AssertPageRendered(site);
        }

        [Theory]
        [InlineData("u1", "Pass@124", true, "Login Failed (Invalid UserId/Password)")]
        // an id with no user row at all (LoginCtaUser finds nothing)
        [InlineData("nosuch", Password, true, "Login Failed (Invalid UserId/Password)")]
        [InlineData("u1", Password, false, "Captcha Text Not Valid")]
        public void Login_RefusesAWrongUserPasswordOrCaptcha(string user, string password, bool rightCaptcha, string message)
        {
            Site site = new Site();
            site.Login(user, password, Secondary, rightCaptcha);
            AssertAt(site, "/Admin/login.aspx");
            Assert.Equal(message, site.TextOf("errmsg"));
        }

        [Fact]
        public void Logout_EndsTheSessionAndTheUserCanSignInAgain()
        {
            Site site = BrowserOf("u6");
            site.Login("u6", Password, Secondary);
            AssertAt(site, "/Admin/AdminHome.aspx");
            site.PostEvent("lbtnLogout", "");
            AssertAt(site, "/Admin/login.aspx");
            site.Get("/Admin/AdminHome.aspx");
            AssertAt(site, "/Admin/login.aspx");
            site.Login("u6", Password, Secondary);
            AssertAt(site, "/Admin/AdminHome.aspx");
            AssertPageRendered(site);
        }
    }
}
