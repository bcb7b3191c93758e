/*
 * Builds a fixed-width plain-text reconciliation report for one sub-account and period. The left
 * column lists deduction subjects and amounts from voucher data, and the right column holds
 * reconciliation totals; after these come a deduct block, a net figure in figures and in words, a
 * 7610 breakup and a signature row. GenerateReconcAcctReport stores the account and dates in
 * fields, then calls GenerateReport to load every amount from clsReconAcctDB into fields,
 * ReportColumnHeading to write the header and printReport to lay out the body. All three append to
 * one shared StringBuilder. When the deduction query returns no rows, a boxed NIL banner is
 * written first and the full report still follows it. For sub-account 27D, an RBD difference from
 * clsSPFrptDB is added into the totals and printed again as a footer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
    /// <summary>
    /// Keeps every intermediate amount in instance fields instead of passing values between
    /// methods, so printReport depends on GenerateReport having already run on the same instance
    /// with the same account and dates.
    /// </summary>
    public class clsReconcAcctBZ
    {
        private String m_title;
        private String m_subtitle;
        private String m_reporthead;
        private String m_rptText;
        private String m_rptcolhead, m_rptcolhead1;
        private System.Data.DataTable dtDeduAcct;
        private System.Data.DataTable dt7610;
        private System.Data.DataTable dtrefund;
        /// <summary>
        /// Scalar amounts, one per clsReconAcctDB query. Each keeps its current value, zero on a
        /// new instance, when its query returns null. The AM-suffixed ones come from the AM query
        /// variants and are summed with their plain counterparts in printReport's totals.
        /// </summary>
        Double refund, mcr, mfa, mor, mR4cr, mP4cr, mcrAM, mfaAM, morAM, mR4crAM,mP4crAM;
        /// <summary>
        /// totalamount takes the last row of the treasury total query; totalamamountplus and
        /// totalamamountminus sum the amt of A.M rows whose amsign is "+" or "-".
        /// </summary>
        Double totalamount, totalamamountplus,totalamamountminus;

        String amt1 = "";
        /// <summary>
        /// lopgpay, lopdedu and neednot come from the last row of the LOP query. loanstotal sums
        /// all 8009/7610/8011 rows, each amtNNNN keeps the last row for its code, and totdedumonth
        /// is the left-column running total.
        /// </summary>
        private double lopgpay, lopdedu, loanstotal, totdedumonth, net, neednot, amt8009, amt7610, amt8011;
        /// <summary>
        /// i is the number of deduction rows loaded into sub and amt; GenerateReport sets it and
        /// printReport uses it as the row count. k is printReport's row index.
        /// </summary>
        private int i;
        private int k;
        string fromdate1;
        string todate1;
        /// <summary>
        /// pnet and Rnet come from the last RBD row; tot is their absolute difference for 27D and
        /// zero for every other account.
        /// </summary>
        double pnet, Rnet, tot;

        clsReconAcctDB objAcctDB = new clsReconAcctDB();
        Amount2Words amtword = new Amount2Words();
        private System.Data.DataTable dtrptpart2;//this is to store data for 27D account
        private clsSPFrptDB objrptCR = null;
        string msano;
        char spaceChar = ' ';
        double lineCount = 61.0;
        const int lineLength = 80;
        double pageNo = 1;
        /// <summary>
        /// Parallel arrays with 150 slots: sub[n] is the subject and amt[n] the amount of the n-th
        /// row from the deduction breakup query.
        /// </summary>
        string[] sub = new string[150];
        double[] amt = new double[150];
        /// <summary>
        /// Output buffer shared by every method. Nothing in the class clears it, so each call
        /// appends to the text already there.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        public clsReconcAcctBZ()
        {
        }


        /// <summary>
        /// Report Header
        /// </summary>
        public String Title
        {
            get { return m_title; }
            set { m_title = value; }
        }
        /// <summary>
        /// Report SubTitle
        /// </summary>
        public String SubTitle
        {
            get { return m_subtitle; }
            set { m_subtitle = value; }
        }
        /// <summary>
        /// Report SubHeading 
        /// </summary>
        public String ReportHead
        {
            get { return m_reporthead; }
            set { m_reporthead = value; }
        }

        /// <summary>
        /// Report Text
        /// </summary>
        public String ReportText
        {
            get { return m_rptText; }
            set { m_rptText = value; }
        }


        /// <summary>
        /// Report column header
        /// </summary>
        private void ReportColumnHeading(string TOCode)
        {
            // pageNo++ prints the current number and then advances it, so the first header shows
            // page 1.
            strrpttext.Append(String.Format("\r\n{0,-30}{1,15}{2,5}", m_title, "\tPage No.", pageNo++));
            strrpttext.Append(String.Format("\r\n\t{0,30}", m_subtitle));
            strrpttext.Append("\r\n");
            m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);
            // Each date is reordered: characters 3–4 come first, then 0–1, then the four
            // characters from index 6. The date strings must therefore be at least 10 characters
            // long, or Substring throws.
            m_rptcolhead += "\r\n" + "From:".PadLeft(45, spaceChar) + fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4).PadRight(15, spaceChar) + "To:" + todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n";
            m_rptcolhead += "\r\nSub. Account No.:" + msano.ToString();
            // The left caption heads the voucher deductions and the right caption heads the
            // reconciliation figures that printReport places beside them.
            m_rptcolhead += "\r\nDeduction from Vouchers" + spaceChar.ToString().PadLeft(20, spaceChar) + "Reconcilation";
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            // The 18-character Particulars field matches the 18-character subject field that
            // printReport uses for each row.
            m_rptcolhead += string.Format("\r\n{0,-18}{1,-21}{2,-33}{3,-12}", "Particulars", "Amount", "Particulars", "Amount");
            m_rptcolhead += "\r\n";
            m_rptcolhead += "-".PadLeft(lineLength, '-');
            strrpttext.Append(m_rptcolhead);
            lineCount += 9;
        }

        public void GenerateReconcAcctReport(string sano,string fromdate, string todate, string office, string paosto,string TOCode)
        {
            // These are kept in fields because GenerateReport, ReportColumnHeading and the queries
            // inside printReport read fromdate1, todate1 and msano rather than their own
            // parameters.
            fromdate1 = fromdate;
            todate1 = todate;
            msano = sano;
            try
            {
                // GenerateReport must run before printReport, which reads i, sub, amt and every
                // amount field. Any NIL banner it writes lands ahead of the header.
                GenerateReport(office, paosto, TOCode);
                ReportColumnHeading(TOCode);
                printReport(sano, fromdate, todate, TOCode);
                // For 27D, the RBD difference is computed again here and shown as a separate
                // footer total. printReport has already added the same tot into the right-column
                // Total and Net.
                if (sano == "27D")//27D account
                {
                    DispRBDData(fromdate, todate, TOCode);
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                    // The pattern "####.00" prints 200 as "200.00" and 0 as ".00", because the
                    // optional digits drop a leading zero.
                    strrpttext.Append(String.Format("\r\n\t{0,-25}{1,-15}", "Total(8675)RBD", string.Format("{0:####.00}", tot)));
                    strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength, '-'));
                }
                // ReportText holds the full text only once this line runs. If any step throws,
                // m_rptText keeps its earlier value, which may be the NIL banner set by
                // GenerateNilreport.
                m_rptText = strrpttext.ToString();
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as ApplicationException carrying only the original
                // message; no inner exception is attached.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Display RBDData
        /// </summary>
        /// <param name="fromdate"></param>
        /// <param name="todate"></param>
        /// <param name="TOCode"></param>
        private void DispRBDData(string fromdate, string todate, string TOCode)
        {
            // Only the last row's paynet and Recnet survive the loop. tot is their absolute
            // difference: paynet 500 with Recnet 700 gives 200, and so does the reverse. With no
            // rows, tot keeps its earlier value.
            objrptCR = new clsSPFrptDB();
            dtrptpart2 = objrptCR.GetRBDRecords(fromdate, todate, TOCode);
            if (dtrptpart2.Rows.Count > 0)
            {
                foreach (DataRow dr in dtrptpart2.Rows)
                {
                    pnet = Convert.ToDouble(dr["paynet"].ToString());
                    Rnet = Convert.ToDouble(dr["Recnet"].ToString());
                }
                if (Rnet > pnet)
                {
                    tot = Rnet - pnet;
                }
                else
                {
                    tot = pnet - Rnet;
                }
            }
        }
        
        /// <summary>
        /// Get Deduaccta Amount  For Report
        /// </summary>
        public void GenerateReport(string office, string paosto,string TOCode)
        {
            // Resets the row counter so that sub and amt are refilled from index 0.
            i = 0;
                dtDeduAcct = objAcctDB.GetDeductionBreakupforReconc(msano, fromdate1, todate1, TOCode);
                // With no deduction rows, a NIL banner is appended, but execution carries on. i
                // stays 0 and the remaining queries still run, so the full report is printed after
                // the banner.
                if (dtDeduAcct.Rows.Count == 0)
                {
                    GenerateNilreport(msano, fromdate1, todate1, office, paosto, "Reconcilation");
                }
                foreach (DataRow dr in dtDeduAcct.Rows)
                {

                    sub[i] = dr["subject"].ToString();
                    amt[i] = Convert.ToDouble(dr["amount"]);

                    i++;
                }               
            
            // Each getter is called twice, once for the null test and once for the value. A null
            // result leaves the field unchanged.
            if (objAcctDB.GetRefundAmountforReconc(msano,fromdate1,todate1,TOCode) != null)
                refund = Convert.ToDouble(objAcctDB.GetRefundAmountforReconc(msano, fromdate1,todate1,TOCode));
            if (objAcctDB.GetCRAmountforReconc(msano, fromdate1,todate1,TOCode) != null)
                mcr = Convert.ToDouble(objAcctDB.GetCRAmountforReconc(msano, fromdate1, todate1,TOCode));
            if (objAcctDB.GetP4CRAmountforReconc(msano, fromdate1, todate1, TOCode) != null)
                mP4cr = Convert.ToDouble(objAcctDB.GetP4CRAmountforReconc(msano, fromdate1, todate1, TOCode));
            if (objAcctDB.GetFAAmountforReconc(msano, fromdate1, todate1, TOCode) != null)
                mfa = Convert.ToDouble(objAcctDB.GetFAAmountforReconc(msano, fromdate1, todate1, TOCode));
            if (objAcctDB.GetORAmountforReconc(msano, fromdate1, todate1, TOCode) != null)
                mor = Convert.ToDouble(objAcctDB.GetORAmountforReconc(msano, fromdate1, todate1, TOCode));
            if (objAcctDB.GetCRAmountfromR4forReconc(msano, fromdate1, todate1, TOCode) != null)
                mR4cr = Convert.ToDouble(objAcctDB.GetCRAmountfromR4forReconc(msano, fromdate1, todate1, TOCode));

            // The AM variants of the same five queries fill the AM-suffixed fields by the same
            // null rule.
            if (objAcctDB.GetCRAmountforReconcAM(msano, fromdate1, todate1, TOCode) != null)
                mcrAM = Convert.ToDouble(objAcctDB.GetCRAmountforReconcAM(msano, fromdate1,todate1,TOCode));
            if (objAcctDB.GetP4CRAmountforReconcAM(msano, fromdate1, todate1, TOCode) != null)
                mP4crAM = Convert.ToDouble(objAcctDB.GetP4CRAmountforReconcAM(msano, fromdate1, todate1, TOCode));
            if (objAcctDB.GetFAAmountforReconcAM(msano, fromdate1, todate1, TOCode) != null)
                mfaAM = Convert.ToDouble(objAcctDB.GetFAAmountforReconcAM(msano, fromdate1, todate1, TOCode));
            if (objAcctDB.GetORAmountforReconcAM(msano, fromdate1, todate1, TOCode) != null)
                morAM = Convert.ToDouble(objAcctDB.GetORAmountforReconcAM(msano, fromdate1,todate1,TOCode));
            if (objAcctDB.GetCRAmountfromR4forReconcAM(msano, fromdate1, todate1, TOCode) != null)
                mR4crAM = Convert.ToDouble(objAcctDB.GetCRAmountfromR4forReconcAM(msano, fromdate1,todate1,TOCode));
            dtDeduAcct = objAcctDB.GetLOPandDeduAmtforReconc(msano, fromdate1, todate1,TOCode);
            // Only the last row's gross pay, deduction and need-not amounts are kept.
            foreach (DataRow dr in dtDeduAcct.Rows)
            {
                lopgpay = Convert.ToDouble(dr["gpay"]);
                lopdedu = Convert.ToDouble(dr["deduction"]);
                neednot = Convert.ToDouble(dr["neednot"]);
            }
            dtDeduAcct = objAcctDB.Get800976108011AmtforReconc(msano, fromdate1, todate1, TOCode);
            // loanstotal adds every row's amt, whatever its code. Each of amt8009, amt7610 and
            // amt8011 keeps the last row with that mhcode and stays unchanged if none exists. For
            // example, rows 8009:1000 and 7610:300 raise loanstotal by 1300, set amt8009 to 1000
            // and amt7610 to 300, and leave amt8011 as it was.
            foreach (DataRow dr in dtDeduAcct.Rows)
            {
                loanstotal = loanstotal + Convert.ToDouble(dr["amt"]);
                if(dr["mhcode"].ToString()=="8009")
                amt8009 =  Convert.ToDouble(dr["amt"]);

                if (dr["mhcode"].ToString() == "7610")
                amt7610 = Convert.ToDouble(dr["amt"]);

                if (dr["mhcode"].ToString() == "8011")
                amt8011 = Convert.ToDouble(dr["amt"]);
            }
        }

        /// <summary>
        /// Print Report
        /// </summary>
        public void printReport(string sano,string fromdate,string todate,string TOCode)
        {
            String str = "";
            System.Data.DataTable dt,dt1;
            Double totalamt = 0;
            double gpf8009;

            // Each flag guards one right-column label so that it prints exactly once, either at
            // its fixed row or appended on the last row.
            bool done = true;
            bool done1 = true;
            bool done2 = true;
            bool done3 = true;
            bool done4 = true;
            bool done5 = true;
            bool done6 = true;

            // With no deduction rows, i is forced to 14, so k runs from 0 to 13 and reaches every
            // fixed label row. Those rows show an empty subject, since sub[k] is null, and amt[k]
            // as ".00".
            if (i==0)//i='0' indicates no deductions
            {
                    i = 14;
                }

            // Only 27D brings the RBD difference into the totals; for any other account tot is
            // zeroed here.
            if (sano == "27D")//27D account
            {
                DispRBDData(fromdate, todate, TOCode);
            }
            else
                tot = 0;

            // Each pass writes one left-column deduction row and, in str, at most one right-column
            // label chosen by k: 1 Treasury total, 3 List of Payment, 5 ADD, 7 Total Deduction, 8
            // need-not, 9 Stamp Discount, 11 STO vouchers, 13 A.M additions. On the last pass (k
            // == i - 1), every label not yet printed is appended to str as further lines, so with
            // i = 4 the pass at k = 3 carries List of Payment and all later labels.
            for (k = 0; k <= (i - 1); k++)
            {
                str = "";
                // This block runs first in each pass, so totalamt is set before the Stamp Discount
                // label and the final totals read it. It fires at k == 1, or at k == 0 when there
                // is a single row.
                if ((k == 1) || (i == 1)) //-------------Total as per Treasury Account
                {
                    dt = objAcctDB.GetTotalAmountforReconc(msano, fromdate1, todate1,TOCode);
                    if (msano == "04")
                    {
                        // Stamp discount applies only to sub-account 04; for other accounts
                        // totalamt stays 0.
                        dt1 = objAcctDB.GetTotalAmtforReconc04(msano, fromdate1,todate1,TOCode);
                        foreach (DataRow dr1 in dt1.Rows)
                        {
                            totalamt = Convert.ToDouble(dr1["amt"]);
                        }
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        totalamount = Convert.ToDouble(dr["amt"]);
                    }
                    // The treasury total is totalamount plus totalamt, minus the CR, FA, R4 and P4
                    // cash amounts in both plain and AM form. For example, 10000 + 0 - (500 + 200)
                    // prints 9300.00. OR amounts are not part of this subtraction.
                    str = String.Format("{0,-30}{1,5}{2,10}", "Total as per Treasury Account", "", string.Format("{0:##########.00}", (totalamount+totalamt)-(mcr+mfa+mR4cr+mP4cr+mcrAM+mP4crAM+mfaAM+mR4crAM)));
                }
                // The List of Payment amount is lopgpay - lopdedu + amt8009 + amt7610. For
                // example, 50000 - 8000 + 1000 + 300 gives 43300.00.
                if ((k == 3) || (k == i - 1)) //----------Total as per List of Payment     
                {
                    // On the last row, the label is appended after any text already in str, on a
                    // new line. On a fixed row it replaces str. The flag is cleared in either
                    // case.
                    if (k == (i-1))
                    {
                        if (done)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "Total as per List of Payment", "", string.Format("{0:##########.00}", ((lopgpay - lopdedu) + amt8009 + amt7610)));
                        }
                        done = false;
                    }
                    else
                    {
                        if (done)
                        {
                            str = String.Format("{0,-30}{1,5}{2,10}", "Total as per List of Payment", "", string.Format("{0:##########.00}", ((lopgpay - lopdedu) + amt8009 + amt7610)));
                        }
                        done = false;
                    }
                }

                // ADD is a caption only and carries no amount.
                if ((k == 5) || (k == i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (done1)
                        {
                            str = String.Format("{0,-30}{1,5}{2,10}", "", "ADD", "");
                        }
                        done1 = false;
                    }
                    else
                    {
                        if (done1)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "", "ADD", "");
                        }
                        done1 = false;
                    }
                }
                if ((k == 7) || (k == i - 1))
                {
                    if (k != (i - 1))
                    {
                        if (done2)
                        {
                            // Total Deduction shows lopdedu, the deduction total from the LOP
                            // query.
                            str = String.Format("{0,-30}{1,5}{2,10}", "Total Deduction", "", string.Format("{0:##########.00}", lopdedu));
                        }
                        done2 = false;
                    }
                    else
                    {
                        if (done2)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "Total Deduction", "", string.Format("{0:##########.00}", lopdedu));
                        }
                        done2 = false;
                    }
                }
                if ((k == 8) || (k == i - 1)) //------Neednot
                {
                    if (k != (i - 1))
                    {
                        if (done3)
                        {
                            // The label is 34 characters, longer than its 30-wide field, so a
                            // 1-wide spacer is used instead of 5 to keep the amount nearer its
                            // column.
                            str = String.Format("{0,-30}{1,1}{2,10}", "Vouchers Need not be sent to A.G:-", "", string.Format("{0:##########.00}", neednot));
                        }
                        done3 = false;
                    }
                    else
                    {
                        if (done3)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,1}{3,10}", "", "Vouchers Need not be sent to A.G:-", "", string.Format("{0:##########.00}", neednot));
                        }
                        done3 = false;
                    }
                }

                if ((k == 9) || (k == i - 1)) //================== stamp discount
                {
                    if (k != (i - 1))
                    {
                        if (done4)
                        {
                            // Shows totalamt, which is zero unless the account is 04.
                            str = String.Format("{0,-30}{1,5}{2,10}", "Stamp Discount", "", string.Format("{0:##########.00}", totalamt));
                        }
                        done4 = false;
                    }
                    else
                    {
                        if (done4)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "Stamp Discount", "", string.Format("{0:##########.00}", totalamt));
                        }
                        done4 = false;
                    }
                }

                if ((k == 11) || (k == i - 1)) //------Vouchers Due from stoss
                {
                    if (k != (i - 1))
                    {
                        if (done5)
                        {
                            // A caption with an empty amount column.
                            str = String.Format("{0,-30}{1,5}{2,10}", "Vouchers yet Due from STO's:-", "", "");
                        }
                        done5 = false;
                    }
                    else
                    {
                        if (done5)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "Vouchers yet Due from STO's:-", "", "");
                        }
                        done5 = false;
                    }
                }
                if ((k == 13) || (k == i - 1))//---Amount Added as per A.M
                {
                    if (k != (i - 1))
                    {
                        // Sums the amt of "+" rows into totalamamountplus only while done6 is set,
                        // so the sum is added once per printReport call. This query takes only the
                        // account and dates, not TOCode.
                        dt = objAcctDB.GetTotal_AM_AmountforReconcfromP1AM(msano, fromdate1, todate1);
                        foreach (DataRow dr in dt.Rows)
                        {if (dr["amsign"].ToString() == "+")
                            { if (done6) { totalamamountplus = totalamamountplus + Convert.ToDouble(dr["amt"]); }}
                        }
                        if (done6)
                        {
                            str = String.Format("{0,-30}{1,5}{2,10}", "Amount Added as per the A.M:-", "",string.Format("{0:####.00}", totalamamountplus));
                        }
                        done6 = false;
                    }
                    else
                    {
                        dt = objAcctDB.GetTotal_AM_AmountforReconcfromP1AM(msano, fromdate1, todate1);
                        foreach (DataRow dr in dt.Rows)
                        {
                            if (dr["amsign"].ToString() == "+")
                            { if (done6) { totalamamountplus = totalamamountplus + Convert.ToDouble(dr["amt"]); } }
                        }
                        if (done6)
                        {
                            str += String.Format("\r\n{0,33}{1,-30}{2,5}{3,10}", "", "Amount Added as per the A.M:-", "", string.Format("{0:####.00}", totalamamountplus));
                        }
                        done6 = false;
                    }
                }
                
                // Each row is an 18-wide left-aligned subject, a 10-wide amount and 5 spaces, then
                // str. Those widths add up to 33, the indent used for labels appended on the last
                // row, so the extra lines sit under the right column.
                strrpttext.Append(String.Format("\r\n{0,-18}{1,10}{2,5}{3,-45}", sub[k], string.Format("{0:####.00}", Convert.ToDouble(amt[k])), "", str));
                // The left-column total gets each deduction row's amount, including the .00 filler
                // rows when i was forced to 14.
                totdedumonth = totdedumonth + amt[k];
            }
            // The CR line combines plain, P4 and AM amounts; OR and FA follow as separate lines in
            // the same left column.
            strrpttext.Append(String.Format("\r\n{0,-18}{1,10}", "CR", string.Format("{0:####.00}", mcr + mP4cr + mcrAM + mP4crAM)));
            strrpttext.Append(String.Format("\r\n{0,-18}{1,10}", "OR", string.Format("{0:####.00}", mor + morAM)));
            strrpttext.Append(String.Format("\r\n{0,-18}{1,10}", "FA(-)", string.Format("{0:####.00}", mfa + mfaAM)));
            totdedumonth = totdedumonth + mcr + mor + mfa + mcrAM + mP4crAM + morAM + mfaAM;
            net = tot + totalamt + amt7610 + amt8009 + amt8011 + totalamamountplus - ( mor + morAM + mcr + mfa + mR4cr + mP4cr + mcrAM + mfaAM + mP4crAM + mR4crAM + loanstotal+totalamamountplus + refund);
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(29, '-'));
            // totdedumonth is passed without a format pattern, so 1500 prints as "1500" rather
            // than "1500.00".
            strrpttext.Append(String.Format("\r\n{0,-18}{1,10}", "Total", totdedumonth));
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(29, '-'));
            // lopdedu is subtracted and then added back, so this total is tot + lopgpay + amt8009
            // + amt7610 + amt8011 + totalamt + neednot + totalamamountplus.
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "Total", "", string.Format("{0:##########.00}", ((tot + lopgpay) - lopdedu + amt8009 + amt7610 + amt8011 + totalamt + neednot+lopdedu+totalamamountplus))));
            // Caption for the block of amounts that are summed into Total Deductions.
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "", "DEDUCT", ""));
            // When amt8009 is non-zero, need-not is taken out of it: 1000 with need-not 150 prints
            // GPF as 850.00. A zero amt8009 prints as is.
            if (amt8009 != 0)
                gpf8009 = amt8009 - neednot;
            else
                gpf8009 = amt8009;

            strrpttext.Append(String.Format("\r\n{0,33}{1,-30}{2,1}{3,10}", "", "Vouchers Need not be sent to A.G:-", "", string.Format("{0:##########.00}", neednot)));
            strrpttext.Append(String.Format("\r\n\n\n{0,34}{1,-30}{2,5}{3,10}", "", "(GPF-8009)", "", string.Format("{0:##########.00}", gpf8009)));
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "(Total-7610)", "", string.Format("{0:##########.00}", amt7610)));
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "(Total-8011)", "", string.Format("{0:##########.00}", amt8011)));
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "(Refund)", "", string.Format("{0:##########.00}", refund)));
            // The same eight cash-recovery amounts that were subtracted from the treasury total.
            strrpttext.Append(String.Format("\r\n\n{0,34}{1,-30}{2,5}{3,10}", "", "Cash Recovery Total", "", string.Format("{0:##########.00}", mcr + mP4cr + mfa + mR4cr + mcrAM + mP4crAM + mfaAM + mR4crAM)));
            // A third run of the A.M query, this time summing the "-" rows into
            // totalamamountminus.
            dt = objAcctDB.GetTotal_AM_AmountforReconcfromP1AM(msano, fromdate1, todate1);
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["amsign"].ToString() == "-")
                { totalamamountminus = totalamamountminus + Convert.ToDouble(dr["amt"]); }
            }
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "Amount Deducted as per A.M", "", string.Format("{0:####.00}",  totalamamountminus)));

            // Total Deductions is loanstotal, the eight cash amounts, the A.M deductions and
            // refund. For example, 1300 + 700 + 0 + 0 prints 2000.00.
            strrpttext.Append(String.Format("\r\n\n\n{0,34}{1,-30}{2,5}{3,10}", "", "Total Deductions", "", string.Format("{0:##########.00}", (loanstotal+mcr+mP4cr+mcrAM + mP4crAM + mfa+mR4cr + mfaAM + mR4crAM+totalamamountminus + refund))));
            strrpttext.Append("\r\n" + spaceChar.ToString().PadLeft(69, spaceChar) + "-".PadLeft(10, '-'));
            // Net is the Total printed above minus Total Deductions, using the same terms, so a
            // Total of 52000 less 2000 prints 50000.00.
            strrpttext.Append(String.Format("\r\n{0,34}{1,-30}{2,5}{3,10}", "", "Net", "", string.Format("{0:##########.00}", ((tot + neednot + lopgpay)+amt8009+amt7610+amt8011+totalamt+totalamamountplus) - (mcr+mfa+mP4cr+mR4cr+mcrAM+mfaAM+mR4crAM+mP4crAM+loanstotal+totalamamountminus + refund))));
            strrpttext.Append("\r\n" + spaceChar.ToString().PadLeft(69, spaceChar) + "-".PadLeft(10, '-'));
            // The same net figure, repeated flush left.
            strrpttext.Append("\r\nNet   :" + string.Format("{0:##########.00}", ((tot+neednot+lopgpay)+amt8009+amt7610+amt8011+totalamt+totalamamountplus) - (mcr + mfa + mP4cr + mR4cr + mcrAM + mfaAM + mR4crAM + mP4crAM +totalamamountminus+ loanstotal + refund)).ToString());
            // Net is computed once more for the words line. Convert.ToInt64 rounds to the nearest
            // whole number, with halves going to the even one, so 1234.5 becomes 1234 and 1235.5
            // becomes 1236.
            net = (tot + neednot + lopgpay) + amt8009 + amt7610 + amt8011 + totalamt + totalamamountplus - (mcr + mfa + mP4cr + mR4cr + mcrAM + mfaAM + mR4crAM + mP4crAM + totalamamountminus + loanstotal + refund);
            strrpttext.Append("\r\n Rupees " + amtword.amt2Word(Convert.ToInt64(net)) + " only");
            // Lists each 7610 breakup row as subject->amount. This query is also called without
            // TOCode.
            dt7610 = objAcctDB.Get7610BreakupAmtforReconc(msano, fromdate1, todate1);
            foreach (DataRow dr in dt7610.Rows)
            {
                amt1 = dr["subject"].ToString() + "->" + string.Format("{0:##########.00}", Convert.ToDouble(dr["amt"])).ToString() + "\t";
                strrpttext.Append("\r\n" + amt1);
            }
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(90, '-'));
            // PAODTOFlag picks the signature titles: false prints the PAO row, true prints the
            // treasury row.
            if (!clsReportUtil.PAODTOFlag(TOCode))
                strrpttext.Append("\r\n\n\nAccountant\t\tSuperintendent\t\tAPAO\t\tPay and Accounts Officer");
            else
                strrpttext.Append("\r\n\n\nAccountant\t\tSuperintendent\t\tAddl TO\t\tTreasury Officer");
            strrpttext.Append("\r\n" + "-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
        }


        private void GenerateNilreport(string sano, string fdate, string todate, string office, string paosto, string repname)
        {
            string strogenerate = "";
            try
            {
                // A PAO office name is used as given; any other office is upper-cased and followed
                // by " DISTRICT ".
                if (paosto == "PAO")
                {
                    strogenerate = office.Trim();
                }
                else
                {
                    strogenerate = office.ToUpper().Trim() + " DISTRICT ";
                }
                // Reads characters 0–1 as the month and 6–9 as the year, joined as the month name,
                // "--" and the year.
                string mmonth = fdate.Substring(0, 2);
                string myear = fdate.Substring(6, 4);
                string mmmyy = Getmonth(mmonth) + "--" + myear;
                // Draws a 70-star box starting after 10 spaces. Each inner line is a star padded
                // to 69 and a closing star, so both borders line up.
                strrpttext.Append(String.Format("\r\n\n\n\n\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-10}", "", "*"));
                // Each caption is wrapped in Bigon and Bigoff, with a trailing pad width chosen
                // separately for each caption before the closing star.
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(String.Format("{0,-25}", repname.ToUpper()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,20}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(String.Format("{0,-6}", "OF THE"));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,34}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-15}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(String.Format("{0,-11}", strogenerate.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,29}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-10}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(String.Format("{0,-17}", " FOR THE MONTH OF"));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,28}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                strrpttext.Append(String.Format("{0,-9}", mmmyy.ToString()));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,41}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-20}", "", "*"));
                strrpttext.Append(clsReportUtil.Bigon());
                // The sub-account is upper-cased in a 3-wide field and followed by the NIL amount
                // text.
                strrpttext.Append(String.Format("{0,-16}{1,3}", "SUB ACCOUNT NO -", sano.ToUpper()));
                strrpttext.Append(String.Format("{0,16}", " Amount-NIL "));
                strrpttext.Append(clsReportUtil.Bigoff());
                strrpttext.Append(String.Format("{0,15}", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,-69}{2,1}", "", "*", "*"));
                strrpttext.Append(String.Format("\r\n{0,10}{1,70}", "", "*".PadLeft(70, '*')));
            }
            catch (Exception ex)
            {
                // Rethrown as ApplicationException with only the message, as in
                // GenerateReconcAcctReport.
                throw new ApplicationException(ex.Message);
            }
            // The rule and page break close the banner. m_rptText is set here, so ReportText
            // already holds the banner while the main report is still being built.
            strrpttext.Append("\r\n");
            strrpttext.Append("-".PadLeft(lineLength, '-'));
            strrpttext.Append(clsReportUtil.PageBreak());
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        ///Get Month
        /// </summary>
        /// <param name="mon"></param>
        /// <returns></returns>
        private string Getmonth(string mon)//function to get month to generate report for nil deductions
        {
            string m = "";
            // Maps "01" to "12" to month names, using four letters for June and July. Any other
            // input, such as "1", leaves the result empty, and the banner then shows only "--" and
            // the year.
            switch (mon)
            {
                case "01":
                    m = "Jan";
                    break;

                case "02":
                    m = "Feb";
                    break;

                case "03":
                    m = "Mar";
                    break;

                case "04":
                    m = "Apr";
                    break;

                case "05":
                    m = "May";
                    break;

                case "06":
                    m = "June";
                    break;

                case "07":
                    m = "July";
                    break;

                case "08":
                    m = "Aug";
                    break;

                case "09":
                    m = "Sep";
                    break;

                case "10":
                    m = "Oct";
                    break;

                case "11":
                    m = "Nov";
                    break;

                case "12":
                    m = "Dec";
                    break;
            }
            return m.ToString();
        }

        public String TOcode { get; set; }
        public String TOCode { get; set; }
    }
}
