/*
 * Turns rows fetched through clsSPFrptDB into finished reports: fixed-width text reports for CPS
 * and abstract data, and HTML tables for GPF and NPS data. Each public text method builds a column
 * heading into m_rptcolhead, appends the title and subtitle, loads dtrptCR, and calls a private
 * formatter. That formatter walks the rows in the order the query returns them, prints a total
 * whenever a grouping column changes, inserts the heading after each clsReportUtil.PageBreak text,
 * and copies the whole builder into m_rptText for ReportText. The HTML methods walk rows the same
 * way but return the builder itself. Every method appends to the one strrpttext builder, and
 * m_rptcolhead, Tocode, Docode and the total fields keep their values between calls on the same
 * instance. Any exception is rethrown as an ApplicationException carrying only the original
 * message.
 */
using System;
using System.Text;
using System.Data;
using bravoDor.BusinessRules;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Created with no setup; Title and SubTitle are the only inputs a text report reads besides
    /// its method arguments.
    /// </summary>
    public class clsABSCRrptBZ
    {
        #region "Private Variables"
        /// <summary>
        /// Printed on its own tab-indented line, left-aligned in 70 columns, after the leading
        /// blank line of every text report.
        /// </summary>
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Summary table loaded only by GenerateCPSReport; it starts as an empty DataTable, so the
        /// summary block in GenerateCPSAGGDCReport is skipped when nothing was loaded into it.
        /// </summary>
        DataTable dtamt=new DataTable();
        char spaceChar = ' ';
        /// <summary>
        /// Line counter tested against 60 by every text formatter; printing a page heading sets it
        /// to 3 or 4, and GenerateReport adds 2 per subtotal and 5 for its closing lines.
        /// </summary>
        long lineCount;
        long Grtot;
        /// <summary>
        /// Width of the dash rules: padding a single dash on the left with dashes up to 200
        /// characters gives a run of 200 dashes.
        /// </summary>
        int lineLength = 200;
        /// <summary>
        /// Rule width for the voucher, transaction and ECS headings and for Getline1.
        /// </summary>
        int lineLength1 = 200;
        long pageNo;
        string subhead1;
        /// <summary>
        /// Finished text of a text report; each formatter ends by copying the entire builder here,
        /// so it includes anything appended earlier on this instance.
        /// </summary>
        private string m_rptText;
        /// <summary>
        /// Heading block inserted after every page break; it is built with +=, so each
        /// ReportColumnHeading call appends another block to what is already there.
        /// </summary>
        private string m_rptcolhead;
        private string m_rptpagehead;
        private string m_grouphead;
        /// <summary>
        /// Rows of the report being built; every public Generate method replaces it with a fresh
        /// query result before formatting.
        /// </summary>
        DataTable dtrptCR;
        /// <summary>
        /// HTML fragment for the current row, or for all rows in GenerateGPFAbstReport; strHeader
        /// holds the group heading or closing rows composed alongside it.
        /// </summary>
        string strData = "";
        string strHeader = "";
        /// <summary>
        /// Running subtotal for the current 13-character DPCode prefix in GenerateReport; Grtot
        /// sums every amount of that report. Both are instance fields and start at 0 on a new
        /// instance.
        /// </summary>
        long MheadTotal;
        long iMHtotal;
        /// <summary>
        /// Group key of the HTML reports: the Tocode and Docode of the previous row. Both start
        /// empty and still hold the last row's codes when a method returns.
        /// </summary>
        string Tocode = "";
        string Docode = "";
        /// <summary>
        /// Output buffer shared by every report method; nothing here clears it, so successive calls
        /// on one instance add to the same text.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        StringBuilder strrpttext1 = new StringBuilder();
        #endregion
        #region "Public Methods"
        public clsABSCRrptBZ()
        {
        }

        /// <summary>
        /// Read when a text report method starts, so it must be set before the call to appear in
        /// that report's header; SubTitle works the same way.
        /// </summary>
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

        /// <summary>
        /// Filled by the text report methods after formatting completes; the HTML methods return
        /// their builder instead and leave this value as it was.
        /// </summary>
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        #region "Private Methods"
        /// <summary>
        /// Used by GenerateABSCRReport: a 200-dash rule, a line with S.No, DP Code and Amount
        /// left-aligned in 20, 30 and 20 columns, a new tab and a closing rule. The block starts
        /// without a line break, so callers put a line break and tab before it.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-20}{1,-30}{2,-20}", "S.No", " DP Code", "  Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            
        }
        /// <summary>
        /// Used by GenerateCPSReport; its widths of 20 and 30 left-aligned, then 10 and 20
        /// right-aligned, match the row format in GenerateCPSAGGDCReport, so SA No and Amount line
        /// up under their titles.
        /// </summary>
        private void ReportColumnHeadingForCPS()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-20}{1,-30}{2,10}{3,20}", "S.No", " DP Code", " SA. No","  Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

        }
        /// <summary>
        /// Used by GenerateCPSAbsReport; the leading space plus the width-5 SANO title fill the
        /// same 6 columns as the row's serial number, and the three 20-column right-aligned titles
        /// sit over the district, subscription and refund values.
        /// </summary>
        private void ReportColumnHeadingForCPSABS()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n\t {0,-5}{1,20}{2,20}{3,20}", "SANO", "District Name","Subscribe", "Refund");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

        }
        /// <summary>
        /// Used by GenerateCPSVoucher and drawn with lineLength1; titles run from serial number and
        /// SANO through Subscribe, Refund and Total.
        /// </summary>
        private void ReportColumnHeadingForCPSVoucher()
        {
            m_rptcolhead += "-".PadLeft(lineLength1, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-6}{1,-6}{2,10}{3,10},{4,20}{5,20}{6,20}", "S.NO", "SANO", "V.NO","DOCode","Subscribe","Refund","Total");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength1, '-');

         }
        /// <summary>
        /// Used by GenerateCPSTransaction; its sixteen widths, from 6 for S.NO to 10 each for
        /// Subscribe and Refund, are the same as the row format in that formatter, so each value
        /// falls under its title.
        /// </summary>
        private void ReportColumnHeadingForCPSTransaction()
        {
            m_rptcolhead += "-".PadLeft(lineLength1, '-');
            m_rptcolhead += string.Format("\r\n\t {0,-6}{1,-6}{2,-5}{3,-7}{4,-7}{5,-16}{6,-4}{7,-4}{8,-16}{9,-11}{10,-7}{11,-8}{12,-40}{13,-10}{14,10}{15,10}", "S.NO", "Month", "Year", "TOCode", "SA No.", "DP Code", "V/C", "N/S", "Tokenno", "Voucher No.", "DOCode", "CPS No.", "Name", "Date", "Subscribe", "Refund");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength1, '-');

        }
        /// <summary>
        /// Used by GenerateCPSECSReport: eleven titles, ending with right-aligned 20-column
        /// Subscribe, Refund and Total.
        /// </summary>
        private void ReportColumnHeadingForCPSECS()
        {
            m_rptcolhead += "-".PadLeft(lineLength1, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-6}{1,-10}{2,-10}{3,-20}{4,-10}{5,-20}{6,-30}{7,-5}{8,20}{9,20}{10,20}", "SNO", "Month", "Year" ,"Tokenno","DOCode","  CPS No", "Name","SA.No","Subscribe","Refund","Total");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength1, '-');

        }

        /// <summary>
        /// Both helpers return a line break, a tab and a rule of 200 dashes; the CPS voucher,
        /// transaction, ECS and abstract formatters call Getline1, the other two formatters call
        /// Getline.
        /// </summary>
        private string Getline1()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// Produces the CPS report. The heading must be built first because the formatter inserts
        /// m_rptcolhead after each page break, and both tables must be loaded before
        /// GenerateCPSAGGDCReport reads them; the result is left in ReportText.
        /// </summary>
        public void GenerateCPSReport(string sacno, string sfromdate, string stodate,string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeadingForCPS();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetGenerateCPSReportRecords(sacno, sfromdate, stodate, TOCode);
                // Second query, for the voucher, challan and total summary printed after the
                // detail rows.
                dtamt = rptDB.GetCPSRecordsCerify(sacno, sfromdate, stodate, TOCode);
                GenerateCPSAGGDCReport();
            }
            catch (Exception ex)
            {
                // Only the message survives; the original exception type and stack trace are not
                // kept, and a failure raised inside the formatter, already wrapped there, is
                // wrapped a second time here.
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Abstract by description: same sequence as GenerateCPSReport with a single query and
        /// GenerateCPSABSReport as formatter.
        /// </summary>
        public void GenerateCPSAbsReport(string sacno, string sfromdate, string stodate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeadingForCPSABS();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetGenerateCPSABSRecords(sacno, sfromdate, stodate, TOCode);

                GenerateCPSABSReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Transaction listing; the rows go to GenerateCPSTransaction, which totals each run of
        /// equal DPCode.
        /// </summary>
        public void GenerateCPSTransaction(string sacno, string sfromdate, string stodate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeadingForCPSTransaction();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetGenerateCPSTransaction(sacno, sfromdate, stodate, TOCode);

                GenerateCPSTransaction();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Voucher listing; GenerateCPSVoucher totals each run of equal SANO and each run of equal
        /// description.
        /// </summary>
        public void GenerateCPSVoucher(string sacno, string sfromdate, string stodate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeadingForCPSVoucher();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetGenerateCPSVoucher(sacno, sfromdate, stodate, TOCode);

                GenerateCPSVoucher();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// ECS listing; GenerateCPSECSDataCReport prints the rows with a rule between SANO runs and
        /// no totals.
        /// </summary>
        public void GenerateCPSECSReport(string sacno, string sfromdate, string stodate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeadingForCPSECS();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetGenerateCPSECSDataRecords(sacno, sfromdate, stodate, TOCode);
                GenerateCPSECSDataCReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        
        /// <summary>
        /// Abstract CR report; GenerateReport prints only subtotals per DPCode prefix and a grand
        /// total, not the individual rows.
        /// </summary>
        public void GenerateABSCRReport(string sacno, string sfromdate, string stodate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                strrpttext.Append("\r\n");
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
                strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
                dtrptCR = rptDB.GetABSCRReportRecords(sacno, sfromdate, stodate, TOCode);

                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateCPSAGGDCReport()
        {
            bool firstLine = true;
            int SNO = 0;
            try
            {

                string lastDocode = null;
                long totsubs = 0;
                string lastdiff = null;

                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        SNO++;

                        // The very first row opens with the CPS description of its scheme.
                        if (SNO == 1)
                        {
                            strrpttext.Append("\r\n\t CPS :" + dr["Descrip"].ToString() + "\r\n");
                        }
                        if (SNO != 1)
                        {
                            // A change in "diff" prints a page break, a Total and a fresh heading,
                            // and restarts the numbering.
                            if (dr["diff"].ToString() != lastdiff)
                            {
                                // The Total printed here belongs to the previous section, since
                                // totsubs has not yet counted the current row.
                                strrpttext.Append(Getline());
                                strrpttext.Append(clsReportUtil.PageBreak());                                
                                strrpttext.ToString();
                                strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-25}{2,15}{3,15}", "Total", "", "", totsubs.ToString()));
                                 strrpttext.Append(Getline());
                                 strrpttext.Append("\r\n\t" + m_rptcolhead);
                                 strrpttext.Append(string.Format("\r\n\t{0,-20}", "Receipt"));
                                // SNO becomes 1 rather than 0 because it was already incremented
                                // for this row, which then prints as number 1.
                                totsubs = 0;
                                SNO = 1;

                            }
                            else if (lastDocode != dr["DPCode"].ToString())
                            {
                                // Reached only when diff is unchanged, so a row that changes both
                                // diff and DPCode gets the Receipt layout above and no CPS
                                // description line.
                                strrpttext.Append(Getline());
                                strrpttext.Append(clsReportUtil.PageBreak());
                                strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-25}{2,15}{3,15}", "Total", "", "", totsubs.ToString()));
                                strrpttext.Append(Getline());
                                strrpttext.Append("\r\n\t CPS :" + dr["Descrip"].ToString() + "\r\n");
                                strrpttext.Append("\r\n\t" + m_rptcolhead);
                                // SNO is not reset here, so numbering continues across DPCode
                                // groups within one diff section.
                                totsubs = 0;

                            }

                        }


                        // On the first row this draws the rule, page break and column heading;
                        // lineCount is set to 3 for the lines just written.
                        if (firstLine || lineCount > 60)
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);
                            lineCount = 3;
                        }
                        // Amt is parsed from its text as a whole number; decimal text, or the
                        // empty text of a DBNull value, throws FormatException, which the catch
                        // turns into an ApplicationException, and no report text is stored.
                        totsubs += Convert.ToInt64(dr["Amt"].ToString());
                        strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-30}{2,10}{3,20}", SNO.ToString(), dr["DPCode"].ToString(), dr["SANO"].ToString(), dr["Amt"].ToString()));
                        firstLine = false;
                        // The last row closes its group with a Total.
                        if (dr == dtrptCR.Rows[dtrptCR.Rows.Count - 1])
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-25}{2,15}{3,15}", "Total", "", "", totsubs.ToString()));
                            totsubs = 0;

                        }


                        // Saved after printing so the next row's checks compare against this one.
                        lastdiff = dr["diff"].ToString();
                        lastDocode = dr["DPCode"].ToString().Trim();

                        
                    }
                    

                }
                else
                {
                    // With no rows only a rule and the message are written; no column heading is
                    // added.
                    strrpttext.Append(Getline());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }


                // The summary is printed even when there are no detail rows, and only the first
                // row of dtamt is read.
                if (dtamt.Rows.Count > 0)
                {
                    // Six empty lines separate the summary from the detail section.
                    strrpttext.Append(string.Format("\r\n\r\n\r\n\r\n\r\n\r\n"));
                    strrpttext.Append(string.Format("\r\n\t{0,20}{1,20}{2,20}", "Voucher", "Challan", "Total"));
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,25}{1,25}{2,25}", dtamt.Rows[0]["Payment"].ToString().Trim(), dtamt.Rows[0]["Receipt"].ToString().Trim(), dtamt.Rows[0]["Total"].ToString().Trim()));
                    strrpttext.Append(Getline());
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            // Reached only when no exception was thrown, since the catch always rethrows; the
            // closing page break comes before the whole builder is copied into m_rptText.
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }


        private void GenerateCPSTransaction()
        {

            bool firstLine = true;
            int SNO = 0;
            long pfsubs=0;
            long pfrefund=0;
            string lastDocode = null;
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        SNO++;
                        if (firstLine || lineCount > 60)
                        {
                            strrpttext.Append(Getline1());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);
                            lineCount = 4;
                        }
                        // The first row has no earlier group to close.
                        if (SNO != 1)
                        {
                            if (lastDocode != dr["DPCode"].ToString().Trim())
                            {
                                strrpttext.Append(Getline1());
                                strrpttext.Append(string.Format("\r\n\t{0,-20}{1,10}{2,18}{3,40}{4,10}{5,10}", "", "","", "TOTAL", pfsubs, pfrefund));
                                strrpttext.Append(Getline1());

                                pfsubs = 0;
                                pfrefund = 0;
                            }
                        }


                        strrpttext.Append(string.Format("\r\n\t {0,-6}{1,-6}{2,-5}{3,-7}{4,-7}{5,-16}{6,-4}{7,-4}{8,-16}{9,-11}{10,-7}{11,-8}{12,-40}{13,-10}{14,10}{15,10}", SNO, dr["mth"].ToString().Trim(), dr["yr"].ToString().Trim(), dr["TOCode"].ToString().Trim(), dr["SANo"].ToString().Trim(),dr["DPCode"].ToString().Trim(), dr["diff"].ToString().Trim(), dr["DOType"].ToString().Trim(), dr["TokenNo"].ToString().Trim(), dr["VoucherNo"].ToString().Trim(), dr["docode"].ToString().Trim(), dr["CPSCode"].ToString().Trim(), dr["CPSName"].ToString().Trim(), dr["dt"].ToString(), dr["pfsubs"].ToString().Trim(), dr["pfrefund"].ToString().Trim()));

                        // The row's line is already in the builder when a non-numeric pfsubs or
                        // pfrefund throws here, and m_rptText is then left as it was.
                        pfsubs = pfsubs + Convert.ToInt64(dr["pfsubs"].ToString().Trim());
                        pfrefund = pfrefund + Convert.ToInt64(dr["pfrefund"].ToString().Trim());

                        string CPSCode, DPType;
                        CPSCode = dr["TOCode"].ToString().Trim();
                        DPType = dr["DPCode"].ToString().Trim();


                        firstLine = false;
                        
                        // SNO is never reset in this method, so it equals the row count only on
                        // the last row.
                        if (dtrptCR.Rows.Count == SNO)
                        {
                            strrpttext.Append(Getline1());
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,10}{2,18}{3,40}{4,10}{5,10}", "", "","", "TOTAL", pfsubs, pfrefund));
                        }

                        lastDocode = dr["DPCode"].ToString().Trim();
                    }
                }
                else
                {
                    strrpttext.Append(Getline1());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }

        /// <summary>
        /// Lists voucher rows and prints a TOTAL of subscriptions and refunds whenever the trimmed
        /// SANO or the trimmed Descrip differs from the previous row, each TOTAL followed by a CPS
        /// line naming the current description. Numbering runs straight through all groups.
        /// </summary>
        private void GenerateCPSVoucher()
        {

            bool firstLine = true;
            int SNO = 0;
            long pfsubs = 0;
            long pfrefund = 0;
            string lastScheme = null;
            string lastsano = null;
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                    SNO++;
                        if (firstLine || lineCount > 60)
                        {
                            // The first page starts with the scheme description, written before
                            // the rule and page break and without a leading line break.
                            strrpttext.Append("CPS Description :" + dr["Descrip"].ToString() + "\r\n");
                            strrpttext.Append(Getline1());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);
                            lineCount = 4;
                        }
                        if (SNO != 1)
                        {
                            // Sums of the previous SANO group; they are zeroed after printing so
                            // the current row starts the new group.
                            if (lastsano != dr["SANO"].ToString().Trim())
                            {
                                strrpttext.Append(Getline1());
                                strrpttext.Append(string.Format("\r\n\t{0,-6}{1,10}{2,10}{3,20}{4,20}", "", "", "TOTAL", pfsubs, pfrefund));
                                strrpttext.Append(Getline1());
                                strrpttext.Append("\r\n\t CPS :" + dr["Descrip"].ToString() + "\r\n");

                                pfsubs = 0;
                                pfrefund = 0;
                            }

                            // Checked separately after the SANO test, against the description
                            // saved from the previous row.
                            if (lastScheme != dr["Descrip"].ToString().Trim())
                            {
                                strrpttext.Append(Getline1());
                                strrpttext.Append(string.Format("\r\n\t{0,-6}{1,10}{2,10}{3,20}{4,20}", "", "", "TOTAL", pfsubs, pfrefund));
                                strrpttext.Append(Getline1());
                                strrpttext.Append("\r\n\t CPS :" + dr["Descrip"].ToString() + "\r\n");

                                pfsubs = 0;
                                pfrefund = 0;

                            }

                        }


                        // One space follows the 6-column serial number, and SANO is right-aligned
                        // in 6 columns.
                        strrpttext.Append(string.Format("\r\n\t{0,-6} {1,6}{2,10}{3,10}{4,20}{5,20}{6,20}", SNO, dr["SANO"].ToString().Trim(), dr["VoucherNo"].ToString().Trim(), dr["docode"].ToString().Trim(), dr["pfsubs"].ToString().Trim(), dr["pfrefund"].ToString().Trim(), dr["Total"].ToString().Trim()));

                        pfsubs = pfsubs + Convert.ToInt64(dr["pfsubs"].ToString().Trim());
                        pfrefund = pfrefund + Convert.ToInt64(dr["pfrefund"].ToString().Trim());

                        firstLine = false;
                        // Last row: its own amounts are already in the sums, so this TOTAL covers
                        // the whole final group.
                        if (dtrptCR.Rows.Count == SNO)
                        {
                            strrpttext.Append(Getline1());
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,10}{2,20}{3,20}", "", "TOTAL", pfsubs, pfrefund));
                        }


                        string CPSCode, DPType;
                        CPSCode = dr["TOCode"].ToString().Trim();
                        DPType = dr["Descrip"].ToString().Trim();

                        // Both keys are saved trimmed so the next row's trimmed values compare
                        // equal when unchanged.
                        lastScheme = dr["Descrip"].ToString().Trim();
                        lastsano = dr["SANO"].ToString().Trim();

                       
                    }

                   
                }
                else
                {
                    strrpttext.Append(Getline1());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }
        /// <summary>
        /// Prints each row's month, year, token, DO code, CPS code, name, SANO and three amounts as
        /// text. Nothing is summed, so the amount columns are never parsed and cannot raise a
        /// conversion error.
        /// </summary>
        private void GenerateCPSECSDataCReport()
        {
            bool firstLine = true;
            string lastTreByCode=null;
            int SNO = 0;
            
            try
            {

                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        SNO++;

                        if (firstLine || lineCount > 60)
                        {
                            strrpttext.Append(Getline1());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);
                           
                            lineCount = 3;
                        }

                        if (SNO != 1)
                        {
                            // A rule, not a total, marks the start of a new SANO run.
                            if (lastTreByCode != dr["SANO"].ToString().Trim())
                            {
                               
                                strrpttext.Append(Getline1());
                            }

                        }
                       strrpttext.Append(string.Format("\r\n\t{0,-6}{1,-10}{2,-12}{3,-20}{4,-10}{5,-20}{6,-30}{7,5}{8,20}{9,20}{10,20}", SNO, dr["MonthSetdate"].ToString().Trim(), dr["YearSetdate"].ToString().Trim(), dr["Tokenno"].ToString().Trim(), dr["DOCode"].ToString().Trim(), dr["CPSCode"].ToString().Trim(), dr["Name"].ToString().Trim(), dr["SANO"].ToString().Trim(), dr["pfsubs"].ToString().Trim(), dr["pfrefund"].ToString().Trim(), dr["Total"].ToString().Trim()));
                        
                        firstLine = false;
                        lastTreByCode = dr["SANO"].ToString().Trim();

                    }
                }
                else
                {
                    strrpttext.Append(Getline1());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }



            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }

        /// <summary>
        /// Prints subscription and refund per district and, whenever the trimmed Descrip changes, a
        /// TOTAL for the previous description followed by a description banner and a shorter
        /// District Name, Subscribe, Refund heading. Example: description P with rows 10/0 and
        /// 20/5, then Q with 7/1: rows 1 and 2, TOTAL 30 5, the Q banner, row 3, TOTAL 7 1;
        /// numbering does not restart.
        /// </summary>
        private void GenerateCPSABSReport()
        {
            bool firstLine = true;
            int SNO = 0;
            string lastDesc=null;
            long pfsubs = 0;
            long pfrefund = 0;
            try
            {

                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        SNO++;
                        if (SNO != 1)
                        {
                            if (lastDesc != dr["Descrip"].ToString().Trim())
                            {

                                strrpttext.Append(Getline1());
                                // Adding the line break to pfrefund turns the third argument into
                                // text ending with a line break, which is printed right after the
                                // refund total.
                                strrpttext.Append(string.Format("\r\n\t{0,20}{1,20}{2,20}", "TOTAL", pfsubs, pfrefund + "\r\n"));
                                
                                strrpttext.Append(Getline1() + "\r\n");
                                strrpttext.Append("\r\n\t CPS Description :" + dr["Descrip"].ToString() + "\r\n");
                                strrpttext.Append(Getline1() + "\r\n");
                                strrpttext.Append(string.Format("\r\n\t {0,20}{1,15}{2,15}", "District Name", "Subscribe", "Refund"));
                                strrpttext.Append(Getline1() + "\r\n");
                                
                                pfsubs = 0;
                                pfrefund = 0;
                            }

                        }


                        // This check runs after the description check, so on the first row the
                        // banner and the full column heading appear before the first line.
                        if (firstLine || lineCount > 60)
                        {
                            strrpttext.Append("CPS Description :" + dr["Descrip"].ToString() + "\r\n");
                            strrpttext.Append(Getline1());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);

                            lineCount = 4;
                        }
                        strrpttext.Append(string.Format("\r\n\t{0,-6}{1,20}{2,20}{3,20}", SNO, dr["TODESC"].ToString().Trim(), dr["pfsubs"].ToString().Trim(), dr["pfrefund"].ToString().Trim()));
                        pfsubs = pfsubs + Convert.ToInt64(dr["pfsubs"].ToString().Trim());
                        pfrefund = pfrefund + Convert.ToInt64(dr["pfrefund"].ToString().Trim());
                        firstLine = false;
                        string CPSCode, DPType;
                        CPSCode = dr["TOCode"].ToString().Trim();
                        DPType = dr["Descrip"].ToString().Trim();



                      
                        lastDesc = dr["Descrip"].ToString().Trim();

                        // Last row only: the sums already include it, so this TOTAL closes the
                        // final description.
                        if (dtrptCR.Rows.Count == SNO)
                        {
                            strrpttext.Append(Getline1());
                            strrpttext.Append(string.Format("\r\n\t{0,20}{1,20}{2,20}", "TOTAL", pfsubs, pfrefund));
                        }
                    }

                }
                else
                {
                    strrpttext.Append(Getline1());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }



            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }

        /// <summary>
        /// Prints no detail rows: it adds Amount into a subtotal while the first 13 characters of
        /// DPCode stay the same, prints one Total line per prefix labelled with the first 11
        /// characters of the previous code, and ends with a Grand Total of every amount. Example
        /// with codes ABCDEFGHIJKLM01 (100), ABCDEFGHIJKLM02 (50) and ABCDEFGHIJKLN01 (30): Total
        /// ABCDEFGHIJK 150, Total ABCDEFGHIJK 30, Grand Total 180.
        /// </summary>
        private void GenerateReport()
        {
            bool firstLine = true;
            string lastDocode = "";
           
            
            try
            {
                if (dtrptCR.Rows.Count > 0)
                {
                   foreach (DataRow dr in dtrptCR.Rows)
                    {
                        // A new page also resets lastDocode to the current row, so right after a
                        // heading the current row always counts as part of the running group.
                        if (firstLine || lineCount > 60)
                        {
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            strrpttext.Append("\r\n\t" + m_rptcolhead);
                            lineCount = 3;
                            lastDocode = dr["DPCode"].ToString().Trim();
                        }
                       

                        // Both codes need at least 13 characters; a shorter one makes Substring
                        // throw ArgumentOutOfRangeException, which ends the report with an
                        // ApplicationException.
                        if (lastDocode.Substring(0, 13) == dr["DPCode"].ToString().Substring(0, 13))
                        {
                            firstLine = false;
                            // Convert.ToInt32 works on the cell object, so a DBNull value or one
                            // outside the int range throws instead of being added.
                            MheadTotal = MheadTotal + Convert.ToInt32(dr["Amount"]);
                            Grtot = Grtot + Convert.ToInt32(dr["Amount"]);


                        }
                        else
                        {
                            // The custom format with four # signs prints no digits for a zero
                            // subtotal, so a group totalling 0 shows an empty amount, while 150
                            // prints as 150.
                            strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-25}{2,15}", "Total", lastDocode.ToString().Substring(0, 11), string.Format("{0:####}", Convert.ToInt32(MheadTotal))));
                            strrpttext.Append(Getline());
                            lineCount += 2;
                            MheadTotal = 0;
                            // The current row opens the new group, so its amount becomes the whole
                            // new subtotal and is also added to Grtot.
                            MheadTotal = MheadTotal + Convert.ToInt32(dr["Amount"]);
                            Grtot = Grtot + MheadTotal;


                        }
                        lastDocode = dr["DPCode"].ToString().Trim();
                   }
                    // The last group is never closed inside the loop, so its Total is written
                    // here, followed by the Grand Total.
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,-20}{1,-25}{2,15}", "Total", lastDocode.Substring(0, 11), string.Format("{0:####}", MheadTotal)));
                    strrpttext.Append(Getline());
                    strrpttext.Append(string.Format("\r\n\t{0,-45}{1,15}", "Grand Total", string.Format("{0:####}", Grtot)));
                    strrpttext.Append(Getline());
                    lineCount += 5;

                   
                }
                else
                {
                    strrpttext.Append(Getline());
                    strrpttext.Append("\r\n\t");
                    strrpttext.Append("No Records Found");
                }

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();

        }

        #endregion


        #region GPF Abstract
        
        /// <summary>
        /// Builds an 11-column HTML table of GPF rows grouped by consecutive Tocode and Docode.
        /// Each group gets a heading row with the treasury and office descriptions, a column title
        /// row and its detail rows; the group's Total of subscriptions and refunds is written just
        /// before the next group's heading, or after the final row when that row continues a group.
        /// Example: (T1, D1) with subscriptions 10 and 20, then (T2, D2) with 5 and 7: heading, two
        /// rows, Total 30, heading, two rows, Total 12.
        /// </summary>
        public StringBuilder GenerateGPFReport(string fromdate, string todate)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
               dtrptCR = rptDB.GenerateGPFReport(fromdate, todate);
               
                if (dtrptCR.Rows.Count > 0)
                {
                    long pfsubs = 0;
                    long pfrefund = 0;
                                  
                    // fromdate and todate must be eight-digit year, month, day text; any other
                    // form makes ParseExact throw FormatException. Both are shown as
                    // day/month/year in the title row.
                    strrpttext.Append(" <table width='100%' border='1' cellpadding='0' cellspacing='0' >" + "<tr><td style='font-weight:bold;' colspan='11'>GPF Report for the period - " + DateTime.ParseExact(fromdate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "&nbsp;to &nbsp; " + DateTime.ParseExact(todate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "</td></tr>");
                    for (int i = 0; i <= dtrptCR.Rows.Count - 1; i++)
                    {
                        strData = "";

                        
                        
                        // Same codes as the previous row: only a detail row, plus the group Total
                        // when this is the last row.
                        if (Tocode == dtrptCR.Rows[i]["Tocode"].ToString() && Docode == dtrptCR.Rows[i]["Docode"].ToString())
                        {
                            // The mso-number-format style with the text code keeps the token cell
                            // as text when the HTML is opened as a spreadsheet, so leading zeros
                            // stay.
                            strData = strData + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString()+ 
                                " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() + 
                                " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>";

                            // On the last row the sums are brought up to date here so the Total
                            // includes this row.
                            if (i == dtrptCR.Rows.Count - 1)
                            {
                                pfsubs = pfsubs + Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]);
                                pfrefund = pfrefund + Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                                strHeader = strData + "<tr><td colspan='8'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + pfsubs + "</td><td>" + pfrefund + "</td></tr>";
                                strData = strHeader;  
                            }
                        }
                        else
                        {
                            // The new group's codes are remembered for the following rows and stay
                            // in the fields after the method returns.
                            Tocode = dtrptCR.Rows[i]["Tocode"].ToString();
                            Docode = dtrptCR.Rows[i]["Docode"].ToString();


                            // The first group has nothing to close, so it starts straight with its
                            // heading.
                            if (i == 0)
                            {
                                strHeader = "<tr><td style='font-weight:bold;' colspan='11'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                 dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                 "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                 " ]</td></tr><tr style='font-weight:bold;'>" +
                                 "<td>MONTH</td><td>SANO</td><td>TOKEN NO</td><td>VOUCHER NO</td><td>" +
                                 "DATE OF ENCASHMENT</td><td>SALARY MONTH</td><td>GPF NO</td><td>SUFFIX</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                 "SUBSCRIPTION</td><td>REFUND</td></tr>";

                                strData = strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                 " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                 + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                 " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>";
                            }
                            else
                            {
                               // pfsubs and pfrefund still hold the previous group's sums here;
                               // they are zeroed only after the new row is composed, and the
                               // additions after this branch then count the current row.
                               strHeader = "<tr><td colspan='8'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + pfsubs + "</td><td>" + pfrefund + "</td></tr>";
                               strHeader = strHeader + "<tr><td style='font-weight:bold;' colspan='11'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                 dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                 "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                 " ]</td></tr><tr style='font-weight:bold;'>" +
                                 "<td>MONTH</td><td>SANO</td><td>TOKEN NO</td><td>VOUCHER NO</td><td>" +
                                 "DATE OF ENCASHMENT</td><td>SALARY MONTH</td><td>GPF NO</td><td>SUFFIX</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                 "SUBSCRIPTION</td><td>REFUND</td></tr>";


                                strData = strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                 " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                 + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                 " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>"; 
                                pfsubs = 0;
                                pfrefund = 0;
                            }
                        }
                        // Each row's amounts join the running sums here; a DBNull amount makes
                        // Convert.ToInt64 throw.
                        pfsubs = pfsubs + Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]);
                        pfrefund = pfrefund + Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                        strrpttext.Append(strData);
                    }
                    strrpttext.Append("</table>");
                    return strrpttext;
                }
                else
                {
                    // With no rows the builder gets a plain marker text instead of a table.
                    return strrpttext.Append("NoRecordsFound");
                    
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            
        }

        /// <summary>
        /// Same grouping and layout as GenerateGPFReport, with nine columns, a text-formatted PRAN
        /// cell and three sums: employee contribution from NPS, government contribution from
        /// Contribution, and Total.
        /// </summary>
        public StringBuilder GenerateNPSReport(string fromdate, string todate)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                dtrptCR = rptDB.GenerateNPSReport(fromdate, todate);

                if (dtrptCR.Rows.Count > 0)
                {
                    long nps = 0;
                    long contribution = 0;
                    long total = 0;

                    strrpttext.Append(" <table width='100%' border='1' cellpadding='0' cellspacing='0' >" + "<tr><td style='font-weight:bold;' colspan='9'>NPS Report for the period - " + DateTime.ParseExact(fromdate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "&nbsp;to &nbsp; " + DateTime.ParseExact(todate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "</td></tr>");
                    for (int i = 0; i <= dtrptCR.Rows.Count - 1; i++)
                    {
                        strData = "";



                        if (Tocode == dtrptCR.Rows[i]["Tocode"].ToString() && Docode == dtrptCR.Rows[i]["Docode"].ToString())
                        {
                            strData = strData + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() + " </td><td  style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["pranno"].ToString()
                                + " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["NPS"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Contribution"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Total"].ToString() +
                                " </td></tr>";

                            // The final row of the data closes its group here with NPS,
                            // contribution and total sums; a final row that starts a new group is
                            // closed after the loop.
                            if (i == dtrptCR.Rows.Count - 1)
                            {
                                nps += Convert.ToInt64(dtrptCR.Rows[i]["NPS"]);
                                contribution += Convert.ToInt64(dtrptCR.Rows[i]["Contribution"]);
                                total += Convert.ToInt64(dtrptCR.Rows[i]["Total"]);
                                strHeader = strData + "<tr><td colspan='5'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + nps
                                    + "</td><td>" + contribution + "</td><td>" + total + "</td></tr>";
                                strData = strHeader;
                            }
                        }
                        else
                        {
                            Tocode = dtrptCR.Rows[i]["Tocode"].ToString();
                            Docode = dtrptCR.Rows[i]["Docode"].ToString();

                            // The first group has nothing to close, so it starts with its heading
                            // and title row.
                            if (i == 0)
                            {
                                strHeader = "<tr><td style='font-weight:bold;' colspan='9'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                                            dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                                            "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                                            " ]</td></tr><tr style='font-weight:bold;'>" +
                                                            "<td>MONTH</td><td>TOKEN NO</td><td>GPF NO</td><td>SUFFIX</td><td>PRAN NO</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                                            "EMPLOYEE CONTRIBUTION</td><td>GOVT CONTRIBUTION</td><td>TOTAL</td></tr>";
                                strData = strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() + " </td><td  style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["pranno"].ToString()
                                + " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["NPS"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Contribution"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Total"].ToString() +
                                " </td></tr>";
                            }
                            else
                            {
                                // The three sums still hold the previous group's figures, closed
                                // here before the new heading; they are zeroed afterwards and then
                                // take this row's amounts.
                                strHeader = "<tr><td colspan='5'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + nps + "</td><td>" + contribution + "</td><td>" + total + "</td></tr>";
                                strHeader = strHeader +
                                "<tr><td style='font-weight:bold;' colspan='9'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                                            dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                                            "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                                            " ]</td></tr><tr style='font-weight:bold;'>" +
                                                            "<td>MONTH</td><td>TOKEN NO</td><td>GPF NO</td><td>SUFFIX</td><td>PRAN NO</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                                            "EMPLOYEE CONTRIBUTION</td><td>GOVT CONTRIBUTION</td><td>TOTAL</td></tr>";

                                strData = strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() + " </td><td  style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["pranno"].ToString()
                                + " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["NPS"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Contribution"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Total"].ToString() +
                                " </td></tr>";
                                
                                nps = 0;
                                contribution = 0;
                                total = 0;
                            }
                        }
                        nps += Convert.ToInt64(dtrptCR.Rows[i]["NPS"]);
                        contribution += Convert.ToInt64(dtrptCR.Rows[i]["Contribution"]);
                        total += Convert.ToInt64(dtrptCR.Rows[i]["Total"]);
                        strrpttext.Append(strData);
                    }
                    // Closes the last group when the loop did not: with one row (last is 0) that
                    // row only went through the heading branch, and when the last row's codes, now
                    // in Tocode and Docode, differ from the row before it, it started a group of
                    // one. The last == 0 test comes first, so the row at index last - 1 is read
                    // only when it exists.
                    int last = dtrptCR.Rows.Count - 1;
                    if (last == 0 || Tocode + Docode != dtrptCR.Rows[last - 1]["Tocode"].ToString() + dtrptCR.Rows[last - 1]["Docode"].ToString())
                        strrpttext.Append("<tr><td colspan='5'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + nps + "</td><td>" + contribution + "</td><td>" + total + "</td></tr>");
                    strrpttext.Append("</table>");
                    return strrpttext;
                }
                else
                {
                    return strrpttext.Append("NoRecordsFound");

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
                
        /// <summary>
        /// Flat 9-column HTML table with no grouping or totals: every row is added to strData
        /// inside the loop, and the heading and rows are written to the builder afterwards. The GPF
        /// AMOUNT column shows PfSubs.
        /// </summary>
        public StringBuilder GenerateGPFAbstReport(string fromdate, string todate)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                 dtrptCR = rptDB.GenerateGPFAbstReport(fromdate, todate);
                
                if (dtrptCR.Rows.Count > 0)
                {
                    strrpttext.Append(" <table width='100%' border='1' cellpadding='0' cellspacing='0' >");
                    // Composed first but appended after the loop, so it sits above the rows in the
                    // output.
                    strHeader = "<tr><td style='font-weight:bold;' colspan='9'>GPF Abstract Report for the period - " + DateTime.ParseExact(fromdate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "&nbsp;to &nbsp; " + DateTime.ParseExact(todate, "yyyyMMdd", null).ToString("dd/MM/yyyy") +
                    "</td></tr><tr style='font-weight:bold;'>" +
                    "<td>NAME OF TREASURY</td><td>MONTH</td><td>SANO</td><td>" +
                    "TOKEN NO</td><td>VOUCHER NO</td><td>DO CODE</td><td>" +
                    "DO DESC</td><td>GPF AMOUNT</td><td>MAJOR HEAD</td></tr>";
                    for (int i = 0; i <= dtrptCR.Rows.Count - 1; i++)
                    {
                        strData = strData + "<tr><td>" + dtrptCR.Rows[i]["Todescrip"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Month"].ToString()
                            + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() + " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>"
                            + dtrptCR.Rows[i]["VoucherNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Docode"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Dodescrip"].ToString() + " </td><td>"
                            + dtrptCR.Rows[i]["PfSubs"].ToString() + " </td><td>" + dtrptCR.Rows[i]["MajorHead"].ToString() + "</td></tr>";
                    }
                    strrpttext.Append(strHeader);
                    strrpttext.Append(strData);
                    strrpttext.Append("</table>");
                    return strrpttext;
                }
                else
                {
                    return strrpttext.Append("NoRecordsFound");

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Same as GenerateGPFReport plus a Sum of Sub &amp; Ref row, the subscriptions plus
        /// refunds of each run of consecutive rows with the same Tokenno, written before the first
        /// row of the next token. Example with (T1, D1) tokens A 10/0, A 5/0, B 3/1, then (T2, D2)
        /// token C 2/0: rows A and A, Sum 15, row B, Sum 4, Total 18 1, new heading, row C, and
        /// after the loop Sum 2 and Total 2 0.
        /// </summary>
        public StringBuilder GenerateGPFReporttokentotal(string fromdate, string todate)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB rptDB = new clsSPFrptDB();
            try
            {
                // strrow carries a pending token sum row for the current row only; tokenno is the
                // previous row's token and is local to this call.
                string strrow = "";
                string tokenno = "";
                dtrptCR = rptDB.GenerateGPFReport(fromdate, todate);

                if (dtrptCR.Rows.Count > 0)
                {
                    long pfsubs = 0;
                    long pfrefund = 0;
                    long amtcompare = 0;

                    strrpttext.Append(" <table width='100%' border='1' cellpadding='0' cellspacing='0' >" + "<tr><td style='font-weight:bold;' colspan='11'>GPF Report for the period - " + DateTime.ParseExact(fromdate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "&nbsp;to &nbsp; " + DateTime.ParseExact(todate, "yyyyMMdd", null).ToString("dd/MM/yyyy") + "</td></tr>");
                    for (int i = 0; i <= dtrptCR.Rows.Count - 1; i++)
                    {

                        strData = "";
                        strrow = "";


                        if (Tocode == dtrptCR.Rows[i]["Tocode"].ToString() && Docode == dtrptCR.Rows[i]["Docode"].ToString())
                        {
                            // A new token inside the same group: the previous token's sum goes
                            // before this row and the token sum restarts.
                            if (tokenno != dtrptCR.Rows[i]["Tokenno"].ToString())
                            {
                               
                                strrow = "<tr><td colspan='9' style='font-weight:bold;text-align:right'>Sum of Sub & Ref</td><td colspan='2' style='text-align:left'>" + amtcompare + "</td></tr>";
                                tokenno = dtrptCR.Rows[i]["Tokenno"].ToString();
                                amtcompare = 0;
                                
                            }

                            // amtcompare adds both the subscription and the refund of the row, so
                            // the token sum is one combined figure.
                            amtcompare = amtcompare +  Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]) +  Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                            strData = strrow + strData + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                     " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                     + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                     " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() + 
                                     " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() +
                                     " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>";

                            // Last row continuing a group: the pending token sum and then the
                            // group Total follow the row.
                            if (i == dtrptCR.Rows.Count - 1)
                            {
                                pfsubs = pfsubs + Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]);
                                pfrefund = pfrefund + Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                                strrow = "<tr><td colspan='9' style='font-weight:bold;text-align:right'>Sum of Sub & Ref</td><td colspan='2' style='text-align:left'>" + amtcompare + "</td></tr>";

                                strHeader = strData +strrow + "<tr><td colspan='8'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + pfsubs + "</td><td>" + pfrefund + "</td></tr>";
                                strData = strHeader;
                            }
                        }
                        else
                        {
                            Tocode = dtrptCR.Rows[i]["Tocode"].ToString();
                            Docode = dtrptCR.Rows[i]["Docode"].ToString();


                            if (i == 0)
                            {
                                strHeader = "<tr><td style='font-weight:bold;' colspan='11'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                 dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                 "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                 " ]</td></tr><tr style='font-weight:bold;'>" +
                                 "<td>MONTH</td><td>SANO</td><td>TOKEN NO</td><td>VOUCHER NO</td><td>" +
                                 "DATE OF ENCASHMENT</td><td>SALARY MONTH</td><td>GPF NO</td><td>SUFFIX</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                 "SUBSCRIPTION</td><td>REFUND</td></tr>";

                                strData = strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                 " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                 + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                 " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>";
                            }
                            else
                            {
                                // At a group change the previous token's sum row is placed before
                                // the previous group's Total and the new heading.
                                if (tokenno != dtrptCR.Rows[i]["Tokenno"].ToString())
                                {
                                    strrow = "<tr><td colspan='9' style='font-weight:bold;text-align:right'>Sum of Sub & Ref</td><td colspan='2' style='text-align:left'>" + amtcompare + "</td></tr>";
                                    amtcompare = 0;
                                    
                                }
                                strHeader = "<tr><td colspan='8'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + pfsubs + "</td><td>" + pfrefund + "</td></tr>";
                                strHeader = strHeader + "<tr><td style='font-weight:bold;' colspan='11'>" + dtrptCR.Rows[i]["Todescrip"] + "&nbsp; [ " +
                                 dtrptCR.Rows[i]["Tocode"] + " ] &nbsp;&nbsp;&nbsp;&nbsp; " + dtrptCR.Rows[i]["Docode"] +
                                 "&nbsp;[ " + dtrptCR.Rows[i]["Dodescrip"] +
                                 " ]</td></tr><tr style='font-weight:bold;'>" +
                                 "<td>MONTH</td><td>SANO</td><td>TOKEN NO</td><td>VOUCHER NO</td><td>" +
                                 "DATE OF ENCASHMENT</td><td>SALARY MONTH</td><td>GPF NO</td><td>SUFFIX</td><td>NAME OF THE SUBSCRIBER</td><td>" +
                                 "SUBSCRIPTION</td><td>REFUND</td></tr>";


                                strData = strrow + strHeader + "<tr><td>" + dtrptCR.Rows[i]["Month"].ToString() + " </td><td>" + dtrptCR.Rows[i]["sano"].ToString() +
                                 " </td><td style='mso-number-format:\\@'>" + dtrptCR.Rows[i]["Tokenno"].ToString() + " </td><td>" + dtrptCR.Rows[i]["VoucherNo"].ToString()
                                 + " </td><td>" + dtrptCR.Rows[i]["DOE"].ToString() + " </td><td>" + dtrptCR.Rows[i]["SalaryMonth"].ToString() +
                                 " </td><td>" + dtrptCR.Rows[i]["GPFNo"].ToString() + " </td><td>" + dtrptCR.Rows[i]["Suffix"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["Name"].ToString() + " </td><td>" + dtrptCR.Rows[i]["PfSubs"].ToString() +
                                " </td><td>" + dtrptCR.Rows[i]["PfRefund"].ToString() + " </td></tr>";
                                pfsubs = 0;
                                pfrefund = 0;
                                
                            }
                            // Token bookkeeping for a group's first row happens after its heading
                            // is built, so the new token's sum includes this row.
                            tokenno = dtrptCR.Rows[i]["Tokenno"].ToString();
                            amtcompare = amtcompare + Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]) + Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                        }
                        pfsubs = pfsubs + Convert.ToInt64(dtrptCR.Rows[i]["PfSubs"]);
                        pfrefund = pfrefund + Convert.ToInt64(dtrptCR.Rows[i]["PfRefund"]);
                        strrpttext.Append(strData);
                    }
                    // Same closing rule as the NPS report: a single row, or a last row whose codes
                    // differ from the row before, still needs its token sum and Total here.
                    int last = dtrptCR.Rows.Count - 1;
                    if (last == 0 || Tocode + Docode != dtrptCR.Rows[last - 1]["Tocode"].ToString() + dtrptCR.Rows[last - 1]["Docode"].ToString())
                        strrpttext.Append("<tr><td colspan='9' style='font-weight:bold;text-align:right'>Sum of Sub & Ref</td><td colspan='2' style='text-align:left'>" + amtcompare + "</td></tr><tr><td colspan='8'></td><td style='font-weight:bold;text-align:right'>Total</td><td>" + pfsubs + "</td><td>" + pfrefund + "</td></tr>");
                    strrpttext.Append("</table>");
                    return strrpttext;
                }
                else
                {
                    // With no rows the builder gets a plain marker text instead of a table.
                    return strrpttext.Append("NoRecordsFound");

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }
                #endregion
                
        #endregion
    }
}
