/*
 * Builds a 132-column, tab-indented text list for a given sub account, date range and office code
 * from rows returned by clsBListDB. GenerateBListReport first calls the data layer's allocation
 * step and loads the rows. GenerateReport then prints one line per row, starting a new page with a
 * heading at the first row, whenever 60 lines are exceeded, and at every change of mhcode. The
 * Get…Total helpers only build their blocks into fields and bump lineCount, leaving the caller to
 * decide where to append them; the caller finally appends the last sub-treasury total (when
 * PAODTOFlag is true), the mhcode total and the grand total.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using bravoDor.DataAccess.ReportClass;
using bravoDor.SystemFrameworks;
using System.Text;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsBlistBZ
    {
        #region Private Variables

        string m_title;
        string m_subtitle;
        string m_reporthead;
        /// <summary>
        /// Starts at 0 and is incremented before a heading is drawn, so the first page is numbered
        /// 1 and the pageNo != 1 test skips a page break before it.
        /// </summary>
        long pageNo = 0;
        string m_rptText;
        string m_rptcolhead;
        /// <summary>
        /// Text blocks built by GetGrandTotal, GetSTOTotal and GetMHTotal; each is rebuilt on every
        /// call and appended by the caller.
        /// </summary>
        string m_rptcolgramt;
        string m_rptcolstamt;
        string m_rptcolmhamt;
        DataTable dtblist;

        /// <summary>
        /// mhcode of the previous row; it is null before the first row, which suppresses the
        /// group-change checks.
        /// </summary>
        string tempmhcode ;
        string tempstocode;
        string fromdate1;
        string todate1;
        string msano;
        long stamt;
        long mhamt;
        long grandamt;
        string stoname;
        /// <summary>
        /// Count of all rows printed; GetGrandTotal prints it as the overall voucher count.
        /// </summary>
        long slno  ;
        /// <summary>
        /// Rows since the last MH total; GetMHTotal prints and clears it.
        /// </summary>
        long cnt  ;
        char spaceChar = ' ';
        long lineCount = 61;
        int lineLength = 132;
        StringBuilder strrpttext = new StringBuilder();
        #endregion

        #region Public Variables

        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        public string SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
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

        #endregion

        /// <summary>
        /// The result is kept in ReportText; errors are rethrown as ApplicationException with only
        /// the original message.
        /// </summary>
        public void GenerateBListReport(string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            clsBListDB objBList = new clsBListDB();
            try
            {
                objBList.AllocateVnoBListG(sacno,fromdate, todate, TOCode);
                dtblist = objBList.GetBListDataforGazOff(sacno,fromdate, todate, TOCode);
                GenerateReport(TOCode);
                if (clsReportUtil.PAODTOFlag(TOCode))
                {
                    GetSTOTotal();
                    strrpttext.Append(m_rptcolstamt);
                }
                // The loop only closes groups on a change, so the last mhcode group and the grand
                // total are closed here.
                GetMHTotal();
                strrpttext.Append(m_rptcolmhamt);
                // GetGrandTotal writes its voucher-count line straight into the builder, so that
                // line appears before the Grand Total block appended next.
                GetGrandTotal();
                strrpttext.Append(m_rptcolgramt);

                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
                
            }
            catch
               (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }
        void GenerateReport(string TOCode)
        {
            try
            {
                foreach (System.Data.DataRow dr in dtblist.Rows)
                {
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                        pageNo++;
                        if (pageNo != 1)
                        {
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }

                        // The heading takes its code from the dpc1 column, while groups are split
                        // on mhcode.
                        ReportColumnHeading(dr["dpc1"].ToString(),TOCode);
                        strrpttext.Append(m_rptcolhead);
                                                    
                    }
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                            // Exact, case-sensitive comparisons against the previous row's STOCode
                            // and mhcode.
                            if (dr["STOCode"].ToString() != tempstocode || dr["mhcode"].ToString() != tempmhcode)
                            {
                                GetSTOTotal();
                                strrpttext.Append(m_rptcolstamt);
                                stamt = 0;
                            }
                        }
                        // A new mhcode always forces a new page after the MH total, whatever
                        // lineCount is. The count is set to 0, GetMHTotal adds 5 and the heading
                        // adds 13, so the new page starts at 18.
                        if (dr["mhcode"].ToString() != tempmhcode)
                        {
                            lineCount = 0;
                            pageNo++;
                            GetMHTotal();
                            strrpttext.Append(m_rptcolmhamt);
                            mhamt = 0;
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading(dr["dpc1"].ToString(), TOCode);
                            strrpttext.Append(m_rptcolhead);
                        }
                    }
                    // Detail row: date, token and voucher numbers, the drawing officer description
                    // looked up from DOCode and characters 5 to 8 of TokenNo, the amount, and the
                    // sub-treasury name (blank unless PAODTOFlag set it). A TokenNo shorter than 8
                    // characters makes Substring throw, which ends the report with an
                    // ApplicationException.
                    strrpttext.Append(string.Format("\r\n\t{0,2}{1,-20}{2,-15}{3,18}{4,4}{5,-41}{6,10}{7,22}", "", dr["Date1"].ToString(), dr["TokenNo"].ToString(), dr["voucherno"].ToString(), "", clsReportUtil.GetDODescription(dr["DOCode"].ToString(), dr["TokenNo"].ToString().Substring(4, 4)), string.Format("{0:####}", Convert.ToInt32(dr["amt"].ToString())), stoname));
                    tempstocode = dr["STOCode"].ToString();
                    tempmhcode = dr["mhcode"].ToString();
                    stamt = Convert.ToInt32(dr["amt"].ToString()) + stamt;
                    grandamt = Convert.ToInt32(dr["amt"].ToString()) + grandamt;
                    mhamt = Convert.ToInt32(dr["amt"].ToString()) + mhamt;
                    lineCount = lineCount + 1;
                    slno = slno + 1;
                    cnt = cnt + 1;
                   
                }

            }
            catch
                (Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }

        }

        /// <summary>
        /// Appends the title and subtitle directly but builds the rest into m_rptcolhead, so
        /// callers must append that field right after calling it. It adds 13 to lineCount and needs
        /// an mhcode of at least 4 characters and dates of at least 10.
        /// </summary>
        void ReportColumnHeading(string mhcode,string TOCode)
        {
            strrpttext.Append("\r\n");
            strrpttext.Append(string.Format("\r\n\t{0,-70}{1,20}{2,5}", m_title, "Page No.", pageNo));
            strrpttext.Append(string.Format("\r\n\t{0,60}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n\tDistrict: " + clsReportUtil.GetOfficeName(TOCode);
            // Swaps the first two date fields, so an input shaped AA/BB/CCCC prints as BB/AA/CCCC.
            // "From:".PadLeft(1) leaves "From:" unchanged.
            m_rptcolhead = m_rptcolhead +"\r\n\t" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead = m_rptcolhead +"\r\n\tSub. Account No.:" + msano.PadRight(45, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode) + "\n";
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,5}{1,-20}{2,-15}{3,10}{4,-25}{5,-31}{6,-10}{7,-4}{8,-30}", "", "Date", "Token No", " ", "Vr.No", "Drawing Officer","Amount", "", "Sub Treasury");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 13;

        }

        /// <summary>
        /// Builds the sub-treasury total block and counts 3 lines; resetting stamt is left to the
        /// caller.
        /// </summary>
        void GetSTOTotal()
        {
            m_rptcolstamt = "\r\n\t";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');
            m_rptcolstamt += string.Format("\r\n\t{0,20}{1,90}", "Sub Treasury Total", string.Format("{0:####}", stamt));
            m_rptcolstamt += "\r\n\t";
            m_rptcolstamt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }
        /// <summary>
        /// Builds the MH total and voucher-count block, counts 5 lines and clears cnt, so it is
        /// called once per group.
        /// </summary>
        void GetMHTotal()
        {
            m_rptcolmhamt = "\r\n\t";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            m_rptcolmhamt += string.Format("\r\n\t{0,20}{1,90}", "MH  Total", string.Format("{0:####}", mhamt));
            m_rptcolmhamt += "\r\n\t";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            m_rptcolmhamt += string.Format("\r\n\t{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt);
            m_rptcolmhamt += "\r\n\t";
            m_rptcolmhamt += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 5;
            cnt = 0;
        }
        void GetGrandTotal()
        {
            m_rptcolgramt = "\r\n\t";
            m_rptcolgramt += "-".PadLeft(lineLength, '-');
            m_rptcolgramt += string.Format("\r\n\t{0,20}{1,90}", "Grand Total", string.Format("{0:####}", grandamt));
            m_rptcolgramt += "\r\n\t";
            m_rptcolgramt += "-".PadLeft(lineLength, '-');
            // slno++ prints the total row count and then increments it.
            strrpttext.Append(string.Format("\r\n\t{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", slno++));
            lineCount = lineCount + 4;
        }
    }
}
