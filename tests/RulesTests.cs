using System;
using System.Globalization;
using System.Threading;
using bravoDor.SystemFrameworks;
using Xunit;

namespace bravoDor.Tests
{
    // The rules in SystemFrameworks that cheques, pass orders, DP codes, dates, logins and ECS data rest on.
    public class RulesTests
    {
        [Theory]
        // Cheque pages print Getinwords(Convert.ToInt64(amount)): paise round half to even, never spelled.
        [InlineData("1234567.50", "Twelve Lakh Thirty Four Thousand Five Hundred Sixty Eight ")]
        // Pass orders and reports above a crore: the crore part, empty thousand/hundred groups, the teens.
        [InlineData("215000011", "Twenty One crore Fifty Lakh Eleven ")]
        public void AmountInWords_AsPrintedOnChequesAndPassOrders(string amount, string words)
        {
            long rupees = Convert.ToInt64(decimal.Parse(amount, CultureInfo.InvariantCulture));
            Assert.Equal(words, new Amount2Words().amt2Word(rupees));
        }

        [Theory]
        // Masters (Refdepr, Refp3, frmRefP4): "P" codes end in 10 - (weighted sum mod 10).
        [InlineData("800900101PF0015", "P", true)]
        [InlineData("800900101PF0016", "P", false)]
        // Receipts below major head 6000 (Funds_OtherReceipts, nature "R"): ends in the sum mod 10.
        [InlineData("004900101PF0017", "R", true)]
        // Receipts from 6000 with a letter at the end: A..J stand for 0..9.
        [InlineData("800900101PF001F", "R", true)]
        [InlineData("800900101PF001G", "R", false)]
        public void DPCodeCheckDigit_AcceptsOnlyTheRightDigit(string dpCode, string nature, bool valid)
        {
            Assert.Equal(valid, new CheckDigit().DoCheckDigit(dpCode, nature));
        }

        [Fact]
        public void DPCodeCheckDigit_TellsTheExpectedDigitAndRefusesShortCodes()
        {
            CheckDigit cd = new CheckDigit();
            // Shown as "Pl. verify 15digit DP Code, Check digit is :5".
            Assert.Equal(5, cd.ReturnCheckDigit("800900101PF0016", "P"));
            Exception ex = Assert.ThrowsAny<Exception>(() => cd.DoCheckDigit("800900101PF001", "P"));
            Assert.Equal("DP Code should be 15 digit length", ex.Message);
        }

        [Fact]
        public void DateConversion_ReadsMonthFirstWhateverTheCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                // PassOrder turns the typed dd/MM/yyyy "04/03/2024" into "03/04/2024" before cvtdate.
                string typed = "04/03/2024";
                DateTime d = new Converttodate().cvtdate(typed.Substring(3, 2) + "/" + typed.Substring(0, 2) + "/" + typed.Substring(6, 4));
                Assert.Equal(new DateTime(2024, 3, 4), d);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void PasswordHash_IsTheDashedUpperHexMD5OfTheUnicodeText()
        {
            // LoginUser, Users and ResetPassword store and compare this form.
            Assert.Equal("F1-5B-3B-D4-AA-F2-5B-69-45-8C-DB-90-B7-2B-7C-A6", Security.hashMD5("Pass@123"));
        }

        [Fact]
        public void TripleDesHelpers_RoundTrip()
        {
            // web.config's connection string (Masters/Encryption makes it, SqlHelper reads it).
            string conn = "Data Source=127.0.0.1,14330;Initial Catalog=bravodor;User ID=sa;Password=bravodor";
            string cipher = Security.EncryptionHelper.Encrypt(conn);
            Assert.NotEqual(conn, cipher);
            Assert.Equal(conn, Security.EncryptionHelper.Decrypt(cipher));
            Assert.Equal("", Security.EncryptionHelper.Decrypt(""));
            // Credit ECS settlement date, count and amount (EcsCredit writes, EcsSettingsDate/EcsHome read).
            Assert.Equal("15/06/2024", Security.EncryptionForCreditECS.Decrypt(Security.EncryptionForCreditECS.Encrypt("15/06/2024")));
        }

        [Fact]
        public void EcsValue_RoundTripsThroughRijndael()
        {
            // ECSNewCounterMain stores net-account-branch; EcsHome splits the decrypted text on '-'.
            Security sec = new Security();
            string evalue = "125000-30001234567890-SBIN0001234";
            Assert.Equal(evalue, sec.DecryptString(sec.EncryptSring(evalue)));
        }

        [Fact]
        public void CtaPasswords_VerifyOnlyTheRightText()
        {
            // Users stores both CTA passwords this way; Login checks them with DecryptStringForCta.
            Security sec = new Security();
            string first = sec.EncryptSringForCta("Pass@123", 1);
            string second = sec.EncryptSringForCta("sec123", 2);
            Assert.True(sec.DecryptStringForCta(first, 1, "Pass@123"));
            Assert.False(sec.DecryptStringForCta(first, 1, "Pass@124"));
            Assert.True(sec.DecryptStringForCta(second, 2, "sec123"));
        }
    }
}
