/*
 * Builds a fixed-width, paginated plain-text voucher report for one sub-account, date range and
 * TOCode, and places it in ReportText. GenerateAListReport asks clsAlistDB to allocate and fetch
 * the rows, then GenerateReport walks them, merging consecutive rows with the same TokenNo into
 * one multi-line entry. Totals are kept at three levels: per STO code (only when
 * clsReportUtil.PAODTOFlag is true), per four-character head taken from p1dpcode, and overall.
 * Each level has its own fields and arrays, which its print method writes out and, for the STO and
 * head levels, then clears. A group closes only when a row's key differs from the previous row's,
 * so each token's rows and each head's tokens must be adjacent in the data. All state lives in
 * fields, and the text buffer, page number, voucher serial and grand totals are never reset, so an
 * instance serves one report run.
 */
using System;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.ReportClass;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsAlistBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string m_rptText;
        /// <summary>
        /// Heading block for the current head, rebuilt by ReportColumnHeading and appended after
        /// each page break or head change.
        /// </summary>
        private string m_rptcolhead;
        DataTable dtAlist;
        /// <summary>
        /// Subject lookup table, reloaded on every heading call; its row count sets refp3rowcount.
        /// </summary>
        DataTable dtrefp3;


        char spaceChar = ' ';
        /// <summary>
        /// Starts above the threshold of 60 in pageeject, so the first pageeject call prints the
        /// first page heading.
        /// </summary>
        long lineCount = 61;
        /// <summary>
        /// Width of every dashed rule, drawn by padding a single '-' to this length.
        /// </summary>
        int lineLength = 132;
        /// <summary>
        /// Printed and then incremented by ReportColumnHeading; while it is still 1, pageeject
        /// knows no page has been emitted and adds no break.
        /// </summary>
        long pageNo = 1;
        /// <summary>
        /// The temp* fields describe the token being accumulated; printdata prints them and then
        /// clears the token, date and DO code.
        /// </summary>
        string temptokenno = null;
        string tempvoucherno = null;
        string tempdate = null;
        string tempdocode = null;
        long tempgpay = 0;
        string tempmhcode = null;
        string fromdate1 = null;
        string todate1 = null;
        string msano = null;
        /// <summary>
        /// Gross pay summed per head (mh), overall (gr) and per STO code (sto); each token's gpay
        /// is added once, on its first row.
        /// </summary>
        long mhgpay = 0;
        long grgpay = 0;
        long stogpay = 0;
        string tempstocode = null;
        /// <summary>
        /// Counts every row read, including rows skipped by the 26C check.
        /// </summary>
        public int find;

        long mhtotaldeduction = 0;
        long grtotaldeduction = 0;
        long stototaldeduction = 0;
        int ind;

        /// <summary>
        /// CR, FA and OR amounts returned as strings per token; an empty string means no amount and
        /// prints as "-".
        /// </summary>
        string mcr;
        string mfa;
        string mor;

        long mhmfa = 0;
        long mhmcr = 0;
        long mhmor = 0;
        long grmfa = 0;
        long grmcr = 0;
        long grmor = 0;
        long stomfa = 0;
        long stomcr = 0;
        long stomor = 0;

        /// <summary>
        /// Deductions of the current token only; printdata zeroes it after printing net pay.
        /// </summary>
        long totaldeduction = 0;
        /// <summary>
        /// slno counts tokens for the whole run and is printed in the grand total; cnt counts
        /// tokens in the current head and is reset by printmhtotal.
        /// </summary>
        long slno = 0;
        long cnt=0;
        /// <summary>
        /// Whole report text; it is only appended to and becomes ReportText at the end of
        /// GenerateAListReport.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        string line=null;
        string stoname = null;
        /// <summary>
        /// p2dpcode of the current row, or 15 spaces when null, so that Substring(0, 11) in the 26C
        /// check still has enough characters.
        /// </summary>
        string p2dpc;

        clsAlistDB objAlistDB = new clsAlistDB();

        /// <summary>
        /// Indexed by a row's order1 value: sub/subamt hold one token's subjects and amounts as
        /// strings, while the mh/gr/sto arrays hold subjects and summed amounts per level. With 200
        /// slots, order1 must stay below 200, and refp3rowcount + 11 must too, because the heading
        /// labels are stored past the subject slots.
        /// </summary>
        string[] sub = new string[200];
        string[] mhsub = new string[200];
        string[] grsub = new string[200];
        string[] stosub = new string[200];
        string[] subamt = new string[200];
        long[] mhsubamt = new long[200];
        long[] grsubamt = new long[200];
        long[] stosubamt = new long[200];
        /// <summary>
        /// Zero until the first heading is built; it bounds the extra-subject loops and the
        /// clearing loops in every print method.
        /// </summary>
        int refp3rowcount;


        public clsAlistBZ()
        {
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
        /// <summary>
        /// Set only after a run finishes without an exception.
        /// </summary>
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }


        /// <summary>
        /// Runs the whole report: allocation, fetch, row walk, then a flush of the open token and
        /// of the open STO, head and grand totals. The try block turns any failure into an
        /// ApplicationException that keeps only the message text.
        /// </summary>
        public void GenerateAListReport(string sacno, string fromdate, string todate, string dotype,string TOCode)
        {
            // The dates and sub-account are kept in fields because ReportColumnHeading prints them
            // on every page heading.
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            tempmhcode = null;

            try
            {
                // Allocation runs before the fetch, with the same arguments, so the fetched rows
                // reflect what it wrote.
                objAlistDB.AllocateVnoAList(sacno, fromdate, todate, dotype,TOCode);
                dtAlist = objAlistDB.GetDataforAList(sacno, fromdate, todate, dotype,TOCode);
                GenerateReport(TOCode);
                // tempmhcode is non-null only if some row had a p1dpcode; otherwise nothing was
                // grouped, and the flush and totals are skipped.
                if (tempmhcode!=null)
                {
                    // GenerateReport prints a token only when the next token starts, so the last
                    // token is still open here and printdata must write it before any totals.
                    pageeject(tempmhcode,TOCode);
                    printdata(TOCode);
                    if (clsReportUtil.PAODTOFlag(TOCode))
                    {
                        printSTOTotal();
                    }
                    // STO total, head total and grand total follow in that order, with a page
                    // check before each so a block can start a new page.
                    pageeject(tempmhcode,TOCode);
                    printmhtotal();
                    pageeject(tempmhcode,TOCode);
                    printgrtotal();
                }
 
                // Closing rule and page break after the last block; ReportText is assigned only
                // after this.
                line = "\r\n" + "-".PadLeft(lineLength, '-');
                strrpttext.Append(line);
                strrpttext.Append(clsReportUtil.PageBreak());

                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Walks the rows in order, detecting token, STO and head changes against the values left
        /// by the previous row, and adds each row's amounts into the token buffers and the three
        /// total levels.
        /// </summary>
        private void GenerateReport(string TOCode)
        {
            try
            {
                find = 0;
                long tmpcr, tmpor, tmpfa;
                foreach (DataRow drAList in dtAlist.Rows)
                {
                    find = find+1;
                    // The first row with a p1dpcode triggers the first page heading here, because
                    // lineCount starts at 61.
                    if (drAList["p1dpcode"] != DBNull.Value)
                    {
                        pageeject(drAList["p1dpcode"].ToString(),TOCode);
                    }
                    if (drAList["p2dpcode"] == DBNull.Value)
                    {
                        p2dpc = "               ";
                    }
                    else
                    {
                        p2dpc = drAList["p2dpcode"].ToString();
                    }
                    // Rows with sano "26C" and Nature "P" are dropped when SPF26CExists reports
                    // the first 11 characters of p2dpc. The && chain calls the database only when
                    // both column tests pass.
                    if (drAList["sano"].ToString() == "26C" && drAList["Nature"].ToString() == "P" && objAlistDB.SPF26CExists(p2dpc.Substring(0, 11))==true)
                    {
                        continue;
                    }


                    // A new TokenNo means the previous token is complete, so it is printed before
                    // this row changes the buffers. The null test skips this for the first token,
                    // and for a token that printdata has already flushed.
                    if (drAList["TokenNo"].ToString() != temptokenno && temptokenno!=null)
                    {
                        printdata(TOCode);
                    }
                    // A row without p1dpcode inherits the current head, so it never causes a head
                    // break on its own.
                    string rowmhcode = drAList["p1dpcode"] == DBNull.Value ? tempmhcode : drAList["p1dpcode"].ToString().Substring(0, 4);
                    // Group breaks are checked only once a head exists, so the first row never
                    // prints an empty total.
                    if (tempmhcode != null )
                    {
                        if (clsReportUtil.PAODTOFlag(TOCode))
                        {
                            // The STO name is refreshed after any printdata call above, so the
                            // name printed with a token is the one stored on an earlier row.
                            stoname = clsReportUtil.GetSubTreasuryName(drAList["STOCode"].ToString());
                            // A head change also closes the STO group, so STO totals never span
                            // two heads.
                            if (drAList["STOCode"].ToString() != tempstocode || rowmhcode != tempmhcode)
                            {
                                pageeject(tempmhcode,TOCode);
                                printSTOTotal();
                            }
                        }
                        // On a head change, the old head's total is printed, then a forced page
                        // break and a fresh heading for the new head. ReportColumnHeading resets
                        // lineCount to 13.
                        if (rowmhcode != tempmhcode )
                        {
                            pageeject(tempmhcode,TOCode);
                            printmhtotal();
                            strrpttext.Append(clsReportUtil.PageBreak());
                            ReportColumnHeading(drAList["p1dpcode"].ToString().Substring(0, 4),TOCode);
                            strrpttext.Append(m_rptcolhead);

                        }
                    }
                  
                    
                   

                    // The first row of a token (including the row after a flush, since printdata
                    // sets temptokenno to null) captures the token's header fields. It also adds
                    // gross pay and the token-level CR, FA and OR amounts once.
                    if (drAList["TokenNo"].ToString() != temptokenno)
                    {
                        slno = slno + 1;
                        cnt = cnt + 1;
                        tempvoucherno = drAList["voucherno"].ToString();
                        temptokenno = drAList["TokenNo"].ToString();
                        tempdate = drAList["date1"].ToString();
                        tempdocode = drAList["docode"].ToString();
                        // gpay goes through Convert.ToInt32, so a non-numeric value or one outside
                        // the int range throws and aborts the run.
                        tempgpay = Convert.ToInt32(drAList["gpay"].ToString());

                        mhgpay = mhgpay + tempgpay;
                        grgpay = grgpay + tempgpay;
                        stogpay = stogpay + tempgpay;

                        // CR, FA and OR are fetched per token, not per row, and an empty result
                        // counts as 0.
                        mcr = objAlistDB.GetCRAmount(Convert.ToInt64(temptokenno));
                        mfa = objAlistDB.GetFAAmount(Convert.ToInt64(temptokenno));
                        mor = objAlistDB.GetORAmount(Convert.ToInt64(temptokenno));

                        tmpcr = (mcr == "" ? 0 : Convert.ToInt32(mcr));
                        tmpor = (mor == "" ? 0 : Convert.ToInt32(mor));
                        tmpfa = (mfa == "" ? 0 : Convert.ToInt32(mfa));


                        // order1 selects the column slot. subamt keeps the row's amount as text
                        // for printing, while the level arrays add it to their running sums.
                        if (drAList["order1"] != DBNull.Value)
                        {
                            mhsub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            grsub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            stosub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            sub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();

                            subamt[Convert.ToInt32(drAList["order1"].ToString())] = drAList["Amt"].ToString();

                            mhsubamt[Convert.ToInt32(drAList["order1"].ToString())] = mhsubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());
                            grsubamt[Convert.ToInt32(drAList["order1"].ToString())] = grsubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());
                            stosubamt[Convert.ToInt32(drAList["order1"].ToString())] = stosubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());
                        }

                        // The token's CR, OR and FA are added to deductions once, here on its
                        // first row. Example: a token with rows Amt 100 and 40, CR 10, FA 0 and OR
                        // 5 gives 100+10+0+5 = 115, then +40 on the next row, so totaldeduction is
                        // 155.
                        if (drAList["Amt"] != DBNull.Value)
                        {

                            mhtotaldeduction = mhtotaldeduction + Convert.ToInt32(drAList["Amt"].ToString()) + tmpcr + tmpor + tmpfa;
                            grtotaldeduction = grtotaldeduction + Convert.ToInt32(drAList["Amt"].ToString()) + tmpcr + tmpor + tmpfa;
                            stototaldeduction = stototaldeduction + Convert.ToInt32(drAList["Amt"].ToString()) + tmpcr + tmpor + tmpfa;
                            totaldeduction = totaldeduction + Convert.ToInt32(drAList["Amt"].ToString()) + tmpcr + tmpfa + tmpor;

                        }
                        else
                        {
                            mhtotaldeduction = mhtotaldeduction + tmpcr + tmpor + tmpfa;
                            grtotaldeduction = grtotaldeduction + tmpcr + tmpor + tmpfa;
                            stototaldeduction = stototaldeduction + tmpcr + tmpor + tmpfa;
                            totaldeduction = totaldeduction + tmpcr + tmpfa + tmpor;
                        }

                        mhmcr = mhmcr + tmpcr;
                        mhmfa = mhmfa + tmpfa;
                        mhmor = mhmor + tmpor;

                        grmcr = grmcr + tmpcr;
                        grmfa = grmfa + tmpfa;
                        grmor = grmor + tmpor;

                        stomcr = stomcr + tmpcr;
                        stomfa = stomfa + tmpfa;
                        stomor = stomor + tmpor;
                    }
                    else
                    {
                        // A later row of the same token adds only its Amt. subamt[order1] is
                        // overwritten, so if two rows of a token share an order1, the printed line
                        // shows the last amount while the totals include both.
                        if (drAList["order1"] != DBNull.Value)
                        {

                            grsubamt[Convert.ToInt32(drAList["order1"].ToString())] = grsubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());
                            mhsubamt[Convert.ToInt32(drAList["order1"].ToString())] = mhsubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());
                            stosubamt[Convert.ToInt32(drAList["order1"].ToString())] = stosubamt[Convert.ToInt32(drAList["order1"].ToString())] + Convert.ToInt32(drAList["Amt"].ToString());

                            subamt[Convert.ToInt32(drAList["order1"].ToString())] = drAList["Amt"].ToString();
                            sub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            grsub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            mhsub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                            stosub[Convert.ToInt32(drAList["order1"].ToString())] = drAList["subject"].ToString();
                        }
                        if (drAList["Amt"] != DBNull.Value)
                        {
                            totaldeduction = totaldeduction + Convert.ToInt32(drAList["Amt"].ToString());
                            mhtotaldeduction = mhtotaldeduction + Convert.ToInt32(drAList["Amt"].ToString());
                            grtotaldeduction  = grtotaldeduction + Convert.ToInt32(drAList["Amt"].ToString());
                            stototaldeduction = stototaldeduction + Convert.ToInt32(drAList["Amt"].ToString());

                        }
                    }

                    
                    // These keys are compared by the next row to detect token, head and STO
                    // changes.
                    temptokenno = drAList["TokenNo"].ToString();
                    if (drAList["p1dpcode"] != DBNull.Value)
                    {
                        tempmhcode = drAList["p1dpcode"].ToString().Substring(0, 4);
                    }
                    tempstocode = drAList["STOCode"].ToString();

                }


            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Writes the page title and subtitle straight into the buffer, and rebuilds m_rptcolhead
        /// (office, period, sub-account, head description and three column-label rows) for the
        /// caller to append. It also resets lineCount for the new page.
        /// </summary>
        private void ReportColumnHeading(string mhcode, string TOCode)
        {
            dtrefp3 = objAlistDB.GetRefp3();
            ind = 0;
            refp3rowcount = dtrefp3.Rows.Count;
            // Subjects with order1 ≤ 11 fill sub[0], sub[1], ... in table order. The heading uses
            // sub[0..10] for the eleven fixed columns that printdata fills from subamt[1..11].
            foreach (DataRow drRefp3 in dtrefp3.Rows)
            {
                if (Convert.ToInt16(drRefp3["order1"].ToString()) <= 11)
                {
                    sub[ind] = drRefp3["subject"].ToString();
                    ind++;
                }
            }
            // The fixed labels sit just past the subject slots; printdata clears only up to
            // refp3rowcount, so these entries are left alone.
            sub[refp3rowcount + 1] = "Date";
            sub[refp3rowcount + 2] = "Token No./Vr. No";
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
            // pageNo++ prints the current number and then advances it, so the first heading shows
            // page 1.
            strrpttext.Append(string.Format("\r\n\t{0,-70}{1,20}{2,5}", m_title, "\t\tPage No.", pageNo++));
            strrpttext.Append(string.Format("\r\n\t{0,60}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // Assumes both dates have at least ten characters with separators at positions 2 and
            // 5, and swaps the first two fields: "AB/CD/EFGH" prints as "CD/AB/EFGH".
            m_rptcolhead = m_rptcolhead + "\r\n" + "From:".PadLeft(1, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            // The head description is looked up with the four-character head followed by "00000".
            m_rptcolhead = m_rptcolhead + "\r\nSub. Account No.:" + msano.PadRight(45, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode.Substring(0, 4)+"00000") + "\n";
            m_rptcolhead = m_rptcolhead + "\r\n";
            m_rptcolhead = m_rptcolhead + "-".PadLeft(lineLength, '-');

            // The three label rows match the three data lines of printdata. CR ends the first row,
            // FA, Total and Net the second, and Misc., OR, Deduction, Amount and STO the third.
            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,60}{1,10}{2,10}{3,10}{4,10}{5,10}", "",
                                                        sub[0],
                                                        sub[1],
                                                        sub[2],
                                                        sub[3],
                                                        "CR");

            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,3}{1,-9}{2,-15}{3,1}{4,-20}{5,10}{6,12}{7,10}{8,10}{9,10}{10,10}{11,10}{12,10}",
                                   "",
                                   sub[refp3rowcount + 1],
                                   sub[refp3rowcount + 2],
                                   "",
                                   sub[refp3rowcount + 3],
                                   sub[refp3rowcount + 4],
                                   sub[4],
                                   sub[5],
                                   sub[6],
                                   sub[7],
                                   sub[refp3rowcount + 6],
                                   sub[refp3rowcount + 8],
                                   sub[refp3rowcount + 10]);


            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,60}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}{8,4}", "",
                                   sub[8],
                                   sub[9],
                                   sub[10],
                                   sub[refp3rowcount + 5],
                                   "OR",
                                   sub[refp3rowcount + 9],
                                   sub[refp3rowcount + 11],
                                   "STO");
            m_rptcolhead = m_rptcolhead + "\r\n";
            m_rptcolhead = m_rptcolhead + "-".PadLeft(lineLength, '-');

            // 13 is the line count taken up by the heading, so about 48 data lines fit before
            // pageeject's limit of 60.
            lineCount = 13;
        }

        /// <summary>
        /// Prints the open token as three fixed lines plus extra subject lines, then clears the
        /// token buffers, so the next row in GenerateReport starts a new token.
        /// </summary>
        private void printdata(string TOCode)
        {
            // The page check comes before the entry, so a token's lines are not split by the
            // heading check inside this method.
            pageeject(tempmhcode,TOCode);   

            // In .NET, the "####" custom format turns 0 into an empty string, which is why zero
            // gross is tested explicitly to print "-". Other zero sums printed with "####" come
            // out blank.
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}",
                 tempdate.ToString(),
                 "",
                 temptokenno.ToString(),
                 "",
                 clsReportUtil.GetDODescription(tempdocode.ToString(),temptokenno.ToString().Substring(4,4)),
                 tempgpay == 0 ? "-" : string.Format("{0:####}", tempgpay),
                 subamt[1] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[1].ToString())),
                 subamt[2] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[2].ToString())),
                 subamt[3] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[3].ToString())),
                 subamt[4] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[4].ToString())),
                 mcr == "" ? "-" : string.Format("{0:####}", Convert.ToInt32(mcr))));
            lineCount = lineCount + 1;

            // Second line: voucher number, columns 5–8, FA, the token's total deduction, net pay
            // (gross minus deductions) and the STO name in a 4-wide field.
            strrpttext.Append(string.Format("\r\n{0,27}{1,-32}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}{8,10}{9,4}",
                 tempvoucherno,
                "",
                 subamt[5] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[5].ToString())),
                 subamt[6] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[6].ToString())),
                 subamt[7] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[7].ToString())),
                 subamt[8] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[8].ToString())),
                 mfa == "" ? "-" : string.Format("{0:####}", Convert.ToInt32(mfa)),
                 string.Format("{0:####}", totaldeduction),
                 string.Format("{0:####}", (tempgpay - totaldeduction)),
                 stoname));
            lineCount = lineCount + 1;
            
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}",
                "",
                subamt[9] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[9].ToString())),
                 subamt[10] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[10].ToString())),
                  subamt[11] == null ? "-" : string.Format("{0:####}", Convert.ToInt32(subamt[11].ToString())),
                  "",mor == "" ? "-" : string.Format("{0:####}", Convert.ToInt32(mor))));
            lineCount = lineCount + 1;
            // Subjects from slot 12 upward are printed in pairs. A non-zero slot k starts a line,
            // and slot k+1, if non-zero, goes on the same line after a tab. Example with
            // refp3rowcount 15 and amounts 50, null, "0", 20 in slots 12–15: slot 12 prints, slot
            // 13 is skipped, slot 14 is skipped as "0", and slot 15 prints alone.
            for (int k = 12; k <= refp3rowcount; k++)
            {
                if (subamt[k] != null && subamt[k] != "0")
                {
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", sub[k], string.Format("{0:####}", Convert.ToInt32(subamt[k].ToString()))));
                    k = k + 1;
                    lineCount = lineCount + 1;
                    if (subamt[k] != null && subamt[k] != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", sub[k], string.Format("{0:####}", Convert.ToInt32(subamt[k].ToString()))));
                        lineCount = lineCount + 1;
                    }
                }
            }
            // Clearing up to refp3rowcount wipes the subject slots, including heading subjects in
            // sub[0..10]; m_rptcolhead is already built, so the heading is unaffected.
            for (int i = 0; i <= refp3rowcount; i++)
            {
                sub[i] = null;
                subamt[i] = null;
            }
            totaldeduction = 0;
            tempgpay = 0;
            tempdate = null;
            // Setting the token to null tells GenerateReport that the next row opens a new token,
            // even if its TokenNo equals the one just printed.
            temptokenno = null;
            tempdocode = null;
            // Set to "0" rather than "" because GenerateReport refetches all three for the next
            // token before they are printed again.
            mcr = "0";
            mfa = "0";
            mor = "0";
        }
        /// <summary>
        /// Prints the STO-level sums in the same three-line layout as a token, closes with a rule,
        /// then zeroes every STO accumulator so the next STO group starts empty.
        /// </summary>
        private void printSTOTotal()
        {
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount = lineCount + 1;

            // CR here uses "#,###", which adds group separators, unlike the "####" columns beside
            // it.
            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}",
                 "STO Total",
                "",
                "",
                "",
                "",
                stogpay == 0 ? "-" : string.Format("{0:####}", stogpay),
                stosubamt[1].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[1].ToString())),
                stosubamt[2].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[2].ToString())),
                stosubamt[3].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[3].ToString())),
                stosubamt[4].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[4].ToString())),
                string.Format("{0:#,###}", stomcr)));
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}",
                "",
                 stosubamt[5].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[5].ToString())),
                  stosubamt[6].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[6].ToString())),
                  stosubamt[7].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[7].ToString())),
                stosubamt[8].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[8].ToString())),
                 string.Format("{0:####}", stomfa),
                 string.Format("{0:####}", stototaldeduction),
                 string.Format("{0:####}", (stogpay - stototaldeduction))));
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}",
                 "",
                stosubamt[9].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[9].ToString())),
                stosubamt[10].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[10].ToString())),
                stosubamt[11].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(stosubamt[11].ToString())),
                "",string.Format("{0:#,###}", stomor)));
            // Same pairing as in printdata, but it tests the long sums as text, so a zero sum
            // reads as "0" and is skipped.
            for (int k = 12; k <= refp3rowcount; k++)
            {
                if (stosubamt[k].ToString() != null && stosubamt[k].ToString() != "0")
                {
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", stosub[k], string.Format("{0:####}", Convert.ToInt32(stosubamt[k].ToString()))));
                    k = k + 1;
                    lineCount = lineCount + 1;
                    if (stosubamt[k].ToString() != null && stosubamt[k].ToString() != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", stosub[k], string.Format("{0:####}", Convert.ToInt32(stosubamt[k].ToString()))));
                        lineCount = lineCount + 1;
                    }
                }
            }
            strrpttext.Append(line);lineCount = lineCount + 1;
            // Clears the STO subjects and sums through refp3rowcount, the highest slot the
            // extra-subject loop reads.
            for (int j = 0; j <= refp3rowcount; j++)
            {
                stosub[j] = null;
                stosubamt[j] = 0;
            }
            stototaldeduction = 0;
            stogpay = 0;


            stomcr = 0;
            stomor = 0;
            stomfa = 0;

        }
        /// <summary>
        /// Prints the head-level sums and the head's voucher count, then resets every mh
        /// accumulator and cnt for the next head.
        /// </summary>
        private void printmhtotal()
        {
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,2}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}",
                 "MH Total",
                "",
                "",
                "",
                "",
                mhgpay == 0 ? "-" : string.Format("{0:####}", mhgpay),
                mhsubamt[1].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[1].ToString())),
                mhsubamt[2].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[2].ToString())),
                mhsubamt[3].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[3].ToString())),
                mhsubamt[4].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[4].ToString())),
                string.Format("{0:####}", mhmcr)));
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}",
                "",                
                 mhsubamt[5].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[5].ToString())),
                  mhsubamt[6].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[6].ToString())),
                  mhsubamt[7].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[7].ToString())),
                mhsubamt[8].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[8].ToString())),
                 string.Format("{0:####}", mhmfa),
                 string.Format("{0:####}", mhtotaldeduction),
                 string.Format("{0:####}", (mhgpay - mhtotaldeduction))));
            lineCount = lineCount + 1;
            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}",
                 "",
                mhsubamt[9].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[9].ToString())),
                mhsubamt[10].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[10].ToString())),
                mhsubamt[11].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(mhsubamt[11].ToString())),
                "",string.Format("{0:####}", mhmor)));
            for (int k = 12; k <= refp3rowcount; k++)
            {
                if (mhsubamt[k].ToString() != null && mhsubamt[k].ToString() != "0")
                {
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", mhsub[k], string.Format("{0:####}", Convert.ToInt32(mhsubamt[k].ToString()))));
                    k = k + 1;
                    lineCount = lineCount + 1;
                    if (mhsubamt[k].ToString() != null && mhsubamt[k].ToString() != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", mhsub[k], string.Format("{0:####}", Convert.ToInt32(mhsubamt[k].ToString()))));
                        lineCount = lineCount + 1;
                    }   
                }
            }
            // The head's subjects and sums are cleared before the voucher count lines are written;
            // the count comes from cnt, not the arrays.
            for (int j = 0; j <= refp3rowcount; j++)
            {
                mhsub[j] = null;
                mhsubamt[j] = 0;
            }
            strrpttext.Append(line);
            // cnt counts tokens begun since the last head total, which includes the last token
            // flushed just before this call.
            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));
            strrpttext.Append(line);
            lineCount = lineCount + 3;
            mhtotaldeduction = 0;

            mhgpay = 0;
            mhmcr = 0;
            mhmor = 0;
            mhmfa = 0;
            cnt = 0;
        }
        /// <summary>
        /// Prints the overall sums once at the end of the run. Unlike the other total methods, it
        /// leaves its accumulators in place.
        /// </summary>
        private void printgrtotal()
        {
            line = "\r\n" + "-".PadLeft(lineLength, '-');
            strrpttext.Append(line);
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,1}{4,-20}{5,10}{6,10}{7,10}{8,10}{9,10}{10,10}",
                 "Grand Total",
                "",
                "",
                "",
                "",
                grgpay == 0 ? "-" : string.Format("{0:####}", grgpay),
                grsubamt[1].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[1].ToString())),
                grsubamt[2].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[2].ToString())),
                grsubamt[3].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[3].ToString())),
                grsubamt[4].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[4].ToString())),
                string.Format("{0:####}", grmcr)));
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}{6,10}{7,10}",
                "",
                 grsubamt[5].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[5].ToString())),
                  grsubamt[6].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[6].ToString())),
                  grsubamt[7].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[7].ToString())),
                  grsubamt[8].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[8].ToString())),
                  string.Format("{0:####}", grmfa),
                 string.Format("{0:####}", grtotaldeduction),
                 string.Format("{0:####}", (grgpay - grtotaldeduction))));
            lineCount = lineCount + 1;

            strrpttext.Append(string.Format("\r\n{0,-59}{1,10}{2,10}{3,10}{4,10}{5,10}",
                "",
                 grsubamt[9].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[9].ToString())),
                  grsubamt[10].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[10].ToString())),
                  grsubamt[11].ToString() == "0" ? "-" : string.Format("{0:####}", Convert.ToInt32(grsubamt[11].ToString())),
                  "",
                 string.Format("{0:####}", grmor)));
            for (int k = 12; k <= refp3rowcount; k++)
            {
                if (grsubamt[k].ToString() != "0" && grsubamt[k].ToString() != null)
                {
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,10}{2,10}", "", grsub[k], string.Format("{0:####}", Convert.ToInt32(grsubamt[k].ToString()))));
                    k = k + 1;
                    lineCount = lineCount + 1;
                    if (grsubamt[k].ToString() != "0" && grsubamt[k].ToString() != null)
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,10}{2,10}", "", grsub[k], string.Format("{0:####}", Convert.ToInt32(grsubamt[k].ToString()))));
                        lineCount = lineCount + 1;
                    }
                }
            }
            strrpttext.Append(line);
            // slno++ prints the tokens counted so far and only then increments the field.
            strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}",
                 "Total Number of Vouchers:",
                "",
                 slno++));
            lineCount = lineCount + 2;
        }
        /// <summary>
        /// Starts a new page when more than 60 lines are counted. The parameter has the same name
        /// as the field and supplies the head printed in the new heading.
        /// </summary>
        private void pageeject(string tempmhcode, string TOCode)
        {
            if (lineCount > 60)
            {
                lineCount = 0;
                // The first page (pageNo still 1) gets no preceding rule or break, so the report
                // does not open with a blank page.
                if (pageNo != 1)
                {
                    line = "\r\n" + "-".PadLeft(lineLength, '-');
                    strrpttext.Append(line);
                    strrpttext.Append(clsReportUtil.PageBreak());
                }
                // The heading resets lineCount to 13, replacing the 0 set above.
                ReportColumnHeading(tempmhcode,TOCode);
                strrpttext.Append(m_rptcolhead);
            }
        }
    }

}
