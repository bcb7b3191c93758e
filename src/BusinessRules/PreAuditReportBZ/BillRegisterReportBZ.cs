/*
 * Builds a fixed-width plain-text bill register in one StringBuilder that is only ever appended
 * to, then copies that text into ReportText. A caller sets Title and SubTitle and may call
 * GetOffice first to put the office lines on top. It then calls GenerateBillRegister or
 * GenerateUnitRegister, whose flag picks both the clsFillDropDownList query that fills dtrptCR and
 * the layout method that prints it. Each layout method opens a page header on the first row and
 * again after every 59 rows, and GenerateReport and GenerateReportUnit finish with
 * DispCountOfRecords, which queries four counts and prints the balance. Neither the builder nor
 * the column-heading string is ever reset, so one instance yields one report.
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
using System.Text;
using bravoDor.DataAccess.PreAuditReportDB;
using bravoDor.DataAccess.PreAuditDB;
namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    /// <summary>
    /// Holds one report in progress, so GetOffice and a generate call must run on the same instance
    /// for the office lines to appear above the rows.
    /// </summary>
    public class BillRegisterReportBZ
    {
        # region PROPERTY DCLARAIONS

        /// <summary>
        /// NewPageHead writes Title and SubTitle at the top of every page.
        /// </summary>
        private string m_title, m_subtitle, m_reporthead;
        public string Title { get { return m_title; } set { m_title = value; } }
        public string SubTitle { get { return m_subtitle; } set { m_subtitle = value; } }
        public string ReportHead { get { return m_reporthead; } set { m_reporthead = value; } }

        /// <summary>
        /// lineCount counts data rows on the current page, not physical text lines: NewPageHead
        /// sets it to 1, each row adds 1, and reaching 60 ends the page. pageNo starts at 0 and is
        /// raised before printing, so the first page is numbered 1.
        /// </summary>
        private long lineCount, pageNo;
        /// <summary>
        /// m_rptcolhead caches the column-heading block from one of the ReportColumnHeading methods
        /// and is appended after each page header; m_rptText receives the finished text.
        /// </summary>
        private string m_rptText, m_rptcolhead;
        /// <summary>
        /// Set only at the end of a generate call; before that it holds null or an earlier result.
        /// </summary>
        public string ReportText { get { return m_rptText; } set { m_rptText = value; } }
       /// <summary>
       /// Width of every horizontal rule: "-".PadLeft(160, '-') pads the one-dash string out to 160
       /// dashes. The column layouts themselves are narrower, at 112, 84 and 122 characters.
       /// </summary>
       private int lineLength = 160;
        /// <summary>
        /// Shared output buffer; every writing method here appends to it and none clears it.
        /// </summary>
        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        /// <summary>
        /// Rows of the chosen register, filled by the entry points and read by the layout methods
        /// and DispAllRecords.
        /// </summary>
        private DataTable dtrptCR;
        private DataTable dtrptBAS;
        # endregion PROPERTY DCLARAIONS

        /// <summary>
        /// Created by GetOffice only to read the office header table.
        /// </summary>
        protected LastPayCertificateDB _objReports;
        /// <summary>
        /// Set by GenerateBillRegister or GenerateUnitRegister. DispCountOfRecords calls through
        /// it, so that method works only after one of those has run.
        /// </summary>
        clsFillDropDownList _objcommon;
        # region Overall methods

        #region GetLine
        /// <summary>
        /// Returns a newline, a tab and a 160-dash rule; the layout methods build their rules
        /// inline, without the tab.
        /// </summary>
        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        #endregion 

        #region NewPage Head
        private void NewPageHead()
        {


            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-50}", m_subtitle));
            // The page number follows a bare carriage return rather than \r\n, so no new line is
            // started for it.
            strrpttext.Append(string.Format("\r\t{0,20}", "Page No  :" + pageNo));
            strrpttext.Append("\r\n");
            // Resetting to 1 counts the header as the page's first unit, which is why a page holds
            // 59 data rows before lineCount reaches 60.
            lineCount = 1;
        }
        #endregion

        #region rpt_column_heading_function
        private void ReportColumnHeading()
        {
            // Appends with +=, so each call adds another heading block to whatever m_rptcolhead
            // already holds.
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // The left-aligned widths 20, 10, 20, 18, 18, 16 and 10 match the row format in
            // GenerateReport, 112 characters in all. Longer values are not cut off and push the
            // later columns right.
            m_rptcolhead +=  string.Format("\r\n{0,-20}{1,-10}{2,-20}{3,-18}{4,-18}{5,-16}{6,-10}",
                            "TokenNO", "DDO", "BillType", "PresentedDate", "PassedDate", "Amount", "ECS"); 
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
        private void ReportColumnHeadingBAS()
        {
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Six columns for GenerateReportBAS, with no PassedDate column; the widths total 84.
            m_rptcolhead += string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-16}",
                            "TokenNO", "DDO", "BillType", "PresentedDate", "Amount", "ECS");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            
        }
        private void ReportColumnHeadingUnit()
        {
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Nine columns for GenerateReportUnit, adding BAS and Unit at the end; the widths
            // total 122.
            m_rptcolhead += string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,-10}",
                            "TokenNO", "DDO", "BillType", "PresentedDate", "PassedDate", "Amount", "ECS","BAS","Unit");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            
        }

        #endregion

        #region GetOffice
        /// <summary>
        /// Appends two lines taken from row 0 of the office table, right-aligned to widths 80 and
        /// 60. It must be called before a generate method for them to head the report. An empty
        /// table throws here, and that exception is not wrapped.
        /// </summary>
        public void GetOffice()
        {
            DataTable dtheader = new DataTable();
            _objReports = new LastPayCertificateDB();
            dtheader = _objReports.GetOffice();
            strrpttext.Append(string.Format("\r\n\t{0,80}", dtheader.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,60}", dtheader.Rows[0][1].ToString()));
        }
        #endregion
        # endregion overall
        DataTable dtob = new DataTable();
        DataTable dtreceive = new DataTable();
        DataTable dtDispose = new DataTable();
        DataTable dtReturn = new DataTable();
        long ob, recive, dispose, Return,total1,total2,cb;
        #region For BillRegisterReport
        /// <summary>
        /// Entry point for the bill register. Flags 0 and 1 print through GenerateReport, 2 and 3
        /// through GenerateReportBAS, and 4 and 5 through GenerateReportUnit. Any other value loads
        /// nothing and leaves ReportText as it was. The dates, flag and TOCode are passed on for
        /// the totals in the layouts that print them.
        /// </summary>
        public void GenerateBillRegister(string fromdate,string todate,int flag,string TOCode)        
        {
            try
            {
                
                // This must be created before the layout call, because DispCountOfRecords uses it
                // after the rows are printed.
                _objcommon = new clsFillDropDownList();
              
                // Characters 0-1 become frommonth and characters 6-9 become yearwise, so fromdate
                // needs a two-digit month first and a four-digit year at index 6, as in an
                // mm/dd/yyyy string. Only month and year reach the row queries. A shorter or
                // non-numeric value throws and surfaces as ApplicationException.
                int frommonth = Convert.ToInt32(fromdate.Substring(0, 2));
                int yearwise = Convert.ToInt32(fromdate.Substring(6, 4)); 

                 if (flag == 0)
                {    
         
                dtrptCR = _objcommon.PayBillDetails(frommonth,yearwise);

              GenerateReport(fromdate,todate,flag,TOCode);
                }
                 else if(flag == 1)
                 {
                     dtrptCR = _objcommon.BillDetails(frommonth,yearwise);

              GenerateReport(fromdate,todate,flag,TOCode);
                 } 
                 else if (flag == 2)
                 {     
                dtrptCR = _objcommon.PayBillDetailsBAS(frommonth, yearwise);

              GenerateReportBAS(fromdate,todate,flag,TOCode);
                }
                else if(flag == 3)
                { 
                     dtrptCR = _objcommon.BillDetailsBAS(frommonth,yearwise);

              GenerateReportBAS(fromdate, todate,flag,TOCode);
                 }      
                else if(flag == 4)
                {          
                dtrptCR = _objcommon.UnitDetailsBAS(frommonth,yearwise);

              GenerateReportUnit(fromdate,todate,flag,TOCode);
                }
                else if (flag == 5)
                {
                    dtrptCR = _objcommon.PayBillDetailsUnit(frommonth, yearwise);

                    GenerateReportUnit(fromdate, todate, flag, TOCode);
                }
            }
            catch (Exception ex)
            {
                // Rewraps any failure with only its message, so the original type, inner exception
                // and stack trace are not passed on.
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Alternative entry point for the unit register. Flag 4 loads PayBillDetailsBAS and flag 5
        /// loads BillDetailsBAS, and both print through GenerateReportBAS, which writes no totals
        /// block. Any other flag leaves the report untouched.
        /// </summary>
        public void GenerateUnitRegister(string fromdate, string todate,int flag,string TOCode)
        {
            try
            {

                _objcommon = new clsFillDropDownList();

                int frommonth = Convert.ToInt32(fromdate.Substring(0, 2));
                int yearwise = Convert.ToInt32(fromdate.Substring(6, 4));   
                if (flag == 4)
                {
                    dtrptCR = _objcommon.PayBillDetailsBAS(frommonth, yearwise);

                    GenerateReportBAS(fromdate, todate, flag, TOCode);
                }
                if (flag == 5)
                {
                    dtrptCR = _objcommon.BillDetailsBAS(frommonth, yearwise);

                    GenerateReportBAS(fromdate, todate, flag,TOCode);
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #region Method GenerateReport
        /// <summary>
        /// Prints rows grouped by BAS with the Unit columns, opening a page header on the first row
        /// and whenever lineCount has reached 60, and then appends the totals. At a page start a
        /// BAS change gets only a rule before the row. In mid-page, a change prints a BAS/UNIT
        /// caption and a repeated column heading before the row. With no rows, no page header is
        /// written but the totals block still is.
        /// </summary>
        private void GenerateReportUnit(string fromdate,string todate,int flag,string TOCode)
        {
            // i points at the row of the previous BAS group. When the current row's BAS differs, a
            // group break prints and i moves to that row. Rows should arrive sorted by BAS for this
            // to group correctly.
            int i = 0;
            // print forces a header on the first row, because lineCount is still 0 there, or holds
            // a value left from an earlier call.
            bool print = true;

            // The heading is built once per call and reused in every page header.
            ReportColumnHeadingUnit();
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drdispCR in dtrptCR.Rows)
                    {
                        if (print || lineCount == 60)
                        {
                            
                                NewPageHead();
                                // DateTime.Today prints in the current culture's general format,
                                // which includes a time part of midnight. The ten tabs push it to
                                // the right.
                                strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                                // The comma is literal in the format string, so the line reads the
                                // label padded to 20, fromdate padded to 10, "To" padded to 20, a
                                // comma, and then todate.
                                strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-10}{2,-20},{3,-10}", "Report Generate From", fromdate, "To", todate));	

                               strrpttext.Append(m_rptcolhead);
                                // On the first page i is 0 and the row is row 0, so this compares
                                // equal. On later pages the row is compared against the row that
                                // opened the current group.
                                if (dtrptCR.Rows[i]["BAS"].ToString() != drdispCR["BAS"].ToString())
                                {
                                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                    
                                    strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,-10}", drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["PassedDate"],
                                       drdispCR["BillAmount"], drdispCR["Ecs"], drdispCR["BAS"], drdispCR["unit"]));
                                    // IndexOf scans the rows from the start, so each group change
                                    // costs a pass up to the current row.
                                    i = dtrptCR.Rows.IndexOf(drdispCR);
                                }
                                else
                                {
                                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                    strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,-10}", drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["PassedDate"],
                                       drdispCR["BillAmount"], drdispCR["Ecs"], drdispCR["BAS"], drdispCR["unit"]));
                                } 
                               // The else branch moves i to the current row when it prints a group
                               // header, so the following rows of that group compare equal.
                               lineCount++;
                                print = false;
                           
                        }


                        else
                        {

                            // A mid-page BAS change prints a caption block of several text lines
                            // but still adds only 1 to lineCount, so a page with many groups runs
                            // longer than 60 physical lines.
                            if (dtrptCR.Rows[i]["BAS"].ToString() != drdispCR["BAS"].ToString())
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n"));
                                strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-20}{2,-10},{3,-20}", "BAS", drdispCR["BAS"].ToString(), "UNIT", drdispCR["Unit"].ToString()));
                                strrpttext.Append(string.Format("\r\n"));
                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,10}",
                                    "TokenNO", "DDO", "BillType", "PresentedDate", "PassedDate", "Amount", "ECS", "BAS", "Unit"));
                                strrpttext.Append(string.Format("\r\n"));

                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,-10}",
                                drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"],
                                drdispCR["PassedDate"], drdispCR["BillAmount"], drdispCR["Ecs"], drdispCR["BAS"], drdispCR["unit"]));

                                i = dtrptCR.Rows.IndexOf(drdispCR);
                                lineCount++;
                                // At exactly 60 the page gets a closing rule; the next row then
                                // sees lineCount == 60 and opens a new page.
                                if (lineCount == 60)
                                {
                                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                                }
                            }
                            else
                            {
                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-18}{5,-16}{6,-10}{7,-10}{8,-10}",
                                 drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"],
                                 drdispCR["PassedDate"], drdispCR["BillAmount"], drdispCR["Ecs"], drdispCR["BAS"], drdispCR["unit"]));

                                lineCount++;
                                if (lineCount == 60)
                                {
                                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                }
                            }

                        }
                    }
                }
               // This runs even when dtrptCR is empty, so a period with no rows still shows its
               // opening and closing balances.
               DispCountOfRecords(fromdate,todate,flag,TOCode);
             
               
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // Copied outside the try, so it happens only when no exception escaped. The text
            // includes any office lines added earlier by GetOffice.
            m_rptText = strrpttext.ToString();            
        }
        /// <summary>
        /// Uses the same BAS grouping as GenerateReportUnit with the shorter six-column layout.
        /// Each page header also names the BAS and UNIT of the row that opens the page. No totals
        /// block follows, and with no rows nothing is appended.
        /// </summary>
        private void GenerateReportBAS(string fromdate, string todate, int flag, string TOCode)
        {
            int i = 0;
            bool print = true;

            ReportColumnHeadingBAS();
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drdispCR in dtrptCR.Rows)
                    {
                        if (print || lineCount == 60)
                        {

                            NewPageHead();
                            strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-10}{2,-20},{3,-10}", "Report Generate From", fromdate, "To", todate));	
                            // The caption uses the current row, so after a page break it names
                            // either the group being continued or, on a change, the new one.
                            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-20}{2,-10},{3,-20}", "BAS", drdispCR["BAS"].ToString(), "UNIT", drdispCR["Unit"].ToString()));																
                            strrpttext.Append(m_rptcolhead);
                          if (dtrptCR.Rows[i]["BAS"].ToString() != drdispCR["BAS"].ToString())
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-16}", drdispCR["TokenNo"], drdispCR["DOCode"], 
                                    drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["BillAmount"],
                                     drdispCR["Ecs"]));
                                i = dtrptCR.Rows.IndexOf(drdispCR);
                                
                            }
                            else
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-16}", drdispCR["TokenNo"], drdispCR["DOCode"],
                                     drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["BillAmount"],
                                      drdispCR["Ecs"]));
                            }
                            lineCount++;
                            print = false;
                        }


                        else if (dtrptCR.Rows[i]["BAS"].ToString() != drdispCR["BAS"].ToString())
                        {


                            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                            strrpttext.Append(string.Format("\r\n"));
                            strrpttext.Append(string.Format("\r\n\t{0,-10}{1,-20}{2,-10},{3,-20}", "BAS", drdispCR["BAS"].ToString(), "UNIT", drdispCR["Unit"].ToString()));
                            strrpttext.Append(string.Format("\r\n"));
                            strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-16}", "TokenNO", "DDO", "BillType", "PresentedDate",
                               "Amount", "ECS"));
                            strrpttext.Append(string.Format("\r\n"));

                            strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-10}", drdispCR["TokenNo"], drdispCR["DOCode"],
                                drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["BillAmount"],
                                drdispCR["Ecs"]));
                            // i moves to the current row on each group change, so the following
                            // rows of that group compare equal.
                            i = dtrptCR.Rows.IndexOf(drdispCR);
                            lineCount++;
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                            }
                        }
                        else
                        {

                            strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-10}{3,-18}{4,-10}{5,-10}", drdispCR["TokenNo"], drdispCR["DOCode"],
                                drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["BillAmount"],
                                drdispCR["Ecs"]));

                            lineCount++;
                            // The rule closes the page; the next row opens a new one through the
                            // first branch.
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                            }


                        }
                    }
                }
             
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();           
        }
        /// <summary>
        /// Prints the flat register for flags 0 and 1 with no grouping. A page header comes before
        /// the first row and again once 59 rows fill a page, and the totals from DispCountOfRecords
        /// follow.
        /// </summary>
        private void GenerateReport(string fromdate,string todate,int flag,string TOCode)
        {

            bool print = true;

            ReportColumnHeading();
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow drdispCR in dtrptCR.Rows)
                    {
                        if (print || lineCount == 60)
                        {
                            
                                NewPageHead();
                                strrpttext.Append(string.Format("\r\n\t\t\t\t\t\t\t\t\t\t{0,-10}{1,-10}", "Date:", System.DateTime.Today.ToString()));
                                 strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-10}{2,-20},{3,-10}", "Report Generate From", fromdate, "To", todate));	
                                strrpttext.Append(m_rptcolhead);
                                // Puts a rule under the cached heading before the first row of
                                // each page.
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                                strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-20}{3,-18}{4,-18}{5,-16}{6,-10}", drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["PassedDate"],
                                    drdispCR["BillAmount"], drdispCR["Ecs"]));
                                lineCount++;
                                print = false;
                           
                        }

                        else 
                        {
                            strrpttext.Append(string.Format("\r\n{0,-20}{1,-10}{2,-20}{3,-18}{4,-18}{5,-16}{6,-10}", drdispCR["TokenNo"], drdispCR["DOCode"], drdispCR["BillType"], drdispCR["PresentedDate"], drdispCR["PassedDate"],
                                drdispCR["BillAmount"], drdispCR["Ecs"]));
                            lineCount++;
                            if (lineCount == 60)
                            {
                                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));

                            }
                        }
                    }
                }
               DispCountOfRecords(fromdate,todate,flag,TOCode);                          
               
            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }
        #endregion

        #region DispAllRecords
            /// <summary>
            /// Writes every row as seven left-aligned values, each 20 wide. Each odd placeholder is
            /// an empty string at width 0 and adds nothing. There is no paging and no page header.
            /// </summary>
            private void DispAllRecords()
        {
            foreach (DataRow drdispCR in dtrptCR.Rows)
            {
                strrpttext.Append(string.Format("\r\n{0,-20}{1,0}{2,-20}{3,0}{4,-20}{5,0}{6,-20}{7,0}{8,-20}{9,0}{10,-20}{11,0}{12,-20}{13,0}",
                    drdispCR["TokenNo"],"", drdispCR["DOCode"], "", drdispCR["BillType"], "", drdispCR["PresentedDate"], "",
                    drdispCR["PassedDate"], "", drdispCR["BillAmount"], "", drdispCR["Ecs"], ""));
            }
        }
        #endregion
        #region DispCountOfRecordsBas
        /// <summary>
        /// Queries four counts through _objcommon and prints the balance: total1 = ob + recive,
        /// total2 = dispose + Return, cb = total1 - total2. For example, ob 12, recive 30, dispose
        /// 25 and Return 5 give total1 42, total2 30 and cb 12. GetOB gets only fromdate and flag,
        /// while the other three queries also get todate and TOCode.
        /// </summary>
        private void DispCountOfRecords(string fromdate,string todate,int flag,string TOCode)
        {
                  long ob = _objcommon.GetOB(fromdate,flag);
                  long recive = _objcommon.GetRecive(fromdate, todate,flag,TOCode);
                  long dispose = _objcommon.GetDispose(fromdate,todate,flag,TOCode);
                  long Return = _objcommon.GetReturn(fromdate, todate,flag,TOCode);
                  long total1 = ob + recive;
                  long total2 = dispose + Return;
                  long cb = total1 - total2;

            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));                                
            // {1,3} right-aligns each count in three characters; a larger count widens the field
            // instead of being cut off.
            strrpttext.Append(string.Format("\r\n\t{0,60}{1,3}", "O.B(PendingBills) =", ob));	
            strrpttext.Append(string.Format("\r\n\t{0,60}{1,3}", "Recived  =", recive));
            strrpttext.Append(string.Format("\r\n\t{0,60}{1,3}", "Total    =", total1));
            // Dispose, Return and their total share one line. The small widths act as minimums,
            // since labels such as "  Total =" already exceed them.
            strrpttext.Append(string.Format("\r\n\t{0,30}{1,3}{2,10}{3,2}{4,3}{5,3}", "Dispose=", dispose, "+ Return=", Return, "  Total =", total2));
            strrpttext.Append(string.Format("\r\n\t{0,60}{1,3}", "C.B  =", cb));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-')); 
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
        }
        #endregion
        #region DispCountOfRecordsBasUnit
        private void DispCountOfRecordsBASUNIT(string fromdate, string todate, int flag, string TOCode)
        {
        }
        #endregion
      
        #endregion
    }

}
