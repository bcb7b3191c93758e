using System;
using System.Linq;

namespace bravoDor.SystemFrameworks
{
    /// <summary>
    /// Class containing methods required to perform dp code check digit validation or generation
    /// </summary>
    /// <remarks>
    /// This class based on the web site info found at http://idrbt.ac.in/pdf/dpcode_guide.pdf
    /// </remarks>
    public class CheckDigit
    {

        /// <summary>
        /// default constructor
        /// </summary>
        public CheckDigit() { }

        /// <summary>
        /// validate a check digit
        /// </summary>
        /// <param name="DPCode">a dp code passed in as a string expected to be 15 characters A-Z, 0-9</param>
        /// <param name="nature">character 'P' or 'R' to indicate whether the source originated from Payable or other data.</param>
        /// <returns>bool Return true if the check digit validated, else false is returned.</returns>
        public bool DoCheckDigit(string DPCode, string nature)
        {

            // Every failure is rethrown as a plain System.Exception with the original as
            // InnerException. This covers a null DPCode or nature, a non-digit where a digit is
            // parsed, and a non-letter at index 9 or 10.
            try
            {
                DPCode = DPCode.ToUpper();	// ensure upper case

                // Only a minimum length is enforced; characters after index 14 are ignored.
                if (DPCode.Length < 15)
                    throw new System.Exception("DP Code should be 15 digit length");

                string dpcode = DPCode.Substring(0, 14);// working 14 digit code
                // Indexes 9 and 10 must be letters A-Z. They enter the sums through GetAsciiDigit,
                // not as digits.
                char char_at_9 = System.Convert.ToChar(DPCode.Substring(9, 1)); // = 'P';
                int ascii_digit_9 = GetAsciiDigit(char_at_9);

                char char_at_10 = System.Convert.ToChar(DPCode.Substring(10, 1)); //  = 'F';
                int ascii_digit_10 = GetAsciiDigit(char_at_10);

                // split  into components and reassemble into the new string ready for check digit calculations
                string p1 = dpcode.Substring(0, 4);
                // The pieces reassemble the first 14 characters unchanged. PadLeft(1, '0') on a
                // one-character string adds nothing, so pp1 equals dpcode.
                p1 += dpcode.Substring(4, 2);
                p1 += dpcode.Substring(6, 3);
                p1 += char_at_9.ToString().PadLeft(1, '0');
                p1 += char_at_10.ToString().PadLeft(1, '0');
                p1 += DPCode.Substring(11, 2);
                p1 += DPCode.Substring(13, 1);
                string pp1 = p1;

                // Positions 0, 2, 4, 6, 8 and 12, plus the letter value at 10, are summed and the
                // total is doubled once. Indexes 9 and 10 of pp1 are never parsed, so the letters
                // there do not throw.
                int p1int_0 = System.Convert.ToInt32(pp1.Substring(0, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(2, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(4, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(6, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(8, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(12, 1));
                p1int_0 += ascii_digit_10;
                p1int_0 *= 2;

                // Positions 1, 3, 5, 7, 11 and 13, plus the letter value at 9, are summed without
                // doubling. Example "123456789AB1249": (1+3+5+7+9+2+1)×2 = 56, and 2+4+6+8+1+4+0 =
                // 25. The total is 81, so the check digit is 1.
                int p1int_1 = System.Convert.ToInt32(pp1.Substring(1, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(3, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(5, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(7, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(11, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(13, 1));
                p1int_1 += ascii_digit_9;

                int P1t = p1int_1 + p1int_0;

                int check_digit = P1t % 10; // remainder after what dividing by ten

                char character_content_at_position_16 = System.Convert.ToChar(DPCode.Substring(14, 1));

                // ASCII code require substituting from a list
                int rep_ch_if_ascii;
                string rep_ch_if_ascii_text;

                // Nature P needs a digit last and compares it with the tens complement of the
                // check digit, with 0 staying 0; the example above must end in 9. With P and a
                // letter last, control reaches the final else.
                if (character_content_at_position_16 >= '0' && character_content_at_position_16 <= '9' && nature.ToUpper() == "P")
                {
                    rep_ch_if_ascii = 10 - check_digit;

                    if (rep_ch_if_ascii == 10)
                        rep_ch_if_ascii = 0;

                    rep_ch_if_ascii_text = rep_ch_if_ascii.ToString();

                    if (character_content_at_position_16.ToString() != rep_ch_if_ascii_text)
                        return false;
                    else
                        // ok plain text found and check digit valid
                        return true;
                }
                else if (
                            nature.ToUpper() == "R"
                            &&
                            System.Convert.ToInt32(DPCode.Substring(0, 4)) < 6000
                        )
                {
                    // we doing other data with a make of less than 6XXX
                    int CD = System.Convert.ToInt32(character_content_at_position_16.ToString());

                    if (check_digit == CD)
                        return true;
                    else
                        return false;
                }
                else if (
                            nature.ToUpper() == "R"
                            &&
                            System.Convert.ToInt32(DPCode.Substring(0, 4)) >= 6000
                        )
                {
                    // we doing other data with a make of 6XXX or greater
                    int iRepCh = GetReplaceChar(character_content_at_position_16);

                    if (iRepCh == check_digit)
                        return true;
                    else
                        return false;
                }
                else
                {
                    // A nature other than P or R is rejected here without throwing.
                    return false;
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.Message, e);
            }
        }


        /// <summary>
        /// Same calculation as DoCheckDigit, but it returns the value expected in the last
        /// position. That is the complement digit for P, and for R the check digit, which for makes
        /// from 6000 is the index into A-J. The character already at index 14 must still be a digit
        /// for R below 6000, otherwise this throws. For P, a non-digit there falls through to 0.
        /// </summary>
        public int ReturnCheckDigit(string DPCode, string nature)
        {

            try
            {
                DPCode = DPCode.ToUpper();	// ensure upper case

                if (DPCode.Length < 15)
                    throw new System.Exception("DP Code should be 15 digit length");

                string dpcode = DPCode.Substring(0, 14);// working 14 digit code
                char char_at_9 = System.Convert.ToChar(DPCode.Substring(9, 1)); // = 'P';
                int ascii_digit_9 = GetAsciiDigit(char_at_9);

                char char_at_10 = System.Convert.ToChar(DPCode.Substring(10, 1)); //  = 'F';
                int ascii_digit_10 = GetAsciiDigit(char_at_10);

                // split  into components and reassemble into the new string ready for check digit calculations
                string p1 = dpcode.Substring(0, 4);
                p1 += dpcode.Substring(4, 2);
                p1 += dpcode.Substring(6, 3);
                p1 += char_at_9.ToString().PadLeft(1, '0');
                p1 += char_at_10.ToString().PadLeft(1, '0');
                p1 += DPCode.Substring(11, 2);
                p1 += DPCode.Substring(13, 1);
                string pp1 = p1;

                int p1int_0 = System.Convert.ToInt32(pp1.Substring(0, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(2, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(4, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(6, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(8, 1));
                p1int_0 += System.Convert.ToInt32(pp1.Substring(12, 1));
                p1int_0 += ascii_digit_10;
                p1int_0 *= 2;

                int p1int_1 = System.Convert.ToInt32(pp1.Substring(1, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(3, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(5, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(7, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(11, 1));
                p1int_1 += System.Convert.ToInt32(pp1.Substring(13, 1));
                p1int_1 += ascii_digit_9;

                int P1t = p1int_1 + p1int_0;

                int check_digit = P1t % 10; // remainder after what dividing by ten

                char character_content_at_position_16 = System.Convert.ToChar(DPCode.Substring(14, 1));

                // ASCII code require substituting from a list
                int rep_ch_if_ascii;
                string rep_ch_if_ascii_text;

                if (character_content_at_position_16 >= '0' && character_content_at_position_16 <= '9' && nature.ToUpper() == "P")
                {
                    rep_ch_if_ascii = 10 - check_digit;

                    if (rep_ch_if_ascii == 10)
                        rep_ch_if_ascii = 0;

                    rep_ch_if_ascii_text = rep_ch_if_ascii.ToString();

                    if (character_content_at_position_16.ToString() != rep_ch_if_ascii_text)
                        return System.Convert.ToInt32(rep_ch_if_ascii_text);
                    else
                        // ok plain text found and check digit valid
                        return rep_ch_if_ascii;
                }
                else if (
                            nature.ToUpper() == "R"
                            &&
                            System.Convert.ToInt32(DPCode.Substring(0, 4)) < 6000
                        )
                {
                    // we doing other data with a make of less than 6XXX
                    int CD = System.Convert.ToInt32(character_content_at_position_16.ToString());

                    if (check_digit == CD)
                        return CD;
                    else
                        return check_digit;
                }
                else if (
                            nature.ToUpper() == "R"
                            &&
                            System.Convert.ToInt32(DPCode.Substring(0, 4)) >= 6000
                        )
                {
                    // we doing other data with a make of 6XXX or greater
                    int iRepCh = GetReplaceChar(character_content_at_position_16);

                    if (iRepCh == check_digit)
                        return check_digit;
                    else
                        return check_digit;
                }
                else
                {
                    // 0 is also a legitimate check value, so a caller cannot tell this case apart
                    // by the result.
                    return 0;
                }
            }
            catch (System.Exception e)
            {
                throw new System.Exception(e.Message, e);
            }
        }

        /// <summary>
        /// do letter - number coversion
        /// </summary>
        /// <param name="character">the character to be converted</param>
        /// <returns>ascii digit</returns>
        private int GetAsciiDigit(char character)
        {

            // Letters map cyclically to 0-9: A-J give 0-9, K-T give 0-9 and U-Z give 0-5. The
            // numbers 65, 75 and 85 are the character codes of A, K and U.
            if (character >= 'A' && character < 'K')
            {
                return (character - 65);
            }
            if (character >= 'K' && character < 'U')
            {
                return (character - 75);
            }
            if (character >= 'U' && character <= 'Z')
            {
                return (character - 85);
            }

            // Callers upper-case the input first, so lower-case letters never reach here.
            throw new System.Exception("Numeric or Other characters found where only A-Z expected");

        }


        /// <summary>
        /// map the 15th character to a list of ascii controlled char for validation reasons
        /// </summary>
        /// <param name="charAt15">the 15 character from a dp code effective text</param>
        /// <returns>character to compare to check digit</returns>
        private int GetReplaceChar(char charAt15)
        {
            // A-J map to 0-9, matching the letter rule used for makes from 6000.
            switch (charAt15)
            {
                case ('A'):
                    return 0;

                case ('B'):
                    return 1;

                case ('C'):
                    return 2;

                case ('D'):
                    return 3;

                case ('E'):
                    return 4;

                case ('F'):
                    return 5;

                case ('G'):
                    return 6;

                case ('H'):
                    return 7;

                case ('I'):
                    return 8;

                case ('J'):
                    return 9;

                default:
                    return -1; // fall out condition
            }
        }

   }
}
