/*
 * Builds a tab-indented text summary of amounts for a date range, grouped by the first two
 * characters of a group code, with one line for each payment category that has a positive total.
 * GenerateAll23Report loads the rows through clsSPFrptDB, fills the category labels, builds the
 * column heading and calls GenerateReport. GenerateReport adds each row's amount into HTotal
 * according to its status. When the voucher number (lcno) changes, it fetches that voucher's
 * deductions with FindP4tot and folds them in with AddP4Amt. When the group changes, disptot
 * prints and clears the category totals. A grand total and a voucher count close the report, which
 * is stored in ReportText.
 */
using System;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.ReportClass;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clscon23rptBZ
    {
        #region Variables

        private string m_title;
        private string m_subtitle;
        private string m_rptpagehead;
        private string m_reporthead;
        private string m_grouphead;
        private string Mhcode;
        /// <summary>
        /// Lines on the current page. GenerateReport starts a new page once this passes 60, and
        /// PageHeading resets it to 4.
        /// </summary>
        private long lineCount;
        private char spaceChar = ' ';
        /// <summary>
        /// Width of each dashed rule.
        /// </summary>
        private int lineLength = 132;
        /// <summary>
        /// Running sum of the Gross of every printed group, shown as the grand total.
        /// </summary>
        private long Grt = 0;
        private long Gross = 0;
        private string des;
        /// <summary>
        /// Counts each change of lcno between consecutive rows, plus one for the final voucher. For
        /// example, rows with lcno A, A, B, C give 3.
        /// </summary>
        private int VrCount = 0;
        private long pageNo;
        private string m_rptText;
        private string m_rptcolhead;
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Category totals for the current group, indexed as in Subject. Slots 0 to 15 come from
        /// row status and slot 16 from the CR and OR deductions. disptot clears all 30 slots.
        /// </summary>
        private long[] HTotal = new long[30];
        private long[] GTotal = new long[30];
        private long[] MhTotal = new long[30];
        private DataTable dtbleaf;
        private DataTable dtrptded;
        private DataTable dtrptded1;
        private DataTable dtrptded2;
        private DataTable dtrptded3;
        private DataTable dtTemp;
        /// <summary>
        /// Deduction amounts for the voucher just finished. FindP4tot sets them and AddP4Amt adds
        /// them into HTotal.
        /// </summary>
        private long Fan = 0;
        private long CR = 0;
        private long OR = 0;
        /// <summary>
        /// Accumulates HTotal[6] plus HTotal[16] for each group that disptot prints.
        /// </summary>
        private long Ded = 0;
        /// <summary>
        /// Labels for HTotal slots 0 to 16, filled by Assignsub. The remaining entries stay null.
        /// </summary>
        private string[] Subject = new string[30];
        private string dpc;
        #endregion

        public clscon23rptBZ()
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


        /// <summary>
        /// Order matters here. Subject must be filled before disptot prints labels, and
        /// m_rptcolhead must exist before Colhead or NewPage1 appends it. Exceptions are rethrown
        /// as ApplicationException carrying only the message.
        /// </summary>
        public void GenerateAll23Report(string fromdate, string todate)
        {
            try
            {
                clsSPFrptDB objgen = new clsSPFrptDB();
                dtTemp = objgen.GetAll23ReportRecords(fromdate, todate);
                Assignsub();
                ReportColumnHeading();
                GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Raises pageNo before printing, so the first heading shows page 1, and resets lineCount
        /// to 4.
        /// </summary>
        private void PageHeading()
        {
            pageNo = pageNo + 1;
            m_rptpagehead = "";
            m_rptpagehead += "\r\n\t" + string.Format("{0,85}", "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += "\r\n" + string.Format("\t{0,-70}", m_title);
            m_rptpagehead += "\r\n" + string.Format("\t{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n" + string.Format("\t{0,-70}", m_reporthead);
            m_rptpagehead += "\r\n\t";
            lineCount = 4;
        }

        /// <summary>
        /// Appends with +=, so each call adds another copy. GenerateAll23Report calls it once.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += "\r\n\t" + string.Format("{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Description", spaceChar, "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            lineCount = lineCount + 3;
        }

        private void GenerateReport()
        {
            long i;
            for (i = 0; i <= 29; i++)
            {
                GTotal[i] = 0;
            }
            long j;
            for (j = 0; j <= 29; j++)
            {
                MhTotal[j] = 0;
            }
            string outputstring;
            // dpcode, PgroupCode and HeadCode hold the previous row's DPCode, lcno and pgroup for
            // change detection. They are seeded from the first row when the first page is opened.
            bool FirstPage = true;
            string dpcode = "";
            string PgroupCode = "";
            string DPcode = "";
            string group = "";
            string HeadCode = "";
            try
            {
                strrpttext.Append("\r\n");
                lineCount = 8;
                if (dtTemp.Rows.Count > 0)
                {
                    foreach (DataRow row in dtTemp.Rows)
                    {
                        // On a new page, the heading is printed and the current group's budget
                        // lines and column heading are repeated. This uses HeadCode, which on
                        // later pages still holds the previous row's group. Group code "99" gets
                        // the short Miscellaneous heading instead.
                        if ((FirstPage) || (lineCount > 60))
                        {
                            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                            strrpttext.Append(clsReportUtil.PageBreak());
                            if (FirstPage)
                            {
                                dpcode = row["DPCode"].ToString().Trim();
                                PgroupCode = row["lcno"].ToString().Trim();
                                HeadCode = row["pgroup"].ToString().Trim();
                            }
                            des = row["Desc1"].ToString().Trim();
                            FirstPage = false;
                            lineCount = lineCount + 10;
                            string Trdate = row["TrDate"].ToString().Trim();
                            string Vrno = row["Vrno"].ToString().Trim();
                            string ToCode = row["Tocode"].ToString().Trim();
                            PageHeading();
                            strrpttext.Append(m_rptpagehead);
                            group = clsReportUtil.GetGroupDPcode((HeadCode.Substring(0, 2)));
                            if (HeadCode.Substring(0, 2) != "99")
                            {
                                NewPage(group);
                                Colhead(group, HeadCode);
                            }
                            else
                            {
                                NewPage1(dpcode);
                            }
                            lineCount = lineCount + 3;
                        }

                        // The voucher check runs before the group check so that the last voucher's
                        // deductions are added to HTotal before disptot prints that group.
                        // FindP4tot is queried with the previous row's lcno.
                        if (PgroupCode != row["lcno"].ToString())
                        {
                            FindP4tot(PgroupCode);
                            AddP4Amt();
                            VrCount++;
                        }
                        // A change in the first two characters of pgroup prints the finished
                        // group's totals, then the budget lines and column heading for the new
                        // group.
                        if (HeadCode.ToString().Substring(0, 2) != row["Pgroup"].ToString().Substring(0, 2))
                        {

                            disptot();
                            group = clsReportUtil.GetGroupDPcode((row["Pgroup"].ToString().Substring(0, 2)));
                            if (row["Pgroup"].ToString().Substring(0, 2) != "99")
                            {
                                NewPage(group);
                                Colhead(group, row["Pgroup"].ToString());
                            }
                            else
                            {
                                NewPage1(dpcode);
                            }

                        }
                        // The row's own amount is added only after any totals have been printed,
                        // so it counts toward the group it belongs to.
                        Findpaytot(row);
                        HeadCode = row["pgroup"].ToString().Trim();
                        PgroupCode = row["lcno"].ToString();
                        string trdt = row["TrDate"].ToString().Trim();
                        dpcode = row["DPCode"].ToString().Trim();
                        string vrno = row["Vrno"].ToString().Trim();
                    }

                    // After the loop, the last voucher and group are closed the same way, followed
                    // by the grand total and the voucher count. With no rows, only the closing
                    // rule and page break are written.
                    FindP4tot(PgroupCode);
                    AddP4Amt();
                    disptot();
                    VrCount++;
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Gr. Total", spaceChar, string.Format("{0:#,###}", Grt.ToString())));
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n\t{0,-25}{1,25}", "Total No. of Vouchers :", VrCount));
                    lineCount = lineCount + 4;
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Folds the finished voucher's deductions into the group. CR and OR both go into slot 16
        /// and Fan into slot 6; then all three are cleared so the next voucher starts from zero.
        /// </summary>
        private void AddP4Amt()
        {
            HTotal[16] = HTotal[16] + CR;
            HTotal[16] = HTotal[16] + OR;
            HTotal[6] = HTotal[6] + Fan;
            CR = 0;
            Fan = 0;
            OR = 0;
        }

        /// <summary>
        /// Adds the row's amt to the HTotal slot chosen by its status. An empty status goes to slot
        /// 10, and statuses not listed add nothing. An amt that is blank after trimming counts as
        /// 0; any other value must parse as a 32-bit integer.
        /// </summary>
        private void Findpaytot(DataRow dtrow1)
        {
            if ((dtrow1["status"].ToString().Length == 0))
            {
                HTotal[10] = HTotal[10] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
            }
            switch (dtrow1["status"].ToString())
            {
                case "PEN":
                    HTotal[0] = HTotal[0] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "DA":
                    HTotal[1] = HTotal[1] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MA":
                    HTotal[2] = HTotal[2] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "IR":
                    HTotal[3] = HTotal[3] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "PG":
                    HTotal[4] = HTotal[4] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MOC":
                    HTotal[5] = HTotal[5] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "FAN":
                    HTotal[6] = HTotal[6] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "FAP":
                    HTotal[7] = HTotal[7] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "COM":
                    HTotal[8] = HTotal[8] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "DCR":
                    HTotal[9] = HTotal[9] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "MRE":
                    HTotal[11] = HTotal[11] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "ICR":
                    HTotal[12] = HTotal[12] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "PAY":
                    HTotal[13] = HTotal[13] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "HRA":
                    HTotal[14] = HTotal[14] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
                case "CCA":
                    HTotal[15] = HTotal[15] + (dtrow1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dtrow1["amt"].ToString()));
                    break;
            }
        }

        /// <summary>
        /// Gross sums slots 0 to 15 and then subtracts slot 6 twice, so FA(-) counts as a
        /// reduction. For example, Pension 1000 and FA(-) 100 give 1100 minus 200, which is 900.
        /// Slot 16 is printed but left out of Gross. Only slots with a positive total get a line,
        /// followed by the Total line. All slots and the pending deductions are then cleared.
        /// </summary>
        private void disptot()
        {
            Gross = 0;
            int i;
            for (i = 0; i <= 15; i++)
            {
                Gross = Gross + HTotal[i];
            }
            Gross = Gross - 2 * HTotal[6];
            Ded = Ded + HTotal[6] + HTotal[16];
            Grt = Grt + Gross;
            int j;
            for (j = 0; j <= 16; j++)
            {
                if (HTotal[j] > 0)
                {
                    strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, Subject[j], spaceChar, string.Format("{0:#,###}", HTotal[j].ToString())));
                    lineCount++;
                }
            }
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Total", spaceChar, string.Format("{0:#,###}", Gross.ToString())));
            strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 3;
            long m;
            for (m = 0; m <= 29; m++)
            {
                HTotal[m] = 0;
            }
            Fan = 0;
            CR = 0;
            OR = 0;
        }

        /// <summary>
        /// Prints four budget levels from the group code: characters 0-3, 4-5, 6-8 and 9-10. Each
        /// has a description looked up by the code up to that level; the first three keys are
        /// padded with zeros to nine characters. The code needs at least 11 characters.
        /// </summary>
        private void NewPage(string dpcode)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(0, 4), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 4) + "00000")));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 6) + "000")));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-60}", dpcode.Substring(6, 3), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 9))));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-60}", dpcode.Substring(9, 2).ToUpper(), spaceChar, clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11))));
            lineCount = lineCount + 4;

        }

        /// <summary>
        /// Fetches the voucher's deduction rows for the codes F, C and O. A row counts only when
        /// characters 11 to 13 of its dpcode are 492 (for F) or 772 (for C and O). Each match
        /// replaces the earlier value rather than adding to it, so the last matching row wins.
        /// Every dpcode read here needs at least 14 characters.
        /// </summary>
        private void FindP4tot(string tno)
        {
            clsSPFrptDB objgen1 = new clsSPFrptDB();
            dtrptded1 = objgen1.GetAll23P4Deduct(tno, "F");
            dtrptded2 = objgen1.GetAll23P4Deduct(tno, "C");
            dtrptded3 = objgen1.GetAll23P4Deduct(tno, "O");
            int i;
            if ((dtrptded1.Rows.Count > 0))
            {
                foreach (DataRow row in dtrptded1.Rows)
                {
                    if (row["dpcode"].ToString().Substring(11, 3) == "492")
                    {
                        Fan = row["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(row["amt"].ToString());
                    }
                }
            }
            if ((dtrptded2.Rows.Count > 0))
            {
                foreach (DataRow row1 in dtrptded2.Rows)
                {
                    if (row1["dpcode"].ToString().Substring(11, 3) == "772")
                    {
                        CR = row1["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(row1["amt"].ToString());
                    }
                    // dpc ends up holding the dpcode of the last C or O row read.
                    dpc = row1["dpcode"].ToString();
                }
            }
            if ((dtrptded3.Rows.Count > 0))
            {
                foreach (DataRow row2 in dtrptded3.Rows)
                {
                    if (row2["dpcode"].ToString().Substring(11, 3) == "772")
                    {
                        OR = row2["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(row2["amt"].ToString());
                    }
                    dpc = row2["dpcode"].ToString();
                }
            }
        }

        /// <summary>
        /// Appends the column heading, then a line with the group code and the group name looked up
        /// from the first two characters of pgcode.
        /// </summary>
        private void Colhead(string dpcode, string pgcode)
        {
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append(string.Format("\r\n\t{0,1}{1,-20}:{2,-60}", "", dpcode, clsReportUtil.GetGroupName(pgcode.Substring(0, 2))));
            lineCount = lineCount + 1;
        }

        /// <summary>
        /// Positions match the HTotal slots filled by Findpaytot and AddP4Amt, and disptot prints
        /// them in this order.
        /// </summary>
        private void Assignsub()
        {
            Subject[0] = "Pension";
            Subject[1] = "D.A";
            Subject[2] = "M.A";
            Subject[3] = "I.R";
            Subject[4] = "P.G";
            Subject[5] = "M.O.C";
            Subject[6] = "FA(-)";
            Subject[7] = "FA(+)";
            Subject[8] = "COM";
            Subject[9] = "D C R";
            Subject[10] = "M I S";
            Subject[11] = "M R E";
            Subject[12] = "D C R I";
            Subject[13] = "P A Y";
            Subject[14] = "H R A";
            Subject[15] = "C C A";
            Subject[16] = "C R";
        }

        /// <summary>
        /// Heading used for group code 99 in place of NewPage and Colhead. It also appends the
        /// column heading.
        /// </summary>
        private void NewPage1(string dpcode)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,-20}", "9999", "Miscellaneous"));
            strrpttext.Append("\r\n");
            lineCount = lineCount + 2;
            strrpttext.Append(m_rptcolhead);
        }

    }
}
