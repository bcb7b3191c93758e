/*
 * Drives the administrator, master, online, super, print, query, AM and MH-change pages through a
 * Site browser object over seeded users, DOs and tokens. Change fires an AutoPostBack through
 * __EVENTTARGET with the fields a browser would send, and Online signs an online user in only when
 * the main page is not reached directly. Several tests change state the site keeps, such as
 * passwords, locks, saved codes and bill amounts, then prove it by a fresh sign-in or a second
 * lookup in the same test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The administrator's, master, online, super, print, query, AM and MH-change users' jobs.
    // Start data: db/seed/30-admin.sql (users u300xx, DO 30001, office 3001, tokens 202601010030001-4).
    public class AdminTests
    {
        // An AutoPostBack control's change, with the other fields the browser would post.
        static void Change(Site site, string control, params string[] fields)
        {
            // The given fields come first, then __EVENTTARGET; Site.Post is handed the list as
            // name/value pairs.
            List<string> all = new List<string>(fields);
            all.Add("__EVENTTARGET");
            // The event target is the form name that NameOf returns for the control id; this can
            // differ from the id for nested controls.
            all.Add(site.NameOf(control));
            // No button is named, so the postback is driven by __EVENTTARGET alone, as an
            // AutoPostBack would be.
            Site.Post(site, null, all.ToArray());
        }

        // The online user's own login page (the address its logout names); signs in once per browser.
        static Site Online(string user, string password = Site.Password)
        {
            Site site = Site.Of(user);
            site.Get("/OnlineUser/OnlineMain.aspx");
            // If the request does not end at the online main page, the user is taken as not signed
            // in here, and the login form is posted with the given password.
            if (site.Url.AbsolutePath != "/OnlineUser/OnlineMain.aspx")
            {
                site.Get("/Admin/Userlogin.aspx");
                site.PostBack(new Dictionary<string, string> { { "txtUserID", user }, { "txtPassword", password } }, "cmdLogin", true);
            }
            return site;
        }

        [Fact]
        public void OnlineLogin_LandsOnTheOnlineHomeAndRefusesAWrongPassword()
        {
            // A new Site with no sign-in is used so that the failed login cannot disturb the
            // session used afterwards.
            Site wrong = new Site();
            wrong.Get("/Admin/Userlogin.aspx");
            wrong.PostBack(new Dictionary<string, string> { { "txtUserID", "u30099" }, { "txtPassword", "Wrong@123" } }, "cmdLogin", true);
            Assert.Equal("Login Failed (Invalid UserId/Password)", wrong.TextOf("errmsg"));
            Site site = Online("u30012");
            Site.AssertAt(site, "/OnlineUser/OnlineMain.aspx");
            Site.AssertPageRendered(site);
            Assert.Equal("u30012", site.TextOf("lblUserID"));
        }

        [Fact]
        public void DDOLogin_SetsANewPasswordOnFirstLoginAndOpensTheMasterHome()
        {
            Site site = Site.As("u25");
            Site.AssertAt(site, "/Admin/DDOLogin.aspx");
            // The treasury is chosen first so the DO list fills; the second change posts the
            // treasury again with the DO.
            Change(site, "ddlTOCode", "ddlTOCode", "0101");
            Change(site, "ddlDOCode", "ddlTOCode", "0101", "ddlDOCode", "30001");
            // The first login uses the DO code as the password, and the page demands a new one
            // instead of opening the home.
            site.PostBack(new Dictionary<string, string> { { "ddlTOCode", "0101" }, { "ddlDOCode", "30001" }, { "txtPassword", "30001" } }, "cmdLogin", true);
            Site.AssertShows(site, "Create A New Password...");
            // The same post with txtNewPassword added sets the password and opens the master home.
            site.PostBack(new Dictionary<string, string> { { "ddlTOCode", "0101" }, { "ddlDOCode", "30001" }, { "txtPassword", "30001" }, { "txtNewPassword", "Ddo@3001" } }, "cmdLogin", true);
            Site.AssertAt(site, "/Admin/MasterHome.aspx");
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "../Masters/DPCodeMas.aspx");
            // the DO code is no longer the password
            site = Site.As("u25");
            Change(site, "ddlTOCode", "ddlTOCode", "0101");
            Assert.DoesNotContain("Ddo@3001", site.Html);
            site.PostBack(new Dictionary<string, string> { { "ddlTOCode", "0101" }, { "ddlDOCode", "30001" }, { "txtPassword", "30001" } }, "cmdLogin", true);
            Site.AssertShows(site, "Enter Valid Password...");
        }

        [Fact]
        public void AdminDefault_ListsTheMasterFormsAndOpensTheOneChosen()
        {
            Site site = Site.As("u6");
            Site.AssertShows(site, "href=\"AdminDefault.aspx\"");
            site.Get("AdminDefault.aspx");
            Site.AssertPageRendered(site);
            Site.AssertShows(site, "DDO Master");
            // The form chosen in the list is opened on Go, and the request must end at that master
            // page.
            Site.Post(site, "btnMasterFormGo", "cboMasters", "Branch.aspx");
            Site.AssertAt(site, "/Masters/Branch.aspx");
        }

        [Fact]
        public void GenerateSecPassword_GivesNewSecondaryPasswordsThatSignIn()
        {
            Site site = Site.As("u30006");
            site.PostEvent("lnkGeneratesecpwd", "");
            Site.AssertAt(site, "/Admin/GenerateSecPassword.aspx");
            Site.AssertPageRendered(site);
            // The row for u30001 must give its counter and a password of 8 to 10 letters or
            // digits; on failure the message is an excerpt of the page.
            Match m = Regex.Match(site.Html, "u30001 +Counter 3001 +([A-Za-z0-9]{8,10})\\s");
            Assert.True(m.Success, Site.Excerpt(site.Html));
            Site counter = new Site();
            // The generated value is used as the secondary password of a fresh sign-in, which must
            // land on the counter home.
            counter.Login("u30001", Site.Password, m.Groups[1].Value);
            Site.AssertAt(counter, "/Counter/EcsNewCounterMain.aspx");
        }

        [Fact]
        public void Users_CreatesAUserWhoSignsInAndChecksThePasswordRules()
        {
            Site site = Site.As("u6");
            site.Get("Users.aspx");
            // u30102 is refused because the primary password has no upper-case letter, so it is
            // never saved.
            Site.Post(site, "btnSave", "txtUserID", "u30102", "txtUserName", "Clerk Two", "txtPassword", "abcdefg1", "txtSecondaryPwd", "Secnd123", "cboUserType", "7", "cboUserStatus", "A");
            Assert.Equal("Primary Password should contain At least one upper case letter", site.TextOf("errmsg"));
            Site.Post(site, "btnSave", "txtUserID", "u30101", "txtUserName", "Clerk One", "txtPassword", "Abcdef12", "txtSecondaryPwd", "Secnd123", "cboUserType", "7", "cboUserStatus", "A");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Site.Post(site, "btnSearch", "txtUserID", "u30101");
            // The saved name is read back through a search, and ValueOf is called with decode:
            // false.
            Assert.Equal("Clerk One", ValueOf(site, "txtUserName", decode: false));
            Site clerk = new Site();
            // A user of type 7 with the chosen passwords must sign in and land on cheque entry.
            clerk.Login("u30101", "Abcdef12", "Secnd123");
            Site.AssertAt(clerk, "/Cheque/chequeentry.aspx");
            Site.Post(site, "btnDel", "txtUserID", "u30101", "cboUserType", "7", "cboUserStatus", "A");
            Assert.Equal("Deleted successfully.", site.TextOf("lblMessage1"));
        }

        [Fact]
        public void ResetPassword_TheUserSignsInWithTheNewOne()
        {
            Site site = Site.As("u6");
            site.Get("ResetPassword.aspx");
            // "short" is refused with the upper-case rule's message.
            Site.Post(site, "btnSubmit", "drpUserId", "u30007", "txtPassword", "short");
            Assert.Equal("Password should contain At least one upper case letter", site.TextOf("errmsg"));
            Site.Post(site, "btnSubmit", "drpUserId", "u30007", "txtPassword", "Newpass99");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            Site user = new Site();
            user.Login("u30007", "Newpass99", Site.Secondary);
            Site.AssertAt(user, "/Cheque/chequeentry.aspx");
        }

        [Fact]
        public void ManageUsers_ReleasesTheLockSoTheUserSignsInAgain()
        {
            // The first sign-in holds u30008's login, so a second browser is refused until the
            // administrator removes it.
            Site first = new Site();
            first.Login("u30008", Site.Password, Site.Secondary);
            Site.AssertAt(first, "/Admin/PrintDefault.aspx");
            Site second = new Site();
            second.Login("u30008", Site.Password, Site.Secondary);
            Assert.Equal("User already logged in to application.", second.TextOf("lblMessage"));
            Site admin = Site.As("u6");
            admin.Get("ManageUsers.aspx");
            // The administrator searches and removes in upper case (U30008), while both sign-ins
            // use lower case.
            Site.Post(admin, "btnSearch", "txtuser", "U30008");
            Site.AssertShows(admin, "U30008");
            Site.Post(admin, "btnRemove", "txtuser", "U30008");
            Site.AssertShows(admin, "Deleted Successfully...");
            second.Login("u30008", Site.Password, Site.Secondary);
            Site.AssertAt(second, "/Admin/PrintDefault.aspx");
        }

        [Fact]
        public void DataBaseBackUp_WritesTheBackupWhereThePageSays()
        {
            Site site = Site.As("u6");
            site.Get("DataBaseBackUp.aspx");
            // The start time is set two seconds back so a file written within the same second
            // still counts as new.
            DateTime start = DateTime.Now.AddSeconds(-2);
            Site.Post(site, "btnSearch", "ddldrive", "/", "ddldrive0", "F");
            Assert.Equal("Database Backup Successfully Saved in /Atbps_DailyBackup Folder", site.TextOf("lblMessage1"));
            // The drive letter F posted in ddldrive0 must appear in the file name; the folder is
            // read directly, so the page and the test share one file system.
            string[] files = Directory.GetFiles("/Atbps_DailyBackup", "*_F_*_masusers.txt");
            // Older backups may be present, so the check needs one file written since start that
            // holds the user u30016.
            Assert.Contains(files, f => File.GetLastWriteTime(f) >= start && File.ReadAllText(f).Contains("u30016"));
        }

        [Fact]
        public void UploadtoXML_WritesTheElevenFilesAndChecksTheDates()
        {
            Site site = Site.As("u6");
            site.Get("UploadtoXML.aspx");
            string today = DateTime.Now.ToString("dd/MM/yyyy");
            // A from date with a one-digit day and month is refused before any file is written.
            Site.Post(site, "btnSubmit", "txtFromDate", "1/1/2026", "txtTodate", today, "txttocode", "3009");
            Site.AssertShows(site, "alert('Please check the Date')");
            Site.Post(site, "btnSubmit", "txtFromDate", today, "txtTodate", today, "txttocode", "3009");
            Site.AssertShows(site, "alert('Data has been uploaded to c:/upload')");
            // The folder checked is the one RunFolder returns for the c:/upload path that the page
            // names.
            string upload = RunFolder("c:/upload");
            // Each of the eleven prefixes must exist with the posted treasury code 3009 added, for
            // example p13009.txt.
            foreach (string name in new string[] { "p1", "p2", "p3", "p4", "r1", "r2", "r3", "r4", "rn", "cn", "cs" })
                Assert.True(File.Exists(Path.Combine(upload, name + "3009.txt")), name);
            Assert.Contains("202601010030001|0101|", File.ReadAllText(Path.Combine(upload, "cs3009.txt")));
        }

        [Fact]
        public void Uploadfile_OpensFromTheAdministratorsMenu()
        {
            Site site = Site.As("u6");
            site.Get("uploadfile/Uploadfile.aspx");
            Site.AssertPageRendered(site);
            // The label shows the signed-in user id, u6.
            Assert.Equal("u6", site.TextOf("lbltreas"));
            Site.AssertShows(site, "Please select file to upload");
        }

        [Fact]
        public void Refp_SavesAPayBreakupCodeOnceAndDeletesIt()
        {
            Site site = Site.As("u6");
            site.Get("refp.aspx");
            // Code 309 is saved with nature P and serial 7; saving the same code and nature again
            // must be refused.
            Site.Post(site, "btnSave", "txtCode", "309", "txtSub", "Special Allowance", "DDLNature", "P", "txtSNO", "7");
            Assert.Equal("309 has been saved Sucessfully", site.TextOf("LblErr"));
            Site.AssertShows(site, "Special Allowance");
            Site.Post(site, "btnSave", "txtCode", "309", "txtSub", "Special Allowance", "DDLNature", "P", "txtSNO", "7");
            // The message is compared exactly, its double spaces included.
            Assert.Equal("309 and  P  Already Exist", site.TextOf("LblErr"));
            // Singleline lets ".*?" cross lines, and the lazy match takes the first lnkSelect
            // after the cell for 309; its control name is posted as the event.
            site.PostEvent(Regex.Match(site.Html, "309</td>.*?(ctl\\d+\\$lnkSelect)", RegexOptions.Singleline).Groups[1].Value, "");
            Site.AssertShows(site, "value=\"Special Allowance\"");
            // Only the name and serial are posted for the update, so the code and nature come from
            // the row selected before.
            Site.Post(site, "btnSave", "txtSub", "Spl Allowance", "txtSNO", "8");
            Assert.Equal("309 has been updated Sucessfully", site.TextOf("LblErr"));
            Site.AssertShows(site, "Spl Allowance");
            Site.Post(site, "btnDelete", "txtCode", "309", "DDLNature", "P");
            Assert.Equal("309 has been delete Sucessfully", site.TextOf("LblErr"));
            // the update left the hidden serial number empty; a new save still goes through
            Site.Post(site, "btnSave", "txtSub", "Special Allowance", "DDLNature", "P", "txtSNO", "7");
            Assert.Equal("309 has been saved Sucessfully", site.TextOf("LblErr"));
        }

        [Fact]
        public void Refp_DeletesACodeOfFourCharactersAndNotItsThreeCharacterPrefix()
        {
            Site site = Site.As("u6");
            site.Get("refp.aspx");
            Site.Post(site, "btnSave", "txtCode", "310", "txtSub", "Hill Allowance", "DDLNature", "P", "txtSNO", "9");
            // 3107 begins with 310, and deleting it must leave 310 listed, so the delete matches
            // the whole code.
            Site.Post(site, "btnSave", "txtCode", "3107", "txtSub", "Winter Allowance", "DDLNature", "P", "txtSNO", "9");
            Site.Post(site, "btnDelete", "txtCode", "3107", "DDLNature", "P");
            Assert.Equal("3107 has been delete Sucessfully", site.TextOf("LblErr"));
            Assert.DoesNotContain("Winter Allowance", site.Html);
            Site.AssertShows(site, "Hill Allowance");
        }

        [Fact]
        public void Indmas_SavesAnIndCodeOnce()
        {
            Site site = Site.As("u6");
            site.Get("Indmas.aspx");
            // Search with no code asks for one before any lookup.
            Site.Post(site, "btnSearch");
            Assert.Equal("Enter Ind Code", site.TextOf("lblerr"));
            Site.Post(site, "btnsubmit", "txtindcode", "30002", "txtinddesc", "Ind Two", "txtchq1", "Pay to Ind Two", "txtchq2", "Chennai");
            Assert.Equal("Ind Details saved", site.TextOf("lblins"));
            Site.AssertShows(site, "Pay to Ind Two");
            // A second save of the same code is refused.
            Site.Post(site, "btnsubmit", "txtindcode", "30002", "txtinddesc", "Ind Two");
            Assert.Equal("Ind Code Already Exist", site.TextOf("lblerr"));
        }

        [Fact]
        public void FillOpeningBalance_SavesTheBalanceOnceAndListsIt()
        {
            Site site = Site.As("u6");
            site.Get("FillOpeningBalance.aspx");
            // The same fields are posted twice; the second save for this head, DO, month and year
            // fails.
            string[] fields = { "DrpDPCode", "205400095AA0101", "DrpDOCode", "30001", "DrpMonth", "1", "YearCombo1", "2027", "TextBox1", "5000.75" };
            Site.Post(site, "btnSave", fields);
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage1"));
            Site.AssertShows(site, "5000.75");
            Site.Post(site, "btnSave", fields);
            Assert.Equal("Saving failed...", site.TextOf("lblMessage"));
        }

        [Fact]
        public void AdminCounter_CorrectsTheBillAmountOfAToken()
        {
            Site site = Site.As("u6");
            site.Get("AdminCounter.aspx");
            // The typed number sets off the AutoPostBack lookup; 39999 has no bill.
            Change(site, "txtTokenNo", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "39999", "CboEcs", "0");
            Assert.Equal("Token Number not found", site.TextOf("lblMessage"));
            Change(site, "txtTokenNo", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "30001", "CboEcs", "0");
            Assert.Equal("30500", ValueOf(site, "txtBillAmount", decode: false));
            // The save posts the full token and the bill amount of 31000 in place of 30500.
            Site.Post(site, "btnSave", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "202601010030001", "txtDOCode", "30001",
                "cboDrawingOfficer", "30001", "cboBillType", "100000", "txtDPCode", "205400095AA0101", "cbodpcode", "205400095AA",
                "drpsubdpcode", "0101", "CboEcs", "0", "txtBillAmount", "31000", "txtCounterID", "12");
            Assert.Equal("you changed DOCODE/DPCODE/BILLAMOUNT for the passed bill", site.TextOf("lblMessage"));
            // The page is opened again and the token looked up again, so the 31000 read back comes
            // from the saved bill, not from the posted form.
            site.Get("AdminCounter.aspx");
            Change(site, "txtTokenNo", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "30001", "CboEcs", "0");
            Assert.Equal("31000", ValueOf(site, "txtBillAmount", decode: false));
            // A token typed with a letter is answered on the page, on its change and on Search.
            Change(site, "txtTokenNo", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "3000l", "CboEcs", "0");
            // The text is the .NET FormatException message from number parsing, shown in errmsg
            // and not as an error page.
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
            Site.Post(site, "btnSearch", "CboTokenYear", "2026", "DrpStocode", "0101", "txtTokenNo", "3000l", "CboEcs", "0");
            Assert.Equal("Input string was not in a correct format.", site.TextOf("errmsg"));
        }

        // A token not at this level is refused, and so is a bill keyed last month on the day the office's accounts are tallied
        // to; one keyed after that day loads. A keyed bill's new head is saved.
        [Fact]
        public void MHCodeChange_SavesTheNewHeadOfAKeyedBill()
        {
            Site site = Site.As("u27");
            Site.AssertAt(site, "/Admin/MHCodeChange.aspx");
            site.PostBack(new Dictionary<string, string> { { "CboTokenYear", "2026" }, { "DrpStocode", "0101" }, { "txtTokenNo", "30001" } }, "ibtnTokenGo", true);
            Assert.Equal("TokenNo not Correct in this level", site.TextOf("lblMessage"));
            site.PostBack(new Dictionary<string, string> { { "CboTokenYear", "2026" }, { "DrpStocode", "0101" }, { "txtTokenNo", "30003" } }, "ibtnTokenGo", true);
            Assert.Equal("Already account talied", site.TextOf("lblMessage"));
            site.PostBack(new Dictionary<string, string> { { "CboTokenYear", "2026" }, { "DrpStocode", "0101" }, { "txtTokenNo", "30004" } }, "ibtnTokenGo", true);
            // The lookup of 30004 loads the bill, and its amount, 18000, is shown.
            Assert.Equal("18000", ValueOf(site, "txtBillAmount", decode: false));
            site.PostBack(new Dictionary<string, string> { { "CboTokenYear", "2026" }, { "DrpStocode", "0101" }, { "txtTokenNo", "30002" } }, "ibtnTokenGo", true);
            Site.AssertShows(site, "205400095AA0114");
            string[] bill = { "CboTokenYear", "2026", "DrpStocode", "0101", "cboDrawingOfficer", "30001", "cboPaymentType", "Cash", "cboBillType", "100000",
                "cbodpcode", "205400095AA", "cboDOType", "Non-Gazetted", "cboAccountPart", "Part-I", "CboEcs", "0", "txtBillAmount", "20000", "drpsubdpcode", "0209" };
            // The bill's fields are posted with the sub-code change; the DP code is rebuilt from
            // them, 205400095AA plus 0209 giving 205400095AA0209.
            Change(site, "drpsubdpcode", bill);
            Assert.Equal("205400095AA0209", ValueOf(site, "txtDPCode", decode: false));
            Site.Post(site, "btnSave", bill);
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
        }

        [Fact]
        public void MHCodeChange_ChangesTheBillTypeOfATokenTypedInFull()
        {
            Site site = Site.As("u27");
            // The token is typed in full, all fifteen digits, not just its last five.
            site.PostBack(new Dictionary<string, string> { { "CboTokenYear", "2026" }, { "DrpStocode", "0101" }, { "txtTokenNo", "202601010030002" } }, "ibtnTokenGo", true);
            // The bill type is changed to 110000 with the bill's other fields posted.
            Change(site, "cboBillType", "CboTokenYear", "2026", "DrpStocode", "0101", "cboDrawingOfficer", "30001", "cboPaymentType", "Cash", "cboBillType", "110000",
                "cbodpcode", "205400095AA", "cboDOType", "Non-Gazetted", "cboAccountPart", "Part-I", "CboEcs", "0", "txtBillAmount", "20000", "drpsubdpcode", "0101");
            Site.AssertPageRendered(site);
            // The head shown must stay 205400095AA0114 even though sub-code 0101 is posted with
            // the change.
            Site.AssertShows(site, "205400095AA0114");
        }

        [Fact]
        public void AMMainForm_OpensTheInputFormOfTheBillToModify()
        {
            Site site = Site.As("u20");
            Site.AssertShows(site, "../Admin/AMMainForm.aspx");
            site.Get("../Admin/AMMainForm.aspx");
            Site.AssertPageRendered(site);
            // Fields shared by both posts; the AM date is today as the test process formats it.
            string[] form = { "radBillType", "1", "CboChallanYear", "2026", "txtAMDate", DateTime.Now.ToString("dd/MM/yyyy"), "drpSourcesign", "+", "drpDessign", "-" };
            List<string> token = new List<string>(form) { "txtTokenNo", "30002" };
            // The token list is form plus txtTokenNo 30002; its change must expand the number to
            // the full token.
            Change(site, "txtTokenNo", token.ToArray());
            Assert.Equal("202601010030002", ValueOf(site, "txtTokenNo", decode: false));
            List<string> next = new List<string>(form) { "txtTokenNo", "202601010030002", "radAMFlag", "0" };
            // Next is posted with the full token and AM flag 0, and must open the pay bill input
            // page.
            Site.Post(site, "btnNext", next.ToArray());
            Site.AssertAt(site, "/Input/PayBillInput.aspx");
        }

        [Fact]
        public void PrintDefault_PrintsTheObjectionMemoAndTheSignatureShows()
        {
            Site site = Site.As("u8");
            // Today's date, as the test process formats it, lists the seeded token at the print
            // level.
            site.PostBack(new Dictionary<string, string> { { "txtTransDate", DateTime.Now.ToString("dd/MM/yyyy") } }, "ibtnTokenGo", true);
            Site.AssertShows(site, "202601010030001");
            // The first grid link whose name matches dgrdTokens$ctlNN$ctl00 is posted as the event
            // target to open that token's memo.
            Site.Post(site, null, "__EVENTTARGET", Regex.Match(site.Html, "dgrdTokens\\$ctl\\d+\\$ctl00").Value);
            Site.AssertShows(site, "FORM NUMBER 69");
            Site.AssertShows(site, "2. Acquittance roll not enclosed - TNTC 70A");
            site.Get("/DOSignatureView.aspx?&DOC=30001");
            // A PNG starts with byte 0x89 and then "PNG"; read as text, 0x89 becomes the
            // replacement character U+FFFD.
            Assert.StartsWith("\uFFFDPNG", site.Html);
        }

        [Fact]
        public void SPDefault_SwitchesTheDOBudgetCheckOff()
        {
            Site site = Site.As("u11");
            // An unknown DO code is refused with its own number in the message.
            Change(site, "txtDOCode", "txtDOCode", "99999");
            Assert.Equal("99999 is not valid.", site.TextOf("lblMessage"));
            Change(site, "txtDOCode", "txtDOCode", "30001");
            // The DO and head are chosen, and the budget-check box must then be checked.
            Change(site, "cbodpcode", "txtDOCode", "30001", "cboDrawingOfficer", "30001", "cbodpcode", "205400095AA0209");
            Site.AssertShows(site, "checked=\"checked\"");
            Site.Post(site, "btnSave", "txtDOCode", "30001", "cboDrawingOfficer", "30001", "cbodpcode", "205400095AA0209");
            Site.AssertShows(site, "alert('Record Updated Successfully')");
            // The same DO and head are loaded again after the save, and no box may be checked.
            Change(site, "txtDOCode", "txtDOCode", "30001");
            Change(site, "cbodpcode", "txtDOCode", "30001", "cboDrawingOfficer", "30001", "cbodpcode", "205400095AA0209");
            Assert.DoesNotContain("checked=\"checked\"", site.Html);
        }

        [Fact]
        public void AssignBills_LooksUpABillsStatus()
        {
            Site site = Site.As("u11");
            Site.AssertShows(site, "../SuperUser/AssignBills.aspx");
            site.Get("AssignBills.aspx");
            // 30001 is expanded to the full token, and the bill's DO code is filled in.
            site.PostBack(new Dictionary<string, string> { { "txtQTokenNo", "30001" } }, "ibtnTokenGo", true);
            Assert.Equal("202601010030001", ValueOf(site, "txtTokenNo", decode: false));
            Assert.Equal("30001", ValueOf(site, "txtDoCode", decode: false));
            // u23 is a separate sign-in, used only to check that its menu opens and renders.
            site = Site.As("u23");
            Site.AssertAt(site, "/Super/MainMenu.aspx");
            Site.AssertPageRendered(site);
        }

        [Fact]
        public void OnlineMain_SubmitsABillWhoseStatusTheDDOSees()
        {
            Site site = Online("u30012");
            string[] bill = { "cboBillType", "100000", "txtDOCode", "30001", "cboDrawingOfficer", "30001", "txtDPCode", "205400095AA0101",
                "cbodpcode", "205400095AA", "drpsubdpcode", "0101", "CboEcs", "0", "txtBillAmount", "0" };
            // Choosing the DO first lets the page fill its dependent lists before the bill is
            // saved.
            Change(site, "txtDOCode", "cboBillType", "100000", "txtDOCode", "30001", "CboEcs", "0");
            Site.Post(site, "btnSave", bill);
            // The last pair in bill is txtBillAmount, and its 0 must be refused.
            Site.AssertShows(site, "alert('Bill Amount cannot be Zero...')");
            // The last element is that amount's value, so it is set to 1750 and the same bill
            // saved again.
            bill[bill.Length - 1] = "1750";
            Site.Post(site, "btnSave", bill);
            Site.AssertAt(site, "/OnlineUser/OnlineUserDefault.aspx");
            string token = ValueOf(site, "txtTokenNo", decode: false);
            site.Get("OnlineMain.aspx");
            site.PostEvent("lnkBillStatus", "");
            // The status query takes the token without its first eight characters.
            Site.Post(site, "btnSubmitbyToken", "txtQueryTokenNo", token.ToString().Substring(8));
            Assert.Equal("30001", ValueOf(site, "txtDoCode", decode: false));
            Assert.Equal("1750", ValueOf(site, "txtBillAmount", decode: false));
            // 30001 is refused as a query here, though it names a seeded bill.
            Site.Post(site, "btnSubmitbyToken", "txtQueryTokenNo", "30001");
            Assert.Equal("Invalid Token Number", site.TextOf("errmsg"));
        }

        [Fact]
        public void OnlineChangePassword_TheNewPasswordSignsIn()
        {
            Site site = Online("u30013");
            site.PostEvent("lnkChangePassword", "");
            Site.AssertAt(site, "/OnlineUser/Changepassword.aspx");
            // The old password is the default Site.Password; the secondary field is posted as "x".
            Site.Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Online@3013", "txtSecondarypassword", "x");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            site.PostEvent("lbtnLogout", "");
            // After logout, Online signs in with the new password and must reach the online main
            // page.
            site = Online("u30013", "Online@3013");
            Site.AssertAt(site, "/OnlineUser/OnlineMain.aspx");
        }

        [Fact]
        public void Query_HomeAndItsPagesOpenAndTheErrorPageShows()
        {
            Site site = Site.As("u9");
            Site.AssertAt(site, "/Query/QueryDefault.aspx");
            site.Get("Acknowledgement.aspx");
            Site.AssertPageRendered(site);
            site.Get("/PageErrorHandler.aspx");
            Site.AssertShows(site, "An error occurred while processing your request.");
        }

        [Fact]
        public void HeaderChangePassword_OpensTheUsersOwnPageAndTheNewPasswordSignsIn()
        {
            Site super = Site.As("u23");
            // The header link opens the same change-password page for the super user.
            super.PostEvent("lnkPassword", "");
            Site.AssertAt(super, "/Admin/ChangePassword.aspx");
            Site.AssertPageRendered(super);
            Site site = Site.As("u30016");
            site.PostEvent("lnkPassword", "");
            Site.AssertAt(site, "/Admin/ChangePassword.aspx");
            // The new password is typed twice, in txtPassword and txtConfirmpassword.
            Site.Post(site, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Admin@3016", "txtConfirmpassword", "Admin@3016");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            site.PostEvent("lbtnLogout", "");
            // The same Site signs in again after logout with the new primary password and lands on
            // the administrator home.
            site.Login("u30016", "Admin@3016", Site.Secondary);
            Site.AssertAt(site, "/Admin/AdminHome.aspx");
        }

        // Assign bills: a token with no bill, looked up after a bill was shown, shows none of that bill's values.
        [Fact]
        public void AssignBills_UnknownTokenShowsNoEarlierBill()
        {
            Site site = Site.As("u11");
            site.Get("AssignBills.aspx");
            site.PostBack(new Dictionary<string, string> { { "txtQTokenNo", "30001" } }, "ibtnTokenGo", true);
            Assert.Equal("30001", ValueOf(site, "txtDoCode", decode: false));
            // 39999 has no bill; the DO code must be empty rather than still showing 30001 from
            // the lookup before.
            site.PostBack(new Dictionary<string, string> { { "txtQTokenNo", "39999" } }, "ibtnTokenGo", true);
            Assert.Equal("", ValueOf(site, "txtDoCode", decode: false));
        }
    }
}
