/*
 * Builds a 132-column text report that totals eight fund columns, GPF through NMP-GPF, per
 * sub-account number for a date range and office code. GenerateSPFReport builds the column
 * heading, loads rows from clsSPFrptDB and runs GenerateReport. GenerateReport writes one page
 * heading, then groups adjacent rows with equal SANO. FindTot adds each row into spfarray. On a
 * key change, Displasttot sums the group, folds it into HTotal and VGTotal, and prints it through
 * DispRecords. A grand-total line and a page-break marker end the text, which callers read through
 * ReportText.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using bravoDor.BusinessRules;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsSPFrptBZ
    {
        private string m_title;
        private string m_head;
        private string m_subtitle, m_reporthead, sno;
        private long lineCount, pageNo;
        private int lineLength = 132, tot, flag;
        private long VGTotal;
        private string m_rptText, m_rptcolhead;
        private DataTable dtReport;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Twenty slots, of which only 0 to 10 are cleared and summed. FindTot fills 0 to 7 in
        /// column order, GPF to NMP-GPF, so slots 8 to 10 add 0 to each group total.
        /// </summary>
        private int[] spfarray = new int[20];
        /// <summary>
        /// Slots 0 to 7 are per-column grand sums. Slot 8 holds the overall grand total, so it
        /// cannot also serve as a column.
        /// </summary>
        private long[] HTotal = new long[20];

        public clsSPFrptBZ()
        {
        }

        public string Head
        {
            get { return m_head; }
            set { m_head = value; }
        }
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

        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // Ten fields: a 7-wide left-aligned SANO, eight 12- or 15-wide fund columns and a
            // 14-wide total. The detail and grand-total formats must keep the same widths for the
            // columns to line up.
            m_rptcolhead += String.Format("\r\n\t{0,-7}{1,15}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}{9,14}", "SANO", "GPF", "TPF/ATEC", "AISPF", "TPF-AID", "TPF-MUNI", "TPF-PUNC", "TPF-ACOL", "NMP-GPF", "      TOTAL");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// The heading is built before GenerateReport because NewPageHead copies m_rptcolhead into
        /// the page. Errors reach callers as ApplicationException with only the original message.
        /// </summary>
        public void GenerateSPFReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB clssparptdb = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtReport = clssparptdb.GetSPFReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// lineCount is advanced but never compared here, so the whole report stays under the one
        /// heading written at the start.
        /// </summary>
        private void GenerateReport()
        {
            bool flag = true;
            try
            {
                NewPageHead();
                for (int i = 0; i <= 10; i++)
                {
                    spfarray[i] = 0;
                }

                for (long j = 0; j <= 10; j++)
                {
                    HTotal[j] = 0;
                }
                sno = "";
                foreach (DataRow drow in dtReport.Rows)
                {
                    // The first row seeds sno, so it is not treated as a key change and no empty
                    // group is flushed ahead of it.
                    if (flag == true)
                    {
                        flag = false;
                        lineCount += 10;
                        sno = drow["sano"].ToString();
                    }
                    // Trace for rows X (GPF 100), X (GPF 50), Y (GPF 30): at Y, Displasttot prints
                    // X with GPF 150 and total 150 before Y's 30 is added. The call after the loop
                    // then prints Y.
                    if (sno != drow["SANO"].ToString())
                    {
                        Displasttot();
                        lineCount++;
                    }
                    FindTot(drow);
                    sno = drow["SANO"].ToString();                    
                }
                // Closes the final group. On an empty table tot is 0, so no line prints, and
                // HTotal[8] stays 0, so DispGrandtotal prints nothing either.
                Displasttot();
                DispGrandtotal();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        private void DispRecords()
        {
            // Groups whose fund sum is zero or less are not printed; the slots are cleared for
            // the next group either way.
            if (tot > 0)
            {
                strrpttext.Append(String.Format("\r\n\t{0,-7}{1,15}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}{9,14}", sno.ToString(), spfarray[0].ToString(), spfarray[1].ToString(), spfarray[2].ToString(), spfarray[3].ToString(), spfarray[4].ToString(), spfarray[5].ToString(), spfarray[6].ToString(), spfarray[7].ToString(), tot.ToString()));
            }
            for (int i = 0; i <= 10; i++)
            {
                spfarray[i] = 0;
            }
        }
        //Display Grand total
        private void DispGrandtotal()
         {
             // The grand-total block appears only when the overall total is positive. "Grand
             // Total" overflows its 7-wide field, and with the colon and the 10-wide field it
             // spans 22 columns, the same as 7+15 in detail rows.
             if (HTotal[8] > 0)
             {
                 strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                 strrpttext.Append(String.Format("\r\n\t{0,-7}:{1,10}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}{9,14}", "Grand Total", HTotal[0].ToString(), HTotal[1].ToString(), HTotal[2].ToString(), HTotal[3].ToString(), HTotal[4].ToString(), HTotal[5].ToString(), HTotal[6].ToString(), HTotal[7].ToString(), HTotal[8].ToString()));
                 strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
             }
         }

        //Find total
        private void Displasttot()
        {
            tot = 0;
            // Example: a group with GPF 150 and NMP-GPF 20 and all other slots 0 gives tot 170,
            // which is added to VGTotal.
            for (int i = 0; i <= 10; i++)
            {
                tot += spfarray[i];
            }
            VGTotal += tot;
            HTotal[0] += spfarray[0];
            HTotal[1] += spfarray[1];
            HTotal[2] += spfarray[2];
            HTotal[3] += spfarray[3];
            HTotal[4] += spfarray[4];
            HTotal[5] += spfarray[5];
            HTotal[6] += spfarray[6];
            HTotal[7] += spfarray[7];
            // Assigned, not added, since VGTotal already holds the running sum of all group
            // totals.
            HTotal[8] = VGTotal;
            DispRecords();
            lineCount++;
        }

        //Display New Page Head
        private void NewPageHead()
        {
            // Incremented before printing, so a new instance shows page 1.
            pageNo++;
            strrpttext.Append(string.Format("\r\n\t{0,70}", "Page No  :" + pageNo.ToString()));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_head));
            strrpttext.Append(string.Format("\r\n\t{0,55}", m_reporthead));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(string.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
        }
        //Find total of each spf account
        private void FindTot(DataRow dtrow)
        {
            // DBNull cells are skipped and count as 0. A value Convert.ToInt32 cannot handle ends
            // the report through GenerateReport's catch.
            if (dtrow["GPF"] != System.DBNull.Value)
            {
                spfarray[0] += Convert.ToInt32(dtrow["GPF"]);
            }
            if (dtrow["TPF/ATEC"] != System.DBNull.Value)
            {
                spfarray[1] += Convert.ToInt32(dtrow["TPF/ATEC"]);
            }
            if (dtrow["AISPF"] != System.DBNull.Value)
            {
                spfarray[2] += Convert.ToInt32(dtrow["AISPF"]);
            }
            if (dtrow["TPF-AID"] != System.DBNull.Value)
            {
                spfarray[3] += Convert.ToInt32(dtrow["TPF-AID"]);
            }
            if (dtrow["TPF-MUNI"] != System.DBNull.Value)
            {
                spfarray[4] += Convert.ToInt32(dtrow["TPF-MUNI"]);
            }
            if (dtrow["TPF-PUNC"] != System.DBNull.Value)
            {
                spfarray[5] += Convert.ToInt32(dtrow["TPF-PUNC"]);
            }
            if (dtrow["TPF-ACOL"] != System.DBNull.Value)
            {
                spfarray[6] += Convert.ToInt32(dtrow["TPF-ACOL"]);
            }
            if (dtrow["NMP-GPF"] != System.DBNull.Value)
            {
                spfarray[7] += Convert.ToInt32(dtrow["NMP-GPF"]);
            }
        }
    }
}
