/*
 * Builds a plain-text listing of cheques not yet encashed as of a given date.
 * GenerateAllUnEncashedRecords builds the column heading, fetches a DataTable from
 * CommonDB.GetAllUnEncashedChq and, only when rows exist, hands it to GenerateReport3.
 * GenerateReport3 walks the rows with a DataTableReader, repeats the title and heading on each
 * page, formats each row through Disptoken and closes with the summed amount. All output builds up
 * in the strrpttext field and is copied to ReportText at the end; the buffer and heading are not
 * cleared between calls.
 */
namespace bravoDor.BusinessRules.ReportClass
{
    using System.Data;
    using System;
    using System.Text;
    using System.Data.SqlClient;

    public class clsUnEncashChqBZ
    {
        private string m_title;

        private string m_subtitle;
        private string m_reporthead;
        private string subhead1;

        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptcolhead1;
        private string m_rptpagehead;
        private string m_grouphead;
        private int VrCount;
        private string dt;
        /// <summary>
        /// Public field that GenerateReport3 overwrites with the as-on date text before the first
        /// heading prints.
        /// </summary>
        public string SubTitle;
        private DataTable dtrpt;

        private SqlDataReader dtrep;

        private StringBuilder strrpttext = new StringBuilder();

        private CommonBZ common = new CommonBZ();

        public clsUnEncashChqBZ()
        {
        }

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        public string ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }

        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }

        private void ReportColumnHeading()
        {
            // Appends, so each call adds another copy of the rule and heading line to
            // m_rptcolhead1.
            m_rptcolhead1 += "-".PadLeft(100, '-');
            m_rptcolhead1 += String.Format("\r\n\t{0,-6}{1,-17}{2,-12}{3,-8}{4,-25}{5,-13}{6,-17}{7,6}", "Sl.No ", " TokenNo ", " ChequeNo","Amount  ","       To Whom","ChqdeliveryDt","        Dpcode","Docode");
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(100, '-');
        }

        private void pagehead()
        {
            m_rptpagehead += String.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += "\r\n\t";

        }

        private string Getline()
        {

            return "\r\n\t" + "-".PadLeft(100, '-');

        }

        public void GenerateAllUnEncashedRecords(string stodate)
        {
            bravoDor.DataAccess.CommonDB objUn = new bravoDor.DataAccess.CommonDB();
            try
            {
                dt = stodate;
                ReportColumnHeading();
                // The leading newline is written even when no rows come back, so on a fresh
                // instance an empty result gives a ReportText that is just a line break.
                strrpttext.Append("\r\n");
                dtrpt = objUn.GetAllUnEncashedChq(stodate);
                // A null table or zero rows skips the page heading, the total and the page break.
                if (dtrpt != null && dtrpt.Rows.Count > 0)
                {
                    GenerateReport3(stodate);
                }

            }
            catch (Exception et)
            {
                // Wraps failures from the fetch or from GenerateReport3 in an ApplicationException
                // that keeps only the message.
                throw new ApplicationException(et.Message);
            }
            m_rptText = strrpttext.ToString();

        }

        private void PageHeading()
        {
            strrpttext.Append(String.Format("\r\n\t{0,50}", m_title));
            strrpttext.Append(String.Format("\r\n\t{0,65}", SubTitle));
            strrpttext.Append("\r\n\t");
            // ReportColumnHeading fills m_rptcolhead1.
            strrpttext.Append(m_rptcolhead1);

        }

        private void Disptoken(int sno, string Tnum, string chequeno, string desc, string amount, string dpcode, string docode)
        {
            string towhom = "";
            // Descriptions over 25 characters are cut to their first 19, so a 30-character name
            // prints 19 characters, while one of exactly 25 prints whole.
            if (desc.Length > 25)
            {
                towhom = desc.ToString().Substring(0, 19);
            }
            else
            {
                towhom = desc.ToString();
            }
            // Row layout: 7 blank columns, serial number in 4, cheque number in 10, description in
            // 25, token in 17, 6 blanks, amount right-aligned in 7, dpcode right-aligned in 17 and
            // docode right-aligned in 7.
            strrpttext.Append(String.Format("\r\n\t{0,-7}{1,-4}{2,-10}{3,-25}{4,-17}{5,6}{6,7}{7,17}{8,7}", "", sno, chequeno, towhom, Tnum, "", String.Format("{0:##,###}", amount), dpcode, docode));

        }

        private void pageeject()
        {
            strrpttext.Append(clsReportUtil.PageBreak());
        }


        private void GenerateReport3(string dt)
        {
            Boolean first = true;
            string tokenno = "";
            string rbddesc = "";
            string amount = "";
            string chkno = "";
            int lines = 0;
            int sno = 0;
            double TAmt = 0;
            string dpcode = "";
            string docode = "";
            try
            {
                SubTitle = "Pending of Cheques not Realised as on " + dt;
                DataTableReader dtrep = dtrpt.CreateDataReader();
                while (dtrep.Read())
                {
                    // The first row triggers the title and column heading, and lines starts at 6
                    // to count those heading lines.
                    if (first)
                    {
                        first = false;
                        PageHeading();
                        lines = 6;
                    }
                    // Checked before each row, so a page holds 60 rows: after row 60, lines is 66,
                    // and the next row first closes the page with a rule and page break and
                    // repeats the heading.
                    if (lines > 65)
                    {
                        strrpttext.Append(string.Format(Getline()));
                        pageeject();
                        PageHeading();
                        lines = 6;
                    }

                        // sno keeps counting across pages rather than restarting.
                        sno = sno + 1;
                        lines = lines + 1;
                        // A blank token, cheque number or payee becomes "0", and a blank dpcode or
                        // docode becomes a single space so the columns still line up.
                        tokenno = dtrep["tokenno"].ToString().Trim().Length == 0 ? "0" : dtrep["tokenno"].ToString().Trim();
                        chkno = dtrep["chequeno"].ToString().Trim().Length == 0 ? "0" : dtrep["chequeno"].ToString().Trim();
                        rbddesc = dtrep["towhom"].ToString().Trim().Length == 0 ? "0" : dtrep["towhom"].ToString().Trim();
                        dpcode = dtrep["dpcode"].ToString().Trim().Length == 0 ? " " : dtrep["dpcode"].ToString().Trim();
                        docode = dtrep["docode"].ToString().Trim().Length == 0 ? " " : dtrep["docode"].ToString().Trim();
                        // The amount stays as raw text for display; only the total uses its parsed
                        // value.
                        amount = dtrep["chequeamount"].ToString();
                        // An empty or unreadable amount adds nothing to the total.
                        double amtValue;
                        TAmt = TAmt + (double.TryParse(amount, out amtValue) ? amtValue : 0);
                        Disptoken(sno, tokenno, chkno, rbddesc, amount, dpcode, docode);
                }
                strrpttext.Append(String.Format(Getline()));
                // Total line: the label in 26 columns and TAmt right-aligned in 15, using double's
                // default formatting.
                strrpttext.Append(String.Format("\r\n\t{0,-26}{1,15}", "Total Amount  :", TAmt));
                strrpttext.Append(String.Format(Getline()));
                // A page break always follows the total.
                pageeject();

            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
