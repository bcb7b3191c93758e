// A small stand-in for the MSCaptcha library: only the CaptchaControl members the application calls.
// Each render makes a new random 5-character code (A-Z, 0-9), keeps it in the session and shows it
// as plain text: <span id="<ClientID>" class="captcha">CODE</span>. ValidateCaptcha checks the typed
// text against the kept code and then forgets it.
using System;
using System.Security.Cryptography;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MSCaptcha
{
    public class CaptchaControl : WebControl
    {
        private const string Chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
        private static readonly RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();

        private string errorInputTooFast = "Image text was typed too quickly.";
        private string errorInputTooSlow = "Image text was typed too slowly.";
        private string customValidatorErrorMessage = string.Empty;
        private bool userValidated;

        public string ErrorInputTooFast
        {
            get { return errorInputTooFast; }
            set { errorInputTooFast = value; }
        }

        public string ErrorInputTooSlow
        {
            get { return errorInputTooSlow; }
            set { errorInputTooSlow = value; }
        }

        public string CustomValidatorErrorMessage
        {
            get { return customValidatorErrorMessage; }
        }

        public bool UserValidated
        {
            get { return userValidated; }
        }

        private string SessionKey
        {
            get { return "MSCaptcha:" + UniqueID; }
        }

        /// <summary>
        /// Unlike MSCaptcha, which also rejects input typed faster or slower than its time limits,
        /// this stub checks only the text, so ErrorInputTooFast and ErrorInputTooSlow are never
        /// used.
        /// </summary>
        public void ValidateCaptcha(string userInput)
        {
            string code = Context.Session[SessionKey] as string;
            Context.Session.Remove(SessionKey);
            if (code == null)
            {
                userValidated = false;
                customValidatorErrorMessage = "The code has timed out. Please type the new code.";
            }
            else if (string.Equals(code, (userInput ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase))
            {
                userValidated = true;
                customValidatorErrorMessage = string.Empty;
            }
            else
            {
                userValidated = false;
                customValidatorErrorMessage = "The code you typed does not match the code shown.";
            }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            byte[] bytes = new byte[5];
            rng.GetBytes(bytes);
            char[] code = new char[5];
            for (int i = 0; i < code.Length; i++)
            {
                code[i] = Chars[bytes[i] % Chars.Length];
            }
            Context.Session[SessionKey] = new string(code);
            writer.Write("<span id=\"" + ClientID + "\" class=\"captcha\">" + new string(code) + "</span>");
        }
    }
}
