/*
 * Drives the running site over HTTP through the Site helper to check the login page, each user
 * type's landing page, refused logins, Clear on both login pages and logout. SeedValue reads
 * expected values from the SQL seed files, so the version check follows the seed instead of a
 * copied literal.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace bravoDor.Tests
{
    // Drives the started site (./site start) over HTTP as a user would.
    public class SiteTests
    {
        /// <summary>
        /// Returns one column of the first INSERT INTO the table in a seed file, pairing the column
        /// list and the value list by position; a value is either a quoted run or a token without
        /// commas or spaces. For INSERT INTO T (Id, Name) VALUES (1, 'abc') and column Name, index
        /// 1 picks 'abc', which is trimmed to abc; an unknown column gives index -1 and the indexer
        /// throws.
        /// </summary>
        static string SeedValue(string file, string table, string column)
        {
            // Climbs from the test assembly's folder to the first ancestor holding db/seed; if no
            // ancestor has it, dir ends null and FullName throws.
            DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(typeof(Site).Assembly.Location));
            while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "db/seed")))
                dir = dir.Parent;
            string sql = File.ReadAllText(Path.Combine(dir.FullName, "db/seed/" + file));
            // [^)]* ends each list at its first closing parenthesis, and IgnoreCase also covers
            // the table name.
            Match m = Regex.Match(sql, "INSERT INTO " + table + "\\s*\\(([^)]*)\\)\\s*VALUES\\s*\\(([^)]*)\\)", RegexOptions.IgnoreCase);
            string[] columns = Regex.Split(m.Groups[1].Value.Trim(), "\\s*,\\s*");
            MatchCollection values = Regex.Matches(m.Groups[2].Value, "'([^']*)'|[^,\\s]+");
            string value = values[Array.IndexOf(columns, column)].Value;
            return value.Trim('\'');
        }

        // Page_Load reads getFtpinform through SqlHelper and shows the office's version.
        [Fact]
        public void LoginPage_ShowsTheVersionKeptInTheDatabase()
        {
            Site site = new Site();
            site.Get("/Admin/login.aspx");
            Site.AssertPageRendered(site);
            Assert.Equal(SeedValue("01-office.sql", "FtpInform", "AppVersion"), site.TextOf("Label2"));
        }

        // Each user type lands on the start page Login sends it to.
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
            // User ids are u plus the type number, so the seed needs a user of each listed type
            // under that id.
            Site site = Site.Of("u" + userType);
            site.Login("u" + userType, Site.Password, Site.Secondary);
            Site.AssertAt(site, home);
            Site.AssertPageRendered(site);
        }

        /// <summary>
        /// Each bad input must leave the browser on the login page with the given errmsg text;
        /// rightCaptcha false sends a wrong captcha with otherwise valid credentials.
        /// </summary>
        [Theory]
        [InlineData("u1", "Pass@124", true, "Login Failed (Invalid UserId/Password)")]
        // an id with no user row at all (LoginCtaUser finds nothing)
        [InlineData("nosuch", Site.Password, true, "Login Failed (Invalid UserId/Password)")]
        [InlineData("u1", Site.Password, false, "Captcha Text Not Valid")]
        public void Login_RefusesAWrongUserPasswordOrCaptcha(string user, string password, bool rightCaptcha, string message)
        {
            Site site = new Site();
            site.Login(user, password, Site.Secondary, rightCaptcha);
            Site.AssertAt(site, "/Admin/login.aspx");
            Assert.Equal(message, site.TextOf("errmsg"));
        }

        // A visitor's Clear on either login page leaves the signed-in users the administrator lists.
        [Fact]
        public void LoginClear_KeepsTheSignedInUsers()
        {
            Site admin = Site.As("u6");
            foreach (string page in new[] { "/Admin/login.aspx", "/Admin/Userlogin.aspx" })
            {
                // A fresh visitor for each page, so each Clear runs in its own session, apart from
                // the administrator's.
                Site visitor = new Site();
                visitor.Get(page);
                Site.Post(visitor, "Button1");
                admin.Get("AdminDefault.aspx");
                Site.AssertShows(admin, ">u6</option>");
            }
        }

        [Fact]
        public void Logout_EndsTheSessionAndTheUserCanSignInAgain()
        {
            Site site = Site.Of("u6");
            site.Login("u6", Site.Password, Site.Secondary);
            Site.AssertAt(site, "/Admin/AdminHome.aspx");
            site.PostEvent("lbtnLogout", "");
            Site.AssertAt(site, "/Admin/login.aspx");
            // Requesting the home page straight after logout must bounce to login, so the session
            // itself ended; the same Site then signs in again.
            site.Get("/Admin/AdminHome.aspx");
            Site.AssertAt(site, "/Admin/login.aspx");
            site.Login("u6", Site.Password, Site.Secondary);
            Site.AssertAt(site, "/Admin/AdminHome.aspx");
            Site.AssertPageRendered(site);
        }
    }
}
