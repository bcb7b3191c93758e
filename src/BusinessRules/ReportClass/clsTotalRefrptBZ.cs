/*
 * Builds a plain-text refund deduction report. GenerateTotalRefund fetches rows for a date range
 * and TO code from clsSPFrptDB, then GenerateReport writes one page heading, one subtotal line for
 * each run of equal sano values and a grand total into a StringBuilder, and copies the result into
 * ReportText. FindTot adds each row's amount into SAmt, and Displasttot moves SAmt into Grtot and
 * clears it. The text buffer, heading, grand total and page counter are fields that are never
 * reset, so each report needs a fresh instance.
 */
namespace bravoDor.BusinessRules.ReportClass
{
    using System.Data;
    using System;
    using System.Text;

    public class clsTotalRefrptBZ
    {
        private string m_title;
        private string m_head;
        private string m_subtitle;
        private string m_reporthead;
        private long lineCount;
        private long Grtot;
        /// <summary>
        /// Amount sum for the current sano group; Displasttot adds it into Grtot and sets it back
        /// to 0.
        /// </summary>
        private long SAmt;
        private long pageNo;
        private string subhead1;

        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        private string m_grouphead;
        private DataTable dtrptCR;

        private char spaceChar = ' ';
        private int lineLength = 100;

        private StringBuilder strrpttext = new StringBuilder();

        public clsTotalRefrptBZ()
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
        /// Appends to m_rptcolhead rather than assigning it, so each call adds another copy of the
        /// heading; with lineLength at 100, each rule is 100 dashes.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,-15}{1,20}", "SA.No", "Deducton Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// Any failure in the fetch or the formatting comes back as an ApplicationException that
        /// carries only the original message, without the inner exception.
        /// </summary>
        public void GenerateTotalRefund(string fromdate, string todate, string TOCode)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB objclsSPFE = new DataAccess.ReportClass.clsSPFrptDB();
            try
            {
                // The heading must be built before GenerateReport, because NewPageHead copies
                // m_rptcolhead into the text.
                ReportColumnHeading();
                dtrptCR = objclsSPFE.GetTotRefundReportRecords(fromdate, todate, TOCode);
                GenerateReport();
            }
            catch (Exception et)
            {
                throw new ApplicationException(et.Message);
            }

        }

        private void GenerateReport()
        {
            Boolean first = true;
            string strtmphead = "";
            try
            {
                NewPageHead();

                // With no rows, the text holds only the page heading and the closing page break,
                // and no totals are printed.
                if (dtrptCR.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtrptCR.Rows)
                    {
                        if (first || lineCount > 60)
                        {
                            if (first)
                                strtmphead = dr["sano"].ToString();
                            first = false;
                            lineCount = lineCount + 10;
                        }


                        // Rows must arrive ordered by sano, because a group closes whenever the
                        // value differs from the previous row: A 100, A 50, B 30 prints A 150 then
                        // B 30, while A, B, A would print A twice.
                        if (strtmphead != dr["SANO"].ToString())
                        {
                            Displasttot(strtmphead);
                            lineCount = lineCount + 1;
                        }

                        FindTot(dr);
                        strtmphead = dr["SANO"].ToString();
                    }
                    // Closes the final group, because the loop never sees its value change; in the
                    // example above the grand total is 180.
                    Displasttot(strtmphead);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));


                    DispGrandtotal();
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));

                }

            }
            catch (Exception et)
            {
                throw new ApplicationException(et.Message);
            }
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        private void NewPageHead()
        {

            // pageNo is incremented both before and after it is printed, so the first call prints
            // 1 and leaves pageNo at 2.
            pageNo++;
            strrpttext.Append(String.Format("\r\n\t{0,70}", "Page No  :" + pageNo++));
            strrpttext.Append(String.Format("\r\n\t{0,45}", m_head));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_title));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_subtitle));
            strrpttext.Append(String.Format("\r\n\t{0,-70}", m_reporthead));
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append("\r\n");
            lineCount = lineCount + 7 + 1;

        }

        private void FindTot(DataRow _dtrow)
        {
            // An empty amount counts as 0; any other text goes through Convert.ToInt64, so
            // non-integer text throws and surfaces as an ApplicationException.
            SAmt += (_dtrow["amount"].ToString().Length == 0 ? 0 : Convert.ToInt64(_dtrow["amount"].ToString()));
        }

        private void Displasttot(string sno)
        {
            Grtot = Grtot + SAmt;
            // Subtotal line: sano left-aligned in 15 characters and the amount right-aligned in
            // 20.
            strrpttext.Append(String.Format("\r\n\t{0,-15}{1,20}", sno, SAmt));
            SAmt = 0;
        }

        private void DispGrandtotal()
        {
            strrpttext.Append(String.Format("\r\n\t{0,-15}{1,20}", "Gr.Total", Grtot));
        }
    }
}
