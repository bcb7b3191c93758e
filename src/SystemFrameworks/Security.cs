/*
 * Provides an MD5 digest, several string encryption pairs and a substring check on input. The
 * Rijndael methods derive key and IV from a fixed passphrase with PasswordDeriveBytes, salted with
 * the passphrase length, and return or read Base64 text. The Cta pair chooses its passphrase by
 * pwdType, and its decrypt side compares the result with a given plain value. Two nested static
 * classes use TripleDES with an MD5-derived key and a fixed IV over ASCII text. Each encrypt
 * method round-trips only with its matching decrypt using the same passphrase.
 */
using System;
using System.Text;
using System.Web;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.IO;


namespace bravoDor.SystemFrameworks
{
    public class Security
    {

        /// <summary>
        /// Case-insensitive substrings that PreventSqlInjection rejects; the array starts with no
        /// entries.
        /// </summary>
        private string[] _blacklist = { };

        public Security()
        {
        }


        /// <summary>
        /// Converts a string to MD5
        /// </summary>
        public static string hashMD5(string s)
        {
            //Declarations    
            MD5CryptoServiceProvider objMd5 = new MD5CryptoServiceProvider();
            byte[] byteHash, byteBuff;
            string strTmp = "";

            //Get Bytes      
            System.Text.UnicodeEncoding BE = new UnicodeEncoding();
            // UnicodeEncoding writes UTF-16 little-endian, two bytes per character, so the same
            // text hashed from ASCII bytes would give a different digest.
            byteBuff = BE.GetBytes(s);

            //Compute           
            byteHash = objMd5.ComputeHash(byteBuff);
            // Gives uppercase hex pairs joined by hyphens, so the 16 digest bytes become 47
            // characters.
            strTmp = BitConverter.ToString(byteHash);
            return strTmp;
        }
        /// <summary>
        /// Returns false at the first blacklist entry found anywhere in the input, ignoring case,
        /// and true otherwise. A null input throws only once an entry is actually checked.
        /// </summary>
        public bool PreventSqlInjection(string UserInput)
        {
            for (int i = 0; i < _blacklist.Length; i++)
            {
                if (UserInput.IndexOf(_blacklist[i], StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        /// Wrapper methods for encryption
        /// </summary>

        public string EncryptSring(string InputText)
        {
            //Padding is done with PKCS #7 
            //Cipher block mode is CBC 

            //String to Byte Array Conversion
            string SAKEY = "<ENCRYPTION_KEY>";
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            // Text is encoded as UTF-16, so "abc" is 6 bytes that fill one 16-byte block and come
            // out as 24 Base64 characters.
            byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(InputText);
            // The salt is the ASCII text of the passphrase length, so a 16-character passphrase
            // salts with the two bytes of "16". Decryption must build the identical salt.
            byte[] Salt = System.Text.Encoding.ASCII.GetBytes(SAKEY.Length.ToString());

            // PasswordDeriveBytes yields one continuous byte stream, so the first GetBytes(32)
            // becomes the 256-bit key and the next GetBytes(16) the IV matching Rijndael's 128-bit
            // default block. Decryption must draw them in the same order.
            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(SAKEY, Salt);
            //Creates a symmetric encryptor object using predefined Property Values 

            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(PlainText, 0, PlainText.Length);
            // Writes the padded last block; without it the ciphertext is cut short and decryption
            // fails.
            cryptoStream.FlushFinalBlock();
            byte[] CipherBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            string EncryptedData = Convert.ToBase64String(CipherBytes);
            return EncryptedData;
        }

        /// <summary>
        /// Reverses EncryptSring with the same passphrase, salt and key-then-IV order. Malformed
        /// Base64 throws FormatException, and a wrong key or damaged data normally throws
        /// CryptographicException while removing padding.
        /// </summary>
        public string DecryptString(string InputText)
        {

            //Get the Key for Salt
            string SAKEY = "<ENCRYPTION_KEY>";

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            byte[] EncryptedData = Convert.FromBase64String(InputText);
            byte[] Salt = System.Text.Encoding.ASCII.GetBytes(SAKEY.Length.ToString());
            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(SAKEY, Salt);

            ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream(EncryptedData);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);
            // Padding makes the ciphertext at least as long as the plaintext, so a buffer of the
            // ciphertext length has room for the result.
            byte[] PlainText = new byte[EncryptedData.Length];
            int DecryptedCount = cryptoStream.Read(PlainText, 0, PlainText.Length);
            memoryStream.Close();
            cryptoStream.Close();
            // Only DecryptedCount bytes are decoded, which drops the unused zero tail of the
            // buffer.
            string DecryptedData = System.Text.Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);
            return DecryptedData;
        }

        public string EncryptSringForCta(string InputText,int pwdType)
        {
           

            //String to Byte Array Conversion
            string SAKEY = string.Empty ;

            // Only pwdType 1 and 2 assign a passphrase. DecryptStringForCta selects it the same
            // way, so both sides must be given the same pwdType.
            if(pwdType==1)  {
                    SAKEY = "<CTA_KEY_1>";
            }

            if (pwdType == 2)
            {
                SAKEY = "<CTA_KEY_2>";
            }

            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            byte[] PlainText = System.Text.Encoding.Unicode.GetBytes(InputText);
            byte[] Salt = System.Text.Encoding.ASCII.GetBytes(SAKEY.Length.ToString());

            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(SAKEY, Salt);
            //Creates a symmetric encryptor object using predefined Property Values 

            ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(PlainText, 0, PlainText.Length);
            cryptoStream.FlushFinalBlock();
            byte[] CipherBytes = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            string EncryptedData = Convert.ToBase64String(CipherBytes);
            return EncryptedData;
        }

        /// <summary>
        /// Decrypts with the passphrase chosen by pwdType and returns whether the result equals
        /// PwdPlainText exactly, using ordinal, case-sensitive comparison. The decrypted text
        /// itself is never returned.
        /// </summary>
        public bool DecryptStringForCta(string InputText,int pwdType,string PwdPlainText )
        {

            //Get the Key for Salt
            string SAKEY = string.Empty;

            if (pwdType == 1)
            {
                SAKEY = "<CTA_KEY_1>";
            }

            if (pwdType == 2)
            {
                SAKEY = "<CTA_KEY_2>";
            }
            RijndaelManaged RijndaelCipher = new RijndaelManaged();
            byte[] EncryptedData = Convert.FromBase64String(InputText);
            byte[] Salt = System.Text.Encoding.ASCII.GetBytes(SAKEY.Length.ToString());
            PasswordDeriveBytes SecretKey = new PasswordDeriveBytes(SAKEY, Salt);

            ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(SecretKey.GetBytes(32), SecretKey.GetBytes(16));
            MemoryStream memoryStream = new MemoryStream(EncryptedData);
            CryptoStream cryptoStream = new CryptoStream(memoryStream, Decryptor, CryptoStreamMode.Read);
            byte[] PlainText = new byte[EncryptedData.Length];
            int DecryptedCount = cryptoStream.Read(PlainText, 0, PlainText.Length);
            memoryStream.Close();
            cryptoStream.Close();
            string DecryptedData = System.Text.Encoding.Unicode.GetString(PlainText, 0, DecryptedCount);
            if (DecryptedData == PwdPlainText)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        

        /// <summary>
        /// Uses TripleDES with the 16-byte MD5 of cryptoKey as key and an 8-byte IV matching the
        /// 64-bit block. Text passes through ASCII, so characters outside ASCII become '?' and do
        /// not round-trip.
        /// </summary>
        public static class EncryptionHelper
        {
            private const string cryptoKey = "<HELPER_KEY>";
            private static readonly byte[] IV = { 240, 3, 45, 29, 0, 76, 173, 59 };


            public static string Encrypt(string s)
            {
                // Null or empty input returns an empty string without encrypting, and Decrypt maps
                // empty input back to empty.
                if (s == null || s.Length == 0)
                    return string.Empty;

                string result = string.Empty;

                try
                {
                    byte[] buffer = Encoding.ASCII.GetBytes(s);
                    TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    des.Key = MD5.ComputeHash(Encoding.ASCII.GetBytes(EncryptionHelper.cryptoKey));
                    des.IV = EncryptionHelper.IV;

                    // With the default CBC mode and PKCS7 padding, 3 ASCII bytes pad to one 8-byte
                    // block, giving 12 Base64 characters.
                    result = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(buffer, 0, buffer.Length));
                }
                catch
                {
                    throw;
                }

                return result;
            }

            public static string Decrypt(string s)
            {
                if (s == null || s.Length == 0)
                    return string.Empty;

                string result = string.Empty;

                try
                {
                    byte[] buffer = Convert.FromBase64String(s);
                    TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    des.Key = MD5.ComputeHash(Encoding.ASCII.GetBytes(EncryptionHelper.cryptoKey));
                    des.IV = EncryptionHelper.IV;

                    // Needs the same key and IV as Encrypt; the recovered bytes are read back as
                    // ASCII.
                    result = Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(buffer, 0, buffer.Length));
                }
                catch
                {
                    throw;
                }

                return result;
            }
        }



        /// <summary>
        /// Same scheme as EncryptionHelper but with its own passphrase, so text encrypted by one
        /// class cannot be decrypted correctly by the other.
        /// </summary>
        public static class EncryptionForCreditECS
        {
            private const string cryptoKey = "<CREDIT_ECS_KEY>";
            private static readonly byte[] IV = { 240, 3, 45, 29, 0, 76, 173, 59 };


            public static string Encrypt(string s)
            {
                if (s == null || s.Length == 0)
                    return string.Empty;

                string result = string.Empty;

                try
                {
                    byte[] buffer = Encoding.ASCII.GetBytes(s);
                    TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    des.Key = MD5.ComputeHash(Encoding.ASCII.GetBytes(EncryptionForCreditECS.cryptoKey));
                    des.IV = EncryptionForCreditECS.IV;

                    result = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(buffer, 0, buffer.Length));
                }
                catch
                {
                    throw;
                }

                return result;
            }

            public static string Decrypt(string s)
            {
                if (s == null || s.Length == 0)
                    return string.Empty;

                string result = string.Empty;

                try
                {
                    byte[] buffer = Convert.FromBase64String(s);
                    TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                    MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
                    des.Key = MD5.ComputeHash(Encoding.ASCII.GetBytes(EncryptionForCreditECS.cryptoKey));
                    des.IV = EncryptionForCreditECS.IV;

                    result = Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(buffer, 0, buffer.Length));
                }
                catch
                {
                    throw;
                }

                return result;
            }
        }



    }

}
