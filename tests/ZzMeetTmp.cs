using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;
using Xunit.Abstractions;

namespace bravoDor.Tests
{
    public class ZzMeetTmp
    {
        readonly ITestOutputHelper o;
        public ZzMeetTmp(ITestOutputHelper o) { this.o = o; }
        static void P(Site s, string button, params string[] p)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            for (int i = 0; i < p.Length; i += 2) f[p[i]] = p[i + 1];
            s.PostBack(f, button, false);
        }
        static void Click(Site site, string text, string link)
        {
            foreach (Match tr in Regex.Matches(WebUtility.HtmlDecode(site.Html), "<tr.*?</tr>", RegexOptions.Singleline))
                if (tr.Value.Contains(text))
                    foreach (Match t in Regex.Matches(tr.Value, "__doPostBack\\('([^']*)'"))
                        if (t.Groups[1].Value.EndsWith(link)) { site.PostEvent(t.Groups[1].Value, ""); return; }
            throw new Exception("no link");
        }
        static Site Master(string form)
        {
            Site s = Site.As("u6"); s.Get("AdminDefault.aspx"); P(s, "btnMasterFormGo", "cboMasters", form); return s;
        }
        static Site Audit(string token, string sub)
        {
            Site s = Site.As("u2");
            s.PostBack(new Dictionary<string, string> { { "txtTokenNo", token } }, "ibtnTokenGo", true);
            string l = s.NameOf("cboBillSubCategory1");
            s.PostBack(new Dictionary<string, string> { { "__EVENTTARGET", l }, { l, sub } }, null, false);
            return s;
        }
        [Fact]
        public void Loans()
        {
            Site m = Master("MotorCarType.aspx"); P(m, "btnSearch");
            Click(m, "Motor Cycle", "$ctl00");
            P(m, "btnSave", "txtVechicleType", "12", "txtVechicleDesc", "Motor Cycle", "txtLoanAmount", "42500");
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "motor master: " + m.TextOf("lblMessage"));
            Site a = Audit("52002", "075300");
            P(a, null, "__EVENTTARGET", a.NameOf("cboLoanType"), "cboLoanType", "12");
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "motor audit limit: " + a.TextOf("lblLoanAmount"));
            m = Master("TansiLoanType.aspx"); P(m, "btnSearch");
            Click(m, "Tansi", "$ctl00");
            P(m, "btnSave", "txtLoanType", "T", "txtLoanDesc", "Tansi", "txtLoanAmount", "15500");
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "tansi master: " + m.TextOf("lblMessage"));
            a = Audit("52004", "075500");
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "tansi audit limit: " + a.TextOf("lblLoanAmount"));
        }
        [Fact]
        public void Deposit()
        {
            Site s = Site.As("u19");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Action<string, string[]> post = (t, p) => { for (int i = 0; i < p.Length; i += 2) f[p[i]] = p[i + 1]; f["__EVENTTARGET"] = t ?? ""; s.PostBack(f, null, false); };
            Action<string, string[]> click = (b, p) => { for (int i = 0; i < p.Length; i += 2) f[p[i]] = p[i + 1]; f["__EVENTTARGET"] = ""; s.PostBack(f, b, false); };
            post("cboInputType", new[] { "txtTransDate", "02/12/2026", "cboInputType", "Add/Edit Receipts Entry" });
            post("cboReceiptType", new[] { "cboReceiptType", "Receipts" });
            f.Clear(); click("btnclear", new string[0]);
            post("cboType", new[] { "CboChallanYear", "2026", "DrpStocode", "0101", "txtDateofTr", "02/12/2026", "cboType", "Cash", "cboYesNo", "N", "cboDOType", "Non-Gazetted", "txtName", "K. Meet" });
            post("cboYesNo", new[] { "cboYesNo", "Y" });
            post("txtDOCode", new[] { "txtDOCode", "10001" });
            post("txtDPCode", new[] { "txtDPCode", "8443" });
            click("ReceiptDetails1$btnAdd", new[] { "ReceiptDetails1$txtDPCode", "00103AA000J", "ReceiptDetails1$txtAmount", "7000" });
            System.IO.File.WriteAllText("/tmp/meet-add.html", s.Html); f.Remove("ReceiptDetails1$txtDPCode");
            click("btnSave", new[] { "txtBillAmount", "7000", "cboDepositType", "EMD", "txtAuth", "Collector", "txtDepositPlace", "Salem", "txtPurpose", "EMD tender" });
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "receipts: " + s.TextOf("lblMessage") + " | " + s.TextOf("ReceiptDetails1_lblHint"));
            Site a = Audit("50006", "160100");
            P(a, null, "__EVENTTARGET", a.NameOf("txtDepositNo"), "txtDepositNo", "1");
            System.IO.File.AppendAllText("/tmp/meet-e2e.txt", "\n" + "audit: " + Regex.Match(a.Html, "<input[^>]*txtDepositNo[^>]*>").Value + " " + Regex.Match(a.Html, "<input[^>]*txtName[^>]*>").Value + " " + a.TextOf("lblMessage"));
        }
    }
}
