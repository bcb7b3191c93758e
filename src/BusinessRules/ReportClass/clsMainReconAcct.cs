/*
 * Builds a fixed-width text reconciliation report for one office code over a date range, setting
 * deductions from vouchers against treasury, list-of-payment and cash-recovery figures.
 * GenerateMainReconcAcct drives it by storing the dates in fields and then calling the other
 * methods. GenerateReport loads deduction rows and scalar amounts from clsReconAcctDB into fields,
 * and ReportColumnHeading writes the page header. printReport then reads those fields, runs
 * further queries and appends the body to the shared StringBuilder. The left column lists each
 * deduction row, the right column places summary lines at fixed row indexes, and the closing block
 * computes Net and spells it out through Amount2Words.
 */
using System;
using System.Data;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess.ReportClass;
namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Totals, row arrays, pageNo and strrpttext live on the instance, and only i is reset between
    /// runs, so each instance serves one report; calling GenerateMainReconcAcct again appends a
    /// second report and carries loanstotal, totdedumonth and the A.M. sums over.
    /// </summary>
    public class clsMainReconAcct
    {
        // Private attribute
        private char spaceChar = ' ';
        private long lineCount = 61;
        private int lineLength=80;
        /// <summary>
        /// ReportColumnHeading prints pageNo and then increments it, so the first header shows 1.
        /// </summary>
        private long pageNo = 1;
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptcolhead1;
        System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        Amount2Words amtword = new Amount2Words();
        DataTable dtDeduAcct;
        DataTable dt7610;
        DataTable dtrefund;
        double refund = 0.0;
        double mcr = 0.0;
        double mfa = 0.0;
        double mor=0;
        double mR4cr = 0.0;
        double mP4cr=0;
        double totalamount = 0.0;
        double totalamamountplus=0.0;
        double totalamamountminus=0.0;
        double lopgpay = 0.0;
        double lopdedu = 0.0;
        double neednot = 0.0;
        double neednot8009 = 0.0;
        double loanstotal = 0.0;
        /// <summary>
        /// sub and amt are parallel arrays indexed by deduction row; more than 150 rows from
        /// MGetDeductionBreakupforReconc throw IndexOutOfRangeException in GenerateReport.
        /// </summary>
        string[] sub = new string[150];
        double[] amt = new double[150];
        double totdedumonth = 0.0;
        double net = 0.0;
        double amt8009 = 0.0;
        double amt7610 = 0.0,amt8011=0;
        string amt1 = "";
        /// <summary>
        /// i holds the number of deduction rows loaded by GenerateReport and bounds the printReport
        /// loop; k is that loop's index, kept as a field.
        /// </summary>
        int i = 0;
        int k = 0;
        /// <summary>
        /// fromdate1 and todate1 are set by GenerateMainReconcAcct, and the queries and the header
        /// read them, so that call must run before the other methods.
        /// </summary>
        string fromdate1;
        string todate1;
        string TOCode1;
        double gpf = 0.0;
        /// <summary>
        /// pnet and Rnet come from the last row of GetRBDRecords; totalrbd is their absolute
        /// difference and stays 0 when no rows come back.
        /// </summary>
        double pnet = 0.0;
        double Rnet = 0.0;
        double totalrbd = 0;
        string msano;
        DataTable dtrptpart2;
        private clsReconAcctDB objAcctDB = new clsReconAcctDB();
        clsSPFrptDB objrptCR;


        //Constructor
        public clsMainReconAcct()
        {

        }

        //Public Properties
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
            get
            {
                return m_reporthead;
            }
            set
            {
                m_reporthead = value;
            }
        }

        /// <summary>
        /// ReportText stays null until GenerateMainReconcAcct finishes and assigns it the whole
        /// StringBuilder contents.
        /// </summary>
        public string ReportText
        {
            get
            {
                return m_rptText;
            }
            set
            {
                m_rptText = value;
            }
        }

        private void ReportColumnHeading(string TOCode)
        {
            strrpttext.Append(String.Format("\r\n{0,-30}{1,15}{2,5}", m_title, "\tPage No.", pageNo++));
            strrpttext.Append(String.Format("\r\n\t{0,30}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n"+ clsReportUtil.GetOfficeName(TOCode);
            // Each date string needs at least ten characters. Characters 3-4, 0-1 and 6-9 are
            // rejoined with slashes, so the first two two-character fields swap places, and a
            // shorter string throws ArgumentOutOfRangeException.
            m_rptcolhead +="\r\n" + "From:".PadLeft(45, spaceChar)+ fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4).PadRight(15, spaceChar) +"To:"+todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nDeduction from Vouchers" + spaceChar.ToString().PadLeft(20, spaceChar) + "Reconcilation";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            m_rptcolhead+= "\r\n" + String.Format("{0,-18}{1,-21}{2,-33}{3,-12}", "Particulars", "Amount", "Particulars", "Amount");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9;
        }

        public void GenerateMainReconcAcct(string fromdate,string todate,string TOCode)
        {
            fromdate1 = fromdate;
            todate1 = todate;
            // Any failure, such as a short date string or a failed conversion, is rethrown as an
            // ApplicationException that carries only the message, so the original exception type
            // and stack trace are not passed on.
            try
            {
                // Order matters: GenerateReport must fill i, sub, amt and the scalar amounts
                // before printReport reads them, and the header is written after the first page
                // break.
                GenerateReport(fromdate,todate,TOCode);
                strrpttext.Append(clsReportUtil.PageBreak());
                ReportColumnHeading(TOCode);
                printReport(TOCode);
                strrpttext.Append(clsReportUtil.PageBreak());
                m_rptText = strrpttext.ToString();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message);
            }
        }
        public void GenerateReport(string fromdate,string todate,string TOCode)
        {
            // Resetting i restarts the row count; the query reads fromdate1 and todate1 rather
            // than this method's parameters.
            i = 0;
            dtDeduAcct = objAcctDB.MGetDeductionBreakupforReconc(fromdate1,todate1, TOCode);
            foreach (DataRow dtrow in dtDeduAcct.Rows)
            {
                sub[i] = dtrow["subject"].ToString();
                amt[i] = Convert.ToDouble(dtrow["amount"]);
                i++;
            }
            // Each scalar result is used only when it is non-null; otherwise the field keeps its
            // previous value, which is 0.0 on a fresh instance.
            if (objAcctDB.MGetRefundAmountforReconc(fromdate1,todate1, TOCode) != null)
            {
                refund = Convert.ToDouble(objAcctDB.MGetRefundAmountforReconc(fromdate1,todate1, TOCode));
            }
            if (objAcctDB.MGetCRAmountforReconc(fromdate1,todate1, TOCode) != null)
            {
                mcr = Convert.ToDouble(objAcctDB.MGetCRAmountforReconc(fromdate1, todate1, TOCode));
            }
            if (objAcctDB.MGetP4CRAmountforReconc(fromdate1,todate1, TOCode) != null)
            {
                mP4cr = Convert.ToDouble(objAcctDB.MGetP4CRAmountforReconc(fromdate1, todate1, TOCode));
            }
            if (objAcctDB.MGetFAAmountforReconc(fromdate1,todate1, TOCode) != null)
            {
                mfa = Convert.ToDouble(objAcctDB.MGetFAAmountforReconc(fromdate1, todate1, TOCode));
            }
            if (objAcctDB.MGetORAmountforReconc(fromdate1,todate1, TOCode) != null)
            {
                mor = Convert.ToDouble(objAcctDB.MGetORAmountforReconc(fromdate1, todate1, TOCode));
            }
            if (objAcctDB.MGetCRAmountfromR4forReconc(fromdate1,todate1, TOCode) != null)
            {
                mR4cr = Convert.ToDouble(objAcctDB.MGetCRAmountfromR4forReconc(fromdate1, todate1, TOCode));
            }
            // When several rows come back, the last row's values win; with no rows all four stay
            // 0.
            dtDeduAcct = objAcctDB.MGetLOPandDeduAmtforReconc(fromdate1,todate1, TOCode);
            foreach (DataRow dtrow in dtDeduAcct.Rows)
            {
                lopgpay = Convert.ToDouble(dtrow["gpay"]);
                lopdedu = Convert.ToDouble(dtrow["deduction"]);
                neednot = Convert.ToDouble(dtrow["neednot"]);
                neednot8009 = Convert.ToDouble(dtrow["neednot8009"]);
            }
            
            // loanstotal sums amt over all rows, while amt8009, amt7610 and amt8011 each take the
            // amt of the last row with that mhcode; this query gets only the dates.
            dtDeduAcct = objAcctDB.MGet800976108011AmtforReconc(fromdate1,todate1);
            foreach (DataRow dtrow in dtDeduAcct.Rows)
            {
                loanstotal = loanstotal + Convert.ToDouble(dtrow["amt"]);
                if (dtrow["mhcode"].ToString() == "8009")
                {
                    amt8009 = Convert.ToDouble(dtrow["amt"]);
                }
                if (dtrow["mhcode"].ToString() == "7610")
                {
                    amt7610 = Convert.ToDouble(dtrow["amt"]);
                }
                if (dtrow["mhcode"].ToString() == "8011")
                {
                    amt8011 = Convert.ToDouble(dtrow["amt"]);
                }
            }

        }
        void DispRBDData(string fromdate, string todate, string TOCode)
        {
            
            objrptCR = new clsSPFrptDB();
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);
            // Only the last row's paynet and Recnet are kept. Example: pnet 100 and Rnet 130 give
            // totalrbd 30, and the branch keeps the result non-negative.
            if (dtrptpart2.Rows.Count > 0)
            {

                foreach (DataRow dr in dtrptpart2.Rows)
                {
                    pnet = Convert.ToDouble(dr["paynet"].ToString());
                    Rnet = Convert.ToDouble(dr["Recnet"].ToString());

                }
                if (pnet < Rnet)

                    totalrbd = (Rnet - pnet); // Difference

                else
                    totalrbd = (pnet - Rnet); //Difference

            }
        }
        public void printReport(string TOCode)
        {
            string tmpstr;
            DataTable dt5475;
            double stampdiscount = 0.0;
            // With no deduction rows the loop still runs 14 times, so every fixed-index summary
            // line appears; those rows print an empty subject and ".00" as the amount.
            if (i == 0)
            {
                i = 14;
            }
            // Each flag makes its summary line appear only once: at its own row index, or appended
            // to the last row when the deduction list is too short to reach that index.
            bool bolLop = true;
            bool bolAdd = true;
            bool boltotded = true;
            bool bolcompled = true;
            bool boolstamep = true;
            bool boolvoucher10 = true;
            bool boolam = true;
            // pnet, Rnet and totalrbd are loaded before the loop because the treasury line and the
            // closing totals branch on them.
            DispRBDData(fromdate1,todate1, TOCode);

            // The right column is filled at rows 1, 3, 5, 7, 8, 9, 11 and 13. On the last row,
            // every line not yet shown is appended to tmpstr after a line break and a 33-space
            // indent, so the lines stack under that row. Example: with 4 rows, row 1 gets the
            // treasury total, and row 3, being last, gets the list-of-payment total followed by
            // ADD, Total Deduction and the rest.
            for (k = 0; k <= i - 1; k++)
            {
                tmpstr = "";
                // stampdiscount is only loaded here. If there is a single deduction row, k never
                // reaches 1, so the load runs on that only row instead.
                if(k==1 || i==1)
                {
                dtDeduAcct = objAcctDB.MGetTotalAmountforReconc(fromdate1, todate1, TOCode);

                dt5475 = objAcctDB.MGetTotalAmtforReconc04(fromdate1,todate1, TOCode);

                foreach (DataRow drAmt in dt5475.Rows)
                {
                    stampdiscount = Convert.ToDouble(drAmt["amt"]);
                }
                       
                foreach (DataRow dtrow in dtDeduAcct.Rows)
                {
                    // totalamount takes the last row whose first column is not null; a null row
                    // leaves it unchanged.
                    if(dtrow.IsNull(0)==false)
                    totalamount = Convert.ToDouble(dtrow["amt"]);
                }
                   
                    // The treasury total is totalamount + stampdiscount - (mcr + mfa + mR4cr),
                    // plus totalrbd when pnet < Rnet. Example: 1000 + 10 - (50 + 20 + 0) = 940, or
                    // 970 with totalrbd 30.
                    if (pnet < Rnet)
                        tmpstr = String.Format("{0,-30}{1,3}{2,10}", "Total as per Treasury Account", "", String.Format("{0:##########.00}", totalamount + stampdiscount + totalrbd - (mcr + mfa + mR4cr)));
                    else
                        tmpstr = String.Format("{0,-30}{1,3}{2,10}", "Total as per Treasury Account", "", String.Format("{0:##########.00}", totalamount + stampdiscount - (mcr + mfa + mR4cr)));
                }
                // The list-of-payment total is lopgpay - lopdedu + amt8009 + amt7610 + amt8011,
                // e.g. 5000 - 800 + 300 + 100 + 0 = 4600.
                if (k == 3 || k == (i - 1))
                {
                    if (k == (i-1))
                    {
                        if (bolLop)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,3}{3,10}", "", "Total as per List of Payment", "", String.Format("{0:##########.00}", lopgpay - lopdedu + amt8009 + amt7610 + amt8011));
                        }
                        bolLop = false;
                    }
                    else
                    {
                        if (bolLop)
                        {
                            tmpstr = String.Format("{0,-30}{1,3}{2,10}", "Total as per List of Payment", "", String.Format("{0:##########.00}", lopgpay - lopdedu + amt8009 + amt7610 + amt8011));
                        }
                        bolLop = false;
                    }
                }
                if (k == 5 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (bolAdd)
                        {
                            tmpstr = String.Format("{0,-30}{1,5}{2,10}", "", "ADD", "");
                        }
                        bolAdd = false;
                    }
                    else
                    {
                        if (bolAdd)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "", "ADD", "");
                        }
                        bolAdd = false;

                    }
                }
                if (k == 7 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (boltotded)
                        {
                            tmpstr = String.Format("{0,-30}{1,5}{2,12}", "Total Deduction", "", String.Format("{0:##########.00}", lopdedu));
                        }
                        boltotded = false;
                    }
                    else
                    {
                        if (boltotded)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,5}{3,12}", "", "Total Deduction", "", String.Format("{0:##########.00}", lopdedu));
                        }
                        boltotded = false;
                    }
                }
                if (k == 8 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (bolcompled)
                        {
                            tmpstr = String.Format("{0,-30}{1,1}{2,12}", "Vouchers Need not be sent to A.G:-", "", String.Format("{0:##########.00}", neednot));
                        }
                        bolcompled = false;
                    }
                    else
                    {
                        if (bolcompled)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,1}{3,12}", "", "Vouchers Need not be sent to A.G:-", "", String.Format("{0:##########.00}", neednot));
                        }
                        bolcompled = false;
                    }
                }
                if (k == 9 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (boolstamep)
                        {
                            // The "#########0.00" pattern keeps a leading digit, so a zero stamp
                            // discount prints as 0.00, where the "##########.00" patterns
                            // elsewhere print .00.
                            tmpstr = String.Format("{0,-30}{1,5}{2,12}", "Stamp Discount", "", String.Format("{0:#########0.00}", stampdiscount));
                        }
                        boolstamep = false;
                    }
                    else
                    {
                        if (boolstamep)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,5}{3,12}", "", "Stamp Discount", "", String.Format("{0:#########0.00}", stampdiscount));
                        }
                        boolstamep = false;
                    }
                }
                if (k == 11 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (boolvoucher10)
                        {
                            tmpstr = String.Format("{0,-30}{1,5}{2,12}", "Vouchers yet Due from STO's:-", "", "");
                        }
                        boolvoucher10 = false;
                    }
                    else
                    {
                        if (boolvoucher10)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,5}{3,12}", "", "Vouchers yet Due from STO's:-", "", "");
                        }
                        boolvoucher10 = false;
                    }
                }
                // The A.M. query adds up rows signed "+". On the non-last path it runs once, at
                // row 13. On the last-row path the sum is guarded by boolam, so rows already added
                // at row 13 are not counted twice.
                if (k == 13 || k == (i - 1))
                {
                    if (k != (i - 1))
                    {
                        dtDeduAcct = objAcctDB.MGetTotal_AM_AmountforReconcfromP1(fromdate1,todate1, TOCode);
                        foreach (DataRow dtrow in dtDeduAcct.Rows)
                        {
                            if (dtrow["amsign"].ToString() == "+")
                            {
                                totalamamountplus = totalamamountplus + Convert.ToDouble(dtrow["amt"]);
                            }
                        }
                        if (boolam)
                        {
                            tmpstr = String.Format("{0,-30}{1,5}{2,12}", "Amount Added as per the A.M:-", "", String.Format("{0:###0.00}", totalamamountplus));
                        }
                        boolam = false;
                    }
                    else
                    {
                        dtDeduAcct = objAcctDB.MGetTotal_AM_AmountforReconcfromP1(fromdate1, todate1, TOCode);
                        foreach (DataRow dtrow in dtDeduAcct.Rows)
                        {
                            if (boolam && dtrow["amsign"].ToString() == "+")
                            {
                                totalamamountplus = totalamamountplus + Convert.ToDouble(dtrow["amt"]);
                            }
                        }
                        if (boolam)
                        {
                            tmpstr += String.Format("\r\n{0,33}{1,-30}{2,5}{3,12}", "", "Amount Added as per the A.M:-", "", String.Format("{0:####.00}", totalamamountplus));
                        }
                        boolam = false;
                    }
                }
                // Each row prints the subject padded to 18 and the amount right-aligned in 10,
                // followed by the right-column text; the amount also feeds totdedumonth.
                strrpttext.Append("\r\n" + String.Format("{0,-18}{1,10}{2,5}{3,-45}", sub[k], (String.Format("{0:####.00}", Convert.ToDouble(amt[k]))), "", tmpstr));
                totdedumonth = totdedumonth + amt[k];
            }


            // The left-column Total adds CR, OR and FA(-) to the deduction rows, so it equals the
            // sum of every amount printed above it.
            strrpttext.Append("\r\n" + String.Format("{0,-18}{1,10}", "CR", String.Format("{0:####.00}", mcr)));
            strrpttext.Append("\r\n" + String.Format("{0,-18}{1,10}", "OR", String.Format("{0:####.00}", mor)));
            strrpttext.Append("\r\n" + String.Format("{0,-18}{1,10}", "FA(-)", String.Format("{0:####.00}", mfa)));
            totdedumonth = totdedumonth + mcr + mor + mfa;
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(29, '-'));
            strrpttext.Append("\r\n" + String.Format("{0,-10}{1,18}", "Total", String.Format("{0:####.00}", totdedumonth)));

            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(29, '-'));
            // lopdedu is subtracted and added back, so this Total equals lopgpay + amt8009 +
            // amt7610 + stampdiscount + neednot + totalamamountplus, with totalrbd added as well
            // when pnet is not greater than Rnet.
            if (pnet > Rnet)
                strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,2}{3,12}", "", "Total", "", String.Format("{0:##########.00}", lopgpay - lopdedu + amt8009 + amt7610 + stampdiscount + neednot + lopdedu + totalamamountplus)));
            else
                strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,2}{3,12}", "", "Total", "", String.Format("{0:##########.00}", totalrbd + lopgpay - lopdedu + amt8009 + amt7610 + stampdiscount + neednot + lopdedu + totalamamountplus)));

            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}" , "", "", "DEDUCT", ""));

            // gpf stays 0 when amt8009 is 0; otherwise it is amt8009 less neednot8009, e.g. 500 -
            // 120 = 380.
            if (amt8009 != 0)
                gpf = amt8009 - neednot8009;
            strrpttext.Append("\r\n\n\n" + String.Format("{0,34}{1,-30}{2,5}{3,11}" ,  "", "(GPF-8009)", "", String.Format("{0:##########.00}", gpf)));
            strrpttext.Append("\r\n" + String.Format("{0,34}{1,-30}{2,5}{3,11}", "", "(Total-7610)", "", String.Format("{0:##########.00}", amt7610)));
            strrpttext.Append("\r\n" + String.Format("{0,34}{1,-30}{2,5}{3,11}" , "", "(Total-8011)", "", String.Format("{0:##########.00}", amt8011)));
            strrpttext.Append("\r\n" + String.Format("{0,34}{1,-30}{2,5}{3,11}" , "", "(Refund)", "", String.Format("{0:##########.00}",refund)));

            // This is the same trio that is subtracted in the treasury total.
            strrpttext.Append("\r\n\n" + String.Format("{0,34}{1,-30}{2,5}{3,11}","", "Cash Recovery Total", "", String.Format("{0:##########.00}", mcr + mfa + mR4cr)));

            // The A.M. query runs again, and rows signed "-" are summed into totalamamountminus
            // for the deduction block and for Net.
            dtrefund = objAcctDB.MGetTotal_AM_AmountforReconcfromP1(fromdate1,todate1, TOCode);
            foreach (DataRow dtrow in dtrefund.Rows)
            {
                if (dtrow["amsign"].ToString() == "-")
                {
                    totalamamountminus = totalamamountminus + Convert.ToDouble(dtrow["amt"]);
                }
            }

            // This local net hides the field of the same name. Expanded, stampdiscount and mor,
            // mfa, mR4cr, mP4cr cancel out, leaving totalamount - neednot - lopgpay - amt7610 -
            // amt8009 - amt8011 + loanstotal + totalamamountminus + refund.
            double net = totalamount + stampdiscount - (mor + mfa+mR4cr+mP4cr) - (neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount - (mor + mfa + mP4cr+mR4cr+loanstotal+totalamamountminus+refund));
            strrpttext.Append("\r\n" + String.Format("{0,34}{1,-28}{2,3}{3,15}" , "" , "Amount Deducted as per A.M", "" , String.Format("{0:###0.00}", totalamamountminus)));
            strrpttext.Append("\r\n\n\n" + String.Format("{0,34}{1,-28}{2,3}{3,15}" , "" , "Total Deductions", "" , String.Format("{0:##########.00}", loanstotal + mP4cr + mfa+mR4cr+ totalamamountminus + refund)));
            // Substituting net, the Net figure reduces to totalamount + stampdiscount - (mfa +
            // mP4cr + mR4cr), plus totalamamountplus when pnet > Rnet or totalrbd otherwise.
            // Example: 1000 + 10 - (20 + 5 + 0) = 985, or 1015 with totalrbd 30.
            strrpttext.Append("\r\n"+spaceChar.ToString().PadLeft(67, spaceChar) + "-".PadLeft(13, '-'));
            // When pnet > Rnet, this Net line takes in totalamamountplus, as do the "Net :" line
            // and the worded figure below.
            if (pnet > Rnet)
                strrpttext.Append(String.Format("\r\n{0,34}{1,-28}{2,3}{3,15}", "", "Net", "", String.Format("{0:##########.00}", net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount + totalamamountplus - (mfa + mP4cr + mR4cr + loanstotal + totalamamountminus + refund))));
            else
                strrpttext.Append(String.Format("\r\n{0,34}{1,-28}{2,3}{3,15}", "", "Net", "", String.Format("{0:##########.00}", totalrbd + net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount - (mfa + mP4cr + mR4cr + loanstotal + totalamamountminus + refund))));

            strrpttext.Append("\r\n" + spaceChar.ToString().PadLeft(67, spaceChar) + "-".PadLeft(13, '-'));
            // The same formula appears three times: the Net line, this "Net :" line and the
            // reassignment of net below, so a change must be made in all three. Here the value is
            // turned into a string before formatting, so the numeric pattern has no effect and the
            // double's default text, such as 985 or 985.5, is printed.
            if (pnet > Rnet)
                strrpttext.Append("\r\nNet   :" + String.Format("{0:##########.00}", (net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount +totalamamountplus - (mfa + mP4cr + mR4cr + totalamamountminus + loanstotal + refund)).ToString()));                    
            else                    
                strrpttext.Append("\r\nNet   :" + String.Format("{0:##########.00}", (totalrbd + net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount - (mP4cr + mfa + mR4cr + totalamamountminus + loanstotal + refund)).ToString()));
            // The reassigned net feeds the worded line. Convert.ToInt64 rounds to the nearest
            // whole number with halves going to the even one, so 985.5 becomes 986 and 984.5
            // becomes 984.
            if (pnet > Rnet)
                net = (net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount + totalamamountplus - (mfa + mP4cr + mR4cr + totalamamountminus + loanstotal + refund));
            else
                net = (totalrbd + net + neednot + lopgpay + amt7610 + amt8009 + amt8011 + stampdiscount - (mP4cr + mfa + mR4cr + totalamamountminus + loanstotal + refund));
                strrpttext.Append("\r\n Rupees " + amtword.amt2Word(Convert.ToInt64(net)) + " only");

                // Each 7610 breakup row is listed as subject->amount on its own line; this query
                // takes only the dates.
                dt7610 = objAcctDB.MGet7610BreakupAmtforReconc(fromdate1,todate1);
                foreach (DataRow dtrow in dt7610.Rows)
                {
                    amt1 = dtrow["subject"].ToString() + "->"+ String.Format("{0:##########.00}", Convert.ToDouble(dtrow["amt"])).ToString() + "\t";
                    strrpttext.Append("\r\n" + amt1);
                }
                strrpttext.Append("\r\n");
                strrpttext.Append("-".PadLeft(90, '-'));
                strrpttext.Append("\r\n\n\nAccountant\t\tSuperintendent\t\tAPAO- Additional TO"
                                      + "\t\tPay and Accounts Officer - District Treasury Officer");
            
        }
    }
}
