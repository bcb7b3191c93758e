/*
 * Builds a fixed-width text report from the records that clsSPFrptDB.GetAll23ReportRecords returns
 * for a date range. GenerateAll23Report runs the steps in a fixed order: it defines the in-memory
 * leaf table, builds the page and column heading strings, loads the source rows and splits each
 * into one or two leaf rows, fills the Subject labels, then walks the leaf rows to print grouped
 * totals. Amounts for each group build up in HTotal and are flushed by disptot whenever the
 * two-character group prefix changes. Grt and VrCount carry the grand total and the voucher count
 * through to the end. The finished text is left in ReportText.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess.ReportClass;


namespace bravoDor.BusinessRules.ReportClass
{
   public class clsAll23rptBZ
    {
        string m_title, m_subtitle, m_rptpagehead, m_reporthead, m_grouphead, Mhcode;
        /// <summary>
        /// Running count of printed lines on the current page; GenerateReport starts a new page
        /// once it passes 60.
        /// </summary>
        long lineCount;
        /// <summary>
        /// Gross is the total of one group, recomputed by each disptot call; Grt is the sum of
        /// every Gross and prints as the grand total. GenerateReport does not reset Grt, so it
        /// keeps adding if the same instance generates again.
        /// </summary>
        long Grt, Gross;
        /// <summary>
        /// Width in characters of every dashed rule line in this report.
        /// </summary>
        int lineLength = 132;
        string des;
        /// <summary>
        /// Counts vouchers as runs of consecutive leaf rows that share one lcno; GenerateReport
        /// adds the final run after its loop.
        /// </summary>
        int VrCount = 0;
        /// <summary>
        /// Incremented once per GenerateAll23Report call, before PageHeading renders it.
        /// </summary>
        long pageNo = 0;

        char spaceChar = ' ';
        /// <summary>
        /// Accumulates the whole report body; GenerateReport copies it into m_rptText at the end.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        string m_rptText;
        string m_rptcolhead;
        /// <summary>
        /// Leaf table that InsertRecord fills and GenerateReport reads; CreateAll23Report defines
        /// its columns.
        /// </summary>
        DataTable dtbleaf;

        DataTable dtrptAleaf;
        DataTable dtTemp;
        /// <summary>
        /// Per-group amount buckets: indexes 0 to 16 hold Pen, DA, MA, IR, PG, MOC, FAN, FAP, COM,
        /// DCR, CR, MIS, MRE, DCRGI, PAY, HRA and CCA in that order. Findpaytot fills them and
        /// disptot empties them.
        /// </summary>
        long[] HTotal = new long[30];
        /// <summary>
        /// Print labels indexed exactly like HTotal, so Subject[i] names the amount in HTotal[i];
        /// Assignsub fills only indexes 0 to 16.
        /// </summary>
        string[] Subject = new string[30];
        long[] GTotal = new long[30];
        long[] MhTotal = new long[30];
        /// <summary>
        /// dc holds the lcno of the last source row that had a p4dpcode, so ReportConditions emits
        /// the p4 side only once per run of equal lcno; its value persists from row to row.
        /// </summary>
        string dc = "", pg = "";

        #region Properties
        public string Title
        {
            set
            {
                m_title = value;
            }
            get
            {
                return m_title;
            }
        }

        public string SubTitle
        {
            set
            {
                m_subtitle = value;
            }
            get
            {
                return m_subtitle;
            }
        }

        public string ReportHead
        {
            set
            {
                m_reporthead = value;
            }
            get
            {
                return m_reporthead;
            }
        }

        public string ReportText
        {
            set
            {
                m_rptText = value;
            }
            get
            {
                return m_rptText;
            }
        }
        #endregion
        /// <summary>
        /// Every column is a string, so amounts are stored as text and parsed to integers only
        /// later, in Findpaytot. Status columns that InsertRecord does not set stay DBNull, which
        /// converts to an empty string and so counts as zero in Findpaytot.
        /// </summary>
        private void CreateAll23Report()
        {
            try
            {
                dtbleaf = new DataTable();
                DataColumn dclm = new DataColumn("Date", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Lcno", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("TOCode", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Desc1", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("VrNo", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);

                dclm = new DataColumn("pgroup", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("DPCode", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Nature", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Type", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Part", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Pen", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);

                dclm = new DataColumn("DA", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("MA", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("IR", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("PG", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("MOC", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("FAN", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("FAP", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Com", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("DCR", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("CR", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("MIS", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("MRE", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("DCRGI", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("Pay", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("HRA", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);
                dclm = new DataColumn("CCA", Type.GetType("System.String"));
                dtbleaf.Columns.Add(dclm);


            }

            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }


        /// <summary>
        /// The order of calls matters. The leaf table must exist before getAll23Records adds rows
        /// to it, and the heading strings must be built before GenerateReport appends them.
        /// Assignsub must fill Subject before disptot prints the labels. An exception from any step
        /// is rethrown as an ApplicationException that carries only the message.
        /// </summary>
        public void GenerateAll23Report(string fromdate, string todate)
        {
            try
            {

                CreateAll23Report();
                pageNo++;
                PageHeading();
                ReportColumnHeading();
                getAll23Records(fromdate, todate);
                Assignsub();
                GenerateReport();

            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }

        /// <summary>
        /// Appends to m_rptpagehead rather than replacing it. GenerateReport appends this block at
        /// the start of the first page and of each later page. The page number is right-aligned in
        /// an 85-character field and the three title lines are left-aligned in fields of 70.
        /// </summary>
        private void PageHeading()
        {
            m_rptpagehead += String.Format("\r\n\t{0,85}", "Page No :" + pageNo.ToString());
            m_rptpagehead += "\r\n";
            m_rptpagehead += String.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += String.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead += String.Format("\r\n\t{0,-70}", m_reporthead);
            m_rptpagehead += "\r\n\t";
        }

        /// <summary>
        /// Builds the column heading with += in one pass: a 132-dash rule, a Description/Amount
        /// line using the same 20/25/10/20 field widths as the total lines in disptot, and a
        /// closing rule.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead += String.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Description", spaceChar, "Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
        }

        /// <summary>
        /// An empty result leaves the leaf table empty, and GenerateReport then adds only a blank
        /// line to the report.
        /// </summary>
        private void getAll23Records(string fromdate, string todate)
        {
            try
            {
                clsSPFrptDB clsDB = new clsSPFrptDB();
                dtTemp = clsDB.GetAll23ReportRecords(fromdate, todate);
                if (dtTemp.Rows.Count > 0)
                {
                    foreach (DataRow _dtrow in dtTemp.Rows)
                    {
                        ReportConditions(_dtrow);
                    }
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }

        /// <summary>
        /// Splits one source row into up to two leaf rows. The p2 side is added whenever p2dpcode
        /// is non-empty. The p4 side is added only when its lcno differs from the lcno of the
        /// previous row that had a p4dpcode. For source rows with lcno L1, L1, L2, all carrying
        /// p4dpcode, p4 leaf rows are added for the first L1 and for L2 only. Rows without a
        /// p4dpcode leave dc untouched, so they do not break a run.
        /// </summary>
        private void ReportConditions(DataRow drow)
        {
            try
            {
                if (drow["p2dpcode"].ToString().Length > 0)
                {
                    InsertRecord(drow, 1);
                }

                if (drow["p4dpcode"].ToString().Length > 0)
                {
                    if (dc != drow["lcno"].ToString())
                    {
                        InsertRecord(drow, 2);
                    }
                    dc = drow["lcno"].ToString();
                    pg = drow["ccode"].ToString();
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }

        /// <summary>
        /// With tblid 1, the row is the p2 side: its amount goes into the column chosen by status
        /// and CR stays blank. With tblid 2, the row is the p4 side: its amount goes only into CR.
        /// A status that matches none of the cases still adds the row, but with no amount.
        /// DataTable falls back to a case-insensitive column lookup, so keys such as "PEN", "PAY"
        /// and "cr" reach the columns Pen, Pay and CR.
        /// </summary>
        private void InsertRecord(DataRow _dtrow, int tblid)
        {
            string amt;
            string st = "";
            string crs = "";
            try
            {
                DataRow dr = dtbleaf.NewRow();
                dr["Date"] = _dtrow["Trdate"].ToString();
                dr["DPCode"] = (tblid == 1) ? _dtrow["p2dpcode"].ToString() : _dtrow["p4dpcode"].ToString();
                string hhh = (tblid == 1) ? (_dtrow["p4dpcode"].ToString()) : (_dtrow["p2dpcode"].ToString());
                dr["Lcno"] = _dtrow["Lcno"].ToString();
                dr["VrNo"] = _dtrow["voucherno"].ToString();
                dr["Nature"] = _dtrow["Nature"].ToString();
                dr["Pgroup"] = _dtrow["ccode"].ToString();

                amt = (tblid == 1) ? (_dtrow["p2amt"].ToString()) : (_dtrow["p4amt"].ToString());
                if (tblid == 1)
                {
                    st = _dtrow["status"].ToString();
                    switch (st)
                    {
                        case "PEN":
                            {
                                dr["PEN"] = amt;
                                break;
                            }
                        case "DA":
                            {
                                dr["DA"] = amt;
                                break;
                            }
                        case "MA":
                            {
                                dr["MA"] = amt;
                                break;
                            }
                        case "IR":
                            {
                                dr["IR"] = amt;
                                break;
                            }
                        case "PG":
                            {
                                dr["PG"] = amt;
                                break;
                            }
                        case "MOC":
                            {
                                dr["MOC"] = amt;
                                break;
                            }
                        case "FAN":
                            {
                                dr["FAN"] = amt;
                                break;
                            }
                        case "FAP":
                            {
                                dr["FAP"] = amt;
                                break;
                            }
                        case "COM":
                            {
                                dr["COM"] = amt;
                                break;
                            }
                        case "DCR":
                            {
                                dr["DCR"] = amt;
                                break;
                            }
                       case "MIS":
                            {
                                dr["MIS"] = amt;
                                break;
                            }
                       case "MRE":
                            {
                                dr["MRE"] = amt;
                                break;
                            }
                       // Status ICR is stored in the DCRGI column, not in a column named after the
                       // status.
                       case "ICR":
                            {
                                dr["DCRGI"] = amt;
                                break;
                            }
                       case "PAY":
                            {
                                dr["PAY"] = amt;
                                break;
                            }
                       case "HRA":
                            {
                                dr["HRA"] = amt;
                                break;
                            }
                       case "CCA":
                            {
                                dr["CCA"] = amt;
                                break;
                            }        
                    }
                }
                // crs stays empty for tblid 1, so the CR column is blank on p2-side rows.
                if (tblid == 2) crs = amt.ToString();
                dr["Type"] = _dtrow["PaymentType"].ToString();
                dr["TOCode"] = _dtrow["TOCode"].ToString();
                dr["Part"] = _dtrow["part"].ToString();
                dr["cr"] = crs;
                dr["desc1"] = _dtrow["desc1"].ToString();
                dtbleaf.Rows.Add(dr);
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }


        /// <summary>
        /// Walks the leaf rows in insertion order and prints one block of totals for each run of
        /// rows sharing the first two characters of pgroup. Equal prefixes that are not adjacent
        /// produce separate blocks. lineCount starts at 8 and gains 10 for each heading block and
        /// 17 for each disptot call.
        /// </summary>
        private void GenerateReport()
        {
            // Clears the buckets so the first group starts from zero; Grt and VrCount are not
            // cleared here.
            for (long i = 0; i <= 29; i++)
            {
                GTotal[i] = 0;
            }
            for (long i = 0; i <= 29; i++)
            {
                HTotal[i] = 0;
            }
            bool newflag = true;
            string lcno = "", dpcode = "", pcode = "", pg = "";
            try
            {
                strrpttext.Append("\r\n");
                lineCount = 8L;
                if (dtbleaf.Rows.Count > 0)
                {
                    foreach (DataRow _dtrow in dtbleaf.Rows)
                    {
                        // Once past 60 lines, a new page starts here and the heading block below
                        // resets lineCount for that page.
                        if (lineCount > 60L)
                        {
                            strrpttext.Append(clsReportUtil.PageBreak());
                        }
                        // The first row and each row after an overflow print the page heading, the
                        // row's DPCode with its group name, the code levels from NewPage and the
                        // column heading. After an overflow the count resets to 8 before 10 is
                        // added, so each new page starts at 18, the same as the first page (8 +
                        // 10).
                        if (newflag || lineCount > 60L)
                        {
                            dpcode = _dtrow["DPCode"].ToString().Trim();
                            des = _dtrow["Desc1"].ToString().Trim();
                            // lcno and pcode are seeded only from the first row, so the change
                            // checks below compare that row with itself and do not fire. On later
                            // pages they keep the previous row's values.
                            if (newflag)
                            {
                                lcno = _dtrow["lcno"].ToString().Trim();
                                pcode = _dtrow["pgroup"].ToString().Trim();
                            }
                            newflag = false;
                            lineCount = ((lineCount > 60L) ? 8L : lineCount) + 10L;
                            string Date = _dtrow["Date"].ToString().Trim();
                            string vrno = _dtrow["Vrno"].ToString().Trim();
                            string todcode = _dtrow["Tocode"].ToString().Trim();
                            strrpttext.Append(m_rptpagehead);
                            // pgroup must be at least two characters long; otherwise Substring
                            // throws and the error surfaces as an ApplicationException.
                            strrpttext.Append(string.Format("\r\n\t{0,-16}:{1,-50}", dpcode, clsReportUtil.GetGroupName(pcode.Substring(0, 2))));
                            // pg is the code that GetGroupDPcode returns for the group prefix;
                            // NewPage reads fixed positions from it up to the eleventh character.
                            pg = clsReportUtil.GetGroupDPcode(pcode.Substring(0, 2));
                            NewPage(pg, pcode);
                            Colhead(pg, pcode);
                        }

                        // Counts lcno changes between consecutive rows; together with the
                        // increment after the loop, this gives the number of runs. For lcno values
                        // A, A, B, C the loop adds 2 and the final step adds 1, giving 3.
                        if (lcno != _dtrow["lcno"].ToString())
                        {
                            VrCount++;
                        }

                        // A change in the two-character group prefix flushes the previous group's
                        // totals before this row is added. It then prints a fresh column heading
                        // headed by this row's DPCode and group.
                        if (pcode.ToString().Substring(0, 2) != _dtrow["Pgroup"].ToString().Substring(0, 2))
                        {
                            disptot();
                            pg = clsReportUtil.GetGroupDPcode(pcode.Substring(0, 2));
                            Colhead(_dtrow["dpcode"].ToString(), _dtrow["Pgroup"].ToString());
                        }

                        // This row's amounts are added after any flush, so they count toward the
                        // new group.
                        Findpaytot(_dtrow);
                        pcode = _dtrow["pgroup"].ToString().Trim();
                        lcno = _dtrow["lcno"].ToString();
                        string Date1 = _dtrow["Date"].ToString().Trim();
                        dpcode = _dtrow["DPCode"].ToString().Trim();
                        string vrno2 = _dtrow["Vrno"].ToString().Trim();
                   }
                    // Flushes the last group, which no prefix change closed, then counts its
                    // voucher run and prints the grand total and the voucher count.
                    disptot();
                    VrCount++;
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Gr. Total", spaceChar, string.Format("{0:#,###}", Grt.ToString())));
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(string.Format("\r\n\t{0,-25}{1,25}", "Total No. of Vouchers :", VrCount));
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
            // Reached only when no exception was thrown, and also set when the leaf table was
            // empty.
            m_rptText = strrpttext.ToString();
        }

        /// <summary>
        /// Adds each amount column of one leaf row into its HTotal slot; a blank or null cell adds
        /// zero. Non-blank values are parsed with Convert.ToInt32, so a value with a decimal point,
        /// or one outside the Int32 range, throws and aborts the report.
        /// </summary>
        private void Findpaytot(DataRow dtrow1)
        {
            HTotal[0] = HTotal[0] + (((dtrow1["Pen"].ToString().Trim()) == "") ? 0 : Convert.ToInt32(dtrow1["Pen"].ToString()));
            HTotal[1] = HTotal[1] + (((dtrow1["DA"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["DA"].ToString())));
            HTotal[2] = HTotal[2] + (((dtrow1["MA"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["MA"].ToString())));
            HTotal[3] = HTotal[3] + (((dtrow1["IR"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["IR"].ToString())));
            HTotal[4] = HTotal[4] + (((dtrow1["PG"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["PG"].ToString())));
            HTotal[5] = HTotal[5] + (((dtrow1["MOC"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["MOC"].ToString())));
            HTotal[6] = HTotal[6] + (((dtrow1["FAN"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["FAN"].ToString())));
            HTotal[7] = HTotal[7] + (((dtrow1["FAP"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["FAP"].ToString())));
            HTotal[8] = HTotal[8] + (((dtrow1["COM"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["COM"].ToString())));
            HTotal[9] = HTotal[9] + (((dtrow1["DCR"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["DCR"].ToString())));

            HTotal[10] = HTotal[10] + (((dtrow1["CR"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["CR"].ToString())));
            HTotal[11] = HTotal[11] + (((dtrow1["MIS"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["MIS"].ToString())));
            HTotal[12] = HTotal[12] + (((dtrow1["MRE"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["MRE"].ToString())));
            HTotal[13] = HTotal[13] + (((dtrow1["DCRGI"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["DCRGI"].ToString())));
            HTotal[14] = HTotal[14] + (((dtrow1["PAY"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["PAY"].ToString())));
            HTotal[15] = HTotal[15] + (((dtrow1["HRA"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["HRA"].ToString())));
            HTotal[16] = HTotal[16] + (((dtrow1["CCA"].ToString().Trim()) == "") ? 0 : (Convert.ToInt32(dtrow1["CCA"].ToString())));
        }

        /// <summary>
        /// Closes one group. Gross is the sum of HTotal[0..16] and is added to Grt, and each
        /// positive bucket prints a line labelled from Subject. lineCount grows by 17 per call
        /// whether or not a line prints, so from 18 three groups bring it to 69 and the next row
        /// starts a new page. Negative totals count toward Gross but are not printed. All 30
        /// buckets are then cleared for the next group.
        /// </summary>
        private void disptot()
        {
            Gross = 0;
            for (int i = 0; i <= 16; i++)
            {
                Gross = Gross + HTotal[i];
            }
            Grt = Grt + Gross;
         
                for (int i = 0; i <= 16; i++)
                {
                    if (HTotal[i] > 0)
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, Subject[i], spaceChar, string.Format("{0:#,###}", HTotal[i].ToString())));
                    }
                    lineCount += 1L;
                }

                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(string.Format("\r\n\t{0,20}{1,-25}{2,10}{3,20}", spaceChar, "Total", spaceChar, string.Format("{0:#,###}", Gross.ToString())));
                strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
            
            for (long i = 0; i <= (29); i++) HTotal[i] = 0;
        }

        /// <summary>
        /// dpcode must hold at least 11 characters. Prints four code levels, each with the text
        /// clsReportUtil returns. These are: the first 4 characters with the prefix padded by
        /// 00000, characters 5 to 6 with the first six padded by 000, characters 7 to 9 with the
        /// nine-character code's description cut to 30 characters, and characters 10 to 11 in upper
        /// case with the subheading for all eleven.
        /// </summary>
        private void NewPage(string dpcode, string pgcode)
        {
            string dpname = clsReportUtil.GetBudMINIDescription(dpcode.ToString().Substring(0, 9));
            if (dpname.Length > 30)
                dpname = dpname.Substring(0, 30);
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(0, 4), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 4) + "00000")));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-40}", dpcode.Substring(4, 2), spaceChar, clsReportUtil.GetBudMINIDescription(dpcode.Substring(0, 6) + "000")));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-60}", dpcode.Substring(6, 3), spaceChar, dpname));
            strrpttext.Append(string.Format("\r\n\t{0,-5}:{1,2}{2,-60}", dpcode.Substring(9, 2).ToUpper(), spaceChar, clsReportUtil.GetmBudSubheading(dpcode.Substring(0, 11))));
        }

        /// <summary>
        /// Appends a blank line, the prebuilt column heading, and a line pairing dpcode with the
        /// group name for the first two characters of pgcode, which must be at least two characters
        /// long.
        /// </summary>
        private void Colhead(string dpcode, string pgcode)
        {
            strrpttext.Append("\r\n");
            strrpttext.Append(m_rptcolhead);
            strrpttext.Append(string.Format("\r\n\t{0,1}{1,-20}:{2,-60}", "", dpcode, clsReportUtil.GetGroupName(pgcode.Substring(0, 2))));
        }


        /// <summary>
        /// The order must match the HTotal indexes used in Findpaytot; Subject[10] labels the CR
        /// amounts that come from the p4 side.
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
            Subject[10] = "C R";
            Subject[11] = "M I S";
            Subject[12] = "M R E";
            Subject[13] = "D C R I";
            Subject[14] = "P A Y";
            Subject[15] = "H R A";
            Subject[16] = "C C A";
        }
    }
}
