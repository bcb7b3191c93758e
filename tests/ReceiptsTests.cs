using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static bravoDor.Tests.Site;

namespace bravoDor.Tests
{
    // Challans at the receipt desk (u19) and the bank's pages (u10).
    public class ReceiptsTests
    {
        // The receipt desk's home: the day, "Add/Edit Receipts Entry", then the receipt type's entry page, cleared of
        // the break-up rows an earlier entry left in the session (of u19, or of the given user's site).
        static Site Desk(string receiptType, Site site = null)
        {
            site = site ?? Site.As("u19");
            site.Get("/Input/ReceiptMain.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "cboInputType", "txtTransDate", "02/12/2026", "cboInputType", "Add/Edit Receipts Entry");
            Post(site, f, "cboReceiptType", "cboReceiptType", receiptType);
            Site.AssertPageRendered(site);
            f.Clear();
            Click(site, f, receiptType == "CR Challan" ? "btnClear" : "btnclear");
            return site;
        }

        // Posts the fields kept so far plus the given name/value pairs, as a change of the control named by target.
        static void Post(Site site, Dictionary<string, string> f, string target, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            f["__EVENTTARGET"] = target ?? "";
            site.PostBack(f, null, false);
        }

        static void Click(Site site, Dictionary<string, string> f, string button, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            f["__EVENTTARGET"] = "";
            site.PostBack(f, button, button == "ibtnTokenGo");
        }

        static string NewChallan(Site site)
        {
            Match m = Regex.Match(site.TextOf("lblMessage") ?? "", "Challan Number is (\\d{17})");
            Assert.True(m.Success, "no challan number: " + site.TextOf("lblMessage") + " " + site.TextOf("errmsg"));
            return m.Groups[1].Value;
        }

        // A CR challan with the header of MH 2054 / DO 10001.
        static Dictionary<string, string> CRHeader(Site site)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "txtDPCode", "CboChallanYear", "2026", "DrpStocode", "0101", "cboPaymentType", "Cash",
                "cboDOType", "Non-Gazetted", "txtDateofTr", "02/12/2026", "txtDPCode", "2054");
            Post(site, f, "txtDOCode", "txtDOCode", "10001", "cboDrawingOfficer", "10001", "txtRName", "K. Raman");
            return f;
        }

        static void AddCR(Site site, Dictionary<string, string> f, string code, string amount)
        {
            Click(site, f, "CRDetails1$btnAdd", "CRDetails1$txtDPCode", code, "CRDetails1$txtAmount", amount, "CRDetails1$txtRemarks", "recovery");
        }

        // A CR challan with two credit heads is saved under a new number and loaded again by that number.
        [Fact]
        public void CRChallan_SavedWithItsBreakupAndLoadedAgain()
        {
            Site site = Desk("CR Challan");
            Site.AssertAt(site, "/Input/CRChallanInput.aspx");
            Dictionary<string, string> f = CRHeader(site);
            AddCR(site, f, "00095AA7720", "500");
            AddCR(site, f, "00095AA7739", "300");
            Assert.Equal("800", site.TextOf("CRDetails1_lblBreakupTotal"));
            f.Remove("CRDetails1$txtDPCode");
            Click(site, f, "btnSave", "txtBillAmount", "800");
            string challan = NewChallan(site);

            Click(site, f, "ibtnTokenGo", "txtChallanNo", challan.Substring(8).TrimStart('0'));
            Assert.Equal(challan, ValueOf(site, "txtChallanNo", decode: false));
            Assert.Equal("800", ValueOf(site, "txtBillAmount", decode: false));
            Assert.Contains("205400095AA7739", site.Html);
        }

        // The CR challan's checks: a major head without heads of account, a detailed head other than 492/772/773 and a
        // break-up that does not add up to the amount each get the page's own message.
        [Fact]
        public void CRChallan_RefusesAWrongHeadAndAnAmountTheBreakupDoesNotMake()
        {
            Site site = Desk("CR Challan");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "txtDPCode", "txtDPCode", "9999");
            Assert.Equal("9999 not valid.", site.TextOf("lblMessage"));
            f = CRHeader(site);
            AddCR(site, f, "00095AA1110", "100");
            Assert.StartsWith("Valid Detailed & Subdetailed Head 492", site.TextOf("CRDetails1_lblHint"));
            AddCR(site, f, "00095AA7720", "500");
            f.Remove("CRDetails1$txtDPCode");
            Click(site, f, "btnSave", "txtBillAmount", "700");
            Assert.Equal("PayBreakup is not matching Challan Amount", site.TextOf("lblMessage"));
        }

        // A departmental receipt of MH 0030 with a stamp deduction: the amount is the break-up less the stamps.
        static Dictionary<string, string> StampReceipt(Site site)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "cboType", "CboChallanYear", "2026", "DrpStocode", "0101", "txtDateofTr", "02/12/2026",
                "cboType", "Departmental", "cboYesNo", "N", "cboDOType", "Non-Gazetted", "txtName", "Sub Registrar");
            Post(site, f, "txtDPCode", "txtDPCode", "0030");
            Click(site, f, "ReceiptDetails1$btnAdd", "ReceiptDetails1$txtDPCode", "00102AA0002", "ReceiptDetails1$txtAmount", "1000");
            f.Remove("ReceiptDetails1$txtDPCode");
            Click(site, f, "StampDeductions1$btnAdd", "StampDeductions1$ddlDPCode", "003000103AA0004", "StampDeductions1$txtAmount", "100");
            return f;
        }

        // A receipt challan with its break-up and a stamp deduction is saved and loaded again by its number.
        [Fact]
        public void ReceiptChallan_SavedWithStampDeductionAndLoadedAgain()
        {
            Site site = Desk("Receipts");
            Site.AssertAt(site, "/Receipts/Refunds_Receipts.aspx");
            Dictionary<string, string> f = StampReceipt(site);
            Click(site, f, "btnSave", "txtBillAmount", "900");
            string challan = NewChallan(site);

            Click(site, f, "ibtnTokenGo", "txtChallanNo", challan.Substring(8).TrimStart('0'));
            Assert.Equal("900", ValueOf(site, "txtBillAmount", decode: false));
            Assert.Contains("003000103AA0004", site.Html);
        }

        // The receipt challan's checks: the amount must be the break-up less the stamps, a code's check digit must be right, and a
        // deposit needs its DO.
        [Fact]
        public void ReceiptChallan_RefusesAnAmountOffTheBreakupAndAWrongCheckDigit()
        {
            Site site = Desk("Receipts");
            Dictionary<string, string> f = StampReceipt(site);
            Click(site, f, "btnSave", "txtBillAmount", "1000");
            Assert.Equal("Bill Amount should match with Sum of Breakups.", site.TextOf("lblMessage"));
            Click(site, f, "ReceiptDetails1$btnAdd", "ReceiptDetails1$txtDPCode", "00103AA0009", "ReceiptDetails1$txtAmount", "5");
            Assert.Equal("Pl. verify your 15digit DP Code 003000103AA0009", site.TextOf("ReceiptDetails1_lblHint"));
            Post(site, f, "cboYesNo", "cboYesNo", "Y");
            Click(site, f, "btnSave", "txtBillAmount", "900", "txtDOCode", "");
            Assert.Equal("DOCode not valid", site.TextOf("lblMessage"));
        }

        // A funds remittance takes its DP code from the funds code, the remitter from the DO and the SR code
        // from the SA number; it is saved under the number shown and loaded again. A wrong SA number is refused.
        [Fact]
        public void FundsRemittance_SavedUnderTheNumberShownAndLoadedAgain()
        {
            Site site = Desk("Funds Remittence");
            Site.AssertAt(site, "/Receipts/Funds_OtherReceipts.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "cboFundsCode", "CboChallanYear", "2026", "DrpStocode", "0101", "cboType", "Cash",
                "cboDOType", "Non-Gazetted", "cboFundsCode", "SP");
            Assert.Equal("801100105AA0009", ValueOf(site, "txtDPCode", decode: false));
            Post(site, f, "cboDrawingOfficer", "cboDrawingOfficer", "10002");
            Assert.Equal("Headmaster, Govt. Higher Secondary School", ValueOf(site, "txtName", decode: false));
            Post(site, f, "txtSANo", "txtName", "Govt. Hr. Sec. School", "txtSANo", "99");
            Assert.Equal("Invalid SA Number", site.TextOf("lblMessage"));
            Post(site, f, "txtSANo", "txtSANo", "02");
            Click(site, f, "btnSave", "txtAmount", "12000", "txtRemarks", "SPF");
            string challan = NewChallan(site);

            Click(site, f, "ibtnTokenGo", "txtChallanNo", challan.Substring(8).TrimStart('0'));
            Assert.Equal("12000", ValueOf(site, "txtAmount", decode: false));
            Assert.Equal("801100105AA0009", ValueOf(site, "txtSRCode", decode: false));
        }

        // An auditor gone to bill passing (u4, token 50024) loads a funds remittance again by its number and changes its
        // amount: the save updates that challan and makes no new one.
        [Fact]
        public void FundsRemittance_LoadedInPassingModeIsUpdated()
        {
            Site site = Site.As("u4");
            site.PostBack(new Dictionary<string, string> { { "txtTokenNo", "50024" } }, "ibtnTokenGo", true);
            Site.Post(site, "btnSave", "YesNo1", "Y", "txtCreditDPCode", "205400095AA0101", "txtAmount", "0");
            Site.Continue(site);
            site.PostEvent("lbtnBillPassing", "");
            Site.AssertShows(site, "BILL_PASSING");
            Desk("Funds Remittence", site);
            Dictionary<string, string> f = new Dictionary<string, string>();
            Post(site, f, "cboFundsCode", "CboChallanYear", "2026", "DrpStocode", "0101", "cboType", "Cash",
                "cboDOType", "Non-Gazetted", "cboFundsCode", "SP");
            Post(site, f, "cboDrawingOfficer", "cboDrawingOfficer", "10002");
            Post(site, f, "txtSANo", "txtSANo", "02");
            Click(site, f, "btnSave", "txtAmount", "12000", "txtRemarks", "SPF");
            string challan = NewChallan(site);

            Click(site, f, "ibtnTokenGo", "txtChallanNo", challan.Substring(8).TrimStart('0'));
            f.Remove("txtChallanNo");
            Click(site, f, "btnSave", "txtAmount", "13000");
            Assert.Equal("Data Updated", site.TextOf("lblMessage"));
        }

        // An other-receipts challan (start data) opened for accounts modification (u20) takes a typed DP code of its
        // budget head without a message.
        [Fact]
        public void OtherReceipt_OpenedForModificationTakesATypedDPCode()
        {
            Site site = Site.As("u20");
            site.Get("/Admin/AMMainForm.aspx");
            Site.Post(site, "btnNext", "radBillType", "0", "txtAMDate", System.DateTime.Now.ToString("dd/MM/yyyy"), "drpSourcesign", "+",
                "drpDessign", "-", "txtTokenNo", "20260101000042004", "radAMFlag", "0");
            Site.AssertAt(site, "/Receipts/Funds_OtherReceipts.aspx");
            Post(site, new Dictionary<string, string>(), "txtDPCode", "txtDPCode", "800901101AA0000");
            Assert.Equal("", site.TextOf("lblMessage"));
        }

        // From the receipt desk's home, the bank status of the challans of a day (start data of 01/12/2026).
        [Fact]
        public void BankChallanStatus_ListsTheDaysChallansWithWhatTheBankDid()
        {
            Site site = Site.As("u19");
            site.PostEvent("lnkBankChallanStatus", "");
            Site.AssertAt(site, "/Receipts/BankChallanStatus.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Click(site, f, "btnSubmit", "txtTransDate", "01/12/2026");
            Site.AssertPageRendered(site);
            Assert.Matches("20260101000042003</td>.*?<td>400</td><td>01/12/2026</td><td>Received</td>", Regex.Replace(site.Html, "\\s+", " "));
            Assert.Contains("20260101000042001", site.Html);

            // A day without challans lists none, not the day shown before.
            Click(site, f, "btnSubmit", "txtTransDate", "01/11/2020");
            Site.AssertPageRendered(site);
            Assert.DoesNotContain("20260101000042001", site.Html);
        }

        static Dictionary<string, string> BankFields(params string[] pairs)
        {
            Dictionary<string, string> f = new Dictionary<string, string>();
            f["CboChallanYear"] = "2026";
            for (int i = 0; i < pairs.Length; i += 2)
                f[pairs[i]] = pairs[i + 1];
            return f;
        }

        // A challan entered at the receipt desk is found by the bank (u10, its home page) by its serial and
        // taken in as cash; it is then on the bank's scroll of that day.
        [Fact]
        public void BankChallanAccept_TakesInAChallanEnteredAtTheDesk()
        {
            Site desk = Desk("Receipts");
            Dictionary<string, string> f = StampReceipt(desk);
            Click(desk, f, "btnSave", "txtBillAmount", "900");
            string challan = NewChallan(desk);

            Site bank = Site.As("u10");
            Site.AssertAt(bank, "/Bank/BankChallanAccept.aspx");
            bank.PostBack(BankFields("txtChallanno", challan.Substring(8).TrimStart('0')), "ibtnTokenGo", true);
            Assert.Equal(challan, bank.TextOf("clblChallanNo"));
            Assert.Equal("Sub Registrar", bank.TextOf("clblRemittername"));
            bank.PostBack(BankFields("txtChallanno", challan, "txtTransDate", "03/12/2026", "radPaymentMode", "0"), "btnAccept", false);
            Assert.Contains("Challan Accepted Successfully...", bank.Html);

            bank.Get("BankScrollReport.aspx");
            bank.PostBack(BankFields("txtTransdate", "03/12/2026"), "btnAccept", false);
            Assert.Matches(challan + " .*Sub Registrar +900 +Cash", bank.Html);
        }

        // A cheque challan the bank has taken in (start data) is realized; then it is no longer pending and
        // the page says the number is invalid.
        [Fact]
        public void BankChallanRealization_RealizesATakenInCheque()
        {
            Site bank = Site.As("u10");
            bank.Get("BankChallanRealization.aspx");
            Site.AssertAt(bank, "/Bank/BankChallanRealization.aspx");
            bank.PostBack(BankFields("txtChallanno", "42002"), "ibtnTokenGo", true);
            Assert.Equal("750", bank.TextOf("clblAmount"));
            Assert.Matches("value=\"2\" checked=\"checked\"|checked=\"checked\" value=\"2\"", bank.Html);
            bank.PostBack(BankFields("txtChallanno", "20260101000042002", "txtTransDate", "04/12/2026", "radPaymentMode", "2"), "btnAccept", false);
            Assert.Contains("Challan Accepted Successfully...", bank.Html);
            bank.PostBack(BankFields("txtChallanno", "42002"), "ibtnTokenGo", true);
            Assert.Equal("Invalid Challan Number...", bank.TextOf("errmsg"));
        }

        // The bank scroll of a day lists the cash taken in that day, with the total (start data of 01/12/2026).
        [Fact]
        public void BankScroll_ListsTheDaysChallansWithTheirTotal()
        {
            Site bank = Site.As("u10");
            bank.Get("BankScrollReport.aspx");
            bank.PostBack(BankFields("txtTransdate", "01/12/2026"), "btnAccept", false);
            Site.AssertPageRendered(bank);
            Assert.Matches("20260101000042003 +10001 +2054 +Treasury Officer +400 +Cash", bank.Html);
            Assert.Matches("Total : +400", bank.Html);
        }

        // The receipt voucher page, which no link reaches: a receipt voucher is saved, two DP code rows are added through the
        // grid's Update, and the list shows them with their total.
        [Fact]
        public void VoucherReceipts_SavesAVoucherAndListsItsRowsWithTheTotal()
        {
            Site site = Site.As("u19");
            site.Get("/Receipts/Receipts.aspx");
            Site.AssertPageRendered(site);
            Dictionary<string, string> f = new Dictionary<string, string>();
            Click(site, f, "btnSave", "txtVoucherNo", "42102", "txtVoucherDate", "12/02/2026", "cboDoCode", "10002", "cboReceiptType", "02");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            foreach (string[] row in new string[][] { new string[] { "007000800AA0000", "300" }, new string[] { "004100101AA0003", "200" } })
            {
                Click(site, f, "btnAdd");
                Match update = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">Update<");
                Dictionary<string, string> g = new Dictionary<string, string>(f);
                g[site.NameOf("txtDpCode")] = row[0];
                g[site.NameOf("txtAmount")] = row[1];
                Post(site, g, update.Groups[1].Value);
                Assert.Equal("DP Code:" + row[0] + " added successfully.", site.TextOf("lblMessage"));
            }
            Post(site, f, "lbtnList");
            Assert.Matches("<td>Total</td><td>&nbsp;</td><td>500</td>", Regex.Replace(site.Html, "\\s+", ""));
        }

        // After an added row is cancelled, an existing row still opens for edit, its Update changes it in
        // place, and after that Update the row can be deleted.
        [Fact]
        public void VoucherReceipts_AfterACancelledAddARowIsUpdatedInPlaceAndThenDeleted()
        {
            Site site = Site.As("u19");
            site.Get("/Receipts/Receipts.aspx");
            Dictionary<string, string> f = new Dictionary<string, string>();
            Click(site, f, "btnSave", "txtVoucherNo", "42103", "txtVoucherDate", "12/02/2026", "cboDoCode", "10002", "cboReceiptType", "02");
            Assert.Equal("Saved successfully.", site.TextOf("lblMessage"));
            Click(site, f, "btnAdd");
            Dictionary<string, string> g = new Dictionary<string, string>(f);
            g[site.NameOf("txtDpCode")] = "007000800AA0000";
            g[site.NameOf("txtAmount")] = "300";
            Post(site, g, GridLink(site, "Update"));
            Assert.Equal("DP Code:007000800AA0000 added successfully.", site.TextOf("lblMessage"));

            Click(site, f, "btnAdd");
            Post(site, f, GridLink(site, "Cancel"));
            Post(site, f, GridLink(site, "Edit"));
            g = new Dictionary<string, string>(f);
            g[site.NameOf("txtDpCode")] = "007000800AA0000";
            g[site.NameOf("txtAmount")] = "350";
            Post(site, g, GridLink(site, "Update"));
            Assert.Equal("DP Code:007000800AA0000 updated successfully.", site.TextOf("lblMessage"));
            Assert.Matches("<td>Total</td><td>&nbsp;</td><td>350</td>", Regex.Replace(site.Html, "\\s+", ""));

            Post(site, f, GridLink(site, "Delete"));
            Assert.Equal("DP Code:007000800AA0000 deleted successfully", site.TextOf("lblMessage"));
            Assert.DoesNotContain("007000800AA0000</span>", site.Html);
        }

        // A saved CR challan is loaded again when its short number is typed into the challan box.
        [Fact]
        public void CRChallan_LoadedAgainByTheShortNumberTypedIn()
        {
            Site site = Desk("CR Challan");
            Dictionary<string, string> f = CRHeader(site);
            AddCR(site, f, "00095AA7720", "600");
            f.Remove("CRDetails1$txtDPCode");
            Click(site, f, "btnSave", "txtBillAmount", "600");
            string challan = NewChallan(site);

            site = Desk("CR Challan");
            Post(site, new Dictionary<string, string>(), "txtChallanNo", "CboChallanYear", "2026", "DrpStocode", "0101",
                "txtChallanNo", challan.Substring(8).TrimStart('0'));
            Assert.Equal("600", ValueOf(site, "txtBillAmount", decode: false));
            Assert.Contains("205400095AA7720", site.Html);
        }

        // The __doPostBack target of the grid's first link with the given text.
        static string GridLink(Site site, string text)
        {
            Match link = Regex.Match(site.Html, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;&#39;\\)\">" + text + "<");
            Assert.True(link.Success, "no " + text + " link: " + Site.Excerpt(site.Html));
            return link.Groups[1].Value;
        }
    }
}
