/*
 * Builds a fixed-width text listing of payments for one sub account and date range, with totals
 * that break on budget head and sub-treasury, and a grand total for the whole run.
 * GenerateClistReport stores the dates and builds the column heading once. It then asks clsClistDB
 * to allocate voucher numbers, fetches the rows and hands them to GenerateReport. GenerateReport
 * walks the rows in their returned order and appends page headings, detail lines and total blocks
 * to one StringBuilder, which it finally copies into ReportText. PrintMHTotal, PrintSTOTotal and
 * PrintGrandTotal each print their own group of counters and then zero it, so each total covers
 * only the rows since its last print.
 */
using System;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.ReportClass;
using System.Data;


namespace bravoDor.BusinessRules.ReportClass
{ public class clsClistBZ
    {
        #region Variables
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Lines written on the current page. GenerateReport starts a new page once this passes 60,
        /// and each heading and total block adds to it.
        /// </summary>
        private long lineCount;
        private char spaceChar = ' ';
        /// <summary>
        /// Width of every dashed rule, matching the width of the column heading rows.
        /// </summary>
        private int lineLength = 124;
        /// <summary>
        /// Starts at 0. GenerateClistReport raises it to 1 before the first heading, and
        /// PageHeading prints it and then raises it again for the next page.
        /// </summary>
        private long pageNo;
        /// <summary>
        /// Kept so PageHeading can print the date range. Both strings need at least 10 characters
        /// for the Substring calls there.
        /// </summary>
        private string fromdate1;
        private string todate1;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        /// <summary>
        /// Only appended to and never cleared, so a second report on the same instance is added
        /// after the text of the first.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Counters for the current budget head, which is the first four characters of DPCode.
        /// PrintMHTotal zeroes them after printing.
        /// </summary>
        private long mhgr = 0;
        private long mhded = 0;
        private long mhmis = 0;
        /// <summary>
        /// Counters for the current sub-treasury group, zeroed by PrintSTOTotal. They are printed
        /// only when PAODTOFlag holds for the report's TOCode.
        /// </summary>
        private long stogr = 0;
        private long stoded = 0;
        private long stomis = 0;
        /// <summary>
        /// Counters for the whole run, printed and zeroed once by PrintGrandTotal after the last
        /// row.
        /// </summary>
        private long Grgr = 0;
        private long Grded = 0;
        private long Grmis = 0;
        private long iMHtotal;
        private long iGrandtotal;
        
        #endregion
        
        /// <summary>
        /// Rows returned by GetDataForClist. GenerateReport reads the columns TOCode, DPCode,
        /// TrDate, ChallanNo, VrNo, DOCode, gpay, deduction, Nature and PaymentType.
        /// </summary>
        private DataTable dtClist;

		protected clsClistDB objClist;

        public clsClistBZ()
		{

		}

		#region "Public Properties"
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

        #region "FormatReport"

        /// <summary>
        /// Rebuilds m_rptpagehead for the given DP code and sub account. In each date, the
        /// two-character fields at positions 0 and 3 swap places, and the four characters from
        /// position 6 follow, joined by slashes. The budget head line uses the first four
        /// characters of sDPCode, with "00000" appended to form the lookup key. The current page
        /// number is printed first and raised afterwards, so the next call prints the following
        /// number.
        /// </summary>
        private void PageHeading(string sDPCode, string sano)
        {
            m_rptpagehead = "";
            m_rptpagehead += "\r\n" + string.Format("{0,-35}{1,-35}{2,-15}{3,15}", m_title, " LIST OF PAYMENTS", spaceChar, "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += "\r\n" + string.Format("{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptpagehead += "\r\n" + string.Format("{0,-25}{1,5}{2,-50}", "Sub Account No : " + sano, spaceChar, sDPCode.Substring(0, 4) + spaceChar + clsReportUtil.GetBudMINIDescription(sDPCode.Substring(0, 4) + "00000"));
            m_rptpagehead += "\r\n";
            pageNo = pageNo + 1;
        }

        /// <summary>
        /// Appends the five-line column heading between two dashed rules using +=, so it is meant
        /// to be built once per instance. GenerateClistReport calls it before any rows are read,
        /// and GenerateReport reuses the result on every page.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += "\r\n" + string.Format("{0,10}|{1,-8}|{2,7}|{3,20}|{4,-10}|{5,36}|{6,-11}|{7,-11}|{8,-3}", "", "", "", "", "", "              Deduction             ", "", "", "");
            m_rptcolhead += "\r\n" + string.Format("{0,-10}|{1,8}|{2,7}|{3,-20}|{4,-10}|{5,36}|{6,11}|{7,-11}|{8,-3}", "   Date   ", "Token No", " Vr.No ", "   Drawing Officer  ", "  Gross   ", "-".PadLeft(36, '-'), "   Total   ", "Net Amount", "Sub");
            m_rptcolhead += "\r\n" + string.Format("{0,-10}|{1,8}|{2,7}|{3,-20}|{4,-10}|{5,11}|{6,10}|{7,13}|{8,11}|{9,-11}|{10,-3}", "", "", "", "", "", "TPF/LFD/MGF", "    OR    ", "   Misc.   ", " Deduction ", "", "Tr.");
            m_rptcolhead += "\r\n" + string.Format("{0,-10}|{1,8}|{2,7}|{3,-20}|{4,-10}|{5,11}|{6,10}|{7,13}|{8,11}|{9,-11}|{10,-3}", "", "", "", "", "", "    8338   ", "", "", "", "", "");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Returns a line break followed by a dashed rule of lineLength characters. It is used
        /// around every total block and before each page break.
        /// </summary>
        private string Getline()
        {
            return ("\r\n" + "-".PadLeft(lineLength, '-'));
        }
        #endregion

        #region "GenerateClistReport"

        /// <summary>
        /// The dates are stored first because PageHeading reads them later. Any exception is
        /// rethrown as an ApplicationException that carries only the original message.
        /// </summary>
        public void GenerateClistReport(string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;

            clsClistDB objClist = new clsClistDB();

            try
            {
                // Raises the page number from 0 to 1 so that the first heading prints page 1.
                pageNo = pageNo + 1;
                ReportColumnHeading();
                objClist.AllocateVnoCList(sacno, fromdate, todate, TOCode);
                // get all cr records into the datatable  
                dtClist = objClist.GetDataForClist(sacno, fromdate, todate, TOCode);
                // call to the function which generates the report 
                GenerateReport(sacno, TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        private void GenerateReport(string sacno, string TOCode)
        {
            // FirstPage forces a heading before the first row. DPcode and ToCode hold the previous
            // row's keys, which are used to detect group changes.
            bool FirstPage = true;
            bool PrintTHFlag = false;
            string DPcode = "";
            string ToCode = "";
            string TOName = "";
            string outputstring;
            try
            {
                strrpttext.Append("\r\n");
                lineCount = 8;
                if (dtClist.Rows.Count > 0)
                {
                    foreach (DataRow row in dtClist.Rows)
                    {

                        // With sub-treasury totals enabled, a change in TOCode or in the first 11
                        // characters of DPCode closes the sub-treasury group. A change in the
                        // first four characters also closes the budget head. DPcode and ToCode are
                        // updated here so that the later checks do not print the same budget head
                        // total again.
                        if ((!FirstPage) && clsReportUtil.PAODTOFlag(TOCode))
                        {
                            clsReportUtil.GetSubTreasuryName(row["TOCode"].ToString());
                            if (row["ToCode"].ToString() != ToCode || row["DPCode"].ToString().Substring(0, 11) != DPcode.Substring(0, 11))
                            {
                                strrpttext.Append(PrintSTOTotal());
                                if (DPcode.Substring(0, 4) != row["DPCode"].ToString().Substring(0, 4))
                                {
                                    strrpttext.Append(PrintMHTotal(DPcode.Substring(0, 4)));
                                }
                                ToCode = row["ToCode"].ToString();
                                DPcode = row["DPCode"].ToString().Trim();
                            }
                        }
                        // A new page starts on the first row or once the page has passed 60 lines.
                        // If the budget head also changes at this row, its total goes at the foot
                        // of the old page before the break. The heading is then rebuilt from the
                        // current row's DP code, and lineCount restarts at 10.
                        if ((FirstPage) || (lineCount > 60) || (PrintTHFlag))
                        {
                            if ((!FirstPage) && DPcode.Substring(0, 4) != row["DPCode"].ToString().Substring(0, 4))
                            {
                                strrpttext.Append(PrintMHTotal(DPcode.Substring(0, 4)));
                            }
                            strrpttext.Append(Getline());
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ToCode = row["ToCode"].ToString();
                            DPcode = row["DPCode"].ToString().Trim();
                            FirstPage = false;
                            PageHeading(DPcode, sacno);
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(m_rptcolhead);
                            lineCount = 10;
                            PrintTHFlag = false;
                        }
                        // new mh do total  
                        if ((DPcode.Substring(0, 4) != row["DPCode"].ToString().Substring(0, 4)))
                        {
                            // Budget head total when the first four characters of DPCode change
                            // between rows without a page break.
                            strrpttext.Append(PrintMHTotal(DPcode.Substring(0, 4)));
                        }
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            TOName = clsReportUtil.GetSubTreasuryName(row["TOCode"].ToString());
                        }
                        // Line layout: date, ChallanNo from position 8 on, voucher number, then
                        // the drawing officer description looked up with DOCode and ChallanNo
                        // characters 4 to 7. The "{0:####}" pattern prints nothing for a zero
                        // amount.
                        outputstring = row["TrDate"].ToString() + " " + row["ChallanNo"].ToString().Substring(8) + " ";
                        outputstring += row["VrNo"].ToString() + spaceChar.ToString().PadLeft(1, spaceChar) + clsReportUtil.GetDODescription(row["DOCode"].ToString(), row["ChallanNo"].ToString().Substring(4, 4)) + "   ";
                        outputstring += string.Format("{0,9}", string.Format("{0:####}",Convert.ToInt32(row["gpay"])));
                        // A row with Nature U and PaymentType C repeats its gross after 46 spaces.
                        // A row matching neither this branch nor the next shows only the gross.
                        if ( row["Nature"].ToString()=="U" && row["PaymentType"].ToString() =="C" )
                        {
                            outputstring += spaceChar.ToString().PadLeft(46, spaceChar) +string.Format("{0,10}",string.Format("{0:####}",Convert.ToInt32(row["gpay"])));
                        }
                        // For PaymentType D the line shows net, deduction and net again. For
                        // example, gpay 1500 and deduction 200 print 1300, 200 and 1300. When gpay
                        // equals deduction, the first net column prints a dash padded to 11
                        // characters instead.
                        if ( row["Nature"].ToString()=="U" && row["PaymentType"].ToString() =="D" )
                        {
                            if (Convert.ToInt32(row["gpay"].ToString()) - Convert.ToInt32(row["deduction"].ToString()) == 0)
                            {
                                outputstring += spaceChar.ToString().PadLeft(5, spaceChar)+"-"+spaceChar.ToString().PadLeft(5, spaceChar) ;
                            }
                            else
                            {
                                outputstring += string.Format("{0,11}", string.Format("{0:####}", Convert.ToInt32(row["gpay"].ToString()) - Convert.ToInt32(row["deduction"].ToString())));
                            }
                            outputstring += string.Format("{0,10}", string.Format("{0:####}", Convert.ToInt32(row["deduction"])) + spaceChar.ToString().PadLeft(3, spaceChar));
                            outputstring += string.Format("{0,10}", string.Format("{0:####}",Convert.ToInt32(row["gpay"].ToString()) - Convert.ToInt32(row["deduction"].ToString())));
                        }
                        outputstring += spaceChar.ToString().PadLeft(3, spaceChar) + TOName;
                        strrpttext.Append("\r\n");
                        strrpttext.Append(outputstring);
                        // Keys and counters are updated after the line is written, so the checks
                        // on the next row compare against this row. Every row adds its gross and
                        // deduction to all three levels of counters.
                        ToCode = row["ToCode"].ToString();
                        DPcode = row["DPCode"].ToString().Trim();
                        mhgr = mhgr + Convert.ToInt32(row["gpay"].ToString());
                        mhded = mhded + Convert.ToInt32(row["deduction"]);
                        mhmis = mhmis + Convert.ToInt32(row["deduction"]);
                        stogr = stogr + Convert.ToInt32(row["gpay"].ToString());
                        stoded = stoded + Convert.ToInt32(row["deduction"]);
                        stomis = stomis + Convert.ToInt32(row["deduction"]);
                        Grgr = Grgr + Convert.ToInt32(row["gpay"].ToString());
                        Grded = Grded + Convert.ToInt32(row["deduction"]);
                        Grmis = Grmis + Convert.ToInt32(row["deduction"]);
                        lineCount++;
                    }
                    // After the loop, the last sub-treasury group and budget head are closed,
                    // followed by the grand total. With no rows, only the final rule and page
                    // break are written.
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        strrpttext.Append(PrintSTOTotal());
                    }
                    // for the last budget head 
                    strrpttext.Append(PrintMHTotal(DPcode.Substring(0, 4)));
                    strrpttext.Append(PrintGrandTotal());// Call the Function to print Grand Total 
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            strrpttext.Append(Getline());
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }//end of generate report

        // to print the MH Total
        private string PrintMHTotal(string sMHCode)
        {
            // Prints gross, deduction, the mis counter, deduction again, and gross minus deduction
            // as net. It then adds 5 to lineCount and zeroes the budget head counters. For
            // example, rows of 1500/200 and 800/0 print gross 2300, deduction 200 and net 2100.
            string outputstring = "";
            outputstring += Getline();
            outputstring += "\r\n" + string.Format("{0,-25}{1,24}{2,10}{3,1}{4,11}{5,14}{6,11}{7,1}{8,11}{9,1}{10,11}", "MH Total (***" + sMHCode + "***)", spaceChar, mhgr.ToString()
                                               , spaceChar, mhded.ToString(), spaceChar, mhmis.ToString(), spaceChar, mhded.ToString(), spaceChar, Convert.ToString(mhgr - mhded));
            outputstring += Getline();
            outputstring += "\r\n";
            lineCount = lineCount + 5;
            mhgr = 0;
            mhded = 0;
            mhmis = 0;
            return outputstring;
        }

        // to print the STO Total
        private string PrintSTOTotal()
        {
            // Same layout as the budget head total, but for the sub-treasury counters, which are
            // zeroed after printing.
            string outputstring = "";
            outputstring += Getline();
            outputstring += "\r\n" + string.Format("{0,-25}{1,24}{2,10}{3,1}{4,11}{5,14}{6,11}{7,1}{8,11}{9,1}{10,11}", "STO Total ", spaceChar, stogr.ToString()
                                               , spaceChar, stoded.ToString(), spaceChar, stomis.ToString(), spaceChar, stoded.ToString(), spaceChar, Convert.ToString(stogr - stoded));
            outputstring += Getline();
            outputstring += "\r\n";
            lineCount = lineCount + 5;
            stogr = 0;
            stoded = 0;
            stomis = 0;
            return outputstring;
        }

        // Grand total
        private string PrintGrandTotal()
        {
            // Same layout again for the run totals, called once after the last group totals.
            string outputstring = "";
            outputstring += Getline();
            outputstring += "\r\n" + string.Format("{0,-25}{1,24}{2,10}{3,1}{4,11}{5,14}{6,11}{7,1}{8,11}{9,1}{10,11}", "Grand Total", spaceChar, Grgr.ToString()
                                                  , spaceChar, Grded.ToString(), spaceChar, Grmis.ToString(), spaceChar, Grded.ToString(), spaceChar, Convert.ToString(Grgr - Grded));
            outputstring += Getline();
            outputstring += "\r\n";
            lineCount = lineCount + 5;
            Grgr = 0;
            Grded = 0;
            Grmis = 0;
            return outputstring;
        }


        /// <summary>
        /// Once the page has passed 60 lines, this writes a break and re-appends the stored heading
        /// and column heading without rebuilding them. The page number inside m_rptpagehead
        /// therefore stays the one from the last PageHeading call.
        /// </summary>
        private void PageEject()
        {
            if (lineCount > 60)
            {
                lineCount = 0;
                strrpttext.Append(Getline());
                strrpttext.Append(clsReportUtil.PageBreak());
                pageNo = pageNo + 1;
                strrpttext.Append(m_rptpagehead);
                strrpttext.Append(m_rptcolhead);
            }
        }
        #endregion
    }//end of class
}
