/*
 * Produces the counter payment register for one transaction date and TOCode, using the rows from
 * GetCounterPaymentRegister. GenerateCounterPaymentRegister builds the column heading first.
 * GenerateReport then prints an office and year header taken from the first row's TokenNo, one
 * numbered line per row, and a Total block each time the cheque changes and after the last row.
 * The running cheque total lives in the local Amount, which restarts from the row that opens a new
 * cheque.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Builds the counter payment register for one date. Consecutive rows with the same DOCode and
    /// ChequeNo form one cheque, and a Total block is printed when either changes and after the last one.
    /// </summary>
    public class clsCounterPayRegister
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private char spaceChar = ' ';
        private int lineLength = 115;
        private long lineCount;
        private long pageNo;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        private DataTable dtpayreg;
        private StringBuilder strrpttext = new StringBuilder();

        public clsCounterPayRegister()
        {
        }

        public string Title
        {
            set { m_title = value; }
            get { return m_title; }
        }

        public string SubTitle
        {
            set { m_subtitle = value; }
            get { return m_subtitle; }
        }

        public string ReportHead
        {
            set { m_reporthead = value; }
            get { return m_reporthead; }
        }

        public string ReportText
        {
            set { m_rptText = value; }
            get { return m_rptText; }
        }

        /// <summary>
        /// Appends instead of assigning, so it must be built once per instance; GenerateReport
        /// copies it under the office header.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,3}{1,-6}{2,-12}{3,1}{4,-22}{5,-15}{6,-18}{7,2}{8,-17}{9,-25}", "", "S.No", "Cheque No", spaceChar, "Drawing Officier", "Token No", "To Whom", spaceChar, "No.of Voucher", "Amount");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        private string Getline()
        {
            return "\r\n" + "-".PadLeft(lineLength, '-');
        }

        public void GenerateCounterPaymentRegister(string stransdate, string TOCode)
        {
            clsCounterPayRegisterDB objrptDB = new clsCounterPayRegisterDB();

            try
            {
                pageNo++;
                ReportColumnHeading();
                dtpayreg = objrptDB.GetCounterPaymentRegister(stransdate, TOCode);

                GenerateReport(TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string TOCode)
        {
            bool bchk = true;
            bool bchkbill = false;
            bool bchkchk = false;
            string DOCode = "";
            string ChequeNo = "";
            long Amount = 0;
            int VrCount = 0;
            int cnt = 0;
            string chequeno = "";
            string ToWhom = "";
            string TokenNo = "";

            try
            {
                strrpttext.Append("\r\n");
                lineCount = 8;
                // With no rows, ReportText is only the trailing newline, rule and page break added
                // at the end.
                if (dtpayreg.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtpayreg.Rows)
                    {
                        bchkbill = false;
                        bchkchk = false;
                        // DOCode and ChequeNo are seeded from the first row, so that row matches
                        // the current cheque and no empty Total is printed before it.
                        if (bchk == true)
                        {
                            DOCode = dtrow["DOCode"].ToString().Trim();
                            ChequeNo = dtrow["ChequeNo"].ToString().Trim();
                            ToWhom = dtrow["ToWhom"].ToString().Trim();
                            TokenNo = dtrow["TokenNo"].ToString().Trim();

                            strrpttext.Append(m_rptpagehead);
                            // TokenNo must have at least eight characters. Characters 4 to 7 give
                            // the office code passed to GetSubTreasuryName, the first four give
                            // the year, and the detail line later prints everything from position
                            // 8 on.
                            strrpttext.Append(string.Format("\r\n{0,3}Office Name :{1,-27}", spaceChar, (TokenNo.Substring(4, 4) + "-" + clsReportUtil.GetSubTreasuryName(TokenNo.Substring(4, 4)).Trim())));
                            strrpttext.Append(string.Format("\r\n{0,3}Year :{1,-27}", spaceChar, TokenNo.Substring(0, 4)));
                            strrpttext.Append("\r\n");
                            strrpttext.Append(m_rptcolhead);
                            strrpttext.Append("\r\n");
                            bchk = false;
                        }

                        // Rows join a cheque only while they are consecutive, so the data must be
                        // ordered by DOCode and ChequeNo. For D1/C1 100, D1/C1 50, D1/C2 70, the
                        // third row prints Total 150 and starts a new total at 70, which the block
                        // after the loop prints.
                        if (DOCode == dtrow["DOCode"].ToString().Trim() && ChequeNo == dtrow["ChequeNo"].ToString().Trim())
                        {
                            // Convert.ToInt64 on the raw field throws for a null or non-integer
                            // Amount, and the catch rethrows it as an ApplicationException with
                            // only the message.
                            Amount += Convert.ToInt64(dtrow["Amount"]);
                            VrCount++;
                            bchkbill = true;
                        }

                        if (bchkbill == false)
                        {
                            strrpttext.Append(string.Format("\r\n{0,75}{1,-25}", spaceChar, "-".PadLeft(15, '-')));
                            strrpttext.Append(string.Format("\r\n{0,75}{1,10}{2,15}", spaceChar, "Total", Amount.ToString()));
                            strrpttext.Append(string.Format("\r\n{0,75}{1,-25}", spaceChar, "-".PadLeft(15, '-')));

                            // The new cheque's fields replace the old ones only after the previous
                            // Total has been printed, and Amount restarts from this row's amount.
                            ChequeNo = dtrow["ChequeNo"].ToString().Trim();
                            DOCode = dtrow["DOCode"].ToString().Trim();
                            ToWhom = dtrow["ToWhom"].ToString().Trim();
                            TokenNo = dtrow["TokenNo"].ToString().Trim();
                            Amount = 0; 
                            Amount += Convert.ToInt64(dtrow["Amount"]);
                        }

                        if (bchkbill == false)
                        {
                            VrCount++;
                        }
                        // cnt numbers the printed lines across the whole register, not within each
                        // cheque.
                        cnt++;

                        chequeno = cnt.ToString() + ".";
                        // The drawing officer column joins the DOCode with its description from
                        // GetDODescription for this TOCode, so each row makes one lookup.
                        strrpttext.Append(string.Format("\r\n{0,4}{1,-5}{2,-10}{3,1}{4,-25}{5,-15}{6,-18}{7,3}{8,-12}{9,15}",
                            spaceChar, chequeno, dtrow["ChequeNo"].ToString().Trim(), spaceChar,
                            (dtrow["DOCode"].ToString() + "-" +
                                clsReportUtil.GetDODescription(dtrow["DOCode"].ToString(), TOCode)),
                            dtrow["TokenNo"].ToString().Substring(8), dtrow["ToWhom"].ToString(),
                            spaceChar, VrCount, dtrow["Amount"].ToString()));

                        bchkchk = true;
                        VrCount = 0;
                    }
                    // Closes the last cheque, which has no following row to trigger its Total.
                    strrpttext.Append(string.Format("\r\n{0,75}{1,-25}", spaceChar, "-".PadLeft(15, '-')));
                    strrpttext.Append(string.Format("\r\n{0,75}{1,10}{2,15}", spaceChar, "Total", Amount.ToString()));
                    strrpttext.Append(string.Format("\r\n{0,75}{1,-25}", spaceChar, "-".PadLeft(15, '-')));
                }
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString() + "\r\n" + Getline() + clsReportUtil.PageBreak();
        }
    }
}
