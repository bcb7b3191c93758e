/*
 * Builds a fixed-width text listing of vouchers for one sub-account and date range, with
 * subtotals, 132 columns wide. GenerateDListReport asks clsDlistDB to allocate voucher numbers and
 * fetch rows, then GenerateReport walks the rows; consecutive rows with the same TokenNo make up
 * one voucher. A voucher is held in the temp fields and the sub and subamt slots until its token
 * changes, and then printdata writes it. STO, major-head and grand sums build up in parallel
 * fields, and printSTOTotal, printmhtotal and printgrtotal write them when their group changes or
 * the rows run out. Every printer appends to one StringBuilder and adds to lineCount, and
 * pageeject starts a new page with headings once the count passes 60.
 */
using System;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.ReportClass;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// All report state lives in fields, so the call order set by GenerateDListReport matters.
    /// Nothing here clears strrpttext, slno or the grand sums, so a second run on the same object
    /// appends to the first run's text and adds to its totals.
    /// </summary>
    public class clsDlistBZ
    {
        /// <summary>
        /// m_title and m_subtitle are printed in every page heading; m_reporthead is only stored
        /// and returned through ReportHead.
        /// </summary>
        private string m_title, m_subtitle, m_reporthead;
        private char spaceChar = (char)32; // Blank space
        /// <summary>
        /// Starts at 0 so pageeject writes no page break before the first page; the heading shows
        /// the number after it is incremented, so the first page is numbered 1.
        /// </summary>
        private long pageNo;
        /// <summary>
        /// Starting above 60 makes the first pageeject call print a page heading.
        /// ReportColumnHeading sets it to 13, and each printer adds one for each line it writes.
        /// </summary>
        private long lineCount = 61;
        private int lineLength = 132;
        private string m_rptText;
        private string m_rptcolhead;
        /// <summary>
        /// All output builds up here and is copied to ReportText at the end of GenerateDListReport.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        private clsDlistDB objDlistDB = new clsDlistDB();
        /// <summary>
        /// dtrefp3 lists the deduction subjects with their order1 slot, and its row count sets how
        /// far the slot loops run.
        /// </summary>
        private DataTable dtAlist, dtrefp3;
        /// <summary>
        /// Header fields of the voucher being collected. temptokenno is null between a printed
        /// voucher and the next one, which is how GenerateReport spots a voucher's first row.
        /// </summary>
        private string temptokenno, tempdate, tempdocode, tempvoucherno;
        /// <summary>
        /// Used two ways: ReportColumnHeading puts column labels here, and voucher rows put subject
        /// names at their order1 slot for printdata. Indexes reach refp3rowcount + 11, so that
        /// value and every order1 must stay below 200.
        /// </summary>
        private string[] sub = new string[200];
        private string[] mhsub = new string[200];
        private string[] grsub = new string[200];
        private string[] stosub = new string[200];
        /// <summary>
        /// The current voucher's amount for each order1 slot, kept as text. Null means no amount
        /// and prints as '-'. A later row with the same slot replaces the earlier value.
        /// </summary>
        private string[] subamt = new string[200];
        /// <summary>
        /// Running sums per slot for the major-head, grand and STO totals; the total printers treat
        /// 0 as empty and show '-'.
        /// </summary>
        private long[] mhsubamt = new long[200];
        private long[] grsubamt = new long[200];
        private long[] stosubamt = new long[200];
        /// <summary>
        /// tempgpay is the current voucher's gross; mhgpay and stogpay are the gross sums of the
        /// open major-head and STO groups.
        /// </summary>
        private long tempgpay, mhgpay, stogpay;
        private string tempmhcode, tempstocode;
        private string fromdate1, todate1, msano;
        /// <summary>
        /// Row count of dtrefp3. printdata clears sub and subamt up to this index, and the total
        /// printers scan extra slots from 12 up to it.
        /// </summary>
        private int refp3rowcount;
        private long mhtotaldeduction, grtotaldeduction, stototaldeduction;
        private long grgpay;
        private int ind = 0;
        /// <summary>
        /// CR, FA and OR amounts for the current voucher, as strings returned by clsDlistDB; an
        /// empty string counts as zero.
        /// </summary>
        private string mcr, mfa, mor;
        private long mhmfa = 0, mhmcr = 0, mhmor = 0, grmfa = 0, grmcr = 0, grmor = 0, stomfa = 0, stomcr = 0, stomor = 0;
        /// <summary>
        /// totaldeduction belongs to the current voucher. slno counts vouchers over the whole
        /// report and is printed in the grand total.
        /// </summary>
        private long totaldeduction, slno = 0;
        private string line, stoname;
        /// <summary>
        /// Counts vouchers in the current major head and is reset by printmhtotal.
        /// </summary>
        private long cnt=0;
        /// <summary>
        /// Office code kept for ReportColumnHeading, which prints the office name from it on every
        /// page.
        /// </summary>
        private string TOCode = null;
        public string Title
        {
            get
            {
                return m_title;
            }

            set
            {
                m_title = value;
            }

        }
        public string SubTitle
        {
            get
            {
                return m_subtitle;
            }
            set
            {
                m_subtitle = value;
            }


        }
        public string ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }
        /// <summary>
        /// Holds the finished report once GenerateDListReport returns, and is null until then.
        /// </summary>
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }

        /// <summary>
        /// Runs the whole report: it allocates voucher numbers, loads the rows, lists them, then
        /// writes the last voucher and closes the open groups. Any exception is rethrown as an
        /// ApplicationException that carries only the message.
        /// </summary>
        public void GenerateDListReport(string sacno, string fromdate, string todate,string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            this.TOCode = TOCode;
            try
            {
                // Allocation runs before the fetch. The rows from GetDataforDList then go to
                // GenerateReport, which groups them by TokenNo.
                objDlistDB.AllocateVnoDList(sacno, fromdate, todate, TOCode);

                dtAlist = objDlistDB.GetDataforDList(sacno, fromdate,todate, TOCode);
                GenerateReport(TOCode);
                // Every processed row sets tempmhcode, so null here means no rows came back. In
                // that case only the closing rule and page break are written, and no heading
                // appears.
                if (tempmhcode != null)
                {
                    // The last voucher is still held in the temp fields, because GenerateReport
                    // prints a voucher only when the next token appears. It is written first, then
                    // the STO, major-head and grand totals in that order, each after a page check.
                    pageeject(tempmhcode);
                    printdata(TOCode);
                    pageeject(tempmhcode);
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(tempstocode);
                        printSTOTotal();
                    }
                    pageeject(tempmhcode);
                    printmhtotal();
                    pageeject(tempmhcode);
                    printgrtotal();
                }
                // A rule and a page break close the final page.
                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception App_Exception)
            {
                throw new ApplicationException(App_Exception.Message);
            }



        }
        /// <summary>
        /// Makes one pass over dtAlist. Groups are found only by a change from the previous row, so
        /// rows of one voucher, STO or major head that are not adjacent print as separate groups.
        /// </summary>
        private void GenerateReport(string TOCode)
        {
            try
            {
                // The current voucher's CR, OR and FA as numbers, with empty text read as 0.
                long chkcrVal, chkorVal, chkfaVal;
                foreach (DataRow dr in dtAlist.Rows)
                {

                    // The page check runs before anything for this row is printed, so a new page's
                    // heading uses this row's budget code, p1dpcode when p2dpcode is null.
                    if (dr["p2dpcode"] != System.DBNull.Value)
                    {

                        pageeject(dr["p2dpcode"].ToString());
                    }
                    else
                    {
                        pageeject(dr["p1dpcode"].ToString());
                    }
                    // A new token means the held voucher is complete. It is printed first, so it
                    // shows the STO name taken from its own rows before stoname is overwritten
                    // below, and so it comes before any group total this row triggers.
                    if (dr["TokenNo"].ToString() != temptokenno && temptokenno != null)
                    {
                        printdata(TOCode);
                    }
                    // stoname is set from this row's STOCode, and printdata later prints it for
                    // the voucher this row belongs to.
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                    }
                    // Skipped on the first row, when no group is open yet. The STO total is
                    // written before the major-head total, and both come after the finished
                    // voucher.
                    if (tempmhcode != null)
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                            // The STO group closes when STOCode differs from the previous row's.
                            if (dr["STOCode"].ToString() != tempstocode)
                            {
                                pageeject(tempmhcode);
                                printSTOTotal();
                            }
                        }
                        if (dr["p1dpcode"] != System.DBNull.Value)
                        {
                            // A change in the first four characters of the budget code closes the
                            // major-head group. This test reads p1dpcode first, as does the carried
                            // code below. Both codes need at least four characters or Substring
                            // throws.
                            if (dr["p1dpcode"].ToString().Substring(0, 4) != tempmhcode)
                            {
                                pageeject(tempmhcode);
                                printmhtotal();
                            }
                        }
                        else
                        {
                            if (dr["p2dpcode"].ToString().Substring(0, 4) != tempmhcode)
                            {
                                pageeject(tempmhcode);
                                printmhtotal();
                            }

                        }
                    }
                    // temptokenno is null only on the first row or just after printdata, so this
                    // branch takes a voucher's first row and the else branch takes its further
                    // rows.
                    if (dr["TokenNo"].ToString() != temptokenno && temptokenno == null)
                    {
                        slno++;
                        cnt++;
                        temptokenno = dr["TokenNo"].ToString();
                        tempdate = dr["date1"].ToString();
                        tempdocode = dr["docode"].ToString();
                        // Gross is read once per voucher, from its first row, and added to the
                        // major-head, grand and STO gross sums.
                        tempgpay = Convert.ToInt64(dr["gpay"].ToString());
                        tempvoucherno = dr["voucherno"].ToString();
                        mhgpay = mhgpay + tempgpay;
                        grgpay = grgpay + tempgpay;
                        stogpay = stogpay + tempgpay;
                        // CR, FA and OR are fetched by token, not by row, and an empty result
                        // counts as 0. Their sum starts the voucher's deduction total and is added
                        // to each group's. For example, CR "", FA "150" and OR "50" add 200.
                        mcr = objDlistDB.GetCRAmount(Convert.ToInt64(temptokenno));
                        mfa = objDlistDB.GetFAAmount(Convert.ToInt64(temptokenno));
                        mor = objDlistDB.GetORAmount(Convert.ToInt64(temptokenno));
                        chkcrVal = (mcr == "") ? 0 : Convert.ToInt64(mcr);
                        chkorVal = (mor == "") ? 0 : Convert.ToInt64(mor);
                        chkfaVal = (mfa == "") ? 0 : Convert.ToInt64(mfa);
                        mhtotaldeduction = mhtotaldeduction + chkcrVal + chkorVal + chkfaVal;
                        grtotaldeduction = grtotaldeduction + chkcrVal + chkorVal + chkfaVal;
                        stototaldeduction = stototaldeduction + chkcrVal + chkorVal + chkfaVal;
                        totaldeduction = totaldeduction + chkcrVal + chkfaVal + chkorVal; ;
                        // order1 is the slot index for this row's subject, so a first row with no
                        // order1 adds no slot amount.
                        if (dr["order1"] != System.DBNull.Value)
                        {
                            mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            grsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            stosub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            subamt[Convert.ToInt64(dr["order1"].ToString())] = dr["Amt"].ToString();
                            mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            grsubamt[Convert.ToInt64(dr["order1"].ToString())] = grsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            stosubamt[Convert.ToInt64(dr["order1"].ToString())] = stosubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                        }
                        // These group sums feed the CR, FA and OR columns of the total lines.
                        mhmcr = mhmcr + chkcrVal;
                        mhmfa = mhmfa + chkfaVal;
                        mhmor = mhmor + chkorVal;
                        grmcr = grmcr + chkcrVal;
                        grmfa = grmfa + chkfaVal;
                        grmor = grmor + chkorVal;
                        stomcr = stomcr + chkcrVal;
                        stomfa = stomfa + chkfaVal;
                        stomor = stomor + chkorVal;

                    }
                    else
                    {
                        // A further row of the same voucher adds its Amt to the three slot sums.
                        // subamt keeps only this row's value, and sub gets the subject name
                        // printdata prints for slots from 12.
                        if (dr["order1"] != System.DBNull.Value)
                        {
                            grsubamt[Convert.ToInt64(dr["order1"].ToString())] = grsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            stosubamt[Convert.ToInt64(dr["order1"].ToString())] = stosubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            subamt[Convert.ToInt64(dr["order1"].ToString())] = dr["Amt"].ToString();
                            sub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            grsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            stosub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                        }
                        // Amt is added to the voucher and group deduction totals whenever it is
                        // present, even when order1 is null.
                        if (dr["amt"] != System.DBNull.Value)
                        {
                            totaldeduction = totaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                            mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                            grtotaldeduction = grtotaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                            stototaldeduction = stototaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                        }
                    }

                    // These carried values are compared with the next row to detect token,
                    // major-head and STO changes.
                    temptokenno = dr["TokenNo"].ToString();
                    if (dr["p1dpcode"] != System.DBNull.Value)
                    {
                        // The major head is the first four characters of p1dpcode, with p2dpcode
                        // used when p1dpcode is null. For example, "205400800" gives "2054".
                        tempmhcode = dr["p1dpcode"].ToString().Substring(0, 4);
                    }
                    else
                    {
                        tempmhcode = dr["p2dpcode"].ToString().Substring(0, 4);
                    }
                    // Compared with the next row's STOCode to close the STO group.
                    tempstocode = dr["STOCode"].ToString();
                }



            }
            catch (Exception App_Exception)
            {
                throw new ApplicationException(App_Exception.Message);
            }
        }
        /// <summary>
        /// Writes a page heading. It reloads the subject list from GetRefp3 on every page, rebuilds
        /// the labels in sub, and writes the title lines here. It builds m_rptcolhead, which
        /// pageeject appends afterwards.
        /// </summary>
        private void ReportColumnHeading(string mhcode)
        {

            dtrefp3 = objDlistDB.GetRefp3();

            refp3rowcount = dtrefp3.Rows.Count;
            // Subjects with order1 of 11 or less fill sub from index 0 in the order GetRefp3
            // returns them. The heading prints sub[0] to sub[10] as the column labels.
            ind = 0;
            foreach (DataRow dr in dtrefp3.Rows)
            {
                if (Convert.ToInt16(dr["order1"].ToString()) <= 11)
                {
                    sub[ind] = dr["subject"].ToString();
                    ind++;
                }
            }
            // Fixed labels go past the subject slots, at refp3rowcount + 1 to + 11, so printdata's
            // clearing of slots 1 to refp3rowcount leaves them. With 30 subjects they sit at 31 to
            // 41.
            sub[refp3rowcount + 1] = "Date";
            sub[refp3rowcount + 2] = "Token No./Vr. No.";
            sub[refp3rowcount + 3] = "Drawing officer";
            sub[refp3rowcount + 4] = "Gross";
            sub[refp3rowcount + 5] = "Misc.";
            sub[refp3rowcount + 6] = "FA (-)";
            sub[refp3rowcount + 7] = "OR";
            sub[refp3rowcount + 8] = "Total";
            sub[refp3rowcount + 9] = "Deduction";
            sub[refp3rowcount + 10] = "Net";
            sub[refp3rowcount + 11] = "Amount";

            strrpttext.Append("\r\n");
            strrpttext.Append(string.Format("\r\n\t{0,-70}{1,20}{2,5}", m_title, "\t\tPage No.", pageNo));
            strrpttext.Append(string.Format("\r\n\t{0,60}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // Each date needs 2-character fields at offsets 0 and 3 and a 4-character field at
            // offset 6. The first two fields are swapped, so "aa/bb/cccc" prints as "bb/aa/cccc",
            // and shorter strings make Substring throw.
            m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            // The major-head description is looked up with the four-character head followed by
            // five zeros; for example, "2054" becomes "205400000". mhcode needs at least four
            // characters.
            m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(45, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode.Substring(0, 4) + "00000") + "\n";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');

            // These three label rows line up with the three lines that each voucher and each total
            // prints.
            m_rptcolhead += string.Format("\r\n{0,60}{1,10}{2,10}{3,10}{4,10}{5,10}", "", sub[0], sub[1], sub[2], sub[3], "CR");
            m_rptcolhead += string.Format("\r\n{0,3}{1,-9}{2,-15}{3,1}{4,-16}{5,12}{6,12}{7,10}{8,10}{9,10}{10,10}{11,10}{12,10}", "", sub[refp3rowcount + 1], sub[refp3rowcount + 2], "", sub[refp3rowcount + 3], sub[refp3rowcount + 4], sub[4], sub[5], sub[6], sub[7], sub[refp3rowcount + 6], sub[refp3rowcount + 8], sub[refp3rowcount + 10]);
            m_rptcolhead += string.Format("\r\n{0,60}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}{8,4}", "", sub[8], sub[9], sub[10], sub[refp3rowcount + 5], "OR", sub[refp3rowcount + 9], sub[refp3rowcount + 11], "STO");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // The heading takes the first 13 lines of a page, so counting for data lines starts
            // from there.
            lineCount = 13;



        }

        /// <summary>
        /// Writes the held voucher as three fixed lines plus paired lines for extra subjects. It
        /// then clears the voucher state, so GenerateReport treats the next row as the first row of
        /// a new voucher.
        /// </summary>
        private void printdata(string TOCode)
        {
            // First line: date, token, drawing-officer description, gross, slots 1 to 4 and CR.
            // The description lookup passes characters 4 to 7 of the token, so a token shorter
            // than eight characters throws.
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}", tempdate.ToString(), "", temptokenno.ToString(), "", clsReportUtil.GetDODescription(tempdocode, temptokenno.ToString().Substring(4, 4)),
                (tempgpay == 0) ? "-" : string.Format("{0:####}", tempgpay), (subamt[1] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[1].ToString())), (subamt[2] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[2].ToString())),
                (subamt[3] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[3].ToString())), (subamt[4] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[4].ToString())), (mcr == "") ? "-" : string.Format("{0:####}", Convert.ToInt64(mcr))
                ));
            lineCount++;
            // Second line: voucher number, slots 5 to 8, FA, the voucher's total deduction, net as
            // gross minus deductions, and the STO name. Because #### prints zero as nothing, a
            // zero deduction or net shows as a blank field, not '-'.
            strrpttext.Append(string.Format("\r\n{0,27}{1,32}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}{8,10}{9,4}", tempvoucherno, "", (subamt[5] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[5].ToString())), (subamt[6] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[6].ToString())), (subamt[7] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[7].ToString()))
                , (subamt[8] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[8].ToString())), (mfa == "") ? "-" : string.Format("{0:####}", Convert.ToInt64(mfa)), string.Format("{0:####}", totaldeduction), string.Format("{0:####}", tempgpay - totaldeduction), stoname));

            lineCount++;
            // Third line: slots 9 to 11, an empty column, then OR.
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}", "", (subamt[9] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[9].ToString())), (subamt[10] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[10].ToString())),

              (subamt[11] == null) ? "-" : string.Format("{0:####}", Convert.ToInt64(subamt[11].ToString())), "", (mor == "") ? "-" : string.Format("{0:####}", Convert.ToInt64(mor))));

            lineCount++;

            // Slots from 12 print two to a line: a filled slot starts a line, and the next slot
            // joins it after a tab when it is filled. If 12 and 13 are filled they share a line;
            // if only 13 is filled, 13 starts a line and 14 is tried beside it.
            for (int i = 12; i < refp3rowcount; i++)
            {
                if (subamt[i] != null)
                {

                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", sub[i], string.Format("{0:####}", Convert.ToInt64(subamt[i].ToString()))));
                    i++;
                    lineCount++;
                    if (subamt[i] != null)
                    {
                        strrpttext.Append(string.Format("\t{0,-19}{1,10}{2,10}", "", sub[i], string.Format("{0:####}", Convert.ToInt64(subamt[i].ToString()))));
                    }
                }

            }
            // Clearing stops at refp3rowcount, so the fixed heading labels above it stay in place;
            // the labels from sub[1] onwards are rebuilt by the next heading.
            for (int i = 1; i <= refp3rowcount; i++)
            {
                sub[i] = null;
                subamt[i] = null;

            }
            // Setting temptokenno to null is what makes GenerateReport take the next row as a
            // voucher's first row.
            totaldeduction = 0;
            tempgpay = 0;
            tempdate = null;
            temptokenno = null;
            tempdocode = null;
            mor = "";
            mfa = "";
            mcr = "";

        }
        /// <summary>
        /// Writes the STO group total in the same three-line layout as a voucher, from the sto
        /// sums, then resets those sums so the next STO starts from zero.
        /// </summary>
        private void printSTOTotal()
        {
            // The rule is kept in a field and written again after the slot lines to close the
            // block.
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}", "STO Total", "", "", "", "",
                (stogpay == 0) ? "-" : string.Format("{0:####}", stogpay), (stosubamt[1].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[1].ToString())), (stosubamt[2].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[2].ToString())),
                (stosubamt[3].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[3].ToString())), (stosubamt[4].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[4].ToString())), string.Format("{0:####}", stomcr)
                ));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}", "", (stosubamt[5].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[5].ToString())), (stosubamt[6].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[6].ToString())), (stosubamt[7].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[7].ToString()))
                , (stosubamt[8].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[8].ToString())), string.Format("{0:####}", stomfa), string.Format("{0:####}", stototaldeduction), string.Format("{0:####}", stogpay - stototaldeduction)));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}", "", (stosubamt[9].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[9].ToString())), (stosubamt[10].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[10].ToString())),

              (stosubamt[11].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(stosubamt[11].ToString())), "", string.Format("{0:####}", stomor)));

            // Extra slots 12 through refp3rowcount print two to a line as in printdata, with slots
            // whose sum is 0 left out.
            for (int i = 12; i <= refp3rowcount; i++)
            {
                if (stosubamt[i].ToString() != "0")
                {

                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", stosub[i], string.Format("{0:####}", Convert.ToInt64(stosubamt[i].ToString()))));
                    i++;
                    lineCount++;
                    if (stosubamt[i].ToString() != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", stosub[i], string.Format("{0:####}", Convert.ToInt64(stosubamt[i].ToString()))));
                    }
                }


            }
            strrpttext.Append(line);
            lineCount++;
            // Clearing the STO slots leaves the major-head and grand slot sums untouched, since
            // those groups may still be open.
            for (int i = 1; i <= refp3rowcount; i++)
            {
                stosub[i] = null;
                stosubamt[i] = 0;

            }
            stototaldeduction = 0;
            stogpay = 0;
            stomcr = 0;
            stomor = 0;
            stomfa = 0;
        }
        /// <summary>
        /// Writes the major-head total from the mh sums in the voucher layout, then the number of
        /// vouchers in the head, and resets the mh sums and cnt.
        /// </summary>
        private void printmhtotal()
        {
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}", "MH Total", "", "", "", "",
                (mhgpay == 0) ? "-" : string.Format("{0:####}", mhgpay), (mhsubamt[1].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[1].ToString())), (mhsubamt[2].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[2].ToString())),
                (mhsubamt[3].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[3].ToString())), (mhsubamt[4].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[4].ToString())), string.Format("{0:####}", mhmcr)
                ));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}", "", (mhsubamt[5].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[5].ToString())), (mhsubamt[6].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[6].ToString())), (mhsubamt[7].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[7].ToString()))
                , (mhsubamt[8].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[8].ToString())), string.Format("{0:####}", mhmfa), string.Format("{0:####}", mhtotaldeduction), string.Format("{0:####}", mhgpay - mhtotaldeduction)));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}", "", (mhsubamt[9].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[9].ToString())), (mhsubamt[10].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[10].ToString())),

              (mhsubamt[11].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(mhsubamt[11].ToString())), "", string.Format("{0:####}", mhmor)));



            for (int i = 12; i <= refp3rowcount; i++)
            {
                if (mhsubamt[i].ToString() != "0")
                {

                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", mhsub[i], string.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString()))));
                    i++;
                    lineCount++;
                    if (mhsubamt[i].ToString() != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", mhsub[i], string.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString()))));
                    }
                }


            }
            for (int i = 1; i <= refp3rowcount; i++)
            {
                mhsub[i] = null;
                mhsubamt[i] = 0;

            }


            // cnt counts vouchers started since the last major-head total, so it covers only this
            // head.
            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
            
            strrpttext.Append(line);
            lineCount++;
            // Two lines are counted here: the voucher-count line and the closing rule.
            lineCount++;
      
            mhtotaldeduction = 0;
            mhgpay = 0;
            mhmcr = 0;
            mhmor = 0;
            mhmfa = 0;
            cnt = 0;
        }
        /// <summary>
        /// Writes the grand total from the gr sums and slno. Neither is reset, so they cover every
        /// row processed since the object was created.
        /// </summary>
        private void printgrtotal()
        {
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,1}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}", "Grand Total", "", "", "", "",
                (grgpay == 0) ? "-" : string.Format("{0:####}", grgpay), (grsubamt[1].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[1].ToString())), (grsubamt[2].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[2].ToString())),
                (grsubamt[3].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[3].ToString())), (grsubamt[4].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[4].ToString())), string.Format("{0:####}", grmcr)
                ));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}", "", (grsubamt[5].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[5].ToString())), (grsubamt[6].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[6].ToString())), (grsubamt[7].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[7].ToString()))
                , (grsubamt[8].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[8].ToString())), string.Format("{0:####}", grmfa), string.Format("{0:####}", grtotaldeduction), string.Format("{0:####}", grgpay - grtotaldeduction)));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}", "", (grsubamt[9].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[9].ToString())), (grsubamt[10].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[10].ToString())),

              (grsubamt[11].ToString() == "0") ? "-" : string.Format("{0:####}", Convert.ToInt64(grsubamt[11].ToString())), "", string.Format("{0:####}", grmor)));

            int i;
            for (i = 12; i <= refp3rowcount; i++)
            {
                if (grsubamt[i].ToString() != "0")
                {

                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", grsub[i], string.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString()))));
                    i++;
                    lineCount++;
                    if (grsubamt[i].ToString() != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", grsub[i], string.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString()))));
                       
                    }
                }


            }
            strrpttext.Append(line);
            // slno was incremented once for each voucher started in GenerateReport, across all
            // major heads.
            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", slno));
            slno++;
        }

        /// <summary>
        /// Starts a new page once more than 60 lines are counted. It closes the previous page with
        /// a rule and a page break, except before the first page, then writes the heading for the
        /// given budget code, of which only the first four characters are used.
        /// </summary>
        private void pageeject(string tempmhcode)
        {
            if (lineCount > 60)
            {
                lineCount = 0;
                if (pageNo != 0)
                {
                    strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                    strrpttext.Append(clsReportUtil.PageBreak());
                }
                pageNo++;
                ReportColumnHeading(tempmhcode);
                strrpttext.Append(m_rptcolhead);
            }
        }

    }
}
