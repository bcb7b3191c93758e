/*
 * Builds a fixed-width text report of fund amounts totalled per sub-account number (SANO).
 * GenerateSPFPayReport first builds the column heading, then loads rows through clsSPFrptDB and
 * calls GenerateReport. GenerateReport writes one page heading and walks the rows in order.
 * FindTot adds rows that share a SANO into spfarray, column by column. When the SANO changes,
 * Displasttot folds that group into HTotal and VGTotal and prints its line through DispRecords. A
 * grand-total line and a page-break marker close the text, which callers read through ReportText.
 * Groups are found only by comparing adjacent keys, so each sub-account prints once only if rows
 * arrive ordered by SANO.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using bravoDor.BusinessRules;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsSPFPayrptBZ
    {
        private string m_title;
        private string m_head;
        private string m_subtitle, m_reporthead, sno;
        private long lineCount, pageNo;
        /// <summary>
        /// lineLength of 132 sets the width of every dash rule. tot holds the sum of the group
        /// being flushed; Displasttot computes it and DispRecords reads it.
        /// </summary>
        private int lineLength = 132, tot, flag;
        private long VGTotal;
        private string m_rptText, m_rptcolhead;
        private DataTable dtReport;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Per-group sums, indexed by column: 0 is GPF through 6 for TPF-ACOL, as FindTot fills
        /// them. Slot 7 is summed and cleared too, but nothing here adds to it, so it stays 0.
        /// </summary>
        private int[] spfarray = new int[10];
        /// <summary>
        /// Report-wide sums: slots 0 to 6 follow spfarray's columns, and slot 8 copies VGTotal, the
        /// grand total that DispGrandtotal prints.
        /// </summary>
        private long[] HTotal = new long[10];

        public clsSPFPayrptBZ()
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

        /// <summary>
        /// The heading is added onto m_rptcolhead with +=. It must exist before NewPageHead copies
        /// it into the page heading.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,-7}{1,15}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,14}", "SANO", "GPF", "TPF/ATEC", "AISPF", "TPF-AID", "TPF-MUNI", "TPF-PUNC", "TPF-ACOL", "      TOTAL");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// A failure from the query or the formatting is rethrown as ApplicationException carrying
        /// only the original message, so callers lose the original exception type and stack trace.
        /// </summary>
        public void GenerateSPFPayReport(string fromdate, string todate, string TOCode)
        {
            clsSPFrptDB clssparptdb = new clsSPFrptDB();
            try
            {
                ReportColumnHeading();
                dtReport = clssparptdb.GetSPFPayReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// lineCount is advanced and set back to 0 once it passes 60, but no further page heading
        /// is written. The whole report sits under the single heading written here.
        /// </summary>
        private void GenerateReport()
        {
            bool flag = true;
            try
            {
                //Addding page
                pageNo = pageNo + 1;
                NewPageHead();

                //Initialising spf array as zero
                for (int i = 0; i <= 9; i++)
                {
                    spfarray[i] = 0;
                }

                //initializing spf total array as zero
                for (long j = 0; j <= 9; j++)
                {
                    HTotal[j] = 0;
                }

                sno = "";


                // Trace for rows with SANO A, A, B: the two A rows add into spfarray. At the B
                // row, Displasttot prints A's line before B's amounts are added. The call after
                // the loop prints B.
                foreach (DataRow drow in dtReport.Rows)
                {
                    if (lineCount > 60)
                    {
                        lineCount = 0;
                    }
                    if (flag == true)
                    {
                        flag = false;
                        lineCount += 10;
                        // The first row seeds sno, so it does not count as a key change and no
                        // empty leading group is flushed.
                        sno = drow["sano"].ToString();
                    }
                    if (sno != drow["SANO"].ToString())
                    {
                        Displasttot();
                        lineCount++;
                    }
                    FindTot(drow);
                    sno = drow["SANO"].ToString();
                }
                // Flushes the last group, which no key change closes. On an empty table tot comes
                // out 0, so no line prints, and DispGrandtotal prints nothing because HTotal[8] is
                // 0.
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
            // Only groups whose total is above zero get a line.
            if (tot > 0)
            {
                strrpttext.Append(String.Format("\r\n\t{0,-7}{1,15}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,14}", sno.ToString(), spfarray[0].ToString(), spfarray[1].ToString(), spfarray[2].ToString(), spfarray[3].ToString(), spfarray[4].ToString(), spfarray[5].ToString(), spfarray[6].ToString(), tot.ToString()));
            }
            // Slots 0 to 7 are cleared whether or not the group printed, so none carries into
            // the next sub-account.
            for (int i = 0; i <= 7; i++)
            {
                spfarray[i] = 0;
            }
        }

        //Display Grand total
        private void DispGrandtotal()
        {
            if (HTotal[8] > 0)
            {
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                // "Grand Total" is 11 characters, wider than its 7-wide field, so it is not
                // padded. Adding the colon and the 10-wide GPF field gives 11+1+10 = 22 columns,
                // matching 7+15 in detail rows, so the amounts line up.
                strrpttext.Append(String.Format("\r\n\t{0,-7}:{1,10}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,14}", "Grand Total", HTotal[0].ToString(), HTotal[1].ToString(), HTotal[2].ToString(), HTotal[3].ToString(), HTotal[4].ToString(), HTotal[5].ToString(), HTotal[6].ToString(), HTotal[8].ToString()));
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            }
        }

        //Find total
        private void Displasttot()
        {
            // tot sums slots 0 to 7. Every group adds into VGTotal and the HTotal columns whether
            // or not DispRecords prints it, so a group totalling 0 or less still counts toward the
            // grand total.
            tot = 0;
            for (int i = 0; i <= 7; i++)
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
            // Assigned rather than added, because VGTotal already carries the running sum.
            HTotal[8] = VGTotal;
            DispRecords();
            lineCount++;
        }

        //Display New Page Head
        private void NewPageHead()
        {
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
            // DBNull cells are skipped, so a missing amount counts as 0. Any other value goes
            // through Convert.ToInt32; one that cannot convert ends the report through
            // GenerateReport's catch.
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
        }
    }
}
