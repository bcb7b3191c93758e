/*
 * Builds random passwords from a cryptographic random source. Generate picks a length from Minimum
 * to Maximum inclusive, then draws each character from letters and digits, plus twelve symbols
 * unless ExcludeSymbols is set. Both draws go through RandomNumber, which reduces four random
 * bytes modulo the range.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace bravoDor.SystemFrameworks
{
    /// <summary>
    /// Makes random passwords of Minimum to Maximum characters: letters and digits,
    /// and symbols too unless ExcludeSymbols is set.
    /// </summary>
    public class PasswordGenerator
    {
        private const string LettersAndDigits = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
        private const string Symbols = "!#$%*+-=?@_~";

        private RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        private bool excludeSymbols;
        private int minimum;
        private int maximum;

        public PasswordGenerator()
        {
        }

        public bool ExcludeSymbols
        {
            get { return excludeSymbols; }
            set { excludeSymbols = value; }
        }

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; }
        }

        public string Generate()
        {
            string chars = excludeSymbols ? LettersAndDigits : LettersAndDigits + Symbols;
            // With Minimum 8 and Maximum 12, RandomNumber(5) gives 0 to 4, so the length is 8 to
            // 12; with both left at 0, the range is 1 and the password is empty.
            int length = minimum + RandomNumber(maximum - minimum + 1);
            StringBuilder password = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                password.Append(chars[RandomNumber(chars.Length)]);
            }
            return password.ToString();
        }

        // a random number from 0 to upper - 1
        private int RandomNumber(int upper)
        {
            byte[] buffer = new byte[4];
            rng.GetBytes(buffer);
            // Four bytes read as an unsigned number are reduced by the remainder, so with the 62
            // letters and digits a value of 100 picks index 38.
            return (int)(BitConverter.ToUInt32(buffer, 0) % (uint)upper);
        }
    }
}
