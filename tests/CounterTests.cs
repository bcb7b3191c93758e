using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The counter desk (u1, u26, c40001) on the bills of db/seed/40-counter.sql.
    public class CounterTests
    {
        static void Post(Site site, string target, string button, params string[] pairs)
        {
            PostForm(site, target, button, "ibtnTokenGo", pairs);
        }

        // The check list's boxes (of the user's column) as a browser posts them: every item ticked (no objection).
        static string[] Ticked(Site site, string column = "chkSelection")
        {
            List<string> f = new List<string>();
            foreach (Match m in Regex.Matches(site.Html, "name=\"([^\"]*" + column + ")\""))
            {
                f.Add(m.Groups[1].Value);
                f.Add("on");
            }
            return f.ToArray();
        }

        // The counter clerk's bill accept form up to the check list.
        static Site Accept(string billType, string doCode, string dp11, string dp4, string amount)
        {
            Site site = Site.As("u1");
            Site.AssertAt(site, "/Counter/EcsNewCounterMain.aspx");
            Post(site, "cboBillType", null, "cboBillType", billType);
            Post(site, "txtDOCode", null, "txtDOCode", doCode);
            Post(site, "cbodpcode", null, "cbodpcode", dp11);
            Post(site, "drpsubdpcode", null, "drpsubdpcode", dp4);
            Post(site, null, "btnSave", "txtBillAmount", amount, "CboEcs", "0");
            return site;
        }

        static string F(object v, int n, bool left)
        {
            return left ? v.ToString().PadRight(n) : v.ToString().PadLeft(n);
        }

        // An ECS salary file with header (this month's pay bill of DO 40001, two employees): bill net 92000, ECS net 91600.
        static string EcsFile(int ptax)
        {
            DateTime now = DateTime.Now;
            StringBuilder s = new StringBuilder();
            s.Append("HD" + F("PAO0101", 10, true) + F("TAN40001", 15, true) + now.Year + now.Month.ToString("00") + F(2, 5, false) + F(92000, 13, false)
                + F(0, 10, false) + F(400, 10, false) + F(92000 - 400, 13, false) + "001" + "40001" + "205400095AA0101" + "P" + "01" + "W\r\n");
            s.Append("P1PED40001205400095AA0101" + F(100000, 13, false) + F(8000, 13, false) + F(92000, 13, false) + "010100" + F("", 15, true) + "\r\n");
            s.Append("P2205400095AA0111" + F(60000, 13, false) + "101" + F("", 15, true) + "\r\n");
            s.Append("P2205400095AA0121" + F(40000, 13, false) + "102" + F("", 15, true) + "\r\n");
            s.Append("P3800901101AA0000800901101AA0000" + F(8000, 13, false) + "01 01" + F("", 15, true) + "\r\n");
            string[] names = { "ANITHA R", "BALU S" };
            int[] nets = { 50000, 42000 };
            for (int i = 0; i < 2; i++)
                s.Append((i + 1).ToString("000") + F(names[i], 40, true) + F("E4000" + (i + 1), 12, true) + F(nets[i], 13, false) + F(0, 6, false)
                    + F(ptax, 6, false) + F(nets[i] - 200, 13, false) + F("40040000" + (i + 1), 11, true) + F("1234567890" + i, 35, true) + "40001001S10001"
                    + "205400095AA0101P01G" + F(0, 10, false) + F(0, 10, false) + F("GPF4000" + i, 10, true) + F("AGS", 10, true) + "D001G001S01"
                    + F(nets[i], 13, false) + "G01\r\n");
            return s.ToString();
        }

        // A contingent bill accepted at the counter gets the next token and its slip.
        [Fact]
        public void AcceptBill_IssuesATokenAndPrintsTheSlip()
        {
            Site site = Accept("110000", "40001", "205400095AA", "0209", "4500");
            Assert.Contains("Vouchers and sanction order enclosed", site.Html);
            Post(site, null, "btnContinue", Ticked(site));
            Site.AssertAt(site, "/Counter/EcsNewCounterMain.aspx");
            Assert.Matches("Token No:\\s*20260101\\d{7}", Regex.Replace(site.Html, "<[^>]*>", " "));
            Assert.Contains("Rs.4500/-", site.Html);
        }

        // An ECS salary file is read through the ecslock stand-in; its totals fill the form and the bill is saved with a token.
        [Fact]
        public void AcceptEcsBill_ReadsTheSalaryFileAndIssuesAToken()
        {
            Site site = Site.As("u1");
            Post(site, "CboEcs", null, "CboEcs", "2");
            site.PostFile(new Dictionary<string, string> { { "CboEcs", "2" } }, "btnUploadFile", "File1", "40001001.SES", EcsFile(200));
            Assert.Equal("91600", site.TextOf("lblecsamt"));
            Assert.Equal("92000", ValueOf(site, "txtBillAmount"));
            Assert.Equal("010140001001" + DateTime.Now.ToString("MMyyyy"), ValueOf(site, "txtLinkCode"));
            Post(site, null, "btnSave");
            Post(site, null, "btnContinue", Ticked(site));
            Assert.Contains("Rs.92000/-", site.Html);
            Assert.Contains("(E)", site.Html);
        }
    
        // The older accept form (menu "Bill Accept") stores a plain ECS text file of a serial-numbered bill (its Continue issues no token).
        [Fact]
        public void OlderAcceptForm_StoresTheEcsTextFile()
        {
            Site site = Site.As("u1");
            site.PostEvent("LinkButton2", "");
            Site.AssertAt(site, "/Counter/NewCounterMain.aspx");
            Post(site, "cboBillType", null, "cboBillType", "100000");
            Post(site, "txtDOCode", null, "txtDOCode", "40001");
            Post(site, "cboSerialNo", null, "cboSerialNo", "A40002");
            Post(site, "drpsubdpcode", null, "drpsubdpcode", "0101");
            Post(site, "CboEcs", null, "CboEcs", "1");
            StringBuilder file = new StringBuilder();
            for (int i = 1; i <= 2; i++)
                file.Append("00" + i + F("EMPLOYEE " + i, 40, true) + F("E4001" + i, 12, true) + F(25000, 13, false) + F(0, 6, false) + F(100, 6, false)
                    + F(24900, 13, false) + "400400002" + F("5550123" + i, 15, true) + "40001SB S10001" + F("001", 15, true) + "P01\r\n");
            site.PostFile(new Dictionary<string, string> { { "txtBillAmount", "50000" } }, "btnUploadFile", "File1", "40001004.txt", file.ToString());
            Assert.Equal("Bill Saved succesfully", site.TextOf("lblMessage"));
        }

        // The older accept form: a bill amount that is not a number fails the budget check, and no check list is shown.
        [Fact]
        public void OlderAcceptForm_AmountNotANumberIsRefused()
        {
            Site site = Site.As("u1");
            site.PostEvent("LinkButton2", "");
            Post(site, "cboBillType", null, "cboBillType", "110000");
            Post(site, "txtDOCode", null, "txtDOCode", "40001");
            Post(site, "cbodpcode", null, "cbodpcode", "205400095AA");
            Post(site, "drpsubdpcode", null, "drpsubdpcode", "0209");
            Post(site, null, "btnSave", "txtBillAmount", "4500a", "CboEcs", "0");
            Assert.DoesNotContain("btnContinue", site.Html);
        }

        // The online counter receives a bill the online user submitted; it enters the counter stage.
        [Fact]
        public void OnlineCounter_ReceivesASubmittedBill()
        {
            Site site = Site.As("u26");
            Site.AssertAt(site, "/Counter/OnlineBillCounter.aspx");
            Assert.Contains("202601010040002", site.Html);
            Post(site, null, "ibtnTokenGo", "txtTokenNo", "40002");
            Assert.Equal("64000", ValueOf(site, "txtAmount"));
            Post(site, null, "btnSave");
            Post(site, null, "btnContinue", Ticked(site));
            Assert.Equal("Status Updated Successfully", site.TextOf("lblMessage1"));
        }

        // The counter entry of a token not yet passed is corrected and shown again.
        [Fact]
        public void EditToken_UpdatesTheCounterEntry()
        {
            Site site = Site.As("u1");
            site.PostEvent("EditTokenEntry", "");
            Site.AssertAt(site, "/Counter/Counter.aspx");
            Post(site, "txtTokenNo", null, "txtTokenNo", "40010");
            Assert.Equal("12000", ValueOf(site, "txtBillAmount"));
            Post(site, null, "btnSave", "txtTokenNo", "202601010040010", "txtBillAmount", "12750", "txtDOCode", "40001", "txtDPCode", "205400095AA0209", "txtCounterID", "10");
            Assert.Equal("If you changed DOCODE/DPCODE/BILLAMOUNT Process Bill from Auditor-1", site.TextOf("lblMessage"));
            Post(site, "txtTokenNo", null, "txtTokenNo", "40010");
            Assert.Equal("12750", ValueOf(site, "txtBillAmount"));
        }

        // Bill status by date lists the day's bills with a summary; by token shows one bill.
        [Fact]
        public void BillStatus_ListsByDateAndShowsByToken()
        {
            Site site = Site.As("u1");
            site.PostEvent("lnkBillStatus", "");
            Post(site, null, "btnSubmitbyDate", "txtTransactionDate", "11/12/2026");
            Assert.Contains("202601010040010", site.Html);
            Post(site, null, "btnSubmitbyToken", "txtQueryTokenNo", "40011", "CboTokenYear", "2026");
            Assert.Equal("10002", ValueOf(site, "txtDoCode"));
            Assert.Equal("58000", ValueOf(site, "txtBillAmount"));
        }

        // An auditor-rejected bill is returned to the department.
        [Fact]
        public void BillReturn_ReturnsARejectedBill()
        {
            Site site = Site.As("u1");
            site.PostEvent("lnkBillReturn", "");
            Post(site, "txtTokenNo", null, "txtTokenNo", "40021");
            Assert.Equal("71000", ValueOf(site, "txtBillAmount"));
            Post(site, null, "btnSave", "txtBillReturnTo", "Section clerk, DDO 10001");
            Assert.Contains("Bill Returned Successfully...", site.Html);
            Post(site, "txtTokenNo", null, "txtTokenNo", "40021");
            Assert.Equal("Without Auditor Rejection Bill cannot be return", site.TextOf("errmsg"));
        }

        // The clerk changes the password and signs in with the new one.
        [Fact]
        public void ChangePassword_NewPasswordSignsIn()
        {
            Site site = Site.As("c40001");
            site.PostEvent("lnkPassword", "");
            Site.AssertAt(site, "/Counter/ChangePassword.aspx");
            Post(site, null, "btnSubmit", "txtoldPassword", "Wrong@123", "txtPassword", "Newpass@40", "txtConfirmpassword", "Newpass@40");
            Assert.Equal("Old Password is Not Correct...", site.TextOf("lblMessage"));
            Post(site, null, "btnSubmit", "txtoldPassword", Site.Password, "txtPassword", "Newpass@40", "txtConfirmpassword", "Newpass@40");
            Assert.Equal("Password is Changed Successfully...", site.TextOf("lblMessage"));
            site.PostEvent("lbtnLogout", "");
            site.Login("c40001", "Newpass@40", Site.Secondary);
            Site.AssertAt(site, "/Counter/EcsNewCounterMain.aspx");
        }

        // The counter's report menu opens the TNTC 70A register for the chosen unit and dates.
        [Fact]
        public void CounterReport_OpensTheTntc70aRegister()
        {
            Site site = Site.As("u1");
            site.Get("/Counter/CounterReport.aspx");
            site.PostEvent("lnkTNTC", "");
            Site.AssertAt(site, "/MiseReports/TNTC70A.aspx");
            Post(site, null, "btnView", "DDLBAS", "1", "DDLUnit", "2", "txtFromDate", "02/12/2026", "txtTODate", "12/12/2026");
            Assert.Contains("TNTC70A&amp;rs:Command=Render&amp;BAS=1&amp;Unit=2&amp;FromDate=12/02/2026", site.Html);
        }

        // The budget check: a bill beyond the DO's allotment for the head is refused.
        [Fact]
        public void AcceptBill_BeyondTheBudgetIsRefused()
        {
            Site site = Accept("110000", "40001", "220201101AA", "0203", "25000");
            Assert.Equal("Bill amount Exceeds the Budget allotment", site.TextOf("lblMessage"));
            Assert.DoesNotContain("btnContinue", site.Html);
        }

        // The file check: an ECS file whose totals do not tally is refused with its error report.
        [Fact]
        public void AcceptEcsBill_FileNotTallyingIsRefused()
        {
            Site site = Site.As("u1");
            Post(site, "CboEcs", null, "CboEcs", "2");
            site.PostFile(new Dictionary<string, string> { { "CboEcs", "2" } }, "btnUploadFile", "File1", "40001002.SES", EcsFile(300));
            Assert.Equal("Error in Text File click on the link to see the error", site.TextOf("lblMessage"));
            Assert.Contains("href=\"er40001.htm\"", site.Html);
        }

        // Edit token: a passed bill can no longer be changed at the counter.
        [Fact]
        public void EditToken_PassedBillIsRefused()
        {
            Site site = Site.As("u1");
            site.PostEvent("EditTokenEntry", "");
            Post(site, "txtTokenNo", null, "txtTokenNo", "40011");
            Assert.Equal("Bill is already Passed ,You can't modify the bill", site.TextOf("lblMessage"));
        }

        // The online user submits a bill (type, DP code, amount, sub-category, then its form's fields), sees it on its token
        // page, opens the sub-category's form and saves it: the bill's check list is shown. Returns the token.
        static string SubmitOnline(string user, string doCode, params string[] bill)
        {
            return SubmitOnline(Site.As(user), doCode, bill);
        }

        static string SubmitOnline(Site site, string doCode, params string[] bill)
        {
            Post(site, "txtDOCode", null, "cboBillType", bill[0], "txtDOCode", doCode, "CboEcs", "0");
            Post(site, null, "btnSave", "cboBillType", bill[0], "txtDOCode", doCode, "cboDrawingOfficer", doCode, "txtDPCode", bill[1],
                "cbodpcode", bill[1].Substring(0, 11), "drpsubdpcode", bill[1].Substring(11), "CboEcs", "0", "txtBillAmount", bill[2]);
            Site.AssertAt(site, "/OnlineUser/OnlineUserDefault.aspx");
            Assert.Equal(bill[2], ValueOf(site, "BillInfo1_txtBillAmount"));
            string token = ValueOf(site, "txtTokenNo");
            Post(site, site.NameOf("cboBillSubCategory1"), null, "cboBillSubCategory1", bill[3]);
            string[] form = new string[bill.Length - 4];
            Array.Copy(bill, 4, form, 0, form.Length);
            Post(site, null, "btnSave", form);
            Site.AssertShows(site, "chkonlineSelection");
            return token;
        }

        // Online bill submission: a bill waits for the online user's own check list, whose acknowledgement slip hands it to the
        // online counter; an objection returns it with the objection slip instead (a sub treasury's user: a PAO's online check
        // list raises none); an unknown token is refused.
        [Fact]
        public void OnlineBill_ChecklistHandsItToTheOnlineCounterOrReturnsIt()
        {
            string[][] bills = {
                new[] { "100000", "205400095AA0101", "18500", "100200", "MonthCombo1$cboMonth", "October", "txtGross", "20000", "txtDeductions", "1500" },
                new[] { "110000", "205400095AA0209", "2750", "110900", "txtGPFNo", "40027", "cboGpfSuffix", "AGS", "txtFromDate", "01/11/2026",
                    "txtToDate", "30/11/2026", "txtName", "R. Kumar" } };
            List<string> tokens = new List<string>();
            foreach (string[] bill in bills)
            {
                tokens.Add(SubmitOnline("u12", "40027", bill));
                Site site = Site.Of("u12");
                Post(site, null, "btnContinue", Ticked(site, "chkonlineSelection"));
                string slip = site.TextOf("Label1");
                Assert.Contains("Acknowledgement Slip", slip);
                Assert.Matches("Token Number\\s+" + tokens[tokens.Count - 1].Substring(4), slip);
                Assert.Matches("Bill Amount\\s+" + bill[2], slip);
            }
            Site counter = Site.As("u26");
            for (int i = 0; i < tokens.Count; i++)
            {
                Post(counter, null, "ibtnTokenGo", "txtTokenNo", tokens[i].Substring(8));
                Assert.Equal(bills[i][2], ValueOf(counter, "txtAmount"));
                Post(counter, null, "btnSave");
                Post(counter, null, "btnContinue", Ticked(counter));
                Assert.Equal("Status Updated Successfully", counter.TextOf("lblMessage1"));
            }
            string objected = SubmitOnline("u40012", "40012", "100000", "205400095AA0101", "9000", "100200", "MonthCombo1$cboMonth", "October",
                "txtGross", "10000", "txtDeductions", "1000");
            Site sto = Site.Of("u40012");
            Post(sto, null, "btnContinue");
            Post(sto, null, "btnConfirm");
            Site.AssertShows(sto, "(Token No:" + objected + ") is returned herewith following reasons");
            Assert.DoesNotContain(objected, Site.As("u26").Html);
            sto.Get("/OnlineUser/OnlineUserDefault.aspx");
            Post(sto, null, "ibtnTokenGo", "txtTokenNo", "202640010099999");
            Assert.Equal("Incorrect Token Number", sto.TextOf("lblMessage"));
        }

        // After a bill's slip the online user returns to OnlineMain and, in the same session, submits a second bill
        // of the same sub-category: its form opens too; the printed slip carries the token as the slip on screen does.
        [Fact]
        public void OnlineBill_SecondBillInOneSessionOpensItsForm()
        {
            Site site = Site.As("u12");
            foreach (string[] pay in new[] { new[] { "12400", "13000", "600" }, new[] { "6300", "7000", "700" } })
            {
                string token = SubmitOnline(site, "40027", "100000", "205400095AA0101", pay[0], "100200", "MonthCombo1$cboMonth", "November",
                    "txtGross", pay[1], "txtDeductions", pay[2]);
                Post(site, null, "btnContinue", Ticked(site, "chkonlineSelection"));
                Assert.Matches("Token Number\\s+" + token.Substring(4), site.TextOf("Label1"));
                Assert.Contains("TokenNo:-" + token.Substring(4) + "**", site.TextOf("lblprttext"));
                site.Get("/OnlineUser/OnlineMain.aspx");
            }
        }

        // Online counter: a token that is not a pending online bill is refused.
        [Fact]
        public void OnlineCounter_UnknownTokenIsRefused()
        {
            Site site = Site.As("u26");
            Post(site, null, "ibtnTokenGo", "txtTokenNo", "40010");
            Assert.Contains("alert('Please Check the Token Number')", site.Html);
        }

        // Edit token: an update the database does not apply (the bill passed meanwhile) is reported as failed, not as done.
        [Fact]
        public void EditToken_UpdateOfAPassedBillReportsFailure()
        {
            Site site = Site.As("u1");
            site.PostEvent("EditTokenEntry", "");
            Post(site, "txtTokenNo", null, "txtTokenNo", "40010");
            Post(site, null, "btnSave", "txtTokenNo", "202601010040011", "txtBillAmount", "12750", "txtDOCode", "40001", "txtDPCode", "205400095AA0209", "txtCounterID", "10");
            Assert.Equal("Updating failed...", site.TextOf("lblMessage"));
        }

        // An ECS salary file ending with the DOS end-of-file mark is read whole; its totals fill the form.
        [Fact]
        public void AcceptEcsBill_FileEndingWithTheEndOfFileMarkIsRead()
        {
            Site site = Site.As("u1");
            Post(site, "CboEcs", null, "CboEcs", "2");
            site.PostFile(new Dictionary<string, string> { { "CboEcs", "2" } }, "btnUploadFile", "File1", "40001001.SES", EcsFile(200) + "\x1A");
            Assert.Equal("91600", site.TextOf("lblecsamt"));
            Assert.Equal("92000", ValueOf(site, "txtBillAmount"));
        }

        // Online counter: two clerks at once each get the check list of the bill they opened, not of the other's.
        [Fact]
        public void OnlineCounter_TwoClerksEachCheckTheirOwnBill()
        {
            Site site = Site.As("u26");
            Post(site, null, "ibtnTokenGo", "txtTokenNo", "40030");
            Assert.Equal("8200", ValueOf(site, "txtAmount"));
            Site other = Site.As("c40026");
            Post(other, null, "ibtnTokenGo", "txtTokenNo", "40031");
            Assert.Equal("52000", ValueOf(other, "txtAmount"));
            Post(site, null, "btnSave");
            Assert.Contains("Vouchers and sanction order enclosed", site.Html);
            Assert.DoesNotContain("Acquittance roll enclosed", site.Html);
        }
    }
}
