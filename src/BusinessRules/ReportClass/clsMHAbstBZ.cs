/*
 * Builds a fixed-width, 132-column text abstract of voucher amounts grouped by major head (the
 * first four characters of a department code), appending every line to one StringBuilder that is
 * finally copied into ReportText. GenerateMHAbst and GenerateConsAbst fetch the list of heads,
 * print a column heading, and for each head call Generate*Report methods that only add into shared
 * mh* fields, followed by print* or calc* methods that print or silently roll those values into
 * per-head gr* totals and zero them. printGRtotal, printGR1total and the P3 and R1 printers then
 * move the gr* values into the sagr* grand totals printed at the end. For sacno 23 a separate
 * LOP23 path walks vouchers with control breaks on lcno and pgrp and fills the HTotal, PTotal,
 * STTotal and GTotal bucket arrays instead. Because every total lives in instance fields and the
 * grand totals are only ever added to, call order matters and one instance serves one report.
 */
using System;
using System.Data;
using System.Web;
using System.Text;

using bravoDor.DataAccess.ReportClass;
using bravoDor.SystemFrameworks;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Callers set Title, call GenerateMHAbst or GenerateConsAbst, then read ReportText; SubTitle
    /// and ReportHead are only stored and are not read by the generating code.
    /// </summary>
    public class clsMHAbstBZ
    {
        /// <summary>
        /// Padded into the first heading line of every page; ReportColumnHeading calls PadLeft on
        /// it, so it must be set before a report is generated or that call throws a
        /// NullReferenceException.
        /// </summary>
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string m_rptText;
        /// <summary>
        /// Rebuilt by ReportColumnHeading for every page: the office and period line, the dashed
        /// rules and the three caption rows.
        /// </summary>
        private string m_rptcolhead;
        /// <summary>
        /// Padding character for the title and date parts of the heading.
        /// </summary>
        private char spaceChar = ' ';
        /// <summary>
        /// Lines written on the current page; pageeject starts a new page once it exceeds 60. Both
        /// entry points replace the starting value before any pageeject check, since the heading
        /// sets it to 8.
        /// </summary>
        private long lineCount = 61;
        /// <summary>
        /// Width of every dashed rule, built by left-padding a single dash with dashes to this
        /// length.
        /// </summary>
        private int lineLength = 132;
        /// <summary>
        /// Second department code of the current A-list row, or fifteen spaces when the column is
        /// DBNull, so taking its first eleven characters for SPF26CExists does not fail on a null
        /// code.
        /// </summary>
        private string p2dpc;
        /// <summary>
        /// Page number in the heading; ReportColumnHeading prints it and then increments it, so the
        /// first page shows 1.
        /// </summary>
        private long pageNo = 1;

        DataTable dtMhlist = null;
        DataTable dtP3Funds = null;
        DataTable dtR1Amt = null;
        /// <summary>
        /// Scratch deduction: one row's deduction in printR1Amount, one head's B-list deduction in
        /// the non-gazetted calc methods, zeroed after each use.
        /// </summary>
        long dedu;
        /// <summary>
        /// Whole report text; every print method appends to it, and it is copied into m_rptText at
        /// the end of each entry point and after each A-list pass.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Used at the end of GenerateConsAbst to spell the net amount in words.
        /// </summary>
        Amount2Words amtword = new Amount2Words();

        /// <summary>
        /// Order numbers of three fixed department codes, looked up per matching row in
        /// GenerateBListNGPWDReport and used as indexes into mhsubamt and grsubamt in its finally
        /// block; they keep their last values (0 at first) when no row matches.
        /// </summary>
        int i1 = 0, i2 = 0, i3 = 0;

        string tempmhcode = null;

        #region Generate LOP23 Report
        //Date :18Aug2009
        //Reason:Report for LOP pay and allowance code 23

        string[] sub = new string[200];
        /// <summary>
        /// Per-head subject names and amounts indexed by the reference table's order1 value, filled
        /// from mhsub and mhsubamt when a list total is printed or calculated and moved into
        /// sagrsub and sagrsubamt by the head total; with 200 slots, order1 must stay below 200.
        /// </summary>
        string[] grsub = new string[200];
        long[] grsubamt = new long[200];
        /// <summary>
        /// Grand subject totals across all heads, only ever added to and printed by printSAGRtotal.
        /// </summary>
        string[] sagrsub = new string[200];
        long[] sagrsubamt = new long[200];

        /// <summary>
        /// Copies of the last dates passed to a list method; ReportColumnHeading takes parameters
        /// with the same names, so these fields are not what the heading prints.
        /// </summary>
        string fromdate1 = null;
        string todate1 = null;

        bravoDor.DataAccess.ReportClass.clsBlist27eDB objBlist27e =
                            new bravoDor.DataAccess.ReportClass.clsBlist27eDB();

        /// <summary>
        /// Shared data source for the head list, the A lists, the works B list, order lookups, P3
        /// funds and R1 amounts.
        /// </summary>
        bravoDor.DataAccess.ReportClass.clsAlistDB objAlistDB = new
                bravoDor.DataAccess.ReportClass.clsAlistDB();
        string msano;
        /// <summary>
        /// Consolidated grand gross minus grand deduction, converted to words at the end of
        /// GenerateConsAbst.
        /// </summary>
        long grnet;
        /// <summary>
        /// Subject names and amounts of the list being accumulated, indexed directly by order1; the
        /// list's print or calc method moves them into grsub and grsubamt and zeroes them.
        /// </summary>
        string[] mhsub = new string[200];
        long[] mhsubamt = new long[200];
        /// <summary>
        /// Next free slot in sub while subjects are copied from the reference table: reset to 0 for
        /// the heading subjects (order1 up to 11) and to 12 for the extra subjects (order1 above
        /// 11).
        /// </summary>
        int ind = 0;
        /// <summary>
        /// Per-head totals of gross, deduction, CR, OR, FA, miscellaneous and IT, built from the
        /// list totals and moved into the sagr* fields by printGRtotal or printGR1total.
        /// </summary>
        long grgpay = 0, grtotaldeduction = 0, grmcr = 0, grmor = 0, grmfa = 0, grmisc = 0, grit = 0;
        /// <summary>
        /// Vouchers counted for the current head; printed in the head total and then added to
        /// satotalvouchers.
        /// </summary>
        long totalvouchers = 0;
        /// <summary>
        /// Grand totals over all heads; P3 fund and R1 amounts are added here directly without
        /// passing through the gr* fields.
        /// </summary>
        long sagrgpay = 0, sagrtotaldeduction = 0, sagrmcr = 0, sagrmor = 0, sagrmfa = 0, sagrmisc = 0, sagrit = 0;
        long satotalvouchers = 0;
        /// <summary>
        /// Voucher counts for the C list (one per matching row) and the pension list (taken from a
        /// row's noofvouchers column).
        /// </summary>
        long slnoC = 0, slnoBpen = 0;
        DataTable dtrefp3 = null;
        DataTable dtAlist = null;
        /// <summary>
        /// Second clsAlistDB instance, used for the non-gazetted B list and for the CR, FA, OR and
        /// other per-token amount lookups in the works list.
        /// </summary>
        bravoDor.DataAccess.ReportClass.clsAlistDB objBlistNGDB = new
                   bravoDor.DataAccess.ReportClass.clsAlistDB();
        /// <summary>
        /// Token number of the previous row; the A and D lists treat a row as the first of a
        /// voucher only when its token differs, so per-voucher amounts are counted once. It carries
        /// over between lists and heads unless a caller sets it to null, as is done before the
        /// non-gazetted B list.
        /// </summary>
        string temptokenno = null;
        string tempdate = null;
        string tempdocode = null;
        /// <summary>
        /// Gross pay of the current voucher in the A and D lists, read from its first row only.
        /// </summary>
        long tempgpay = 0;
        /// <summary>
        /// Running gross and deduction for the list being accumulated; the print and calc methods
        /// move them into grgpay and grtotaldeduction and zero them.
        /// </summary>
        long mhgpay = 0, mhtotaldeduction = 0;
        /// <summary>
        /// CR, FA and OR amounts returned as strings by the per-token lookups; an empty string
        /// counts as 0 and any other text goes through Convert.ToInt64.
        /// </summary>
        string mcr = null, mfa = null, mor = null; long mhmfa = 0, mhmcr = 0, mhmor = 0;
        /// <summary>
        /// Number of distinct vouchers in the current A list; in the LOP23 path it is set to
        /// VrCount before printing.
        /// </summary>
        long slnoA;
        /// <summary>
        /// Row count of the reference subject table; it bounds every subject loop and places the
        /// fixed heading labels at sub[refp3rowcount + 1] to sub[refp3rowcount + 11].
        /// </summary>
        int refp3rowcount;
        DataTable dtblist = null;
        /// <summary>
        /// Gross of the B, C and pension lists and of each P3 or R1 row, plus the B-list row count.
        /// Because mhamt is shared, the matching print or calc method must run and zero it before
        /// the next of those lists adds to it.
        /// </summary>
        long mhamt = 0, slnoB = 0;
        DataTable dtBNGlist = null;
        string mfbf = null, mmisc = null;
        /// <summary>
        /// Non-gazetted and works B-list amounts per head: FA, CR, OR, FBF, miscellaneous and IT,
        /// summed from per-token lookups.
        /// </summary>
        long mhfa = 0, mhcr = 0, mhor = 0, mhfbf = 0, mhmisc = 0, mhit = 0;
        double mhcps = 0, mhgpf = 0, mhitcess = 0;
        long slnoBNG = 0, slnoBNGpwd = 0;
        string mit = null, mitcess = null, mcps = null, mgpf = null;
        /// <summary>
        /// D-list data source; also supplies the reference subject table through GetRefp3.
        /// </summary>
        bravoDor.DataAccess.ReportClass.clsDlistDB objDlistDB = new
                   bravoDor.DataAccess.ReportClass.clsDlistDB();
        string[] mhsub2 = new string[200];
        long[] mhsubamt2 = new long[200];
        DataTable dtDlist = null;
        long slnoD = 0;
        /// <summary>
        /// Deduction buckets for one LOP23 voucher: slot 0 from one fixed code in FindP3tot, slots
        /// 1 to 3 from the F, C and O queries in FindP4tot, and slots 4 onward for further subjects
        /// discovered in FindP3tot. Only miscount + 4 slots are in use.
        /// </summary>
        long[] HTotal = new long[30];
        /// <summary>
        /// Bucket totals for the current pgrp group, cleared by DispPgrTot after they are added
        /// into GTotal.
        /// </summary>
        long[] PTotal = new long[30];
        /// <summary>
        /// Running bucket totals over all vouchers, added to in disptot and cleared only at the
        /// start of GenerateLOP1Report.
        /// </summary>
        long[] STTotal = new long[30];
        /// <summary>
        /// Bucket totals over all groups, printed by dispGrtot: slot 0 on the H.F line, slots 1 to
        /// 3 in the FA, CR and OR columns, and slots from 4 as extra subject lines.
        /// </summary>
        long[] GTotal = new long[30];
        /// <summary>
        /// Order number of the subject held in each extra bucket, used by FindP3tot to place later
        /// rows with the same order in the same bucket.
        /// </summary>
        long[] ord = new long[30];
        /// <summary>
        /// LOP23 vouchers counted so far, including those from the commuted records; printed as the
        /// voucher count.
        /// </summary>
        int VrCount = 0;
        DataTable dtTemp = null; DataTable dtTemp1 = null;
        DataTable dtrptded = null; DataTable dtrptded1 = null;
        DataTable dtrptded2 = null; DataTable dtrptded3 = null;

        /// <summary>
        /// Number of extra LOP23 subject buckets; bucket loops run from 0 to miscount + 3, and
        /// since the arrays have 30 slots at most 26 extra subjects fit.
        /// </summary>
        int miscount = 0;
        /// <summary>
        /// Gpay is the gross of the current LOP23 voucher, summed from its rows and cleared by
        /// ClearArr; Tdeduct is the deduction over all vouchers.
        /// </summary>
        string Gr = ""; string Doname = ""; long Gpay; long Tdeduct;
        /// <summary>
        /// Deduct is the current voucher's deduction; the T, P and ST prefixes hold net, gross and
        /// deduction over all vouchers, over the current pgrp group and as a running subtotal.
        /// </summary>
        long Tnet; long TGross; long Deduct; long Pdeduct; long Pnet; long PGross; long STdeduct; long STnet; long STGross;
        /// <summary>
        /// Data source for the LOP23 and commuted-record queries; a new instance is created for
        /// each of those fetches.
        /// </summary>
        bravoDor.DataAccess.ReportClass.clsSPFrptDB objrptCR = null;


        public clsMHAbstBZ()
        {

        }

        /// <summary>
        /// Title of the rdlc report. Script behind code can set this property to 
        /// set the Titile of the report in the ReportViewer
        /// </summary>
        public string Title
        {
            get { return m_title; }
            set { m_title = value; }
        }

        /// <summary>
        /// SubTitle of the rdlc report. 
        /// Script behind code can set this property to 
        /// set the SubTitle of the report in the ReportViewer
        /// </summary>
        public string SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }

        /// <summary>
        /// ReportHead of the rdlc report. 
        /// Script behind code can set this property to 
        /// set the ReportHead of the report in the ReportViewer
        /// </summary>
        public string ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }


        /// <summary>
        /// ReportText of the rdlc report. 
        /// Script behind code can set this property to 
        /// set the ReportText of the report in the ReportViewer
        /// </summary>
        public string ReportText
        {
            // Set from the StringBuilder at the end of each entry point and after each A-list
            // pass, so after GenerateAListReport alone it holds the text built so far.
            get { return m_rptText; }
            set { m_rptText = value; }
        }


        /// <summary>
        /// Data Population function. This function is responsible to populate the 
        /// data in to the renderer for rendering
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <param name="TOCode"></param>
        public void GenerateLOP23Report(string fromdate, string todate, string TOCode)
        {
            // fromdate and todate are passed down to GenerateLOP1Report so that each pgrp change
            // can fetch the commuted records of the same period.
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();

            fromdate1 = fromdate;
            todate1 = todate;


            try
            {
                // Loads all LOP23 rows for the period and office; when the table is empty the walk
                // prints nothing and adds no totals.
                dtTemp = objrptCR.GetLOP23ReportRecords(fromdate, todate, TOCode);
                GenerateLOP1Report(fromdate, todate);
            }
            catch (System.Exception Ex)
            {
                // Any failure is rethrown as an ApplicationException carrying only the original
                // message, the pattern every public method here follows.
                throw new ApplicationException(Ex.Message);
            }
        }

        #region lop 23
        /// <summary>
        /// Walks dtTemp as a control-break report: a change of lcno closes a voucher and a change
        /// in the first two characters of pgrp closes a group, so rows must arrive grouped by lcno
        /// and pgrp. Example: lcno values A, A, B give two vouchers, A flushed when the third row
        /// arrives and B after the loop, so VrCount rises by 2.
        /// </summary>
        private void GenerateLOP1Report(string fromdate, string todate)
        {
            // Only the three bucket arrays are cleared; HTotal and the scalar totals keep whatever
            // earlier calls left in them.
            for (long i = 0; i <= 29; i++)
            {
                GTotal[i] = 0;
            }

            for (long i = 0; i <= 29; i++)
            {
                PTotal[i] = 0;
            }

            for (long i = 0; i <= 29; i++)
            {
                STTotal[i] = 0;
            }




            // True only for the first row, which seeds the previous-row values so that row itself
            // does not trigger a break.
            Boolean tnumchange = true;
            string Dt = null;
            string vr = null;
            string pgr = null, Tnum = null;
            string Tcod = null;
            string Dpcod = null;
            string Desc = null;
            try
            {
                if (dtTemp.Rows.Count > 0)
                {

                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        if (tnumchange == true)
                        {
                            Dpcod = dr["DPCode"].ToString().Trim();
                            tnumchange = false;
                            Tnum = dr["lcno"].ToString().Trim();
                            pgr = dr["pgrp"].ToString().Trim();
                          Dt = dr["TrDate"].ToString().Trim();
                            vr = dr["Voucherno"].ToString().Trim();
                          Tcod = dr["Tocode"].ToString().Trim();
                           Doname = dr["Dodesc"].ToString().Trim();
                            Desc = dr["desc1"].ToString().Trim();
                          
                        }

                        // Tnum is trimmed while the column value is not, so they compare equal
                        // only when the column carries no surrounding spaces.
                        if (Tnum != dr["lcno"].ToString())
                        {
                            // The finished voucher's buckets must be filled before disptot adds
                            // them into the totals, and ClearArr must come last so the next
                            // voucher starts from zero.
                            FindP4tot(Tnum);//for 4444 and 3000 values
                            FindP3tot(Tnum);
                            disptot(Tnum, Dt, vr, Tcod);
                            VrCount++;
                            ClearArr();
                        }
                        // Compares only the first two characters of pgrp; Substring throws if
                        // either value is shorter than two characters.
                        if (pgr.ToString().Substring(0,2) != dr["Pgrp"].ToString().Substring(0, 2))
                        {
                            DispPgrTot(pgr);
                            // On a group change the commuted records of the finished group prefix
                            // are walked with the same per-voucher methods. Since DispPgrTot has
                            // just cleared PTotal, the commuted vouchers reach GTotal with the
                            // following group's flush.
                            FindCommuttot(fromdate, todate, pgr.ToString().Substring(0,2));
                        }



                        // Blank amounts count as 0; others go through Convert.ToInt32, so a value
                        // outside the int range throws and ends the report.
                        Gpay = Gpay + (dr["Amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Amt"].ToString()));


                        // Remember this row so the next row can be compared with it.
                        Tnum = dr["lcno"].ToString().Trim();
                        pgr = dr["pgrp"].ToString().Trim();
                        Dt = dr["TrDate"].ToString().Trim();
                        vr = dr["Voucherno"].ToString().Trim();
                        Dpcod = dr["DPCode"].ToString().Trim();
                        Doname = dr["Dodesc"].ToString().Trim();
                        Tcod = dr["Tocode"].ToString().Trim();
                        Desc = dr["desc1"].ToString().Trim();
                    }
                    // After the loop the last voucher and last group are flushed and the overall
                    // total printed; ClearArr is not called here, so Gpay and Deduct keep the last
                    // voucher's values.
                    FindP4tot(Tnum);//for 4444 and 3000 values
                    FindP3tot(Tnum);
                    disptot(Tnum, Dt, vr, Tcod);
                    VrCount++;
                    DispPgrTot(pgr);
                    dispGrtot();

                }
            }
            catch (System.Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Closes one voucher: adds buckets 0 to 3 into Deduct (buckets from 4 were already added
        /// in FindP3tot), takes net as Gpay minus Deduct, and adds gross, deduction and net into
        /// the overall, group and running scalars. Example: Gpay 10000, buckets 0 to 3 of 200, 100,
        /// 50 and 0, and 300 already added for bucket 4 give Deduct 650 and net 9350.
        /// </summary>
        private void disptot(string Tnum, string Dt, string vr, string Tocod)
        {
            long refnet = 0;

            for (int i = 0; i <= 3; i++)
            {
                Deduct = Deduct + HTotal[i];
            }

            refnet = Gpay - Deduct;

            Tdeduct = Tdeduct + Deduct;
            Tnet = Tnet + refnet;
            TGross = TGross + Gpay;

            Pdeduct = Pdeduct + Deduct;
            Pnet = Pnet + refnet;
            PGross = PGross + Gpay;

            STdeduct = STdeduct + Deduct;
            STnet = STnet + refnet;
            STGross = STGross + Gpay;

            // Adds the voucher's buckets, up to miscount + 3, into the group and running arrays.
            PgrTotalCount(HTotal);
            StrTotalCount(HTotal);
        }

        /// <summary>
        /// Resets per-voucher state: gross, deduction and all 30 HTotal slots.
        /// </summary>
        private void ClearArr()
        {
            Gpay = 0;
            Deduct = 0;
            for (long i = 0; i <= 29; i++)
            {
                HTotal[i] = 0;
            }

        }

        /// <summary>
        /// Closes a pgrp group: adds its buckets into GTotal, then clears the group buckets and
        /// group scalars.
        /// </summary>
        private void DispPgrTot(string pg)
        {
            GrTotal(PTotal);

            for (int i = 0; i <= miscount + 3; i++)
            {
                PTotal[i] = 0;
            }

            Pdeduct = 0;
            Pnet = 0;
            PGross = 0;
        }

        /// <summary>
        /// Prints the LOP23 overall total in the same three-line layout as the A-list totals, with
        /// the label LOP23 and head code 2071, then a line for bucket 0 and one for each positive
        /// extra bucket. Nothing is printed or rolled when TGross is 0. Example: TGross 50000 and
        /// Tdeduct 2000 print 50000 as gross, 2000 as deduction and 48000 as net.
        /// </summary>
        private void dispGrtot()
        {

            mhgpay = TGross; mhtotaldeduction = Tdeduct;
            slnoA = VrCount;
            string mhScode = "";
            string reporttype = "LOP23";
            // Buckets 1, 2 and 3 feed the FA, CR and OR columns.
            mhmcr = GTotal[2]; mhmfa = GTotal[1]; mhmor = GTotal[3];
            mhScode = "2071";
            if (mhgpay != 0)
            {
                //	 1       2       3      4        5         6       7         8         9        10       11      12     13     14
                //	9074 Contri H.F  9021 Pension 2071 FA(-) RS   1110 Tr.token 1200 DTO  0014XVII  1403  GIS(-) 1300 MCG
                //Commuted Pension		0075_IV		LFTSA(if any)	0058_ABC		0058_XI	 			Rate of Pay(if different)	 		Opor	cs

                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "", reporttype, mhScode,
                    mhgpay == 0 ? "-" : String.Format("{0:####}", mhgpay),
                    "",
                    "",
                    "",
                    "",
                    mhmcr == 0 ? "-" : String.Format("{0:####}", mhmcr)));
                lineCount++;

                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}", "",
                     "",
                    "",
                    "",
                    mhmfa == 0 ? "-" : String.Format("{0:####}", mhmfa),
                    mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhtotaldeduction),
                    mhgpay - mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", (mhgpay - mhtotaldeduction))));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}", "",
                     "",
                    "",
                    "",
                    mhmor == 0 ? "-" : String.Format("{0:####}", mhmor),
                    slnoA == 0 ? "-" : String.Format("{0:####}", slnoA)));
                lineCount++;
                strrpttext.Append(string.Format("\r\n\t{0,50}:{1,15}", "H.F", GTotal[0].ToString()));
                // Extra buckets print one per line with the subject names FindP3tot stored in sub,
                // and only when positive.
                for (int i = 4; i <= miscount + 3; i++)
                {

                    if (GTotal[i] > 0)
                    {

                        strrpttext.Append(string.Format("\r\n\t{0,50}:{1,15}", sub[i], GTotal[i].ToString()));
                    }

                }
                // Moves the printed amounts into the per-head totals and zeroes the mh* values, as
                // the A-list printer does.
                grtotaldeduction = grtotaldeduction + mhtotaldeduction;
                grgpay = grgpay + mhgpay;
                grmcr = grmcr + mhmcr;
                grmor = grmor + mhmor;
                grmfa = grmfa + mhmfa;

                mhtotaldeduction = 0;
                mhgpay = 0;
                mhmcr = 0; mhmor = 0; mhmfa = 0;

                totalvouchers = totalvouchers + slnoA;
            }
        }

        /// <summary>
        /// Reads the HTotal field rather than its parameter; the only caller passes that same
        /// field.
        /// </summary>
        private void PgrTotalCount(long[] HTotal1)
        {

            for (int i = 0; i <= miscount + 3; i++)
            {
                PTotal[i] = PTotal[i] + HTotal[i];

            }
        }


        /// <summary>
        /// Adds each group bucket into GTotal, up to miscount + 3.
        /// </summary>
        private void GrTotal(long[] _PTotal)
        {

            for (int i = 0; i <= miscount + 3; i++)
            {
                GTotal[i] = GTotal[i] + _PTotal[i];

            }
        }
        /// <summary>
        /// Adds each voucher bucket into the running STTotal array, up to miscount + 3.
        /// </summary>
        private void StrTotalCount(long[] _HTotal)
        {

            for (int i = 0; i <= miscount + 3; i++)
            {
                STTotal[i] = STTotal[i] + _HTotal[i];

            }
        }
        /// <summary>
        /// Fetches the voucher's F, C and O deduction rows and adds their amounts into buckets 1, 2
        /// and 3. F and C rows count only when characters 11 to 13 of dpcode are 492 and 772
        /// respectively, and Substring throws for a code shorter than 14 characters; every O row
        /// counts. Amounts are added, so HTotal must be cleared between vouchers.
        /// </summary>
        private void FindP4tot(string tno)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB obj = new
                    bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            dtrptded1 = obj.GetAll23P4Deduct(tno, "F");
            dtrptded2 = obj.GetAll23P4Deduct(tno, "C");
            dtrptded3 = obj.GetAll23P4Deduct(tno, "O");

            if (dtrptded1.Rows.Count > 0)
            {

                foreach (DataRow dr in dtrptded1.Rows)
                {
                    if (dr["dpcode"].ToString().Substring(11, 3) == "492")
                    {
                        HTotal[1] += dr["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["amt"].ToString());

                    }

                }
            }

            if (dtrptded2.Rows.Count > 0)
            {

                foreach (DataRow dr2 in dtrptded2.Rows)
                {
                    if (dr2["dpcode"].ToString().Substring(11, 3) == "772")
                    {
                        HTotal[2] += dr2["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr2["amt"].ToString());
                    }
                }
            }

            //'O.R'
            if (dtrptded3.Rows.Count > 0)
            {

                foreach (DataRow dr3 in dtrptded3.Rows)
                {
                    HTotal[3] += dr3["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr3["amt"].ToString());
                }
            }

        }

        /// <summary>
        /// Reads the voucher's remaining deduction rows. The row with one fixed dpcode sets bucket
        /// 0, the last such row winning. Any other row with an order value replaces the amount of
        /// the extra bucket whose ord matches, or opens a bucket at 4 + miscount recording its
        /// subject and order; both add the amount to Deduct. Example: a first voucher with orders
        /// 15 then 20 opens buckets 4 and 5 and miscount becomes 2; a later order-20 row lands in
        /// bucket 5.
        /// </summary>
        private void FindP3tot(string tno)
        {
            bravoDor.DataAccess.ReportClass.clsSPFrptDB obj3 =
                new bravoDor.DataAccess.ReportClass.clsSPFrptDB();
            dtrptded = obj3.GetAll23P3Deduct(tno);
            Boolean c12 = true;
            if (dtrptded.Rows.Count > 0)
            {
                foreach (DataRow dr4 in dtrptded.Rows)
                {
                    if (dr4["dpcode"].ToString() == "844300800AJ000F")
                    {
                        HTotal[0] = dr4["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr4["amt"].ToString());
                    }
                    else
                    {
                        // Rows whose order column is empty are ignored.
                        if (dr4["ordr"].ToString().Length > 0)
                        {
                            for (int i = 4; i <= miscount + 3; i++)
                            {
                                if (ord[i] == Convert.ToInt32(dr4["ordr"].ToString()))
                                {
                                    HTotal[i] = dr4["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr4["amt"].ToString());
                                    Deduct = Deduct + HTotal[i];
                                    c12 = false;
                                }
                            }
                            // c12 stays true only when no existing bucket matched, and is reset
                            // for the next row.
                            if (c12)
                            {
                                HTotal[4 + miscount] = HTotal[4 + miscount] + (dr4["amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr4["amt"].ToString()));
                                sub[4 + miscount] = dr4["subject"].ToString();
                                ord[4 + miscount] = Convert.ToInt32(dr4["ordr"].ToString());
                                Deduct = Deduct + HTotal[4 + miscount];
                                miscount++;

                            }
                            c12 = true;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Runs the same voucher control-break walk over the commuted records of one pgrp prefix,
        /// feeding the shared voucher state, VrCount and totals, and ends with ClearArr so the
        /// outer walk resumes from a cleared voucher.
        /// </summary>
        private void FindCommuttot(string fromdate, string todate, string pgrp)
        {
            objrptCR = new bravoDor.DataAccess.ReportClass.clsSPFrptDB();

            dtTemp1 = objrptCR.GetCommuteRecordsfor23LOP(fromdate, todate, pgrp);
            Boolean tnumchange = true;
            string Dt = "";
            string vr = "";

            string Tnum = "";
            string Tcod = "";
            string Dpcod = "";
            string Desc = "";

            // An empty result leaves every total untouched.
            if (dtTemp1.Rows.Count > 0)
            {
                foreach (DataRow dr in dtTemp1.Rows)
                {
                    if (tnumchange == true)
                    {
                        Dpcod = dr["DPCode"].ToString().Trim();

                        tnumchange = false;
                        Tnum = dr["lcno"].ToString().Trim();
                       string pgr = dr["pgrp"].ToString().Trim();
                        Dt = dr["TrDate"].ToString().Trim();
                        vr = dr["Voucherno"].ToString().Trim();
                        Tcod = dr["Tocode"].ToString().Trim();
                        Doname = dr["Dodesc"].ToString().Trim();
                        Desc = dr["desc1"].ToString().Trim();
                    }
                    if (Tnum != dr["lcno"].ToString())
                    {
                        FindP4tot(Tnum);//for 4444 and 3000 values
                        FindP3tot(Tnum);
                        disptot(Tnum, Dt, vr, Tcod);
                        VrCount++;
                        ClearArr();

                    }

                    Gpay = Gpay + (dr["Amt"].ToString().Trim() == "" ? 0 : Convert.ToInt32(dr["Amt"].ToString()));

                    Tnum = dr["lcno"].ToString().Trim();
                    string pgr1 = dr["pgrp"].ToString().Trim();
                    Dt = dr["TrDate"].ToString().Trim();
                    vr = dr["Voucherno"].ToString().Trim();
                    Dpcod = dr["DPCode"].ToString().Trim();
                    Doname = dr["Dodesc"].ToString().Trim();
                    Desc = dr["desc1"].ToString().Trim();
                }
                FindP4tot(Tnum);//for 4444 and 3000 values
                FindP3tot(Tnum);
                disptot(Tnum, Dt, vr, Tcod);
                VrCount++;
                ClearArr();



            }
        }

        #endregion

        /// <summary>
        /// Produces the per-head abstract: for each head it accumulates and prints, in order, the C
        /// list, the gazetted and non-gazetted A lists, the gazetted, non-gazetted and works B
        /// lists, the D list and, depending on sacno, the pension list or the LOP23 section, then
        /// the head total. Each Generate call must be followed by its print call before the next
        /// list, because the lists share the mh* accumulators.
        /// </summary>
        public void GenerateMHAbst(string sacno, string fromdate, string todate, string TOCode)
        {
            try
            {
                dtMhlist = objAlistDB.GetMHCodeforMHAbst(sacno, fromdate, todate, TOCode);
                lineCount = 0;
                ReportColumnHeading(sacno, fromdate, todate, TOCode);
                foreach (DataRow dr in dtMhlist.Rows)
                {
                    // Starts a new page first if the previous head pushed the page past 60 lines.
                    pageeject(sacno, fromdate, todate, TOCode);
                    GenerateCListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    printCListGMHTotal("CLIST", dr["mhcode"].ToString());



                    // Gazetted ("G") and non-gazetted ("N") A lists use the same total layout with
                    // different labels.
                    GenerateAListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, "G", TOCode);
                    printAListmhtotal("ALISTG", dr["mhcode"].ToString());



                    GenerateAListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, "N", TOCode);
                    pageeject(sacno, fromdate, todate, TOCode);
                    printAListmhtotal("ALISTNG", dr["mhcode"].ToString());

                    GenerateBListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    pageeject(sacno, fromdate, todate, TOCode);
                    printBListGMHTotal("BLISTG", dr["mhcode"].ToString());

                    // Cleared so the non-gazetted B-list pass starts without a previous token;
                    // that pass and the works pass then overwrite it row by row.
                    temptokenno = null;
                    GenerateBListNGReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    pageeject(sacno, fromdate, todate, TOCode);
                    printBListNGmhtotal("BLISTNG", dr["mhcode"].ToString());
                    pageeject(sacno, fromdate, todate, TOCode);

                    GenerateBListNGPWDReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    printBListNGPWDmhtotal("BLIST-Works", dr["mhcode"].ToString());
                    pageeject(sacno, fromdate, todate, TOCode);

                    //3. D- List Post of Debit and Credit Adjustment

                    GenerateDListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    printDListmhtotal("DLIST", dr["mhcode"].ToString());
                    pageeject(sacno, fromdate, todate, TOCode);

                    // Sacno 27E gets neither the pension list nor the LOP23 section; 23 gets the
                    // LOP23 section instead of the pension list.
                    if (sacno != "23" && sacno != "27E")
                    {
                        GenerateBpenReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                        printBpenGMHTotal("BPEN ", dr["mhcode"].ToString());
                    }
                    else if (sacno == "23")
                    {
                        //Raising pay-63
                        //Generate Allowance Abstract for Details of Encashment of Earned Leave for Permanent State Government Servants
                        GenerateLOP23Report(fromdate, todate, TOCode);
                    }

                    //grand for each head
                    if (sacno != "23")
                    {
                        // For sacno 23 this is skipped, so the gr* totals filled by dispGrtot are
                        // neither printed nor moved into the grand totals.
                        printGRtotal();
                    }

                }

                if (sacno != "23")
                {
                    pageeject(sacno, fromdate, todate, TOCode);
                    printSAGRtotal();
                }

                // A closing rule and page break end the text, which is then published through
                // ReportText.
                strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));

                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Adds the A-list rows of one head (first four characters of p1dpcode) into the mh*
        /// fields. The first row of each token adds the voucher's gross and its CR, FA and OR
        /// lookups once; every row adds its own subject amount and Amt. The whole list is fetched
        /// and filtered on each call, and rows of one token must be adjacent. Example: token rows
        /// Amt 100 (order 2) and 50 (order 3), gross 20000, CR "300", FA "", OR "25" give one
        /// voucher, gross 20000 and deduction 475.
        /// </summary>
        public void GenerateAListReport(string mhcode, string sacno, string fromdate, string todate,
                                                                string dotype, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            try
            {
                dtAlist = objAlistDB.GetDataforAList(sacno, fromdate, todate, dotype, TOCode);

                // slnoA restarts for each list while the amount fields keep accumulating until
                // printed.
                slnoA = 0;
                foreach (DataRow dr in dtAlist.Rows)
                {
                    if (mhcode == dr["p1dpcode"].ToString().Substring(0, 4))
                    {
                        if (dr["p2dpcode"] == System.DBNull.Value)
                        {
                            p2dpc = "               ";
                        }
                        else
                        {
                            p2dpc = dr["p2dpcode"].ToString();
                        }
                        // for 26C non km 11-Dec-08
                        if (!((dr["sano"].ToString() == "26C") && (dr["Nature"].ToString() == "P") && objAlistDB.SPF26CExists(p2dpc.Substring(0, 11))))
                        {
                            // Rows with sano 26C, nature P and a second code accepted by
                            // SPF26CExists were skipped above; for the rest, a token different
                            // from the previous one, or no previous token, starts a new voucher.
                            if (dr["TokenNo"].ToString() != temptokenno || temptokenno == null)
                            {
                                slnoA++;

                                tempgpay = Convert.ToInt64(dr["gpay"].ToString());
                                mhgpay = mhgpay + tempgpay;
                                mcr = objAlistDB.GetCRAmount(Convert.ToInt64(dr["TokenNo"].ToString()));
                                mfa = objAlistDB.GetFAAmount(Convert.ToInt64(dr["TokenNo"].ToString()));
                                mor = objAlistDB.GetORAmount(Convert.ToInt64(dr["TokenNo"].ToString()));

                                // An empty lookup result counts as 0.
                                long n1 = mcr == "" ? 0 : Convert.ToInt64(mcr);
                                long n2 = mor == "" ? 0 : Convert.ToInt64(mor);
                                long n3 = mfa == "" ? 0 : Convert.ToInt64(mfa);

                                if (dr["order1"] != DBNull.Value)
                                {
                                    mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                                    // order1 is used directly as an array index; a row with order1
                                    // but a DBNull Amt makes Convert.ToInt64 throw a
                                    // FormatException.
                                    mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                                }

                                if (dr["Amt"] != DBNull.Value)
                                {
                                    mhtotaldeduction += Convert.ToInt64(dr["Amt"].ToString());
                                }

                                // CR, OR and FA count as deductions alongside the row amounts, and
                                // are also kept separately for their own columns.
                                mhtotaldeduction = mhtotaldeduction + n1 + n2 + n3;
                                mhmcr = mhmcr + n1;
                                mhmfa = mhmfa + n3;
                                mhmor = mhmor + n2;
                            }

                            else
                            {
                                // Later rows of the same voucher add only their subject amount and
                                // Amt.
                                if (dr["order1"] != DBNull.Value)
                                {
                                    mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                                    mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                                }

                                if (dr["Amt"] != DBNull.Value)
                                {
                                    mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                                }
                            }
                        }
                        // Updated even for skipped 26C rows, so a skipped row still counts as the
                        // previous token for the next row.
                        temptokenno = dr["TokenNo"].ToString();

                        if (dr["p1dpcode"] != DBNull.Value)
                        {
                            tempmhcode = dr["p1dpcode"].ToString().Substring(0, 4);
                        }
                    }
                }

                // Copies the text built so far; the A-list pass itself appends nothing.
                m_rptText = strrpttext.ToString();
            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Sums amt into mhamt for B-list rows whose dpcode starts with the head and counts one
        /// voucher per row into slnoB; it relies on the previous print or calc method having zeroed
        /// mhamt.
        /// </summary>
        public void GenerateBListReport(string mhcode, string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;

            bravoDor.DataAccess.ReportClass.clsBListDB objBlistDB = new
                   bravoDor.DataAccess.ReportClass.clsBListDB();

            try
            {
                slnoB = 0;
                dtblist = objBlistDB.GetBListDataforGazOff(sacno, fromdate, todate, TOCode);
                foreach (DataRow dr in dtblist.Rows)
                {
                    if (mhcode == dr["dpcode"].ToString().Substring(0, 4))
                    {
                        tempmhcode = dr["mhcode"].ToString();
                        mhamt = Convert.ToInt64(dr["amt"].ToString()) + mhamt;
                        slnoB = slnoB + 1;
                    }
                }
            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Sums gross into mhamt and deduction into mhtotaldeduction for C-list rows whose mhcode
        /// column equals the head, counting one voucher per row.
        /// </summary>
        public void GenerateCListReport(string mhcode, string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate; msano = sacno;

            bravoDor.DataAccess.ReportClass.clsClistDB objClistDB = new
                    bravoDor.DataAccess.ReportClass.clsClistDB();

            try
            {
                slnoC = 0;

                dtblist = objClistDB.GetDataForClistAbst(sacno, fromdate, todate, TOCode);
                foreach (DataRow dr in dtblist.Rows)
                {
                    if (mhcode == dr["mhcode"].ToString())
                    {
                        tempmhcode = dr["mhcode"].ToString();
                        mhamt = Convert.ToInt64(dr["gpay"].ToString()) + mhamt;
                        mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["deduction"].ToString());
                        slnoC = slnoC + 1;
                    }

                }



            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Same as the C list but for pension rows; slnoBpen is assigned rather than added, so it
        /// ends with the last matching row's noofvouchers and keeps its earlier value when no row
        /// matches.
        /// </summary>
        public void GenerateBpenReport(string mhcode, string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate; msano = sacno;

            bravoDor.DataAccess.ReportClass.clsClistDB objClistDB = new
                    bravoDor.DataAccess.ReportClass.clsClistDB();

            try
            {

                dtblist = objClistDB.GetDataForBpenAbst(sacno, fromdate, todate, TOCode);
                foreach (DataRow dr in dtblist.Rows)
                {
                    if (mhcode == dr["mhcode"].ToString())
                    {
                        tempmhcode = dr["mhcode"].ToString();
                        mhamt = Convert.ToInt64(dr["gpay"].ToString()) + mhamt;
                        mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["deduction"].ToString());
                        slnoBpen = Convert.ToInt64(dr["noofvouchers"].ToString());
                    }
                }
            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Adds the non-gazetted B-list rows of one head into the mh* fields. Each matching row is
        /// one voucher; six per-token lookups supply CR, FA, OR, FBF, miscellaneous and IT, with
        /// empty results as 0. Deductions are kept per kind here and only totalled when printed or
        /// calculated.
        /// </summary>
        public void GenerateBListNGReport(string mhcode, string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            try
            {
                dtBNGlist = objBlistNGDB.GetBListDataforNonGazOff(sacno, fromdate, todate, TOCode);
                slnoBNG = 0;

                foreach (DataRow dr in dtBNGlist.Rows)
                {
                    if (mhcode == dr["dpcode"].ToString().Substring(0, 4))
                    {
                        temptokenno = dr["TokenNo"].ToString();
                        mcr = objBlistNGDB.GetCRAmount(Convert.ToInt64(temptokenno));
                        mfa = objBlistNGDB.GetFAAmount(Convert.ToInt64(temptokenno));
                        mor = objBlistNGDB.GetORAmount(Convert.ToInt64(temptokenno));
                        mfbf = objBlistNGDB.GetFBFAmountforBListNG(Convert.ToInt64(temptokenno));
                        mmisc = objBlistNGDB.GetMiscAmountforBListNG(Convert.ToInt64(temptokenno));
                        mit = objBlistNGDB.GetITAmountforBListNG(Convert.ToInt64(temptokenno));

                        long n1 = mcr == "" ? 0 : Convert.ToInt64(mcr);
                        long n2 = mor == "" ? 0 : Convert.ToInt64(mor);
                        long n3 = mfa == "" ? 0 : Convert.ToInt64(mfa);
                        long n4 = mfbf == "" ? 0 : Convert.ToInt64(mfbf);
                        long n5 = mmisc == "" ? 0 : Convert.ToInt64(mmisc);
                        long n6 = mit == "" ? 0 : Convert.ToInt64(mit);
                        // Gross is parsed as double and rounded by Convert.ToInt64, which rounds
                        // halves to even, so 1234.5 adds 1234.
                        double n7 = Convert.ToDouble(dr["gpay"].ToString()); slnoBNG = slnoBNG + 1; ;
                        mhgpay = mhgpay + Convert.ToInt64(n7);

                        mhmfa = mhmfa + n3;
                        mhmcr = mhmcr + n1;
                        mhmor = mhmor + n2;
                        mhfbf = mhfbf + n4;
                        mhit = mhit + n6;
                        mhmisc = mhmisc + n5;
                    }
                }

            }

            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Like the non-gazetted B list but for the works list, also adding GPF, ITCESS and CPS as
        /// doubles. The order indexes of three fixed codes are looked up again for each matching
        /// row.
        /// </summary>
        public void GenerateBListNGPWDReport(string mhcode, string sacno, string fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            try
            {
                dtBNGlist = objAlistDB.GetBListDataforNonGazOffPWD(sacno, fromdate, todate, TOCode);
                slnoBNGpwd = 0;
                foreach (DataRow dr in dtBNGlist.Rows)
                {
                    if (mhcode == dr["dpcode"].ToString().Substring(0, 4))
                    {
                        temptokenno = dr["TokenNo"].ToString();
                        // Convert.ToInt16 throws if the returned order is not a number in short
                        // range; it must also be below 200 to index the subject arrays.
                        i1 = Convert.ToInt16(objAlistDB.GetOrderforDPCode("865800112AA000H"));  //IT Code Based Order 
                        i2 = Convert.ToInt16(objAlistDB.GetOrderforDPCode("865800112AA030D"));   //ITCESS Code Based Order
                        i3 = Convert.ToInt16(objAlistDB.GetOrderforDPCode("834200117AA010I"));   //CPS CODE Based Order
                        mcr = objBlistNGDB.GetCRAmount(Convert.ToInt64(temptokenno));
                        mfa = objBlistNGDB.GetFAAmount(Convert.ToInt64(temptokenno));
                        mor = objBlistNGDB.GetORAmount(Convert.ToInt64(temptokenno));
                        mfbf = objBlistNGDB.GetFBFAmountforBListNG(Convert.ToInt64(temptokenno));
                        mmisc = objBlistNGDB.GetMiscAmountforBListNG(Convert.ToInt64(temptokenno));
                        mit = objBlistNGDB.GetITAmountforBListNG(Convert.ToInt64(temptokenno));
                        mgpf = objBlistNGDB.GetGPFAmountforBListNGPWD(Convert.ToInt64(temptokenno));
                        mitcess = objBlistNGDB.GetITCESSAmountforBListNGPWD(Convert.ToInt64(temptokenno));
                        mcps = objBlistNGDB.GetCPSAmountforBListNGPWD(Convert.ToInt64(temptokenno));


                        long n1 = mcr == "" ? 0 : Convert.ToInt64(mcr);
                        long n2 = mor == "" ? 0 : Convert.ToInt64(mor);
                        long n3 = mfa == "" ? 0 : Convert.ToInt64(mfa);
                        long n4 = mfbf == "" ? 0 : Convert.ToInt64(mfbf);
                        long n5 = mmisc == "" ? 0 : Convert.ToInt64(mmisc);
                        long n6 = mit == "" ? 0 : Convert.ToInt64(mit);
                        double n8 = mgpf == "" ? 0 : Convert.ToDouble(mgpf);
                        double n9 = mitcess == "" ? 0 : Convert.ToDouble(mitcess);
                        double n10 = mcps == "" ? 0 : Convert.ToDouble(mcps);

                        double n7 = Convert.ToDouble(dr["gpay"].ToString());



                        slnoBNGpwd = slnoBNGpwd + 1;
                        mhgpay = mhgpay + Convert.ToInt64(n7);

                        mhmfa = mhmfa + n3;
                        mhmcr = mhmcr + n1;
                        mhmor = mhmor + n2;
                        mhfbf = mhfbf + n4;
                        mhit = mhit + n6;
                        mhmisc = mhmisc + n5;
                        mhgpf = mhgpf + n8;
                        mhitcess = mhitcess + n9;
                        mhcps = mhcps + n10;
                    }
                }

            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
            finally
            {
                // Runs even when the query or a conversion throws: GPF goes into subject slot 1,
                // FBF into slot 5, and IT, ITCESS and CPS into the slots of their orders, for both
                // this list and the head. This is how those amounts reach grsubamt, since the
                // works print and calc methods do not add them there.
                mhsubamt[1] = mhsubamt[1] + Convert.ToInt64(mhgpf); ;
                grsubamt[1] = grsubamt[1] + Convert.ToInt64(mhgpf);
                grsubamt[5] = grsubamt[5] + mhfbf;
                mhsubamt[5] = mhsubamt[5] + mhfbf;
                mhsubamt[i1] = mhsubamt[i1] + Convert.ToInt64(mhit);
                grsubamt[i1] = grsubamt[i1] + Convert.ToInt64(mhit);
                mhsubamt[i2] = mhsubamt[i2] + Convert.ToInt64(mhitcess);
                grsubamt[i2] = grsubamt[i2] + Convert.ToInt64(mhitcess);
                mhsubamt[i3] = mhsubamt[i3] + Convert.ToInt64(mhcps);
                grsubamt[i3] = grsubamt[i3] + Convert.ToInt64(mhcps);

            }
        }

        /// <summary>
        /// Adds the D-list rows of one head with the same per-voucher rule as the A list, but first
        /// clears mhsub and mhsubamt so only D-list subjects are printed, and treats a row as a new
        /// voucher only when its token differs from temptokenno.
        /// </summary>
        public void GenerateDListReport(string mhcode, string sacno, string
                            fromdate, string todate, string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            try
            {
                dtDlist = objDlistDB.GetDataforDList(sacno, fromdate, todate, TOCode);

                // Only slots 1 to refp3rowcount are cleared, matching the subject loops elsewhere.
                for (int i = 1; i <= refp3rowcount; i++)
                {
                    mhsub[i] = null;
                    mhsubamt[i] = 0;
                }

                slnoD = 0;
                foreach (DataRow dr in dtDlist.Rows)
                {
                    if (mhcode == dr["p1dpcode"].ToString().Substring(0, 4))
                    {
                        if (dr["TokenNo"].ToString() != temptokenno)
                        {
                            slnoD++;

                            temptokenno = dr["TokenNo"].ToString();
                            tempdate = dr["date1"].ToString();
                            tempdocode = dr["docode"].ToString();
                            tempgpay = Convert.ToInt64(dr["gpay"].ToString());
                            mhgpay = mhgpay + tempgpay;
                            mcr = objDlistDB.GetCRAmount(Convert.ToInt64(dr["TokenNo"].ToString()));
                            mfa = objDlistDB.GetFAAmount(Convert.ToInt64(dr["TokenNo"].ToString()));
                            mor = objDlistDB.GetORAmount(Convert.ToInt64(dr["TokenNo"].ToString()));

                            long n1 = mcr == "" ? 0 : Convert.ToInt64(mcr);
                            long n2 = mor == "" ? 0 : Convert.ToInt64(mor);
                            long n3 = mfa == "" ? 0 : Convert.ToInt64(mfa);

                            if (dr["order1"] != DBNull.Value)
                            {
                                mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                                mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                            }

                            if (dr["Amt"] != DBNull.Value)
                            {
                                mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                            }

                            mhtotaldeduction = mhtotaldeduction + n1 + n2 + n3;
                            mhmcr = mhmcr + n1;
                            mhmfa = mhmfa + n3;
                            mhmor = mhmor + n2;
                        }

                        else
                        {
                            if (dr["order1"] != DBNull.Value)
                            {
                                mhsubamt[Convert.ToInt64(dr["order1"].ToString())] = mhsubamt[Convert.ToInt64(dr["order1"].ToString())] + Convert.ToInt64(dr["Amt"].ToString());
                                mhsub[Convert.ToInt64(dr["order1"].ToString())] = dr["subject"].ToString();
                            }

                            if (dr["Amt"] != DBNull.Value)
                            {
                                mhtotaldeduction = mhtotaldeduction + Convert.ToInt64(dr["Amt"].ToString());
                            }
                        }

                        temptokenno = dr["TokenNo"].ToString();
                        if (dr["p1dpcode"] != DBNull.Value)
                        {
                            tempmhcode = dr["p1dpcode"].ToString().Substring(0, 4);
                        }

                    }
                }


            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }





        /// <summary>
        /// Prints one page heading: title with sacno and page number, office name with the period,
        /// and three rows of column captions. Captions 0 to 10 come from the reference rows with
        /// order1 up to 11 in table order; null captions format as empty fields.
        /// </summary>
        private void ReportColumnHeading(string sano, string fromdate1, string todate1, string TOCode)
        {

            dtrefp3 = objDlistDB.GetRefp3();
            refp3rowcount = dtrefp3.Rows.Count;

            ind = 0;
            foreach (DataRow dr in dtrefp3.Rows)
            {

                if (Convert.ToInt16(dr["order1"].ToString()) <= 11)
                {
                    sub[ind] = dr["subject"].ToString();
                    ind++;
                }

            }
            // Placed past refp3rowcount so the subject slots up to refp3rowcount stay free for
            // printGRtotal; refp3rowcount + 11 must be below 200.
            sub[refp3rowcount + 1] = "Report";
            sub[refp3rowcount + 2] = "MH CODE";
            sub[refp3rowcount + 3] = "Voucher";
            sub[refp3rowcount + 4] = "Gross";
            sub[refp3rowcount + 5] = "Misc.";
            sub[refp3rowcount + 6] = "FA (-)";
            sub[refp3rowcount + 7] = "OR";
            sub[refp3rowcount + 8] = "Total";
            sub[refp3rowcount + 9] = "Deduction";
            sub[refp3rowcount + 10] = "Net";
            sub[refp3rowcount + 11] = "Amount";
            strrpttext.Append("\r\n");

            // The title is left-padded to 25 and sacno right-padded to 45, forming a 70-character
            // field; pageNo++ prints the current number and then advances it.
            strrpttext.Append(string.Format("\r\n{0,-70}{1,20}{2,5}", m_title.PadLeft(25, spaceChar) + sano.PadRight(45, spaceChar), "\t\tPage No.", pageNo++));
            strrpttext.Append("\r\n");
            // Each date must have at least ten characters; its first and second two-character
            // fields swap places, so aa/bb/cccc prints as bb/aa/cccc.
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode) + "From: ".PadLeft(85, spaceChar) + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15) + "To: " + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead = m_rptcolhead + "\r\n";
            m_rptcolhead = m_rptcolhead + ("-").PadLeft(lineLength, '-');
            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,37}{1,-10}{2,-12}{3,-11}{4,-13}{5,-11}", "", sub[0], sub[1], sub[2], sub[3], "CR");
            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,3}{1,-8}{2,-11}{3,-15}{4,-10}{5,-13}{6,-10}{7,-13}{8,-12}{9,-12}{10,-10}", "",
                                            sub[refp3rowcount + 1],
                                            sub[refp3rowcount + 2],
                                            sub[refp3rowcount + 4],
                                            sub[4],
                                            sub[5],
                                            sub[6],
                                            sub[7],
                                            sub[refp3rowcount + 6],
                                            sub[refp3rowcount + 8],
                                            sub[refp3rowcount + 10]);
            m_rptcolhead = m_rptcolhead + string.Format("\r\n{0,37}{1,-10}{2,-12}{3,-11}{4,-13}{5,-11}{6,-13}{7,-12}{8,-10}", "",
                                            sub[8],
                                            sub[9],
                                            sub[10],
                                            sub[refp3rowcount + 5],
                                            "OR",
                                            sub[refp3rowcount + 9],
                                            sub[refp3rowcount + 11],
                                            sub[refp3rowcount + 3]);

            m_rptcolhead = m_rptcolhead + "\r\n";
            m_rptcolhead = m_rptcolhead + ("-").PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            // Restarts the page count at the eight heading lines just written.
            lineCount = 8;

        }

        /// <summary>
        /// Prints the three-line total of an A list: label, head, gross, subjects 1 to 4 and CR;
        /// then subjects 5 to 8, FA, deduction and net; then subjects 9 to 11, OR and voucher
        /// count, with "-" for zeros. Subjects 12 onward follow, then all amounts move into the
        /// per-head totals. Nothing happens when gross is 0, so the mh* amounts then stay for the
        /// next list.
        /// </summary>
        private void printAListmhtotal(string reporttype, string mhcode)
        {
            if (mhgpay != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "", reporttype, mhcode,
                    mhgpay == 0 ? "-" : String.Format("{0:####}", mhgpay),
                    mhsubamt[1].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[1].ToString())),
                    mhsubamt[2].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[2].ToString())),
                    mhsubamt[3].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[3].ToString())),
                    mhsubamt[4].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[4].ToString())),
                    mhmcr == 0 ? "-" : String.Format("{0:####}", mhmcr)));
                lineCount++;

                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                    mhsubamt[5].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[5].ToString())),
                    mhsubamt[6].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[6].ToString())),
                    mhsubamt[7].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[7].ToString())),
                    mhsubamt[8].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[8].ToString())),
                    mhmfa == 0 ? "-" : String.Format("{0:####}", mhmfa),
                    mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhtotaldeduction),
                    mhgpay - mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", (mhgpay - mhtotaldeduction))));
                lineCount++;



                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}",
                    mhsubamt[9].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[9].ToString())),
                    mhsubamt[10].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[10].ToString())),
                    mhsubamt[11].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[11].ToString())),
                    "",
                    mhmor == 0 ? "-" : String.Format("{0:####}", mhmor),
                    slnoA == 0 ? "-" : String.Format("{0:####}", slnoA)));
                lineCount++;

                // Extra subjects print two per line: a non-zero slot starts a line and the loop
                // steps ahead so the following slot joins it when non-zero. Example: slots 12 and
                // 13 non-zero share a line; if 12 is zero, 13 starts a line and 14 may join it.
                for (int i = 12; i <= refp3rowcount; i++)
                {
                    if ((mhsubamt[i].ToString()) != "0")
                    {
                        //31-Mar-09 Newly added to accommodate additional codes in OF11B
                        strrpttext.Append(string.Format("\r\n{0,-29}{1,12}{2,12}", "", mhsub[i], String.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString())))); lineCount++;
                        i++;
                        if ((mhsubamt[i].ToString()) != "0")
                        {
                            strrpttext.Append(string.Format("\t{0,-10}{1,12}{2,12}", "", mhsub[i], String.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString()))));
                            lineCount++;
                        }
                    }
                }
                // Only non-zero subjects are copied, added to the head totals and cleared; zero
                // slots are left as they are.
                for (int i = 1; i <= refp3rowcount; i++)
                {
                    if ((mhsubamt[i].ToString()) != "0")
                    {
                        grsub[i] = mhsub[i];
                        grsubamt[i] = grsubamt[i] + mhsubamt[i];
                        //31-Mar-2009 Made to zero after adding to grand total
                        mhsubamt[i] = 0;
                    }
                }

                grtotaldeduction = grtotaldeduction + mhtotaldeduction;
                grgpay = grgpay + mhgpay;
                grmcr = grmcr + mhmcr;
                grmor = grmor + mhmor;
                grmfa = grmfa + mhmfa;

                mhtotaldeduction = 0;
                mhgpay = 0;
                mhmcr = 0; mhmor = 0; mhmfa = 0;

                // Counts this list's vouchers into the head total.
                totalvouchers = totalvouchers + slnoA;
            }

        }

        /// <summary>
        /// Prints a gazetted B-list total: gross appears in both the gross and net columns because
        /// the list carries no deductions, followed by the row count. Nothing is printed when mhamt
        /// is 0.
        /// </summary>
        private void printBListGMHTotal(string reporttype, string mhcode)
        {
            if (mhamt != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,84}{5,12}", "", reporttype, mhcode, mhamt == 0 ? "-" : String.Format("{0:####}", mhamt), mhamt == 0 ? "-" : String.Format("{0:####}", mhamt), slnoB)); totalvouchers = totalvouchers + slnoB;

                grgpay = grgpay + mhamt;
                mhamt = 0;
                lineCount++;
            }
        }
        /// <summary>
        /// Prints the C-list total with gross, deduction, net (gross minus deduction) and row
        /// count, then moves gross, deduction and count into the head totals.
        /// </summary>
        private void printCListGMHTotal(string reporttype, string mhcode)
        {
            if (mhamt != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,72}{5,12}{6,12}", "",
                                    reporttype,
                                    mhcode,
                                    mhamt == 0 ? "-" : String.Format("{0:####}", mhamt),
                                    mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhtotaldeduction),
                                     mhamt - mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhamt - mhtotaldeduction),
                                    slnoC));

                totalvouchers = totalvouchers + slnoC;
                grgpay = grgpay + mhamt;
                grtotaldeduction = grtotaldeduction + mhtotaldeduction;// +add on 28aug08

                mhtotaldeduction = 0;
                mhamt = 0;
                lineCount++;

            }
        }
        /// <summary>
        /// Same layout and roll-up as the C-list total, for the pension list and its noofvouchers
        /// count.
        /// </summary>
        private void printBpenGMHTotal(string reporttype, string mhcode)
        {
            if (mhamt != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,72}{5,12}{6,12}", "",
                                   reporttype,
                                   mhcode,
                                   mhamt == 0 ? "-" : String.Format("{0:####}", mhamt),
                                   mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhtotaldeduction),
                                    mhamt - mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhamt - mhtotaldeduction),
                           slnoBpen));

                totalvouchers = totalvouchers + slnoBpen;
                grgpay = grgpay + mhamt;
                grtotaldeduction = grtotaldeduction + mhtotaldeduction;// +add on 28aug08

                mhtotaldeduction = 0;
                mhamt = 0;
                lineCount++;

            }
        }

        /// <summary>
        /// Same as the A-list total but counts slnoD and formats the net with group separators
        /// (#,###), so the separator follows the current culture.
        /// </summary>
        private void printDListmhtotal(string reporttype, string mhcode)
        {
            if (mhgpay != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "", reporttype, mhcode,
               mhgpay == 0 ? "-" : String.Format("{0:####}", mhgpay),
                mhsubamt[1].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[1].ToString())),
                    mhsubamt[2].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[2].ToString())),
                    mhsubamt[3].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[3].ToString())),
                    mhsubamt[4].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[4].ToString())),
                    mhmcr == 0 ? "-" : String.Format("{0:####}", mhmcr)));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                  mhsubamt[5].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[5].ToString())),
                   mhsubamt[6].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[6].ToString())),
                   mhsubamt[7].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[7].ToString())),
                   mhsubamt[8].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[8].ToString())),
                    mhmfa == 0 ? "-" : String.Format("{0:####}", mhmfa),
                    mhtotaldeduction == 0 ? "-" : String.Format("{0:####}", mhtotaldeduction),
                    mhgpay - mhtotaldeduction == 0 ? "-" : String.Format("{0:#,###}", (mhgpay - mhtotaldeduction))));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}",
                   mhsubamt[9].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[9].ToString())),
                 mhsubamt[10].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[10].ToString())),
                  mhsubamt[11].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(mhsubamt[11].ToString())),
                "",
                  mhmor == 0 ? "-" : String.Format("{0:####}", mhmor),
                  slnoD == 0 ? "-" : String.Format("{0:####}", slnoD)));
                lineCount++;

                for (int i = 12; i <= refp3rowcount; i++)
                {
                    if ((mhsubamt[i].ToString()) != "0")
                    {
                        //31-Mar-09 Newly added to accommodate additional codes in OF11B
                        strrpttext.Append(string.Format("\r\n{0,-29}{1,12}{2,12}", "", mhsub[i], String.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString())))); lineCount++;
                        i++;
                        if ((mhsubamt[i].ToString()) != "0")
                        {
                            strrpttext.Append(string.Format("\t{0,-10}{1,12}{2,12}", "", mhsub[i], String.Format("{0:####}", Convert.ToInt64(mhsubamt[i].ToString()))));
                            lineCount++;
                        }
                    }
                }
                for (int i = 1; i <= refp3rowcount; i++)
                {
                    if ((mhsubamt[i].ToString()) != "0")
                    {
                        grsub[i] = mhsub[i];
                        grsubamt[i] = grsubamt[i] + mhsubamt[i];
                        //31-Mar-2009 Made to zero after adding to grand total
                        mhsubamt[i] = 0;
                    }
                }

                grtotaldeduction = grtotaldeduction + mhtotaldeduction;
                grgpay = grgpay + mhgpay;
                grmcr = grmcr + mhmcr;
                grmor = grmor + mhmor;
                grmfa = grmfa + mhmfa;

                mhtotaldeduction = 0;
                mhgpay = 0;
                mhmcr = 0; mhmor = 0; mhmfa = 0;

                totalvouchers = totalvouchers + slnoD;
            }

        }

        /// <summary>
        /// Prints a non-gazetted B-list total; deduction is FA + FBF + CR + OR + miscellaneous + IT
        /// and net is gross minus that. Example: gross 30000, FA 500, FBF 100, CR 200, OR 0,
        /// miscellaneous 50 and IT 1000 give deduction 1850 and net 28150. An IT line follows only
        /// when IT is non-zero.
        /// </summary>
        private void printBListNGmhtotal(string reporttype, string mhcode)
        {
            if (mhgpay != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,48}", "",
                   reporttype, mhcode,
                   mhgpay == 0 ? "-" : String.Format("{0:####}", mhgpay),
                   mhmcr == 0 ? "-" : String.Format("{0:####}", mhmcr)));
                strrpttext.Append(string.Format("\r\n{0,42}{1,48}",
                 mhfbf == 0 ? "-" : String.Format("{0:####}", mhfbf),
                  mhmfa == 0 ? "-" : String.Format("{0:####}", mhmfa)));
                strrpttext.Append(string.Format("\r\n{0,78}{1,12}{2,12}{3,12}{4,12}",
                    mhmisc == 0 ? "-" : String.Format("{0:####}", mhmisc),
                   mhmor == 0 ? "-" : String.Format("{0:####}", mhmor),
                   mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit == 0 ? "-" : String.Format("{0:####}", (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit)),
                   mhgpay - (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit) == 0 ? "-" : String.Format("{0:####}", (mhgpay - (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit))),
                    slnoBNG));
                if (mhit != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,48}{1,12}",
                    "IT:",
                  String.Format("{0:####}", mhit)));
                }

                long n1 = mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit;
                // Counts three lines even when the IT line was also written.
                lineCount = lineCount + 3;
                grtotaldeduction = grtotaldeduction + n1;// +add by 28aug08
                grgpay = grgpay + mhgpay;
                grmcr = grmcr + mhmcr;
                grmor = grmor + mhmor;
                grmfa = grmfa + mhmfa;
                // FBF goes into subject slot 5 of the head total; the other amounts go to their
                // own gr* fields.
                grsubamt[5] = grsubamt[5] + mhfbf;
                grmisc = grmisc + mhmisc;
                grit = grit + mhit;

                mhgpay = 0;
                mhmcr = 0;
                mhmfa = 0; mhfbf = 0;
                mhmor = 0; mhmisc = 0; mhit = 0;

                totalvouchers = totalvouchers + slnoBNG;
            }
        }
        /// <summary>
        /// Prints the works B-list total in the non-gazetted layout plus GPF on the first line,
        /// adding GPF, ITCESS and CPS to the deduction; ITCESS and CPS lines follow when non-zero.
        /// </summary>
        private void printBListNGPWDmhtotal(string reporttype, string mhcode)
        {
            if (mhgpay != 0)
            {
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,13}{5,35}", "",
                   reporttype, mhcode,
                   mhgpay == 0 ? "-" : String.Format("{0:####}", mhgpay),
                   mhgpf == 0 ? "-" : String.Format("{0:####}", mhgpf),
                   mhmcr == 0 ? "-" : String.Format("{0:####}", mhmcr)));
                strrpttext.Append(string.Format("\r\n{0,42}{1,48}",
                 mhfbf == 0 ? "-" : String.Format("{0:####}", mhfbf),
                  mhmfa == 0 ? "-" : String.Format("{0:####}", mhmfa)));
                strrpttext.Append(string.Format("\r\n{0,78}{1,12}{2,12}{3,12}{4,12}",
                    mhmisc == 0 ? "-" : String.Format("{0:####}", mhmisc),
                   mhmor == 0 ? "-" : String.Format("{0:####}", mhmor),
                   mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit + mhgpf + mhcps + mhitcess == 0 ? "-" : String.Format("{0:####}", (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit + mhgpf + mhitcess + mhcps)),
                   mhgpay - (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit + mhgpf + mhcps + mhitcess) == 0 ? "-" : String.Format("{0:####}", (mhgpay - (mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit + mhgpf + mhitcess + mhcps))),
                    slnoBNGpwd));
                if (mhit != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,48}{1,12}",
                    "IT:",
                  String.Format("{0:####}", mhit)));
                }
                if (mhitcess != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,48}{1,12}",
                    "ITCESS:",
                  String.Format("{0:####}", mhitcess))); lineCount++;
                }
                if (mhcps != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,48}{1,12}",
                   "CPS:",
                 String.Format("{0:####}", mhcps))); lineCount++;
                }
                // Each double is rounded to long separately here, so the rolled deduction can
                // differ by rounding from the printed total, which sums the doubles. FBF and GPF
                // are not added to grsubamt here; GenerateBListNGPWDReport's finally block does
                // that.
                long n1 = mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit +
                   Convert.ToInt64(mhgpf) + Convert.ToInt64(mhcps) + Convert.ToInt64(mhitcess);
                lineCount = lineCount + 3;
                grtotaldeduction = grtotaldeduction + n1;// + 28aug08
                grgpay = grgpay + mhgpay;
                grmcr = grmcr + mhmcr;
                grmor = grmor + mhmor;
                grmfa = grmfa + mhmfa;
                grmisc = grmisc + mhmisc;
                grit = grit + mhit;

                mhgpay = 0;
                mhmcr = 0;
                mhmfa = 0; mhfbf = 0;
                mhmor = 0; mhmisc = 0; mhit = 0; mhitcess = 0; mhgpf = 0; mhcps = 0;

                totalvouchers = totalvouchers + slnoBNGpwd;
            }
        }

        /// <summary>
        /// Closes one head of the per-head abstract: refills sub from slot 12 with the order1 above
        /// 11 subjects, prints the MH. TOTAL block when the head's gross is non-zero, prints extra
        /// subjects two per line, then adds the head totals into the sagr* fields and zeroes them.
        /// The extra subject lines and closing rule print even when gross is 0.
        /// </summary>
        private void printGRtotal()
        {
            dtrefp3 = objDlistDB.GetRefp3();
            ind = 12;

            foreach (DataRow dr in dtrefp3.Rows)
            {

                if (Convert.ToInt16(dr["order1"].ToString()) > 11)
                {
                    sub[ind] = dr["subject"].ToString();
                    ind++;
                }

            }

            if (grgpay != 0)
            {
                strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "",
                   "MH. TOTAL", "",
                    grgpay == 0 ? "-" : String.Format("{0:####}", grgpay),
                    grsubamt[1].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[1].ToString())),
                    grsubamt[2].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[2].ToString())),
                    grsubamt[3].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[3].ToString())),
                    grsubamt[4].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[4].ToString())),
                    grmcr == 0 ? "-" : String.Format("{0:####}", grmcr)));
                lineCount++;

                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                       grsubamt[5].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[5].ToString())),
                         grsubamt[6].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[6].ToString())),
                         grsubamt[7].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[7].ToString())),
                         grsubamt[8].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[8].ToString())),
                    grmfa == 0 ? "-" : String.Format("{0:####}", grmfa),
                    grtotaldeduction == 0 ? "-" : String.Format("{0:####}", grtotaldeduction),
                    grgpay - grtotaldeduction == 0 ? "-" : String.Format("{0:####}", (grgpay - grtotaldeduction))));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}",
                       grsubamt[9].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[9].ToString())),
                         grsubamt[10].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[10].ToString())),
                         grsubamt[11].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[11].ToString())),
                    grmisc == 0 ? "-" : String.Format("{0:####}", grmisc),
                    grmor == 0 ? "-" : String.Format("{0:####}", grmor),
                    totalvouchers == 0 ? "-" : String.Format("{0:####}", totalvouchers)));
                lineCount++;
            }
            for (int i = 12; i <= refp3rowcount; i++)
            {
                if ((grsubamt[i].ToString()) != "0")
                {
                    //31-Mar-09 Newly added to accommodate additional codes in OF11B
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString())))); lineCount++;
                    i++;
                    if ((grsubamt[i].ToString()) != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString()))));
                        lineCount++;
                    }
                }
            }
            strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-')); lineCount++;

            // Slots 1 to refp3rowcount are copied and the head amounts cleared; grsub names are
            // left in place.
            for (int i = 1; i <= refp3rowcount; i++)
            {
                sagrsub[i] = grsub[i];
                sagrsubamt[i] = sagrsubamt[i] + grsubamt[i];
                grsubamt[i] = 0;
            }

            //31-Mar-2009 Net Payable calculated in below line
            sagrtotaldeduction = sagrtotaldeduction + grtotaldeduction; grtotaldeduction = 0;
            sagrgpay = sagrgpay + grgpay; grgpay = 0;
            sagrmcr = sagrmcr + grmcr; grmcr = 0;
            sagrmor = sagrmor + grmor; grmor = 0;
            sagrmfa = sagrmfa + grmfa; grmfa = 0;
            // grmisc is zeroed only after sagrmisc has taken it.
            sagrmisc = sagrmisc + grmisc;
            sagrit = sagrit + grit; grmisc = 0; grit = 0;
            satotalvouchers = satotalvouchers + totalvouchers; totalvouchers = 0;
        }

        /// <summary>
        /// Prints the grand total over all heads in the same three-line layout, with no zero check,
        /// followed by the extra subjects; it does not clear the sagr* fields.
        /// </summary>
        private void printSAGRtotal()
        {

            dtrefp3 = objDlistDB.GetRefp3();
            ind = 12;

            foreach (DataRow dr in dtrefp3.Rows)
            {

                if (Convert.ToInt16(dr["order1"].ToString()) > 11)
                {
                    sub[ind] = dr["subject"].ToString();
                    ind++;
                }

            }
            strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "", "Grand Total", "", sagrgpay == 0 ? "-" : String.Format("{0:####}", sagrgpay),
                      sagrsubamt[1].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[1].ToString())),
                         sagrsubamt[2].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[2].ToString())),
                         sagrsubamt[3].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[3].ToString())),
                         sagrsubamt[4].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[4].ToString())),
                    sagrmcr == 0 ? "-" : String.Format("{0:####}", sagrmcr)));
            lineCount++;

            strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                sagrsubamt[5].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[5].ToString())),
                sagrsubamt[6].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[6].ToString())),
                sagrsubamt[7].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[7].ToString())),
                sagrsubamt[8].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[8].ToString())),
                    sagrmfa == 0 ? "-" : String.Format("{0:####}", sagrmfa),
                    sagrtotaldeduction == 0 ? "-" : String.Format("{0:####}", sagrtotaldeduction),
                    sagrgpay - sagrtotaldeduction == 0 ? "-" : String.Format("{0:####}", (sagrgpay - sagrtotaldeduction))));
            lineCount++;
            strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}",
                sagrsubamt[9].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[9].ToString())),
                sagrsubamt[10].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[10].ToString())),
                sagrsubamt[11].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(sagrsubamt[11].ToString())),
                    sagrmisc == 0 ? "-" : String.Format("{0:####}", sagrmisc),
                    sagrmor == 0 ? "-" : String.Format("{0:####}", sagrmor),
                    satotalvouchers == 0 ? "-" : String.Format("{0:####}", satotalvouchers)));
            lineCount++;
            for (int i = 12; i <= refp3rowcount; i++)
            {
                if ((sagrsubamt[i].ToString()) != "0")
                {
                    //31-Mar-09 Newly added to accommodate additional codes in OF11B
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(sagrsubamt[i].ToString())))); lineCount++;
                    i++;
                    if ((sagrsubamt[i].ToString()) != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(sagrsubamt[i].ToString()))));
                        lineCount++;
                    }
                }
            }
            strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-')); lineCount++;

        }


        /// <summary>
        /// Runs only at its call sites, so a block may go past 60 lines before the next check.
        /// Example: at 59 lines a three-line total reaches 62, and the next call closes the page,
        /// resets the count and prints a fresh heading.
        /// </summary>
        private void pageeject(string sano, string fromdate, string todate, string TOCode)
        {
            if (lineCount > 60)
            {
                lineCount = 0;
                strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                ReportColumnHeading(sano, fromdate, todate, TOCode);
            }
        }

        /// <summary>
        /// Produces the consolidated abstract: the same lists are accumulated per head but rolled
        /// up by calc* methods without printing, each head gets one total block, and P3 fund
        /// amounts, R1 amounts and the grand total with the net in words follow. For sacno 23 the
        /// LOP23 section runs instead, and its gross TGross is spelled out.
        /// </summary>
        public void GenerateConsAbst(string sacno, string fromdate, string todate, string TOCode)
        {
            try
            {
                // These subjects land at sub[ind] onward; ReportColumnHeading below resets ind to
                // 0, and printGR1total refills sub from slot 12 for every head.
                dtrefp3 = objDlistDB.GetRefp3();
                foreach (DataRow dr in dtrefp3.Rows)
                {
                    if (Convert.ToInt16(dr["order1"].ToString()) > 11)
                    {
                        sub[ind] = dr["subject"].ToString();
                        ind++;
                    }
                }


                dtMhlist = objAlistDB.GetMHCodeforMHAbst(sacno, fromdate, todate, TOCode);
                totalvouchers = 0;
                lineCount = 0;
                ReportColumnHeading(sacno, fromdate, todate, TOCode);
                foreach (DataRow dr in dtMhlist.Rows)
                {

                    pageeject(sacno, fromdate, todate, TOCode);
                    GenerateCListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    calcCListtotal();

                    GenerateAListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, "G", TOCode);
                    // calcADlisttotal does not count vouchers, so the caller adds slnoA after each
                    // A-list pass and slnoD after the D list.
                    calcADlisttotal(); totalvouchers = totalvouchers + slnoA;
                    GenerateAListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, "N", TOCode);
                    calcADlisttotal(); totalvouchers = totalvouchers + slnoA;

                    GenerateBListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    calcBListtotal();

                    temptokenno = null;
                    GenerateBListNGReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    calcBlistNGtotal();

                    GenerateBListNGPWDReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    calcBlistNGPWDtotal();

                    GenerateDListReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    calcADlisttotal(); totalvouchers = totalvouchers + slnoD;

                    temptokenno = null;

                    // The pension list is fetched for every sacno, but only calcBpentotal rolls it
                    // in, and only for sacno other than 23, 27E and 27C.
                    GenerateBpenReport(dr["mhcode"].ToString(), sacno, fromdate, todate, TOCode);
                    if (sacno != "23" && sacno != "27E" && sacno != "27C")
                    {
                        calcBpentotal();
                        pageeject(sacno, fromdate, todate, TOCode);
                    }
                    else if (sacno == "23")
                    {
                        //Raising pay-63
                        //Generate Allowance Abstract for Details of Encashment of Earned Leave for Permanent State Government Servants
                        GenerateLOP23Report(fromdate, todate, TOCode);
                    }

                    //Generate grand total for each head for each MH
                    if (sacno != "23")
                    {
                        // printGR1total labels the block with the head code and also clears the
                        // subject arrays for the next head.
                        printGR1total(dr["mhcode"].ToString());
                    }

                }

                if (sacno != "23")
                {
                    pageeject(sacno, fromdate, todate, TOCode);
                    printP3Funds(sacno, fromdate, todate);
                    pageeject(sacno, fromdate, todate, TOCode);
                    printR1Amount();
                    pageeject(sacno, fromdate, todate, TOCode);
                    printSAGRtotal();

                    // Net payable is grand gross minus grand deduction, which by now include the
                    // P3 and R1 rows.
                    grnet = sagrgpay - sagrtotaldeduction;

                    strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                    strrpttext.Append("\r\n Rupees " + amtword.amt2Word(grnet) + " only");
                }

                else
                {
                    strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                    strrpttext.Append("\r\n Rupees " + amtword.amt2Word(TGross) + " only");
                }
                // Closes the text with blank lines and the PAO\DTO caption.
                strrpttext.Append("\r\n\n\n\n\t\t\t\t\t\tPAO\\DTO");
                strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (System.Exception Ex)
            {
                throw new ApplicationException(Ex.Message);
            }
        }

        /// <summary>
        /// Same as printGRtotal but puts the head code where the label goes and also clears grsub,
        /// mhsub and mhsubamt so the next head starts with no subject names or amounts.
        /// </summary>
        private void printGR1total(string mhcode)
        {

            dtrefp3 = objDlistDB.GetRefp3();
            ind = 12;

            foreach (DataRow dr in dtrefp3.Rows)
            {

                if (Convert.ToInt16(dr["order1"].ToString()) > 11)
                {
                    sub[ind] = dr["subject"].ToString();
                    ind++;
                }

            }

            // When the head's gross is 0 no block is printed, but its other totals are still moved
            // and cleared below.
            if (grgpay != 0)
            {
                strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-'));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,12}{5,12}{6,12}{7,12}{8,12}", "",
                  "",
                  mhcode,
                    grgpay == 0 ? "-" : String.Format("{0:####}", grgpay),
                    grsubamt[1].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[1].ToString())),
                    grsubamt[2].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[2].ToString())),
                    grsubamt[3].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[3].ToString())),
                    grsubamt[4].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[4].ToString())),
                    grmcr == 0 ? "-" : String.Format("{0:####}", grmcr)));
                lineCount++;

                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                       grsubamt[5].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[5].ToString())),
                         grsubamt[6].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[6].ToString())),
                         grsubamt[7].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[7].ToString())),
                         grsubamt[8].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[8].ToString())),
                    grmfa == 0 ? "-" : String.Format("{0:####}", grmfa),
                    grtotaldeduction == 0 ? "-" : String.Format("{0:####}", grtotaldeduction),
                    grgpay - grtotaldeduction == 0 ? "-" : String.Format("{0:####}", (grgpay - grtotaldeduction))));
                lineCount++;
                strrpttext.Append(string.Format("\r\n{0,42}{1,12}{2,12}{3,12}{4,12}{5,36}",
                        grsubamt[9].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[9].ToString())),
                         grsubamt[10].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[10].ToString())),
                         grsubamt[11].ToString() == "0" ? "-" : String.Format("{0:####}", Convert.ToInt64(grsubamt[11].ToString())),
                    grmisc == 0 ? "-" : String.Format("{0:####}", grmisc),
                    grmor == 0 ? "-" : String.Format("{0:####}", grmor),
                    totalvouchers == 0 ? "-" : String.Format("{0:####}", totalvouchers)));
                lineCount++;
            }
            for (int i = 12; i <= refp3rowcount; i++)
            {
                if ((grsubamt[i].ToString()) != "0")
                {
                    //31-Mar-09 Newly added to accommodate additional codes in OF11B
                    strrpttext.Append(string.Format("\r\n{0,-29}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString())))); lineCount++;
                    i++;
                    if ((grsubamt[i].ToString()) != "0")
                    {
                        strrpttext.Append(string.Format("\t{0,-10}{1,12}{2,12}", "", sub[i], String.Format("{0:####}", Convert.ToInt64(grsubamt[i].ToString()))));
                        lineCount++;
                    }
                }
            }
            strrpttext.Append("\r\n" + ("-").PadLeft(lineLength, '-')); lineCount++;

            for (int i = 1; i <= refp3rowcount; i++)
            {
                sagrsub[i] = grsub[i];
                sagrsubamt[i] = sagrsubamt[i] + grsubamt[i];
                grsub[i] = null;
                grsubamt[i] = 0;
                //31-Mar-2009 Made to zero after adding to grand total

                mhsub[i] = null;
                mhsubamt[i] = 0;
            }
            sagrtotaldeduction = sagrtotaldeduction + grtotaldeduction; grtotaldeduction = 0;
            sagrgpay = sagrgpay + grgpay; grgpay = 0;
            sagrmcr = sagrmcr + grmcr; grmcr = 0;
            sagrmor = sagrmor + grmor; grmor = 0;
            sagrmfa = sagrmfa + grmfa; grmfa = 0;
            sagrmisc = sagrmisc + grmisc;
            sagrit = sagrit + grit; grmisc = 0; grit = 0;
            satotalvouchers = satotalvouchers + totalvouchers; totalvouchers = 0;
        }

        /// <summary>
        /// Prints one line per P3 fund row with its code, the description from Getrefp4Desc, the
        /// gross in the gross and net columns and the voucher count, adding gross and count
        /// straight into the grand totals. Rows with zero gross are skipped.
        /// </summary>
        private void printP3Funds(string sano, string fromdate, string todate)
        {
            dtP3Funds = objAlistDB.GetP3FundsAmtforConsAbstract(sano, fromdate, todate);
            string cpcod;

            foreach (DataRow dr in dtP3Funds.Rows)
            {
                cpcod = objAlistDB.Getrefp4Desc(dr["mhcode"].ToString());
                mhamt = Convert.ToInt64(dr["gpay"].ToString());
                if (mhamt != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,2}{1,-4}{2,11}{3,13}{4,84}{5,12}", "",
                   dr["mhcode"].ToString(), cpcod,
                    mhamt == 0 ? "-" : String.Format("{0:####}", mhamt),
                     mhamt == 0 ? "-" : String.Format("{0:####}", mhamt),
                   dr["noofvouchers"].ToString()));

                    satotalvouchers = satotalvouchers + Convert.ToInt64(dr["noofvouchers"].ToString());

                    sagrgpay = sagrgpay + mhamt;
                    mhamt = 0;
                    lineCount++;
                }
            }
        }

        /// <summary>
        /// Prints one line per R1 row with gross, deduction, net and voucher count, adding them
        /// straight into the grand totals. The net cell is chosen by mhamt, so a row whose
        /// deduction equals its gross prints an empty net, since the #### pattern renders 0 as
        /// nothing.
        /// </summary>
        private void printR1Amount()
        {
            dtR1Amt = objAlistDB.GetR1AmtforConsAbstract();

            foreach (DataRow dr in dtR1Amt.Rows)
            {
                mhamt = Convert.ToInt64(dr["gpay"].ToString());
                dedu = Convert.ToInt64(dr["deduction"].ToString());
                if (mhamt != 0)
                {
                    strrpttext.Append(string.Format("\r\n{0,2}{1,-11}{2,-4}{3,13}{4,72}{5,12}{6,12}", "", "", dr["mhcode"].ToString(),
                      mhamt == 0 ? "-" : String.Format("{0:####}", mhamt),
                     dedu == 0 ? "-" : String.Format("{0:####}", dedu),
                     mhamt == 0 ? "-" : String.Format("{0:####}", (mhamt - dedu)),
                dr["noofvouchers"].ToString()));
                    satotalvouchers = satotalvouchers + Convert.ToInt64(dr["noofvouchers"].ToString());

                    sagrgpay = sagrgpay + mhamt; sagrtotaldeduction = sagrtotaldeduction + dedu;// +add  28aug08

                    mhamt = 0;
                    dedu = 0;
                    lineCount++;
                }
            }
        }

        /// <summary>
        /// Moves an A- or D-list's amounts into the head totals without printing: every subject
        /// slot is copied (names included, even null), added and cleared, then gross, deduction,
        /// CR, OR and FA are rolled and zeroed.
        /// </summary>
        private void calcADlisttotal()
        {
            for (int i = 1; i <= refp3rowcount; i++)
            {
                grsub[i] = mhsub[i];
                grsubamt[i] = grsubamt[i] + mhsubamt[i];
                mhsub[i] = null;
                mhsubamt[i] = 0;
            }


            grtotaldeduction = grtotaldeduction + mhtotaldeduction;
            grgpay = grgpay + mhgpay;
            grmcr = grmcr + mhmcr;
            grmor = grmor + mhmor;
            grmfa = grmfa + mhmfa;

            mhtotaldeduction = 0;
            mhgpay = 0;
            mhmcr = 0; mhmor = 0; mhmfa = 0;
        }

        /// <summary>
        /// Rolls the gazetted B-list gross and row count into the head totals.
        /// </summary>
        private void calcBListtotal()
        {
            totalvouchers = totalvouchers + slnoB;
            grgpay = grgpay + mhamt;
            mhamt = 0;

        }

        /// <summary>
        /// Rolls only the C-list gross and count; the C-list deduction stays in mhtotaldeduction
        /// and reaches grtotaldeduction through the calcADlisttotal call after the A list.
        /// </summary>
        private void calcCListtotal()
        {

            totalvouchers = totalvouchers + slnoC;
            grgpay = grgpay + mhamt;// +add 28aug08
            mhamt = 0;

        }
        /// <summary>
        /// Rolls the pension gross and voucher count into the head totals.
        /// </summary>
        private void calcBpentotal()
        {

            totalvouchers = totalvouchers + slnoBpen;
            grgpay = grgpay + mhamt;
            mhamt = 0;

        }

        /// <summary>
        /// Does the roll-up of printBListNGmhtotal without printing: deduction is FA + FBF + CR +
        /// OR + miscellaneous + IT, FBF also goes into subject slot 5, and all amounts are zeroed.
        /// </summary>
        private void calcBlistNGtotal()
        {

            dedu = mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit;
            grtotaldeduction = grtotaldeduction + dedu;//+ add on 28aug08
            grgpay = grgpay + mhgpay;
            grmcr = grmcr + mhmcr;
            grmor = grmor + mhmor;
            grmfa = grmfa + mhmfa;
            grsubamt[5] = grsubamt[5] + mhfbf;
            grmisc = grmisc + mhmisc;
            grit = grit + mhit;

            mhgpay = 0;
            mhmcr = 0;
            mhmfa = 0; mhfbf = 0;
            mhmor = 0; mhmisc = 0; mhit = 0;
            dedu = 0;
            totalvouchers = totalvouchers + slnoBNG;
        }

        /// <summary>
        /// Non-printing works B-list roll-up; the doubles are rounded separately into the
        /// deduction, and the FBF, GPF, IT, ITCESS and CPS subject amounts were already added to
        /// grsubamt by the generate method's finally block.
        /// </summary>
        private void calcBlistNGPWDtotal()
        {

            dedu = mhmfa + mhfbf + mhmcr + mhmor + mhmisc + mhit + Convert.ToInt64(mhitcess) + Convert.ToInt64(mhcps) + Convert.ToInt64(mhgpf);
            grtotaldeduction = grtotaldeduction + dedu;// + add28aug08
            grgpay = grgpay + mhgpay;
            grmcr = grmcr + mhmcr;
            grmor = grmor + mhmor;
            grmfa = grmfa + mhmfa;
            grmisc = grmisc + mhmisc;
            grit = grit + mhit;
            mhgpay = 0;
            mhmcr = 0;
            mhmfa = 0; mhfbf = 0;
            mhmor = 0; mhmisc = 0; mhit = 0;
            dedu = 0;
            mhcps = 0; mhitcess = 0; mhgpf = 0;
            totalvouchers = totalvouchers + slnoBNGpwd;
        }
    }
        #endregion
}
