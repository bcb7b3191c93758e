using System;

namespace bravoDor.SystemFrameworks
{
    /// <summary>
    /// Regular expressions and messages for the validators of the counter entry form.
    /// </summary>
    public class FormValidation
    {
        public FormValidation()
        {
        }

        // the part of the token number the clerk types (up to 7 digits), or the full 15-digit token the form shows once loaded
        public string TokenNoRegx
        {
            get { return @"\d{1,7}|\d{15}"; }
        }

        public string TokenNoRegxMsg
        {
            get { return "Enter the Token Number part in digits (up to 7)"; }
        }

        // bill amount in whole rupees
        public string AmountRegx
        {
            get { return @"\d{1,15}"; }
        }

        public string AmountRegxMsg
        {
            get { return "Enter the Amount in whole rupees (digits only)"; }
        }

        // 15 character DP code, A-Z and 0-9
        public string DPCodRegx
        {
            get { return @"[A-Za-z0-9]{15}"; }
        }

        public string DPCodRegxMsg
        {
            get { return "DP Code should be 15 characters (A-Z, 0-9)"; }
        }
    }
}
