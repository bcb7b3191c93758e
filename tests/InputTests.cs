using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // The input desk (u5), the receipt desk's bill input (u19) and the verify desk (u16), on the tokens of db/seed/41-input.sql.
    public class InputTests
    {
        static readonly string Today = DateTime.Today.ToString("dd/MM/yyyy");

        static void Post(Site site, string target, params string[] pairs)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            f["__EVENTTARGET"] = target;
            site.PostBack(f, null, false);
        }

        static void Click(Site site, string button, params string[] pairs)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            site.PostBack(f, button, button == "ibtnTokenGo");
        }

        // The input desk's home with the day, then an item of its Input Type list.
        static Site InputMenu(string item)
        {
            Site site = Site.As("u5");
            Post(site, "cboInputType", "txtTransDate", Today, "cboInputType", item);
            return site;
        }

        // The input desk's "Bill Input" link, then the token of this office and year.
        static Site OpenToken(string token)
        {
            Site site = Site.As("u5");
            site.Get("/Input/InputDefault.aspx");
            Click(site, "ibtnTokenGo", "txtTokenNo", token);
            return site;
        }

        // "Reports" on a day with keyed bills runs the fix-ups: the keyed bill gets the sub-account of its head.
        [Fact]
        public void InputHome_Reports_FixesTheSubAccountsOfTheDay()
        {
            Site site = InputMenu("Reports");
            Assert.DoesNotContain("No Records Found", site.Html);
            Site verify = Site.As("u16");
            Click(verify, "ibtnTokenGo", "cbostatus", "v", "txtTokenNo", "41006");
            Assert.Matches("SA NO\\.\\s*:412", verify.TextOf("txtReportText"));
        }

        [Fact]
        public void InputHome_Reports_OnADayWithoutInputSaysSo()
        {
            Site site = Site.As("u5");
            Post(site, "cboInputType", "txtTransDate", "01/01/2020", "cboInputType", "Reports");
            Assert.Equal("No Records Found for this Transaction Date -01/01/2020", Alert(site));
        }

        // The receipt desk opens a token from "[Select]" and lands on the input form its bill type names.
        [Fact]
        public void ReceiptDesk_OpensATokenOnItsBillTypesInputForm()
        {
            Site site = Site.As("u19");
            Post(site, "cboInputType", "txtTransDate", Today, "cboInputType", "Add/Edit Receipts Entry");
            Post(site, "cboInputType", "cboInputType", "[Select]");
            Site.AssertAt(site, "/Input/InputDefault.aspx");
            Click(site, "ibtnTokenGo", "txtTokenNo", "41006");
            Site.AssertAt(site, "/Input/PayBillInput.aspx");
            Assert.Contains("220201101AA0114", site.Html);
        }

        // A token not at the counter is refused, and so are a bill keyed in this month a year ago and one keyed last month on
        // the day the office's accounts are tallied to; one keyed after that day opens on its input form.
        [Fact]
        public void InputDefault_RefusesATokenNotAtTheCounter()
        {
            Site site = OpenToken("41999");
            Assert.Equal("Token Number is in-correct or it is already in Process(ed)", site.TextOf("lblMessage"));
            site = OpenToken("41017");
            Assert.Equal("Already account talied", site.TextOf("lblMessage"));
            site = OpenToken("41015");
            Assert.Equal("Already account talied", site.TextOf("lblMessage"));
            site = OpenToken("41016");
            Site.AssertAt(site, "/Input/PayBillInput.aspx");
        }

        // A pay bill keyed with two pay heads and a deduction is saved and shown again when the token is reopened.
        [Fact]
        public void PayBill_KeyedSavedAndShownAgain()
        {
            Site site = OpenToken("41001");
            Site.AssertAt(site, "/Input/PayBillInput.aspx");
            Post(site, "PayBreakup1$cboDesc", "PayBreakup1$cboDesc", "011");
            Click(site, "PayBreakup1$btnAdd", "PayBreakup1$txtCode", ValueOf(site, "PayBreakup1_txtCode", decode: false), "PayBreakup1$txtAmount", "40000");
            Post(site, "PayBreakup1$cboDesc", "PayBreakup1$cboDesc", "012");
            Click(site, "PayBreakup1$btnAdd", "PayBreakup1$txtCode", ValueOf(site, "PayBreakup1_txtCode", decode: false), "PayBreakup1$txtAmount", "8000");
            Post(site, "PayDeductions1$txtCode", "PayDeductions1$txtCode", "01");
            Click(site, "PayDeductions1$btnAdd", "PayDeductions1$txtCode", "01", "PayDeductions1$txtAmount", "3000");
            Click(site, "btnSave");
            Assert.Equal("Update Successfully", Alert(site));
            Assert.Equal("Net:45000", site.TextOf("lblMessage"));
            site = OpenToken("41001");
            Assert.Contains("205400095AA0110", site.Html);
            Assert.Contains("800901101AA0000", site.Html);
            Assert.Equal("48000", Regex.Match(site.Html, "Gross Total[^0-9]*(\\d+)").Groups[1].Value);
        }

        [Fact]
        public void PayBill_BreakupsThatDoNotTallyAreRefused()
        {
            Site site = OpenToken("41005");
            Post(site, "PayBreakup1$cboDesc", "PayBreakup1$cboDesc", "020");
            Click(site, "PayBreakup1$btnAdd", "PayBreakup1$txtCode", ValueOf(site, "PayBreakup1_txtCode", decode: false), "PayBreakup1$txtAmount", "4000");
            Click(site, "btnSave");
            Assert.Equal("Bill Amount should match with Sum of Pay Breakup,Deductions and CR_OR.", site.TextOf("lblMessage"));
        }

        // A pension bill with two pension heads, a deduction and its PPO number is saved and shown again.
        [Fact]
        public void PensionBill_KeyedSavedAndShownAgain()
        {
            Site site = OpenToken("41003");
            Site.AssertAt(site, "/Input/PensionBillInput.aspx");
            Click(site, "PensionBreakup1$btnAdd", "PensionBreakup1$txtDPCode", "01101AA0104", "PensionBreakup1$txtAmount", "10000", "PensionBreakup1$txtRemarks", "Basic");
            Click(site, "PensionBreakup1$btnAdd", "PensionBreakup1$txtDPCode", "01101AA0202", "PensionBreakup1$txtAmount", "3000", "PensionBreakup1$txtRemarks", "DA");
            Click(site, "btnSave", "txtPPO", "PPO41003");
            Assert.Equal("BillAmount is not equal Breakups entered", site.TextOf("lblMessage"));
            Post(site, "PensionDeductions1$cboDesc", "PensionDeductions1$cboDesc", "765001101AA0005");
            Click(site, "PensionDeductions1$btnAdd", "PensionDeductions1$txtSANo", "03", "PensionDeductions1$txtAmount", "1000");
            Click(site, "btnSave", "txtPPO", "PPO41003");
            Assert.Equal("Update Successfully", Alert(site));
            site = OpenToken("41003");
            Assert.Equal("PPO41003", ValueOf(site, "txtPPO", decode: false));
            Assert.Contains("207101101AA0202", site.Html);
            Assert.Contains("765001101AA0005", site.Html);
        }

        // An other-nature bill whose break-ups tally with the bill is saved and the desk says so.
        [Fact]
        public void OtherBill_SavedWhenTheBreakupsTally()
        {
            Site site = OpenToken("41004");
            Site.AssertAt(site, "/Input/OtherBillInput.aspx");
            Click(site, "OtherBillBreakup1$btnAdd", "OtherBillBreakup1$txtDPCode", "01101AA0104", "OtherBillBreakup1$txtAmount", "5000");
            Click(site, "btnSave", "txtPPO", "PPO41004");
            Assert.Equal("Bill Amount Should tally with the breakups given", site.TextOf("lblMessage"));
            Click(site, "OtherBillBreakup1$btnAdd", "OtherBillBreakup1$txtDPCode", "01101AA0202", "OtherBillBreakup1$txtAmount", "3000");
            Click(site, "btnSave", "txtPPO", "PPO41004");
            Site.AssertAt(site, "/Input/InputDefault.aspx");
            Assert.Equal("Saved successfully", site.TextOf("lblMessage"));
        }

        // An other-pension payment gets a new token, is loaded by it, changed and deleted.
        [Fact]
        public void ChequeEntry_SavedChangedAndDeleted()
        {
            Site site = InputMenu("Cheque/Other Pension Input Entry");
            Site.AssertAt(site, "/Input/InputChequeEntry.aspx");
            string[] entry = { "cboNature", "S", "txtDOCode", "10001", "cboDrawingOfficer", "10001", "txtDPCode", "207101101AA0006",
                "txtAmount", "7000", "cboPaymentType", "C", "txtChequeNo", "4100001" };
            Click(site, "btnSave", entry);
            string token = Regex.Match(Alert(site), "^Saved Successfully\\.\\.\\.TokenNo - (\\d{15})$").Groups[1].Value;
            Assert.NotEqual("", token);
            Click(site, "ibtnTokenGo", "txtTokenNo", token);
            Assert.Equal("7000", ValueOf(site, "txtAmount", decode: false));
            entry[9] = "7500";
            Click(site, "btnUpdate", entry);
            Assert.Equal("TokenNumber Updated Successfully", Alert(site));
            site.PostEvent("Lnkreport", "");
            Assert.Contains(token, site.TextOf("txtPrintContent"));
            site = InputMenu("Cheque/Other Pension Input Entry");
            Click(site, "ibtnTokenGo", "txtTokenNo", token);
            Click(site, "btnDelete", "txtTokenNo", token);
            Assert.Equal("TokenNumber Delete Successfully", Alert(site));
            site.PostEvent("Lnkreport", "");
            Assert.DoesNotContain(token, site.TextOf("txtPrintContent"));
        }

        [Fact]
        public void ChequeEntry_RefusesADPCodeWithAWrongCheckDigit()
        {
            Site site = InputMenu("Cheque/Other Pension Input Entry");
            Click(site, "btnSave", "cboNature", "S", "txtDOCode", "10001", "cboDrawingOfficer", "10001", "txtDPCode", "207101101AA0007",
                "txtAmount", "100", "cboPaymentType", "C", "txtChequeNo", "4100009");
            Assert.Equal("DP Code 207101101AA0007 is not valid.", site.TextOf("errmsg"));
        }

        // An unknown token is reported, one of this month a year ago is not loaded, and of last month the one of the day the
        // office's accounts are tallied to is refused and the one after it loaded; a cheque entry of this month is corrected
        // from "Update Cheque/Other Pension Entry".
        [Fact]
        public void UpdateChequeEntry_CorrectsTheAmount()
        {
            Site site = InputMenu("Update Cheque/Other Pension Entry");
            Site.AssertAt(site, "/Input/UpdateChequeEntry.aspx");
            Click(site, "ibtnTokenGo", "txtTokenNo", "41999");
            Assert.Equal("Cheque Entry is not Found", Alert(site));
            Click(site, "ibtnTokenGo", "txtTokenNo", "41012");
            Assert.Equal("", ValueOf(site, "txtChequeNo"));
            Click(site, "ibtnTokenGo", "txtTokenNo", "41013");
            Assert.Equal("Already account tallied", site.TextOf("lblMessage"));
            Assert.Equal("", ValueOf(site, "txtChequeNo"));
            Click(site, "ibtnTokenGo", "txtTokenNo", "41014");
            Assert.Equal("4101005", ValueOf(site, "txtChequeNo", decode: false));
            Click(site, "ibtnTokenGo", "txtTokenNo", "41010");
            Assert.Equal("4101001", ValueOf(site, "txtChequeNo", decode: false));
            Click(site, "btnSave", "txtDOCode", "10001", "cboDrawingOfficer", "10001", "txtDPCode", "205400095AA0503", "txtChequeNo", "4101001",
                "txtAmount", "9500", "cboNature", "Q", "cboPaymentType", "Cash");
            Assert.Equal("Data Updated Successfully", Alert(site));
            Click(site, "ibtnTokenGo", "txtTokenNo", "41010");
            Assert.Equal("9500", ValueOf(site, "txtAmount", decode: false));
        }

        // The verify desk sees the keyed input of a token as a report.
        [Fact]
        public void Verify_ShowsTheKeyedInputOfAToken()
        {
            Site site = Site.As("u16");
            Site.AssertAt(site, "/Input/ChequeInput.aspx");
            Click(site, "ibtnTokenGo", "cbostatus", "v", "txtTokenNo", "41006");
            string report = site.TextOf("txtReportText");
            Assert.Contains("220201101AA0123", report);
            Assert.Matches("Net Amount\\s*:\\s*:\\s*26,000", report);
            Click(site, "ibtnTokenGo", "cbostatus", "v", "txtTokenNo", "41999");
            Assert.Equal("Input Date is Null / TokenNo/Challanno Not found in P1/R1 File", Alert(site));
        }

        // The cheque entry screen's scroll link lists the day's payments by token.
        [Fact]
        public void ChequeScroll_ListsTheDaysPayments()
        {
            Site site = InputMenu("Cheque/Other Pension Input Entry");
            site.PostEvent("Lnkreport", "");
            Site.AssertAt(site, "/Input/ChequeScrollReport.aspx");
            string scroll = site.TextOf("txtPrintContent");
            Assert.Matches("202601010041011\\s+10001\\s+207101101AA0006\\s+6,000", scroll);
        }

        // A break-up row taken back with Edit is changed with Update (its code comes back as keyed, without the
        // MH prefix the row is stored with), and the bill is saved with the changed amount. The browser logs out before and
        // after, as the desk keeps an earlier bill's break-up rows in the session.
        [Fact]
        public void BreakupRow_EditedAndUpdatedBeforeTheBillIsSaved()
        {
            Site.As("u5").PostEvent("lbtnLogout", "");
            Site site = OpenToken("41083");
            Click(site, "PensionBreakup1$btnAdd", "PensionBreakup1$txtDPCode", "01101AA0104", "PensionBreakup1$txtAmount", "10000", "PensionBreakup1$txtRemarks", "Basic");
            site.PostEvent(Regex.Match(System.Net.WebUtility.HtmlDecode(site.Html), "__doPostBack\\('(PensionBreakup1\\$dgRefP2\\$[^']*)',''\\)\">Edit<").Groups[1].Value, "");
            Click(site, "PensionBreakup1$btnAdd", "PensionBreakup1$txtDPCode", ValueOf(site, "PensionBreakup1_txtDPCode", decode: false), "PensionBreakup1$txtAmount", "13000", "PensionBreakup1$txtRemarks", "Basic");
            Post(site, "PensionDeductions1$cboDesc", "PensionDeductions1$cboDesc", "765001101AA0005");
            Click(site, "PensionDeductions1$btnAdd", "PensionDeductions1$txtSANo", "03", "PensionDeductions1$txtAmount", "1000");
            Click(site, "btnSave", "txtPPO", "PPO41083");
            Assert.Equal("Update Successfully", Alert(site));
            site = OpenToken("41083");
            Assert.Contains("207101101AA0104", site.Html);
            Assert.Contains("13000", site.Html);

            site = OpenToken("41084");
            Click(site, "OtherBillBreakup1$btnAdd", "OtherBillBreakup1$txtDPCode", "01101AA0104", "OtherBillBreakup1$txtAmount", "5000");
            site.PostEvent(Regex.Match(System.Net.WebUtility.HtmlDecode(site.Html), "__doPostBack\\('(OtherBillBreakup1\\$dgRefP2\\$[^']*)',''\\)\">Edit<").Groups[1].Value, "");
            Click(site, "OtherBillBreakup1$btnAdd", "OtherBillBreakup1$txtDPCode", ValueOf(site, "OtherBillBreakup1_txtDPCode", decode: false), "OtherBillBreakup1$txtAmount", "8000");
            Click(site, "btnSave", "txtPPO", "PPO41084");
            Site.AssertAt(site, "/Input/InputDefault.aspx");
            Assert.Equal("Saved successfully", site.TextOf("lblMessage"));
            site.PostEvent("lbtnLogout", "");
        }

        // The counter's check list (it sits on the counter's form): an item left unticked returns the bill, and the objection
        // slip gives that item's reason, looked up under the bill type chosen on the form.
        [Fact]
        public void CounterCheckList_ObjectionSlipGivesTheReasonOfTheUntickedItem()
        {
            Site site = Site.As("u1");
            Post(site, "cboBillType", "cboBillType", "110000");
            Post(site, "txtDOCode", "txtDOCode", "40001");
            Post(site, "cbodpcode", "cbodpcode", "205400095AA");
            Post(site, "drpsubdpcode", "drpsubdpcode", "0209");
            Click(site, "btnSave", "txtBillAmount", "4500", "CboEcs", "0");
            List<string> ticked = new List<string>();
            foreach (Match row in Regex.Matches(site.Html, "<tr.*?</tr>", RegexOptions.Singleline))
                if (!row.Value.Contains("Vouchers and sanction order enclosed"))
                    foreach (Match box in Regex.Matches(row.Value, "name=\"([^\"]*chkSelection)\""))
                        ticked.AddRange(new[] { box.Groups[1].Value, "on" });
            Click(site, "btnContinue", ticked.ToArray());
            Click(site, "btnConfirm", ticked.ToArray());
            Assert.Contains("Vouchers / sanction order not enclosed", site.Html);
            Assert.DoesNotContain("Bill not signed by the drawing officer", site.Html);
        }
    }
}
