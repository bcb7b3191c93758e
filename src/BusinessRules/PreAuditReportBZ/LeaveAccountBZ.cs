#region
/*---This Form Holds the Business logic for the Leave Account Report ---*/
#endregion
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
//Importing the link to Data Access Layer
using bravoDor.DataAccess.PreAuditReportDB;


namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    /// <summary>
    /// Builds a plain-text leave account for one employee: a heading, the date and personal
    /// details, then five leave sections, each listing granted periods and the balance still in
    /// credit. The text goes into a shared StringBuilder and is copied to ReportText only when the
    /// employee's type code is recognised. The builder is never cleared, so a second generate call
    /// on one instance appends another report after the first.
    /// </summary>
    public class LeaveAccountBZ
    {
        private String m_title;
       private String m_subtitle;
       private String m_reporthead;
       private String m_rptText;
       /// <summary>
       /// Width used by Getline. The section rules below use the literal 110 directly, so changing
       /// this field alone does not change them.
       /// </summary>
       private int lineLength = 110;
       /// <summary>
       /// Shared output buffer. Every writer method appends to it in call order, and ReportText
       /// sees it only when GenerateReport copies it.
       /// </summary>
       StringBuilder strrpttext = new StringBuilder();
       protected LeaveAccountDB _objReports;

       public LeaveAccountBZ() 
        {

       }

        public String Title
        {
            set { m_title = value; }
            get { return m_title; }
        }

        public String SubTitle
        {
            set { m_subtitle = value; }
            get { return m_subtitle; }
        }

        public String ReportHead
        {
            set { m_reporthead = value; }
            get { return m_reporthead; }
        }

        public String ReportText
        {
            set { m_rptText = value; }
            get { return m_rptText; }
        }

        /// <summary>
        /// Padding "-" with '-' to lineLength gives exactly lineLength dashes, so this returns a
        /// line break, a tab and 110 dashes.
        /// </summary>
        private String Getline()
        {
            return "\r\n\t"
                + "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// This heading has no page number. The title and subtitle are left-aligned in 70 and 65
        /// characters.
        /// </summary>
        private void NewPageHead()
        {
            this.strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            this.strrpttext.Append(string.Format("\r\n\t{0,-65}", m_subtitle));
            this.strrpttext.Append("\r\n");
        }

        /// <summary>
        /// Appends two office lines from row 0 of the office table, right-aligned in 80 and 65
        /// characters. An empty table throws when row 0 is read.
        /// </summary>
        public void GetOffice()
        {
            DataTable dtblOfc = new DataTable();
            _objReports = new LeaveAccountDB();
            dtblOfc = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dtblOfc.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,65}", dtblOfc.Rows[0][1].ToString()));
        }

        /// <summary>
        /// Only delegates to GenerateReport. The rethrown ApplicationException carries the message
        /// text but no InnerException, so the original exception type and stack trace are not
        /// passed on.
        /// </summary>
        public void GenerateLeave(string m_idno, string m_idsuffix)
        {
            try
            {
                this.GenerateReport(m_idno, m_idsuffix);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Reads the personal-details row and chooses the layout from its column 5: "A" goes to
        /// GetAIDetails and "S" to GetSSDetails. Columns 0 to 4 print as id, suffix, name, service
        /// start and retirement date. Any other code, including an empty cell, appends only the
        /// heading and date and leaves ReportText unchanged. An empty result table throws when row
        /// 0 is read.
        /// </summary>
        public void GenerateReport(string m_idno, string m_idsuffix)
        {
            try
            {
                DataTable dtblPersDet = new DataTable();
                _objReports = new LeaveAccountDB();
                dtblPersDet = _objReports.GetPersonalDetails(m_idno, m_idsuffix);
                NewPageHead();
                // DateTime.Today.ToString() includes a midnight time part in the current culture's
                // format.
                strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}","Date:",DateTime.Today.ToString()));
                 if (dtblPersDet.Rows[0][5].ToString() == "A")
                 {
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}", "EmpId", dtblPersDet.Rows[0][0].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}", "Suffix", dtblPersDet.Rows[0][1].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}", "Name", dtblPersDet.Rows[0][2].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-40}{1,-30}", "Date Of Commencement Of Service", dtblPersDet.Rows[0][3].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-40}{1,-30}", "Date Of Retirement", dtblPersDet.Rows[0][4].ToString()));
                    // The detail method appends its five sections to the same builder before the
                    // text is copied, so the call must come before the assignment below.
                    this.GetAIDetails(m_idno, m_idsuffix);
                    m_rptText = strrpttext.ToString();
                }
                else if (dtblPersDet.Rows[0][5].ToString() == "S")
                {
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}", "EmpId", dtblPersDet.Rows[0][0].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}", "Suffix", dtblPersDet.Rows[0][1].ToString()));
                    // Apart from the detail method called below, the only difference from the "A"
                    // branch is the 15-character label width for Name.
                    strrpttext.Append(string.Format("\r\n\t{0,-15}{1,-30}", "Name", dtblPersDet.Rows[0][2].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-40}{1,-30}", "Date Of Commencement Of Service", dtblPersDet.Rows[0][3].ToString()));
                    strrpttext.Append(string.Format("\r\n\t{0,-40}{1,-30}", "Date Of Retirement", dtblPersDet.Rows[0][4].ToString()));
                    this.GetSSDetails(m_idno, m_idsuffix);
                    m_rptText = strrpttext.ToString();
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Writes the five leave sections in a fixed order: earned, half pay, medical, private
        /// affairs and extraordinary. All six tables are loaded first, including a new copy of the
        /// personal details. Columns 6, 9, 8, 7 and 10 of that row 0 give the credit balance of
        /// each section in turn. Any exception from a query, a missing row or a missing column
        /// comes back with only its message.
        /// </summary>
        public void GetAIDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                #region

                DataTable dtblPers = new DataTable();
                DataTable dtblEarnLeave = new DataTable();
                DataTable dtblMedLeave = new DataTable();
                DataTable dtblPrivLeave = new DataTable();
                DataTable dtblHalfPayLeave = new DataTable();
                DataTable dtblExtraLeave = new DataTable();
                _objReports = new LeaveAccountDB();
                dtblPers = _objReports.GetPersonalDetails(m_idno, m_idsuffix);
                dtblEarnLeave = _objReports.GetEarnedLeave(m_idno, m_idsuffix);
                dtblMedLeave = _objReports.GetMedicalLeave(m_idno, m_idsuffix);
                dtblPrivLeave = _objReports.GetPrivateLeave(m_idno, m_idsuffix);
                dtblHalfPayLeave = _objReports.GetHalfPayLeave(m_idno, m_idsuffix);
                dtblExtraLeave = _objReports.GetExtraordinaryLeave(m_idno, m_idsuffix);
                
                //EarnedLeave
                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", " E A R N E D   L E A V E "));
                // This rule has no leading tab, so it starts at the left margin, while the
                // tab-prefixed rules start one tab stop in.
                strrpttext.Append("\r\n" + "_".PadLeft(110, '_'));
                // Column header shared by every section. The pipe is right-aligned in 8, which
                // gives seven spaces then the pipe. Then come fields of 15, 15, 15 and 20
                // characters, each followed by a pipe in 2, and Remarks padded to 110. Each line
                // is therefore 191 characters wide, longer than the 110-character rules.
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        ,"|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                // Each leave row reads GrantedFrom, GrantedTo, AdmissibleDays and Remarks by name,
                // but the order date by position 2. A table missing any of the named columns
                // throws an ArgumentException, and database nulls format as empty cells. An empty
                // table prints no rows, so the column header is followed directly by the credit
                // line.
                foreach (DataRow dr in dtblEarnLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                
                // Credit line: the label is right-aligned in 53 characters, so it ends 61
                // characters in after the 8-character pipe cell. The balance is left-aligned in
                // 20, and two empty fields add 112 spaces before a closing pipe in 2. Earned leave
                // takes its balance from column 6.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                       , "|", "Leave Available in Credit", dtblPers.Rows[0][6].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
               
                //HalfPayLeave
                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", " H A L F  P A Y  L E A V E "));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblHalfPayLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Half pay leave balance comes from personal-details column 9.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][9].ToString(), "", "", "|"));
                strrpttext.Append("\r\n" + "_".PadLeft(110, '_'));
                
                //MedicalLeave
                strrpttext.Append(string.Format("\r\n\n\n\n\n\t{0,50}", " U N E A R N E D   L E A V E "));
                // The medical sub-heading is right-aligned in 75 characters here but in 50 in
                // GetSSDetails. The medical and private sections print their column header with no
                // rule above it.
                strrpttext.Append(string.Format("\r\n\t{0,75}", "ON MEDICAL CERTIFICATE"));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblMedLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Medical leave balance comes from column 8.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][8].ToString(), "", "", "|"));
                strrpttext.Append("\r\n" + "_".PadLeft(110, '_'));
                
                //PrivateLeave
                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", "LEAVE ON PRIVATE AFFAIRS"));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblPrivLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Private affairs leave balance comes from column 7.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][7].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                
                //ExtraOrdinary
                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", " E X T R A O R D I N A R Y   L E A V E "));
                strrpttext.Append("\r\n" + "_".PadLeft(110, '_'));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                       , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblExtraLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Extraordinary leave balance comes from column 10, the last balance column read.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][10].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                #endregion
                }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Uses the same queries, the same five sections in the same order and the same balance
        /// columns as GetAIDetails. The two differ only in the number of blank lines before some
        /// headings, the leading tab on some rules, and the 50-character width of the medical
        /// sub-heading. A change to the data mapping or the column layout has to be made in both
        /// methods.
        /// </summary>
        public void GetSSDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                #region
                DataTable dtblPers = new DataTable();
                DataTable dtblEarnLeave = new DataTable();
                DataTable dtblMedLeave = new DataTable();
                DataTable dtblPrivLeave = new DataTable();
                DataTable dtblHalfPayLeave = new DataTable();
                DataTable dtblExtraLeave = new DataTable();
                _objReports = new LeaveAccountDB();
                // The personal details are read again here, after GenerateReport has already read
                // them. Row 0 must still exist, or the credit lines throw partway through the
                // output.
                dtblPers = _objReports.GetPersonalDetails(m_idno, m_idsuffix);
                dtblEarnLeave = _objReports.GetEarnedLeave(m_idno, m_idsuffix);
                dtblMedLeave = _objReports.GetMedicalLeave(m_idno, m_idsuffix);
                dtblPrivLeave = _objReports.GetPrivateLeave(m_idno, m_idsuffix);
                dtblHalfPayLeave = _objReports.GetHalfPayLeave(m_idno, m_idsuffix);
                dtblExtraLeave = _objReports.GetExtraordinaryLeave(m_idno, m_idsuffix);
                
                // Starts with four line feeds, one more than the earned heading in GetAIDetails.
                strrpttext.Append(string.Format("\r\n\n\n\n\t{0,50}", " E A R N E D   L E A V E "));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblEarnLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // The earned leave balance again comes from column 6. The label and widths match
                // the other credit lines, so the closing pipe lands 195 characters in.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                       , "|", "Leave Available in Credit", dtblPers.Rows[0][6].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
               

                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", " H A L F  P A Y  L E A V E "));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblHalfPayLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][9].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                
                // The medical heading here has four line feeds before it, where GetAIDetails has
                // five.
                strrpttext.Append(string.Format("\r\n\n\n\n\t{0,50}", " U N E A R N E D   L E A V E "));
                strrpttext.Append(string.Format("\r\n\t{0,50}", "ON MEDICAL CERTIFICATE"));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblMedLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Medical balance from column 8, half pay from column 9 above, and private affairs
                // from column 7 below: the same mapping as GetAIDetails.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][8].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));

                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", "LEAVE ON PRIVATE AFFAIRS"));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblPrivLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][7].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                
                strrpttext.Append(string.Format("\r\n\n\n\t{0,50}", " E X T R A O R D I N A R Y   L E A V E "));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", "GrantedFrom", "|", "GrantedTo", "|", "OrderDate", "|", "AdmissibleDays", "|", "Remarks"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                foreach (DataRow dr in dtblExtraLeave.Rows)
                {
                    strrpttext.Append(string.Format("\r\n{0,8}{1,-15}{2,2}{3,-15}{4,2}{5,-15}{6,2}{7,-20}{8,2}{9,-110}"
                        , "|", dr["GrantedFrom"], "|", dr["GrantedTo"], "|", dr[2], "|", dr["AdmissibleDays"], "|", dr["Remarks"]));
                }
                // Extraordinary leave balance from column 10. An exception here leaves the earlier
                // sections in the builder, and ReportText is not updated.
                strrpttext.Append(string.Format("\r\n\n{0,8}{1,53}{2,-20}{3,2}{4,-110}{5,2}"
                        , "|", "Leave Available in credit", dtblPers.Rows[0][10].ToString(), "", "", "|"));
                strrpttext.Append("\r\n\t" + "_".PadLeft(110, '_'));
                #endregion
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
