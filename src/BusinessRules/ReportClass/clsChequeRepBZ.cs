/*
 * Builds a text register of cheques for one date and treasury code, made of up to four sections:
 * cheques printed, delivered, pending and realised. GenerateAllChequeReportRecord builds the
 * column heading once, then loads each section's rows into the shared dtrpt table and calls that
 * section's generator. The realised rows come through the SqlDataReader dtrep instead. Each
 * generator sets SubTitle, starts with PageHeading, breaks the page after 60 rows, and ends with a
 * rule and a page break. The last three sections also print a total. The finished text is stored
 * in ReportText.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsChequeRepBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string subhead1;
        private string m_rptText;
        /// <summary>
        /// ReportColumnHeading builds this text with +=, so calling it twice on one instance would
        /// print the heading twice.
        /// </summary>
        private string m_rptcolhead;
        private string m_rptcolhead1;
        private string m_rptpagehead;
        private string m_grouphead;
        private int VrCount;
        private string dt;
        /// <summary>
        /// Each section overwrites this field with its own title before it calls PageHeading.
        /// </summary>
        public string SubTitle=null;
        DataTable dtrpt;
        SqlDataReader dtrep;
        private StringBuilder strrpttext = new StringBuilder();
        CommonBZ common = new CommonBZ();

        #region Public Property
        public string Title
        {
            set { m_title = value; }
            get { return m_title; }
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
        #endregion

        #region Private methods
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(120, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-5}{2,-10}{3,-24}{4,-7}{5,15}{6,7}{7,-20}{8,5}{9,10}",
                "Date", "Sl.", "Cheque", "To Whom Paid", " Tokenno", "Description", "Amount", "      Dpcode", " ", "Docode");
            m_rptcolhead += string.Format("\r\n\t{0,-8}{1,-5}{2,-10}{3,-24}{4,-7}{5,15}{6,7}", "", "No", " No", "", "", "of Charge", "(Rs)");
             m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(120, '-');
        }
        private void ReportColumnHeading1()
        {
            m_rptcolhead1 += "-".PadLeft(100, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-6}{1,-17}{2,-12}{3,-8}{4,-25}{5,-13}{6,-17}{7,6}",
                "Sl.No ", " TokenNo ", " ChequeNo", "Amount  ", "       To Whom", "Chq-Prt-Dt", "        Dpcode","Docode");
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(100, '-');
        }
        private void pagehead()
        {
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += "\r\n\t";
        }
        /// <summary>
        /// Gives the 120-dash rule used under each section and at each page break, indented by a
        /// tab.
        /// </summary>
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(120, '-');
        }

        /// <summary>
        /// Blank or all-space input returns an empty string. Any other input must be at least 10
        /// characters long or Substring throws. The first two fields swap places: "ab/cd/yyyy"
        /// becomes "cd/ab/yyyy".
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sections are appended in a fixed order: printed, delivered, pending, realised. Each
        /// table-based generator reads dtrpt as it stands at the time of its call, so each load
        /// must come before its generator.
        /// </summary>
        public void GenerateAllChequeReportRecord(string stodate, string TOCode)
        {
            bravoDor.DataAccess.CommonDB objCommonDB = new bravoDor.DataAccess.CommonDB();
            try
            {
                this.ReportColumnHeading();
                strrpttext.Append("\r\n");
                dtrpt = objCommonDB.GetAllChequeprinttokens(stodate, TOCode);
                GenerateReport(stodate);

                dtrpt = objCommonDB.GetAllChequeIssuedtokens(stodate, TOCode);
                GenerateReport1(stodate);

                dtrpt = objCommonDB.GetAllPendingChequeRecords(stodate, TOCode);
                GenerateReport2(stodate);

                // Realised cheques come from a data reader rather than a table. GenerateReport3
                // reads it to the end; the reader is closed once the sections are done.
                dtrep = objCommonDB.GetAllRealisedCheque(stodate,TOCode);
                // An empty reader produces no realised section, in line with the Rows.Count check
                // in the other sections.
                if (dtrep.HasRows)
                {
                    GenerateReport3(stodate);
                }
            }
            catch (Exception e) { throw new ApplicationException(e.Message); }
            finally
            {
                // The reader is closed whether or not a section threw.
                if (dtrep != null)
                {
                    dtrep.Close();
                }
            }
            // This is reached only when no exception was thrown, so a failed run leaves ReportText
            // unchanged.
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// The printed-cheques section has no total line. An empty table adds nothing, not even a
        /// heading.
        /// </summary>
        private void GenerateReport(string dt)
        {
            bool bFlag = true;
            string tcode = "";
            string tocode = "";
            string chno = "";
            string amt = "";
            string dpcode = "";
            string docode = "";

            int loopcount = 0;
            int sno = 0;
            try
            {

                if (dtrpt.Rows.Count > 0)
                {
                    SubTitle = "Register of Cheques Printed on " + dt;
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        // The first row prints the page heading, and loopcount starts at 6 to
                        // count the heading lines.
                        if (bFlag)
                        {
                            bFlag = false;
                            this.PageHeading();
                            loopcount = 6;
                        }

                        // loopcount goes from 6 to 66 after 60 rows, so each page holds 60 rows
                        // before the rule, the page break and a repeated heading.
                        if (loopcount > 65)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            this.pageeject();
                            this.PageHeading();
                            loopcount = 6;
                        }

                        sno = sno + 1;
                        loopcount = loopcount + 1;

                        // Blank token, cheque and payee values print as "0", and blank dpcode and
                        // docode values print as a single space. The amount is passed on as it is.
                        tcode = dr["tokenno"].ToString().Trim().Length == 0 ? "0" : dr["tokenno"].ToString().Trim();
                        chno = dr["chequeno"].ToString().Trim().Length == 0 ? "0" : dr["chequeno"].ToString().Trim();
                        tocode = dr["towhom"].ToString().Trim().Length == 0 ? "0" : dr["towhom"].ToString().Trim();
                        amt = dr["chequeamount"].ToString();
                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? " " : dr["dpcode"].ToString().Trim();
                        docode = dr["docode"].ToString().Trim().Length == 0 ? " " : dr["docode"].ToString().Trim();
                        Disptoken(sno, tcode, chno, tocode, amt, dpcode, docode);
                    }

                    strrpttext.Append(string.Format(Getline()));
                    this.pageeject();
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Needs m_rptcolhead to be built first. The public entry point does this before any
        /// section runs.
        /// </summary>
        private void PageHeading()
        {
            strrpttext.Append(string.Format("\r\n\t{0,50}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,65}", SubTitle));
            strrpttext.Append("\r\n\t");
            strrpttext.Append(m_rptcolhead);
        }

        /// <summary>
        /// A description longer than 25 characters is cut to its first 19 characters. A
        /// 30-character payee prints 19 characters, and one of 25 or fewer prints in full.
        /// </summary>
        private void Disptoken(int sno, string Tnum, string chequeno, string desc, string amount, string dpcode, string docode)
        {
            string mdesc = "";
            if (desc.Length  > 25)
            {
                mdesc = desc.ToString().Substring(0, 19);
            }
            else
            {
                mdesc = desc.ToString();
            }

            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-4}{2,-10}{3,-25}{4,-17}{5,6}{6,7}{7,20}{8,5}{9,13}", "", sno, chequeno, mdesc, Tnum, "", string.Format("{0:##,###}", amount), dpcode," " ,docode));
        }

        private void pageeject()
        {
           strrpttext.Append(clsReportUtil.PageBreak());
        }

        private void PageHeading2()
        {
            string mdate = "Pending Cheques on  : " + dt;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", mdate));
            strrpttext.Append("\r\n\t");
            strrpttext.Append(m_rptcolhead1);
        }

        private void Disptoken1(int sno, string Tnum, string chequeno, string desc, string amount)
        {
            string mdesc = "";
            if (desc.Length  > 25)
            {
                mdesc = desc.ToString().Substring(0, 24);
            }
            else
            {
                mdesc = desc.ToString();
            }
            strrpttext.Append(string.Format("\r\n\t{0,-5}{1,-18}{2,-10}{3,8}{4,-2}{5,-25}{6,13}",
            sno, Tnum, chequeno, string.Format("{0:##,###}", amount), "", mdesc, dt));
        }

        private void GenerateReport1(string dt)
        {
            bool bFlag = true;
            string tcode = "";
            string costcode = "";
            string chno = "";
            string amt = "";
            string dpcode = "";
            string docode = "";

            int loopcount = 0;
            int sno = 0;
            double rpamt = 0;
            try
            {

                if (dtrpt.Rows.Count > 0)
                {
                    SubTitle = "Register of Cheques Delivered on " + dt;
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        if (bFlag)
                        {
                            bFlag = false;
                            this.PageHeading();
                            loopcount = 6;
                        }

                        if (loopcount > 65)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            this.pageeject();
                            this.PageHeading();
                            loopcount = 6;
                        }

                        sno = sno + 1;
                        loopcount = loopcount + 1;

                        tcode = dr["tokenno"].ToString().Trim().Length == 0 ? "0" : dr["tokenno"].ToString().Trim();
                        chno = dr["chequeno"].ToString().Trim().Length == 0 ? "0" : dr["chequeno"].ToString().Trim();
                        costcode = dr["towhom"].ToString().Trim().Length == 0 ? "0" : dr["towhom"].ToString().Trim();
                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? " " : dr["dpcode"].ToString().Trim();
                        docode = dr["docode"].ToString().Trim().Length == 0 ? " " : dr["docode"].ToString().Trim();
                        amt = dr["chequeamount"].ToString();
                        // Each amount must parse as a whole number. "1500" adds 1500, while a
                        // value with a decimal part fails conversion and is rethrown as an
                        // ApplicationException.
                        rpamt = rpamt + Convert.ToInt64(amt);
                        Disptoken(sno, tcode, chno, costcode, amt, dpcode, docode);
                        
                    }
                    
                    strrpttext.Append(string.Format(Getline()));
                    // The delivered total is printed between two rules before the page break, with
                    // the label padded to 50 characters.
                    strrpttext.Append(string.Format("\r\n\t{0,-50}{1,15}", "Total Amount  :", rpamt));
                    strrpttext.Append(string.Format(Getline()));
                    this.pageeject();
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        private void GenerateReport2(string dt)
        {
            bool bFlag = true;
            string tcode = "";
            string costcode = "";
            string chno = "";
            string amt = "";
            string prdate = "";

            int loopcount = 0;
            int sno = 0;
            double rpamt = 0;
            string dpcode="";
            string docode="";
            try
            {

                if (dtrpt.Rows.Count > 0)
                {
                    // Unlike the printed and delivered sections, this subtitle passes the date
                    // through FormateGivenDate.
                    SubTitle = "Register of Cheques Pending on " + FormateGivenDate(dt);
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        if (bFlag)
                        {
                            bFlag = false;
                            this.PageHeading();
                            loopcount = 6;
                        }

                        if (loopcount > 65)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            this.pageeject();
                            this.PageHeading();
                            loopcount = 6;
                        }

                        sno = sno + 1;
                        loopcount = loopcount + 1;

                        tcode = dr["tokenno"].ToString().Trim().Length == 0 ? "0" : dr["tokenno"].ToString().Trim();
                        chno = dr["chequeno"].ToString().Trim().Length == 0 ? "0" : dr["chequeno"].ToString().Trim();
                        costcode = dr["towhom"].ToString().Trim().Length == 0 ? "0" : dr["towhom"].ToString().Trim();
                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? " " : dr["dpcode"].ToString().Trim();
                        docode = dr["docode"].ToString().Trim().Length == 0 ? " " : dr["docode"].ToString().Trim();
                        amt = dr["chequeamount"].ToString();
                        prdate = dr["prtdate"].ToString();
                        // The pending total sums the amounts as whole numbers, in the same way as
                        // the delivered section.
                        rpamt = rpamt + Convert.ToInt64(amt);
                        Disptoken(sno,tcode,chno,costcode,amt, dpcode, docode);
                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-26}{1,15}", "Total Amount  :", rpamt));
                    strrpttext.Append(string.Format(Getline()));
                    this.pageeject();
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Reads dtrep forward to its end. A reader cannot be rewound, so this runs at most once
        /// per reader. It has no empty check of its own and relies on the caller's HasRows test.
        /// </summary>
        private void GenerateReport3(string dt)
        {
            bool bFlag = true;
            string tcode = "";
            string costcode = "";
            string chno = "";
            string amt = "";

            int loopcount = 0;
            int sno = 0;
            double rpamt = 0;
            string dpcode="";
            string docode="";
            try
            {

                    SubTitle = "Register of Cheques Realised on " + FormateGivenDate(dt);
                    // Each Read moves to the next realised cheque. The columns are read by name,
                    // as in the table-based sections.
                    while( dtrep.Read())
                    {
                        if (bFlag)
                        {
                            bFlag = false;
                            this.PageHeading();
                            loopcount = 6;
                        }

                        if (loopcount > 65)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            this.pageeject();
                            this.PageHeading();
                            loopcount = 6;
                        }

                        sno = sno + 1;
                        loopcount = loopcount + 1;

                        tcode = dtrep["tokenno"].ToString().Trim().Length == 0 ? "0" : dtrep["tokenno"].ToString().Trim();
                        chno = dtrep["chequeno"].ToString().Trim().Length == 0 ? "0" : dtrep["chequeno"].ToString().Trim();
                        costcode = dtrep["towhom"].ToString().Trim().Length == 0 ? "0" : dtrep["towhom"].ToString().Trim();
                        dpcode = dtrep["dpcode"].ToString().Trim().Length == 0 ? " " : dtrep["dpcode"].ToString().Trim();
                        docode = dtrep["docode"].ToString().Trim().Length == 0 ? " " : dtrep["docode"].ToString().Trim();
                        amt = dtrep["chequeamount"].ToString();
                        // The realised total must also be built from whole-number amounts. Its
                        // label is padded to 56 characters in the line below.
                        rpamt = rpamt + Convert.ToInt64(amt);
                        Disptoken(sno,tcode,chno,costcode,amt, dpcode, docode);
                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-56}{1,15}", "Total Amount  :", rpamt));
                    strrpttext.Append(string.Format(Getline()));
                    this.pageeject();
                
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        #endregion
    }
}
