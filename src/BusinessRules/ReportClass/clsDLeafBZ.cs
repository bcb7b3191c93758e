/*
 * Builds a fixed-width, 132-column text report of the vouchers for one sub account and date range,
 * split into pages with headings, with a subtotal whenever the first 11 characters of p2dpcode
 * change, another when the first 4 change, and a grand total at the end. GenerateDLeafReport loads
 * the rows and hands them to GenerateReport, which prints three lines for each new token and adds
 * that voucher's amounts to three sets of totals. The closing totals, voucher count and page break
 * are then appended, and the text is copied to ReportText. All methods write to one shared
 * StringBuilder and move one shared line counter that decides page breaks. A total is printed only
 * when a row's code differs from the one before it, so each group gets a single total only when
 * its rows arrive together.
 */
using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;
using bravoDor.Common;


namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Holds the report state between calls, so a single instance carries the page number, voucher
    /// count, last token and running totals through one report.
    /// </summary>
    public class clsDLeafBZ
    {
        /// <summary>
        /// Used with PadLeft to build runs of blanks, e.g. spaceChar.ToString().PadLeft(23,
        /// spaceChar) gives 23 spaces.
        /// </summary>
        private char spaceChar = ' ';
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        /// <summary>
        /// Incremented in pageeject before the headings are written, so the first page prints as
        /// page 1.
        /// </summary>
        private long pageNo = 0;
        /// <summary>
        /// Last token printed; a row is printed and added to the totals only when its TokenNo
        /// differs from this, so consecutive rows for one token count once.
        /// </summary>
        private long token = 0;
        /// <summary>
        /// Lines written on the current page. It starts at 61, above the limit of 60 tested in
        /// pageeject, so the first row always opens page 1 with its headings.
        /// </summary>
        private long lineCount = 61;
        /// <summary>
        /// Width of the dashed rules; "-".PadLeft(132, '-') yields 132 dashes.
        /// </summary>
        private int lineLength = 132;
        /// <summary>
        /// The whole report is built here and only copied to m_rptText at the end of
        /// GenerateDLeafReport.
        /// </summary>
        private StringBuilder strrpttext = new StringBuilder();
        private string m_rptText;
        private clsDleafDB objDleafDB = new clsDleafDB();
        private DataTable dtdleaf;
        string fromdate1;
        string todate1;
        string msano;
        string pornp1;
        string m_rptcolhead1;
        string stoname;
        string tempmhcode;
        string tempstocode;
        string TOCode1;
        /// <summary>
        /// Count of vouchers printed, shown as "Total Number of Vouchers" at the end.
        /// </summary>
        private long slno = 0;
        /// <summary>
        /// Totals for the current 11-character code group; printSTOTotal prints them and sets them
        /// back to zero.
        /// </summary>
        private long stopay = 0;
        private long stoda = 0;
        private long stohra = 0;
        private long stocca = 0;
        private long stooa = 0;
        private long stoltc = 0;
        private long stofaminus = 0;
        private long stoir = 0;
        private long stoir2 = 0;
        private long stostipend = 0;
        private long stohon = 0;
        private long stogrants = 0;
        private long stomc = 0;
        private long stofta = 0;
        private long stoma = 0;
        private long stofaplus = 0;
        private long stocr = 0;
        private long stogross = 0;

        /// <summary>
        /// Totals for the current 4-character code group; printmhtotal prints them and sets them
        /// back to zero.
        /// </summary>
        private long mhpay = 0;
        private long mhda = 0;
        private long mhhra = 0;
        private long mhcca = 0;
        private long mhoa = 0;
        private long mhltc = 0;
        private long mhfaminus = 0;
        private long mhir = 0;
        private long mhir2 = 0;
        private long mhstipend = 0;
        private long mhhon = 0;
        private long mhgrants = 0;
        private long mhmc = 0;
        private long mhfta = 0;
        private long mhma = 0;
        private long mhfaplus = 0;
        private long mhcr = 0;
        private long mhgross = 0;

        /// <summary>
        /// Totals for the whole report, printed and zeroed by printgrandtotal.
        /// </summary>
        private long grpay = 0;
        private long grda = 0;
        private long grhra = 0;
        private long grcca = 0;
        private long groa = 0;
        private long grltc = 0;
        private long grfaminus = 0;
        private long grir = 0;
        private long grir2 = 0;
        private long grstipend = 0;
        private long grhon = 0;
        private long grgrants = 0;
        private long grmc = 0;
        private long grfta = 0;
        private long grma = 0;
        private long grfaplus = 0;
        private long grcr = 0;
        private long grgross = 0;

        public clsDLeafBZ()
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
        public string ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }
        /// <summary>
        /// Entry point: fills the report text for the given sub account, dates and PLAN/NP choice
        /// and stores it in ReportText. Any failure comes out as an ApplicationException carrying
        /// only the inner message.
        /// </summary>
        public void GenerateDLeafReport(string sacno, string fromdate, string todate, string pornp, string TOCode)
        {
           
            // Kept in fields because the page heading reads the dates, sub account and pornp on
            // every page.
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sacno;
            pornp1 = pornp;
            try
            {
                // TOCode is passed straight to the data layer and is not stored.
                dtdleaf = objDleafDB.GetDataforDLeaf(msano, fromdate1, todate1, pornp1, TOCode);
                GenerateReport();
                // GenerateReport prints a group total only when the next row starts a new group,
                // so the last group's totals are printed here, after the loop, in the same order:
                // code group, then 4-character group, then the grand total.
                printSTOTotal(tempstocode);
                printmhtotal(tempmhcode);
                printgrandtotal();
                // Label padded to 25, four blanks, then the count right-aligned in 5 characters.
                strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", slno));
                strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();           
            }
            catch (Exception err)
            {
                // Replaces any exception with an ApplicationException built from the message
                // alone.
                throw new ApplicationException(err.Message);
            }
        }
        /// <summary>
        /// Walks dtdleaf row by row, printing page headings and group totals before each row as
        /// needed, then prints and adds up each new voucher. A p2dpcode shorter than 11 characters
        /// makes Substring throw, which surfaces as an ApplicationException.
        /// </summary>
        private void GenerateReport()
        {
            try
            {
                long gross = 0;
                long epay = 0;
                long eda = 0;
                long ehra = 0;
                long ecca = 0;
                long ehon = 0;
                long eltc = 0;
                long ecr = 0;
                long eir2 = 0;
                long estip = 0;
                long eoa = 0;
                long efminus = 0;
                long efplus = 0;
                long eir = 0;
                long emc = 0;
                long efta = 0;
                long egrants = 0;
                long ema = 0;
                // Rows whose token equals the previous one are skipped, so the per-voucher values
                // are zeroed at the top of every row rather than carried over.
                foreach (DataRow dr in dtdleaf.Rows)
                {
                    epay = 0;
                    eda = 0;
                    ehra = 0;
                    ecca = 0;
                    eoa = 0;
                    eltc = 0;
                    efminus = 0;
                    eir = 0;
                    eir2 = 0;
                    estip = 0;
                    ehon = 0;
                    egrants = 0;
                    emc = 0;
                    efta = 0;
                    ema = 0;
                    efplus = 0;
                    ecr = 0;
                    gross = 0;

                    // Checks for a full page before anything is written for this row; the new
                    // page's heading uses this row's code.
                    pageeject(dr["p2dpcode"].ToString());
                    // tempmhcode stays null until the first voucher is printed, so no group break
                    // or total happens before the first row.
                    if (tempmhcode != null)
                    {
                        stoname = clsReportUtil.GetSubTreasuryName(dr["STOCode"].ToString());
                        // A change in the first 4 characters also changes the first 11, so this
                        // test catches both kinds of group break.
                        if ((dr["p2dpcode"].ToString().Substring(0, 11) != tempstocode) || (dr["p2dpcode"].ToString().Substring(0, 4) != tempmhcode))
                        {
                            pageeject(tempstocode);
                            printSTOTotal(tempstocode);
                            // Only a change in the first 4 characters closes the larger group as
                            // well, and its total follows the smaller group's total.
                            if (dr["p2dpcode"].ToString().Substring(0, 4) != tempmhcode)
                            {
                                pageeject(dr["p2dpcode"].ToString());
                                printmhtotal(tempmhcode);
                            }
                            // Prints the code heading for the new group on the current page.
                            ReportColumnHeading1(dr["p2dpcode"].ToString().Substring(0, 11));
                        }
                    }
                    // Example: tokens 5, 5, 7 in a row print two vouchers, 5 and 7; a later row
                    // with 5 again would print 5 a second time.
                    if (token != Convert.ToInt64(dr["TokenNo"].ToString()))
                    {
                        token = Convert.ToInt64(dr["TokenNo"].ToString());
                        // Each amount is a separate data-layer call keyed by the token and code
                        // arguments, so a voucher costs 17 calls.
                        epay = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "791", "091", 2, "P2"));
                        eda = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "799", "099", 2, "P2"));
                        ehra = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "796", "", 1, "P2"));
                        ecca = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "798", "", 1, "P2"));
                        eoa = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "794", "094", 2, "P2"));
                        eltc = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "797", "", 1, "P2"));
                        efminus = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "492", "", 1, "P4"));
                        eir = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "795", "", 1, "P2"));
                        emc = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "793", "093", 2, "P2"));
                        efta = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "", "093", 1, "P2"));
                        ema = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "792", "092", 2, "P2"));
                        efplus = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "095", "", 1, "P4"));
                        ecr = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "772", "", 1, "P4"));
                        ehon = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "019", "", 1, "P2"));
                        eir2 = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "01A", "", 1, "P2"));
                        estip = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "120", "", 1, "P2"));
                        egrants = Convert.ToInt64(objDleafDB.GetAmountforDLeaf(token, "790", "090", 2, "P2"));
                        // Gross adds 15 of the amounts but leaves out efminus and ecr. Example:
                        // pay 1000, DA 500, HRA 200 and FA(-) 50 give gross 1700, with 50 shown in
                        // its own column.
                        gross = epay + eda + ehra + ecca + eoa + eltc + eir + emc + efta + ema + efplus + ehon + eir2 + estip + egrants;

                        // First line: date in 10 left-aligned, 2 blanks, token in 15, then eight
                        // amounts right-aligned in 12 each and the sub-treasury name in 8. The
                        // 10+2+15 = 27 characters before the amounts match the 27-wide label of
                        // the total lines, so the columns line up. The "####" format prints zero
                        // as blank.
                        strrpttext.Append(string.Format("\r\n{0,-10}{1,2}{2,-15}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}{9,12}{10,12}{11,8}",
                            dr["date1"].ToString(), "", dr["TokenNo"].ToString(), string.Format("{0:####}", epay),
                           string.Format("{0:####}", eda), string.Format("{0:####}", ehra), string.Format("{0:####}", ecca),
                            string.Format("{0:####}", eoa), string.Format("{0:####}", eltc), string.Format("{0:####}", gross),
                            string.Format("{0:####}", efminus), clsReportUtil.GetSubTreasuryName(dr["stoCode"].ToString())));
                        // Second line: blanks under the date, voucher number in 15, then IR, MC,
                        // FTA, MA, FA(+) and CR in the same 12-wide columns.
                        strrpttext.Append(string.Format("\r\n{0,10}{1,2}{2,-15}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}", "", "", dr["voucherno"].ToString(),
                            string.Format("{0:####}", eir), string.Format("{0:####}", emc), string.Format("{0:####}", efta),
                            string.Format("{0:####}", ema), string.Format("{0:####}", efplus), string.Format("{0:####}", ecr)));
                        // Third line: 27 blanks, then Honorarium, IR 2, Stipend and Grants.
                        strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}",
                            "", string.Format("{0:####}", ehon),
                           string.Format("{0:####}", eir2), string.Format("{0:####}", estip),
                           string.Format("{0:####}", egrants)));
                        // The three lines above count as 3. A page holds 9 heading lines plus 18
                        // vouchers (9 + 3 × 17 = 60 is not over the limit), and the 19th voucher
                        // starts a new page.
                        lineCount = lineCount + 3;
                        // These prefixes are what the next row is compared with to detect group
                        // breaks.
                        tempmhcode = dr["p2dpcode"].ToString().Substring(0, 4);
                        tempstocode = dr["p2dpcode"].ToString().Substring(0, 11);
                        // The same amounts go into all three levels of totals, so the grand total
                        // equals the sum of all group totals.
                        stopay += epay;
                        stoda += eda;
                        stohra += ehra;
                        stocca += ecca;
                        stooa += eoa;
                        stoltc += eltc;
                        stogross += gross;
                        stofaminus += efminus;
                        stoir += eir;
                        stomc += emc;
                        stofta += efta;
                        stoma += ema;
                        stofaplus += efplus;
                        stocr += ecr;
                        stohon += ehon;
                        stoir2 += eir2;
                        stostipend += estip;
                        stogrants += egrants;

                        mhpay += epay;
                        mhda += eda;
                        mhhra += ehra;
                        mhcca += ecca;
                        mhoa += eoa;
                        mhltc += eltc;
                        mhgross += gross;
                        mhfaminus += efminus;
                        mhir += eir;
                        mhmc += emc;
                        mhfta += efta;
                        mhma += ema;
                        mhfaplus += efplus;
                        mhcr += ecr;
                        mhhon += ehon;
                        mhir2 += eir2;
                        mhstipend += estip;
                        mhgrants += egrants;

                        grpay += epay;
                        grda += eda;
                        grhra += ehra;
                        grcca += ecca;
                        groa += eoa;
                        grltc += eltc;
                        grgross += gross;
                        grfaminus += efminus;
                        grir += eir;
                        grmc += emc;
                        grfta += efta;
                        grma += ema;
                        grfaplus += efplus;
                        grcr += ecr;
                        grhon += ehon;
                        grir2 += eir2;
                        grstipend += estip;
                        grgrants += egrants;
                        // Counts printed vouchers only, not rows, so skipped repeat-token rows are
                        // left out.
                        slno += 1;
                    }
                }
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message);
            }
        }
        /// <summary>
        /// Starts a new page once more than 60 lines are used: page break, page number, title lines
        /// (2), code heading for the given code (2) and column labels (5), leaving lineCount at 9.
        /// The parameter hides the tempmhcode field.
        /// </summary>
        private void pageeject(string tempmhcode)
        {
            // Only over 60 triggers a page break, so a page can run past 60 when a voucher or
            // total pushes it over.
            if (lineCount > 60)
            {
                lineCount = 0;
                strrpttext.Append(clsReportUtil.PageBreak());
                pageNo++;
                ReportColumnHeading();
                ReportColumnHeading1(tempmhcode);
                ReportColumnHeading2();
            }
        }
        /// <summary>
        /// Writes the two title lines: title with PLAN or NON - PLAN, sub account and page number;
        /// then subtitle with the From and To dates.
        /// </summary>
        private void ReportColumnHeading()
        {
            string mtitle1;
            // Only the exact value "NP" gives NON - PLAN; anything else, null included, prints
            // PLAN.
            if (pornp1 == "NP")
            {
                mtitle1 = m_title + "- NON - PLAN" + spaceChar.ToString().PadLeft(23, spaceChar) + "Sub. Account No.:" + msano + spaceChar.ToString().PadLeft(37, spaceChar) + "Page No: " + pageNo;
            }
            else
            {
                mtitle1 = m_title + "- PLAN" + spaceChar.ToString().PadLeft(27, spaceChar) + "Sub. Account No.:" + msano + spaceChar.ToString().PadLeft(37, spaceChar) + "Page No: " + pageNo;
            }
            // Swaps the first two fields of each date and keeps the 4-character third, e.g.
            // "AA/BB/CCCC" becomes "BB/AA/CCCC". Both dates need at least 10 characters or
            // Substring throws.
            string mtitle2 = m_subtitle + spaceChar.ToString().PadLeft(50, spaceChar) + "From: ".PadLeft(40, spaceChar)
                            + (fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar) + "To: " +
                            (todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4));
            strrpttext.Append("\r\n" + mtitle1);
            strrpttext.Append("\r\n" + mtitle2);
            lineCount = lineCount + 2;
        }
        /// <summary>
        /// Prints a two-line heading from an 11-character code split as 4, 2, 3 and 2 characters,
        /// each with the description looked up for it.
        /// </summary>
        private void ReportColumnHeading1(string mhcode)
        {
            // Each level's lookup key is the code cut to that level and zero-filled to 9
            // characters. For "ABCDEFGHIJK" the keys are "ABCD00000", "ABCDEF000", "ABCDEFGHI",
            // and "ABCDEFGHIJK" for the last part.
            string mdcode = mhcode.Substring(0, 4) + "00000";
            string stcode = mhcode.Substring(0, 6) + "000";
            string shcode = mhcode.Substring(0, 9);
            string mincode = mhcode.Substring(0, 11);
            m_rptcolhead1 = "\r\n" + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mdcode) + spaceChar.ToString().PadLeft(60, spaceChar)
                      + mhcode.Substring(4, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(stcode) + "\r\n"
                      + mhcode.Substring(6, 3) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(shcode) + spaceChar.ToString().PadLeft(25, spaceChar) +
                      mhcode.Substring(9, 2) + ":".PadRight(4, spaceChar) + clsReportUtil.GetmBudSubheading(mincode) + "\n";
            strrpttext.Append(m_rptcolhead1);
            // The heading counts as two lines toward the page limit.
            lineCount = lineCount + 2;
        }
        /// <summary>
        /// Writes the column labels between two dashed rules. The three label lines match the three
        /// lines printed per voucher and per total.
        /// </summary>
        private void ReportColumnHeading2()
        {
            string collabel1 = "\r\n" + spaceChar.ToString().PadLeft(3, spaceChar) + "Date" + spaceChar.ToString().PadLeft(4, spaceChar);
            collabel1 = collabel1 + "Token Number/Vr. No.".PadRight(22, spaceChar) + "Pay".PadRight(12, spaceChar);
            collabel1 = collabel1 + "DA".PadRight(12, spaceChar) + "HRA".PadRight(12, spaceChar);
            collabel1 = collabel1 + "CCA".PadRight(12, spaceChar) + "OA".PadRight(12, spaceChar);
            collabel1 = collabel1 + "LTC".PadRight(12, spaceChar) + "GROSS".PadRight(12, spaceChar);
            collabel1 = collabel1 + "FA(-)".PadRight(12, spaceChar) + "Sub";
            // Second and third label lines start further right, under the amount columns rather
            // than the date and token.
            string collabel2 = "\r\n" + spaceChar.ToString().PadLeft(33, spaceChar);
            collabel2 = collabel2 + " IR".PadRight(12, spaceChar);
            collabel2 = collabel2 + "MC".PadRight(12, spaceChar) + "FTA".PadRight(12, spaceChar);
            collabel2 = collabel2 + "MA".PadRight(12, spaceChar) + "FA(+)".PadRight(12, spaceChar);
            collabel2 = collabel2 + "CR".PadRight(12, spaceChar);
            string collabel3 = "\r\n" + spaceChar.ToString().PadLeft(29, spaceChar);
            collabel3 = collabel3 + "Honorarium".PadRight(15, spaceChar);
            collabel3 = collabel3 + "IR 2".PadRight(12, spaceChar) + "Stipend" + spaceChar.ToString().PadRight(5, spaceChar);
            collabel3 = collabel3 + "Grants";
            // Rule, three label lines and rule: the 5 lines counted below.
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(collabel1 + collabel2 + collabel3);
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 5;
        }
        /// <summary>
        /// Prints the current code group's totals in the same three-line layout as a voucher, under
        /// "Total(code)", then zeroes the group's totals so the next group starts empty.
        /// </summary>
        private void printSTOTotal(string tempstocode)
        {
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            // The 27-wide label lines the totals up with the voucher amounts.
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}",
                            "Total(" + tempstocode + ")", string.Format("{0:####}", stopay),
                           string.Format("{0:####}", stoda), string.Format("{0:####}", stohra), string.Format("{0:####}", stocca),
                            string.Format("{0:####}", stooa), string.Format("{0:####}", stoltc), string.Format("{0:####}", stogross),
                            string.Format("{0:####}", stofaminus)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                            "", string.Format("{0:####}", stoir), string.Format("{0:####}", stomc),
                            string.Format("{0:####}", stofta), string.Format("{0:####}", stoma), string.Format("{0:####}", stofaplus),
                            string.Format("{0:####}", stocr)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}",
                           "", string.Format("{0:####}", stohon), string.Format("{0:####}", stoir2),
                           string.Format("{0:####}", stostipend), string.Format("{0:####}", stogrants)));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            // Rule, three total lines and rule count as 5.
            lineCount = lineCount + 5;
            tempstocode = "";
            // Zeroing here is what keeps one group's amounts out of the next group's total; the
            // 4-character and grand totals go on adding up.
            stopay = 0;
            stoda = 0;
            stohra = 0;
            stocca = 0;
            stooa = 0;
            stoltc = 0;
            stofaminus = 0;
            stoir = 0;
            stoir2 = 0;
            stostipend = 0;
            stohon = 0;
            stogrants = 0;
            stomc = 0;
            stofta = 0;
            stoma = 0;
            stofaplus = 0;
            stocr = 0;
            stogross = 0;
        }
        /// <summary>
        /// Same as printSTOTotal for the 4-character group, labelled "MH Total(code)", then zeroes
        /// those totals.
        /// </summary>
        private void printmhtotal(string tempmhcode)
        {
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}",
                          "MH Total(" + tempmhcode + ")", string.Format("{0:####}", mhpay),string.Format("{0:####}", mhda),
                          string.Format("{0:####}", mhhra), string.Format("{0:####}", mhcca),string.Format("{0:####}", mhoa),
                          string.Format("{0:####}", mhltc), string.Format("{0:####}", mhgross),string.Format("{0:####}", mhfaminus)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                            "", string.Format("{0:####}", mhir),string.Format("{0:####}", mhmc),string.Format("{0:####}", mhfta),
                            string.Format("{0:####}", mhma), string.Format("{0:####}", mhfaplus),string.Format("{0:####}", mhcr)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}",
                           "", string.Format("{0:####}", mhhon),string.Format("{0:####}", mhir2),string.Format("{0:####}", mhstipend),
                           string.Format("{0:####}", mhgrants)));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            // Five lines again: two rules around three total lines.
            lineCount = lineCount + 5;
            tempmhcode = "";
            mhpay = 0;
            mhda = 0;
            mhhra = 0;
            mhcca = 0;
            mhoa = 0;
            mhltc = 0;
            mhfaminus = 0;
            mhir = 0;
            mhir2 = 0;
            mhstipend = 0;
            mhhon = 0;
            mhgrants = 0;
            mhmc = 0;
            mhfta = 0;
            mhma = 0;
            mhfaplus = 0;
            mhcr = 0;
            mhgross = 0;
        }
        /// <summary>
        /// Prints the report-wide totals under "Grand Total" and zeroes them; called once, after
        /// the last group totals.
        /// </summary>
        private void printgrandtotal()
        {
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            // Gross uses "#####" here and "####" elsewhere; both print the full number and show
            // zero as blank.
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}{7,12}{8,12}",
                          "Grand Total", string.Format("{0:####}", grpay),string.Format("{0:####}", grda),string.Format("{0:####}", grhra),string.Format("{0:####}", grcca),
                          string.Format("{0:####}", groa), string.Format("{0:####}", grltc),string.Format("{0:#####}", grgross),string.Format("{0:####}", grfaminus)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}{5,12}{6,12}",
                            "", string.Format("{0:####}", grir),string.Format("{0:####}", grmc),string.Format("{0:####}", grfta),
                            string.Format("{0:####}", grma), string.Format("{0:####}", grfaplus),string.Format("{0:####}", grcr)));
            strrpttext.Append(string.Format("\r\n{0,-27}{1,12}{2,12}{3,12}{4,12}",
                           "", string.Format("{0:####}", grhon),string.Format("{0:####}", grir2),string.Format("{0:####}", grstipend),
                           string.Format("{0:####}", grgrants)));
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            lineCount = lineCount + 5;
            tempmhcode = "";
            // With the totals at zero, a later call on this instance starts its grand total from
            // nothing.
            grpay = 0;
            grda = 0;
            grhra = 0;
            grcca = 0;
            groa = 0;
            grltc = 0;
            grfaminus = 0;
            grir = 0;
            grir2 = 0;
            grstipend = 0;
            grhon = 0;
            grgrants = 0;
            grmc = 0;
            grfta = 0;
            grma = 0;
            grfaplus = 0;
            grcr = 0;
            grgross = 0;
        }
    }
}
