/*
 * Builds a paged plain-text report of receipt deductions for one sub account and date range, and
 * leaves the result in ReportText. GenerateReceiptDeductionReport builds the column heading, loads
 * the rows, and hands them to GenerateReport. GenerateReport writes one detail line per row. It
 * groups rows by RPTCode, where each group restarts page numbering and ends with a major-head
 * total and a grand total. It also groups by the first four characters of DPCode, which start a
 * caption and end with a major-head total. A line counter kept in instance fields drives the page
 * breaks. Title, SubTitle and ReportHead must be set before generating, because every page heading
 * reads them.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Summary description for clsReceiptDeductionBZ.
    /// </summary>
    public class clsReceiptDeductionBZ
    {
        string m_title;
        string m_subtitle;
        string m_reporthead;
        /// <summary>
        /// Lines used on the current page. It is set to 12 after each page and column heading,
        /// raised by detail lines, captions and totals, and compared with 60 and 62 to decide page
        /// breaks.
        /// </summary>
        long lineCount ;
        string m_rptText;
        string m_rptcolhead;
        string m_rptpagehead;
        string m_grouphead;

        char spaceChar  = ' ' ;
        /// <summary>
        /// Width of every dash rule in the report, used by both the column heading and Getline.
        /// </summary>
        int lineLength =105 ;

        /// <summary>
        /// Printed page number. It starts at 1, rises on each page break, and goes back to 1 when
        /// the RPTCode group changes.
        /// </summary>
        long pageNo=1;
 
        /// <summary>
        /// Collects the whole report text. It is never cleared, so a second generate call on the
        /// same instance appends to the earlier text.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();

        /// <summary>
        /// Hold the text last built by PrintGrandTotal or PrintGrand1Total, and by PrintMHTotal.
        /// GenerateReport appends these fields after calling the builders.
        /// </summary>
        string sGDTotal="";
        string sMHTotal="";

        /// <summary>
        /// iMHtotal is cleared after each major-head total and iGrandtotal after each RPTCode
        /// group's grand total. iGrandtotal1 is cleared only by the closing overall total, so it
        /// sums every row.
        /// </summary>
        long iMHtotal = 0;
        long iGrandtotal = 0;
        long iGrandtotal1 = 0;

        DataTable dtrptded;

        public clsReceiptDeductionBZ()//
        {     
        }

        #region "Properties"
        /// <summary>
        /// Title, SubTitle and ReportHead are read by PageHeading on every page, so they must be
        /// set before the report is generated.
        /// </summary>
        public string Title
        {
            set{m_title=value;}
            get{return m_title;}
        }

        public string SubTitle
        {
            set{m_subtitle=value;}
            get{return m_subtitle;}
        }

        public string ReportHead
        {
            set{m_reporthead=value;}
            get{return m_reporthead;}
        }
        /// <summary>
        /// Holds the finished report text once GenerateReport completes without an exception.
        /// </summary>
        public string ReportText
        {
            set{m_rptText=value;}
            get{return m_rptText;}
        }
        #endregion 

        #region " Private Methods "
        /// <summary>
        /// Builds m_rptpagehead from the title plus the credit list description of sRPTDPCode, the
        /// page number, the subtitle, the report head, and a sub-account line that shows the first
        /// four characters of sRPTDPCode. sRPTDPCode therefore needs at least four characters.
        /// </summary>
        private void PageHeading(string sRPTDPCode,string sDPCode,string sano)
        {           
            m_rptpagehead ="";
            m_rptpagehead += string.Format("\r\n{0,-35}{1,35}{2,15}",m_title+" "+clsReportUtil.GetCreditListDescription(sRPTDPCode) ,spaceChar ,"Page No :" + pageNo.ToString());
            m_rptpagehead +=  "\r\n";
            m_rptpagehead += string.Format("\r\n{0,-70}",m_subtitle);
            m_rptpagehead += string.Format("\r\n{0,-70}",m_reporthead);
            m_rptpagehead += string.Format("\r\n{0,-25}{1,5}{2,-50}",
                "Sub Account No : "+sano ,spaceChar , sRPTDPCode.Substring(0,4)+spaceChar+  clsReportUtil.GetCreditlongListDescription(sRPTDPCode));
            m_rptpagehead +=  "\r\n";
        }
        /// <summary>
        /// Built once per report and reassigned rather than appended, so every page heading reuses
        /// the same column heading text.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead = "";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += string.Format("\r\n{0,5}{1,-15}{2,9}{3,7}{4,-14}{5,-18}{6,7}{7,-10}{8,-30}",
                "", "Date", "Token No", spaceChar, "Vr.No", "Drawing Officer", spaceChar, "Amount", "Sub Treasury");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }
        /// <summary>
        /// Returns a line break followed by a rule of lineLength dashes.
        /// </summary>
        private string Getline()
        {
                return "\r\n" + "-".PadLeft(lineLength, '-');
        }
        #endregion

        #region " Public Methods "

        /// <summary>
        /// Generates the receipt deduction report for the given sacno from the given date to
        /// the given date
        /// </summary>
        /// <param name="sacno">sub account code</param>
        /// <param name="fromdate">begin date</param>
        /// <param name="todate">end date</param>
        public void GenerateReceiptDeductionReport(string sacno,string fromdate,string todate,string TOCode)
        {
            clsReceiptDeductionDB  objrptded = new clsReceiptDeductionDB();

            try
            {
                // Built before any rows are read, because every page heading in GenerateReport
                // appends m_rptcolhead.
                ReportColumnHeading();

                dtrptded = objrptded.GetReciptDeductionReport(sacno,fromdate,todate,TOCode);
                GenerateReport(sacno, TOCode);
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is carried into the new
                // ApplicationException.
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport(string sacno, string TOCode)
        {
            // bstart is true only until the first row has opened the first page.
            bool bstart = true;
            bool bgp = false;
            bool bnewpg = false;

            // Hold the trimmed DPCode and RPTCode of the previous row; the change checks below
            // compare each row against them.
            string sgrp = "";
            string srptgrp = "";
            string stoName = "";

            try
            {
                if (dtrptded.Rows.Count > 0)
                {
                    string drawingOffSubTre;
                    foreach (DataRow drupd in dtrptded.Rows)
                    {
                        // With no group changes, each page holds 49 rows. After the heading the
                        // counter is 12, and after 49 rows it is 61, so the next row opens a new
                        // page.
                        if ((bstart == true) || (lineCount > 60) || (bnewpg == true))
                        {

                            // Every page after the first is closed with a rule before the page
                            // break.
                            if (bstart != true)
                            {
                                strrpttext.Append(Getline());
                                strrpttext.Append(clsReportUtil.PageBreak());
                                pageNo++;
                            }

                            // The first row seeds the group keys, so the RPTCode and major-head
                            // change checks do not fire for it.
                            if (bstart == true)
                            {
                                sgrp = drupd["DPCode"].ToString().Trim();
                                srptgrp = drupd["RPTCode"].ToString().Trim();
                                bstart = false;
                            }
                            strrpttext.Append("\r\n");
                            PageHeading(srptgrp, sgrp, sacno);
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(m_rptcolhead);
                            bnewpg = false;
                            lineCount = 12;
                        }

                        // A new RPTCode closes the old group with its major-head total and grand
                        // total, then starts a fresh page numbered 1. Because sgrp is updated
                        // here, the major-head checks below do not fire for this row.
                        if (srptgrp != drupd["RPTCode"].ToString())
                        {
                            //Print the  caption in last page
                            PrintMHTotal(sgrp.Substring(0, 4));
                            strrpttext.Append(sMHTotal);
                            PrintGrandTotal(TOCode);
                            strrpttext.Append(sGDTotal);

                            sgrp = drupd["DPCode"].ToString().Trim();
                            srptgrp = drupd["RPTCode"].ToString().Trim();
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo = 1;
                            PageHeading(srptgrp, drupd["DPCode"].ToString().Substring(0, 4), sacno);
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(m_rptcolhead);
                            lineCount = 12;
                            bnewpg = false;
                        }

                        // A new major head prints the previous major-head total first. Its 5
                        // counted lines can push the counter past 62, in which case a new page
                        // opens before the caption.
                        if (sgrp.Substring(0, 4) != drupd["DPCode"].ToString().Substring(0, 4))
                        {
                            PrintMHTotal(sgrp.Substring(0, 4));
                            strrpttext.Append(sMHTotal);
                            if (lineCount > 62)
                            {
                                strrpttext.Append(clsReportUtil.PageBreak());// Print the Total amount  in next page
                                pageNo++;
                                PageHeading(srptgrp, drupd["DPCode"].ToString().Substring(0, 4), sacno);
                                strrpttext.Append(m_rptpagehead);
                                strrpttext.Append(m_rptcolhead);
                                bnewpg = false;
                                lineCount = 12;
                            }
                        }
                        // Writes the caption for the new major head, using the description of its
                        // four characters padded with "00000", and counts one line.
                        if ((sgrp.Substring(0, 4) != drupd["DPCode"].ToString().Substring(0, 4)) && (bgp == false))
                        {
                            strrpttext.Append(string.Format("\r\n{0,-75}",
                                drupd["DPCode"].ToString().Substring(0, 4) + spaceChar + spaceChar + clsReportUtil.GetBudMINIDescription(drupd["DPCode"].ToString().Substring(0, 4) + "00000")));
                            bgp = false;
                            lineCount++;
                        }
                        //First check the PAOD or TO
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            // stoName is filled only when the flag holds for TOCode. Since TOCode
                            // is the same for every row, the column is either filled for all rows
                            // or left empty for all rows.
                            stoName = clsReportUtil.GetSubTreasuryName(drupd["TOCode"].ToString());
                        }
                        // A row with a DOCode shows the drawing officer description looked up from
                        // DOCode and characters 4–7 of TokenNo, so TokenNo needs at least eight
                        // characters. Otherwise the remitter column is shown.
                        if (!drupd.IsNull("DOCode"))
                            drawingOffSubTre = clsReportUtil.GetDODescription(drupd["DOCode"].ToString(), drupd["TokenNo"].ToString().Substring(4, 4));
                        else
                            drawingOffSubTre = drupd["remitter"].ToString();

                        // Amount is converted to an integer and formatted with "####", so 1500
                        // prints as "1500" and a zero amount prints blank.
                        strrpttext.Append(string.Format("\r\n{0,2}{1,-15}{2,-20}{3,-15}{4,-24}{5,8}{6,1}{7,-25}",
                            "", drupd["TrDate"].ToString(), drupd["TokenNo"].ToString(),
                            drupd["VrNo"].ToString(),
                            drawingOffSubTre, string.Format("{0:####}", (Convert.ToInt32(drupd["Amount"]))), spaceChar, stoName));

                        lineCount++;
                        // Plain rows already break at the top of the loop once the counter reaches
                        // 61. This check catches overflow caused by a total or a caption added
                        // earlier in the same row.
                        if (lineCount > 62) // Next page starts
                        {
                            strrpttext.Append(clsReportUtil.PageBreak());
                            pageNo++;
                            PageHeading(srptgrp, drupd["DPCode"].ToString().Substring(0, 4), sacno);
                            strrpttext.Append(m_rptpagehead);
                            strrpttext.Append(m_rptcolhead);
                            bnewpg = false;
                            lineCount = 12;
                        }

                        // The amount is added to all three totals after its line is written.
                        iMHtotal = iMHtotal + Convert.ToInt32(drupd["Amount"]);
                        iGrandtotal = iGrandtotal + Convert.ToInt32(drupd["Amount"]);
                        iGrandtotal1 = iGrandtotal1 + Convert.ToInt32(drupd["Amount"]);
                        sgrp = drupd["DPCode"].ToString().Trim();
                        srptgrp = drupd["RPTCode"].ToString().Trim();
                    }//For each 
                }
                //Print the last sub account
                PrintMHTotal(sgrp == "" ? sgrp : sgrp.Substring(0, 4));
                strrpttext.Append(sMHTotal);
                if (lineCount > 62)
                {
                    strrpttext.Append(clsReportUtil.PageBreak());
                    pageNo++;
                    PageHeading(srptgrp, sgrp.Substring(0, 4).ToString().Substring(0, 4), sacno);
                    strrpttext.Append(m_rptpagehead);
                    strrpttext.Append(m_rptcolhead);
                    bnewpg = false;
                    lineCount = 12;
                }

                // Closes the last RPTCode group. The overall total follows at 264; with a single
                // group, both print the same sum.
                PrintGrandTotal(TOCode);
                strrpttext.Append(sGDTotal);
                if (lineCount > 62)
                {
                    strrpttext.Append(clsReportUtil.PageBreak());
                    pageNo++;
                    PageHeading(srptgrp, sgrp.Substring(0, 4).ToString().Substring(0, 4), sacno);
                    strrpttext.Append(m_rptpagehead);
                    strrpttext.Append(m_rptcolhead);
                    bnewpg = false;
                    lineCount = 12;
                }
                strrpttext.Append(PrintGrand1Total(TOCode));
                if (lineCount > 62)
                {
                    strrpttext.Append(clsReportUtil.PageBreak());
                    pageNo++;
                    PageHeading(srptgrp, sgrp.Substring(0, 4).ToString().Substring(0, 4), sacno);
                    strrpttext.Append(m_rptpagehead);
                    strrpttext.Append(m_rptcolhead);
                    bnewpg = false;
                    lineCount = 12;
                }

                // The report always ends with a page break, and ReportText is assigned only when
                // no exception occurred.
                strrpttext.Append(clsReportUtil.PageBreak());

                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Builds a rule, a "MH Total" label carrying the code, the amount, and another rule, and
        /// counts them as 5 lines. Clearing iMHtotal makes the next major head start from zero.
        /// </summary>
        private string PrintMHTotal(string sMHCode)
        {
            sMHTotal  = "";
            sMHTotal += Getline ();
            sMHTotal += string.Format("\r\n{0,-25}{1,46}{2,10}",
                        "MH Total (***" + sMHCode + "***)",spaceChar, string.Format("{0:####}", iMHtotal));
            sMHTotal += Getline ();
            sMHTotal += "\r\n";
            lineCount = lineCount + 5;
            iMHtotal = 0;
            return sMHTotal;
        }
        /// <summary>
        /// The sign-off line is chosen by PAODTOFlag for TOCode. This block is counted as 6 lines
        /// and clears iGrandtotal for the next RPTCode group.
        /// </summary>
        private string PrintGrandTotal(string TOCode)
        {
            sGDTotal = "";

            sGDTotal += Getline ();
            sGDTotal += string.Format("\r\n{0,-25}{1,46}{2,10}",
                        "Grand Total", spaceChar,string.Format("{0:####}", iGrandtotal));
            sGDTotal += Getline ();
            if (clsReportUtil.PAODTOFlag(TOCode))
                sGDTotal += string.Format("\r\n\n for Treasury Officer");
            else
                sGDTotal += string.Format("\r\n\nfor Pay and Accounts Officer");

            sGDTotal += "\r\n";
            lineCount = lineCount + 6;
            iGrandtotal = 0;
            return sGDTotal;
        }
        /// <summary>
        /// Totals every row through iGrandtotal1. It overwrites sGDTotal, but the caller appends
        /// the returned string, counted as 5 lines.
        /// </summary>
        private string PrintGrand1Total(string TOCode)
        {
            sGDTotal = "";

            sGDTotal += Getline ();
            sGDTotal += string.Format("\r\n{0,-25}{1,46}{2,10}",
                "Grand Total", spaceChar, string.Format("{0:####}", iGrandtotal1));
            sGDTotal += Getline ();
            if (clsReportUtil.PAODTOFlag(TOCode))
                sGDTotal += string.Format("\r\n\n for Treasury Officer");
            else
                sGDTotal += string.Format("\r\n\n for Pay and Accounts Officer");  

            sGDTotal += "\r\n";
            sGDTotal += "\r\n";
            lineCount = lineCount + 5;
            iGrandtotal1 =0;
            return sGDTotal;
        }
        #endregion 
    }
}
