/*
 * Spells a non-negative whole amount in English words using the Indian grouping of crore, lakh,
 * thousand and hundred. amt2Word splits off the crore count and passes both parts to inWords.
 * inWords peels groups off from the largest down and spells each group's count of one or two
 * digits through twoDigits and the ones and tens tables.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace bravoDor.SystemFrameworks
{
    public class Amount2Words
    {
        /// <summary>
        /// The index equals the value, so ones[13] is "Thirteen ". Each word carries its own
        /// trailing space, and index 0 is empty so a zero adds nothing.
        /// </summary>
        string[] ones = { "", "One ", "Two ", "Three ", "Four ", "Five ", "Six ", "Seven ", "Eight ", "Nine ", "Ten ", "Eleven ", "Twelve ", "Thirteen ", "Fourteen ", "Fifteen ", "Sixteen ", "Seventeen ", "Eighteen ", "Nineteen " };
        string[] tens = { " ", "Ten ", "Twenty ", "Thirty ", "Forty ", "Fifty ", "Sixty ", "Seventy ", "Eighty ", "Ninety " };
    
        public Amount2Words()
        {    
        }
        /// <summary>
        /// Example 12345678: 12345678 / 10000000 = 1 gives "One crore ", and the remainder 2345678
        /// gives "Twenty Three Lakh Forty Five Thousand Six Hundred Seventy Eight ". Zero or
        /// negative input returns an empty string.
        /// </summary>
        public string amt2Word(long num)
        {
            string words = "";
            if (num >= 10000000)
            {
                long temp = num / 10000000;
                words = inWords(temp) + "crore ";
                num %= 10000000;
            }
            words += inWords(num);
            return words;
        }
        string inWords(long num)
        {
            string words = "";
            if (num >= 10000000L && num <= 999999999L)
            {
                int temp = (int)num / 10000000;
                words += twoDigits(ref temp);
                words += "Crore ";
                num %= 10000000;
            }
            if (num >= 100000 && num <= 9999999L)
            {
                int temp = (int)num / 100000;
                words += twoDigits(ref temp);
                words += "Lakh ";
                num %= 100000;
            }
            if (num >= 1000 && num <= 99999)
            {
                int temp = (int)num / 1000;
                words += twoDigits(ref temp);
                words += "Thousand ";
                num %= 1000;
            }
            if (num >= 100 && num <= 999)
            {
                words += ones[num / 100];
                words += "Hundred ";
                num %= 100;
            }
            int n = (int)num;
            words += twoDigits(ref n);
            return words;
        }
        /// <summary>
        /// Values 20 to 99 use tens then ones, so 47 gives "Forty Seven ". Setting num to 0 makes
        /// the second test add only the empty ones[0], and values outside 0 to 99 give "".
        /// </summary>
        string twoDigits(ref int num)
        {
            string words = "";
            if (num >= 20 && num <= 99)
            {
                words += tens[num / 10];
                words += ones[num % 10];
                num = 0;
            }
            if (num >= 0 && num <= 19)
            {
                words += ones[num];
                num = 0;
            }
            return words;
        }
    }
}
