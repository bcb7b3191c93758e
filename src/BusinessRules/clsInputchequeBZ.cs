/*
 * Builds a plain-text verification report for one token or challan number. GenerateInputReport
 * first prepares the page heading and three column headings, then takes one of two paths chosen by
 * status. Status "v" reads bill details, input date and voucher count by token through
 * GetTokenDetails and then GetP1Date, while any other status reads them by challan through
 * GetR1Details. Either path prints the header block with DispTokenDetails, then three breakup
 * sections loaded from CommonDB that add to p2total, p3total and p4total. The net amount is
 * p2total minus the other two, and all text gathers in strrpttext before being copied to
 * ReportText.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using System.Data;
using bravoDor.BusinessRules.ReportClass;
namespace bravoDor.BusinessRules
{
    public class clsInputchequeBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string subhead1;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptcolhead1;
        private string m_rptcolhead2;
        private string m_rptpagehead;
        private string m_grouphead;
        private int VrCount = 0;
        private string dt;
        private DataTable dtrpt;
        /// <summary>
        /// Header values filled by GetTokenDetails and GetP1Date or by GetR1Details, then printed
        /// by DispTokenDetails; a path that does not set one leaves its earlier value, for instance
        /// GetR1Details never sets dodesc.
        /// </summary>
        private string dpcode, dpdesc, dodesc, docode, p1date, billcode, sano;
        /// <summary>
        /// Section totals, summed by the Generate methods and cleared at the end of
        /// GenerateInputReport; billamount is only printed.
        /// </summary>
        private double billamount=0, p2total=0, p3total=0, p4total=0;

        /// <summary>
        /// Status passed to GenerateInputReport; the values "v" and "c" switch labels and row
        /// layouts in the display and section methods.
        /// </summary>
        public string cbstatus;
        /// <summary>
        /// Voucher or challan count for the header, set from the count query on either path.
        /// </summary>
        public int Totchallan = 0;

        CommonBZ common = new CommonBZ();
        CommonDB comdb = new CommonDB();

        private System.Text.StringBuilder strrpttext = new System.Text.StringBuilder();
        public clsInputchequeBZ()
        {
        }

       
        public string Title
        {
            set { m_title = value; }
            get { return m_title; }
        }

        public string SubTitle
        {
            set { m_subtitle = value; }
            get { return m_subtitle; }
        }

        public string ReportHead
        {
            set { m_reporthead = value; }
            get { return m_reporthead; }
        }
        public string ReportText
        {
            set { m_rptText = value; }
            get { return m_rptText; }
        }
       
        /// <summary>
        /// Five-column heading used by the pay section; like the other two builders it appends with
        /// +=, so it is meant to run once per instance.
        /// </summary>
        private void p2ReportColumnHeading()
        {
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(70, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-6}{1,-7}{2,-20}{3,-10}{4,-15}", "Sl.No ", "Code", "      Dpcode", " Descr ", "    Amount");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(70, '-');
        }
        /// <summary>
        /// Six-column heading, adding RSANO, used by the deduction section outside the "c" status.
        /// </summary>
        private void p3ReportColumnHeading()
        {
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(70, '-');
            m_rptcolhead1 += string.Format("\r\n\t{0,-6}{1,-7}{2,-20}{3,-10}{4,-5}{5,-15}", "Sl.No ", "Code", "      Dpcode", " Descr ", "RSANO", "      Amount");
            m_rptcolhead1 += "\r\n\t";
            m_rptcolhead1 += "-".PadLeft(70, '-');
        }
        private void p4ReportColumnHeading()
        {
            m_rptcolhead2 += "\r\n\t";
            m_rptcolhead2 += "-".PadLeft(70, '-');
            m_rptcolhead2 += string.Format("\r\n\t{0,-6}{1,-20}{2,-15}", "Sl.No ", "      Dpcode", "      Amount");
            m_rptcolhead2 += "\r\n\t";
            m_rptcolhead2 += "-".PadLeft(70, '-');
        }
       
        private void pagehead()
        {           
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n\t";
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(70, '-');
        }

        //This is the main Report Generation module. It calls all other user
        //define functions. After Successfully executing this the Report text is passed 
        //as a string to the aspx page
        public void GenerateInputReport(long tokenno, string nature, string status,string TOCode)
        {
            CommonDB comdb = new CommonDB();
            try
            {
                cbstatus = status;
                // Headings are built before any section runs, because DispTokenDetails and the
                // Generate methods append these strings as they stand.
                pagehead();
                p2ReportColumnHeading();
                p3ReportColumnHeading();
                p4ReportColumnHeading();
                strrpttext.Append("\r\n");

                if (status == "v")
                {
                    // GetTokenDetails must come first, because GetP1Date takes the first four
                    // characters of the dpcode it sets.
                    GetTokenDetails(tokenno, TOCode);
                    GetP1Date(tokenno, TOCode);
                    DispTokenDetails(tokenno);
                    strrpttext.Append("\r\n");
                    dtrpt = comdb.GetP2breakups(tokenno, nature.ToUpper());
                    Generatep2Report();
                    strrpttext.Append("\r\n");
                    dtrpt = comdb.GetP3breakups(tokenno);
                    Generatep3Report();
                    strrpttext.Append("\r\n");
                    dtrpt = comdb.GetP4breakups(tokenno);
                    Generatep4Report();
                    // Net equals pay minus deductions. Example: p2total 50,000, p3total 8,000 and
                    // p4total 2,000 print "40,000"; a net of exactly zero prints as blank, since
                    // the "##,###" format has no required digit, and a negative net keeps its
                    // minus sign.
                    double fixnontrans = (p2total - (p3total + p4total));
                    strrpttext.Append(string.Format("\r\n\t{0,-20}:{1,15}", "Net Amount    :", string.Format("{0:##,###}", fixnontrans)));
                    strrpttext.Append(string.Format(Getline()));

                }
                else
                {

                    // Challan path: one query fills every header field it uses, then a second one
                    // supplies the challan count.
                    GetR1Details(tokenno);
                    DispTokenDetails(tokenno);
                    dtrpt = comdb.GetR2RecordstoVerify(tokenno);
                    Generatep2Report();
                    strrpttext.Append("\r\n");
                    dtrpt = comdb.GetR3RecordstoVerify(tokenno);
                    Generatep3Report();
                    strrpttext.Append("\r\n");
                    dtrpt = comdb.GetR4RecordstoVerify(tokenno);
                    Generatep4Report();
                    double fixnontrans = (p2total - (p3total + p4total));
                    strrpttext.Append(string.Format("\r\n\t{0,-20}:{1,15}", "Net Amount    :", string.Format("{0:##,###}", fixnontrans)));
                    strrpttext.Append(string.Format(Getline()));
                }
                // Totals are cleared only when no exception occurs; strrpttext is never cleared,
                // so a second call on the same instance appends after the first report.
                p2total = 0; p3total = 0; p4total = 0;
            }
            catch (Exception ex)
            {
                // Only the message survives the rewrap; the inner exception and its stack trace
                // are dropped.
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();


        }

        private void GetTokenDetails(long tokenNo, string TOCode)
        {

            try
            {

                // Columns are read by position: 1 dpcode, 2 docode, 3 bill code, 4 bill amount, 5
                // DO description, 6 DP description. NULL becomes "" (null for the bill code, 0 for
                // the amount), and a non-string column in a GetString slot throws
                // InvalidCastException. With no row the fields keep their earlier values.
                SqlDataReader dr = common.GetBillDetailsByTokenNo(tokenNo);
                if (dr.Read())
                {

                    dpcode = dr.IsDBNull(1) ? "" : dr.GetString(1);
                    dpdesc = dr.IsDBNull(6) ? "" : dr.GetString(6);
                    docode = dr.IsDBNull(2) ? "" : dr.GetString(2);
                    dodesc = dr.IsDBNull(5) ? "" : dr.GetString(5);
                    billcode = dr.IsDBNull(3) ? null : dr.GetString(3);
                    billamount = dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4));

                }
                dr.Close();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        private void GetP1Date(long tokenNo, string TOCode)
        {

            try
            {

                SqlDataReader dr = common.GetInpdateByTokenNo(tokenNo, TOCode);
                if (dr.Read())
                {
                    // The input date comes from column 1 and the SA number by column name.
                    p1date = dr.IsDBNull(1) ? "" : dr.GetString(1);
                    sano = dr["sano"].ToString();
                }
                dr.Close();
                // Counts vouchers for the first four characters of dpcode on the input date; a
                // dpcode shorter than four characters, or null when no bill row was found, throws
                // here and leaves as ApplicationException.
                dr = common.Gettotvouchers(dpcode.Substring(0, 4).ToString(), p1date);
                if (dr.Read())
                {
                    // Convert.ToInt16 limits the count to 32,767; a larger value throws
                    // OverflowException and non-numeric text throws FormatException.
                    Totchallan = Convert.ToInt16(dr["totvoucher"].ToString());
                }
                dr.Close();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void DispTokenDetails(long tokenno)
        {
            strrpttext.Append(m_rptpagehead);
            strrpttext.Append("\r\n\t");
            // Only "v" shows Token No.; every other status is labelled as a challan.
            if (cbstatus == "v")
            {
                strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}", "Token No.", tokenno));
            }
            else
            {
                strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}", "Challan No.", tokenno));
            }
            strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}", "Input Date", p1date));
            strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}{2,10}-{3,-20}", "DOCODE.", docode, "", dodesc));
            strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}{2,10}-{3,-20}", "DPCODE.", dpcode, "", dpdesc));
            strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,-15}", "SA NO.", sano));
            // Amounts are grouped and rounded to whole numbers: 1234567.6 prints as 1,234,568,
            // while 0 prints as blank.
            strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,15}", "Bill Amount", string.Format("{0:##,###}", billamount)));
            // Only "c" prints Total Challans; "v" and any other status print Total Vouchers from
            // the same Totchallan value.
            if (cbstatus == "c")
            {
                strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,15}", "Total Challans", Totchallan.ToString()));
            }
            else
            {
                strrpttext.Append(string.Format("\r\n\t{0,-15}:{1,15}", "Total Vouchers", Totchallan.ToString()));
            }
        }

        private void Generatep2Report()
        {
            string dpcode = "";
            double amt = 0;
            string code = "";
            string subject = "";

            // Counts lines for paging within this section only; the header block and earlier
            // sections are not included.
            int pageline = 0;
            int sno = 0;
            try
            {

                if (dtrpt.Rows.Count > 0)
                {
                    // Status "c" gets a three-column heading written inline; every other status
                    // gets the five-column m_rptcolhead.
                    if (cbstatus == "c")
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-60}", "                Receipt Details"));
                        strrpttext.Append(Getline());
                        strrpttext.Append(string.Format("\r\n\t{0,-6}{1,-20}{2,-15}", "Sl.No ", "   Dpcode", "    Amount"));
                        strrpttext.Append(Getline());
                    }
                    else
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-60}", "                 PAY BREAKSUPS"));
                        strrpttext.Append(m_rptcolhead);
                        strrpttext.Append("\r\n\t");
                    }
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        // After 61 rows pageline is 61, so before the 62nd row a rule and a page
                        // break are written and counting restarts at 2 on the new page.
                        if (pageline > 60)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            pageeject();
                            pageline = 2;
                        }
                        sno++;
                        pageline++;

                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? "" : dr["dpcode"].ToString().Trim();
                        code = dr["code"].ToString().Trim().Length == 0 ? "" : dr["code"].ToString().Trim();
                        subject = dr["subject"].ToString().Trim().Length == 0 ? "" : dr["subject"].ToString().Trim();
                        amt = Convert.ToDouble(dr["amt"].ToString());
                        // The amount is rounded to a whole number before joining the total
                        // (Convert.ToInt64 rounds halves to even, so 10.5 adds 10 and 11.5 adds
                        // 12), while the row itself prints amt.
                        p2total = p2total + Convert.ToInt64(amt);
                        // Status "v" prints code and subject as well; other statuses print only
                        // serial number, dpcode and amount.
                        if (cbstatus == "v")
                        {
                            Dispp2breakup(sno, code, dpcode, subject, amt);
                        }
                        else
                        {
                            Dispr2breakup(sno, dpcode, amt);
                        }
                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-39}{1,15}", "Total Pay    :", string.Format("{0:##,###}", p2total)));
                    strrpttext.Append(string.Format(Getline()));
                    pageline = pageline + 3;
                }
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Appends the page-break text returned by clsReportUtil.PageBreak.
        /// </summary>
        private void pageeject()
        {
            strrpttext.Append(ReportClass.clsReportUtil.PageBreak());
        }
        private void Dispp2breakup(int sno, string code, string dpcode, string subject, double amount)
        {
            // Serial number 7 wide, code 7, dpcode 20, subject 10, then the formatted amount
            // right-aligned in 10.
            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-7}{2,-20}{3,-10}{4,10}", sno, code, dpcode, subject, string.Format("{0:##,###}", amount)));

        }
        private void Dispr2breakup(int sno, string dpcode, double amount)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,10}", sno, dpcode, string.Format("{0:##,###}", amount)));

        }
        private void Generatep3Report()
        {
            string dpcode = "";
            double amt = 0;
            string code = "";
            string subject = "";
            string rsano = "";
            int sno = 0;
            int pageline = 0;
            try
            {

                if (dtrpt.Rows.Count > 0)
                {
                    if (cbstatus == "c")
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-60}", "                STAMP DISCOUNT"));
                        strrpttext.Append(string.Format(Getline()));
                        strrpttext.Append(string.Format("\r\n\t{0,-6}{1,-20}{2,-15}", "Sl.No ", "   Dpcode", "    Amount"));
                        strrpttext.Append(Getline());
                    }
                    else
                    {
                        strrpttext.Append(string.Format("\r\n\t{0,-60}", "             DEDUCTION BREAKSUPS"));
                        strrpttext.Append(m_rptcolhead1);
                        strrpttext.Append("\r\n\t");
                    }
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        if (pageline > 60)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            pageeject();
                            pageline = 2;
                        }
                        sno++;
                        pageline++;

                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? "" : dr["dpcode"].ToString().Trim();
                        code = dr["code"].ToString().Trim().Length == 0 ? "" : dr["code"].ToString().Trim();
                        subject = dr["subject"].ToString().Trim().Length == 0 ? "" : dr["subject"].ToString().Trim();
                        // RSANO is trimmed and appears only in the "v" layout.
                        rsano = dr["rsano"].ToString().Trim().Length == 0 ? "" : dr["rsano"].ToString().Trim();
                        // Here an empty amt counts as 0 instead of throwing.
                        amt = dr["amt"].ToString().Length == 0 ? 0 : Convert.ToDouble(dr["amt"].ToString());
                        p3total = p3total + Convert.ToInt64(amt);
                        if (cbstatus == "v")
                        {
                            Dispp3breakup(sno, code, dpcode, subject, amt, rsano);
                        }
                        else
                        {
                            DispR3breakup(sno, dpcode, amt);
                        }
                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-43}{1,15}", "Total Deduction  :", string.Format("{0:##,###}", p3total)));
                    strrpttext.Append(string.Format(Getline()));
                    pageline = pageline + 3;
                }
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }

        }

        private void Dispp3breakup(int sno, string code, string dpcode, string subject, double amount, string sano)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-7}{2,-20}{3,-10}{4,-4}{5,10}", sno, code, dpcode, subject, sano, string.Format("{0:##,###}", amount)));

        }
        private void DispR3breakup(int sno, string dpcode, double amount)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,10}", sno, dpcode, string.Format("{0:##,###}", amount)));

        }
        /// <summary>
        /// Other-deductions section: same paging and totalling as the pay section, but one heading
        /// and row layout for every status, feeding p4total.
        /// </summary>
        private void Generatep4Report()
        {
            string dpcode = "";
            double amt = 0;
            int sno = 0;
            int pageline = 0;
            try
            {

                if (dtrpt.Rows.Count > 0)
                {

                    strrpttext.Append(string.Format("\r\n\t{0,-60}", "             OTHER BREAKSUPS"));
                    strrpttext.Append(m_rptcolhead2);
                    strrpttext.Append("\r\n\t");
                    foreach (DataRow dr in dtrpt.Rows)
                    {
                        if (pageline > 60)
                        {
                            strrpttext.Append(string.Format(Getline()));
                            pageeject();
                            pageline = 2;
                        }
                        sno++;
                        pageline++;
                        dpcode = dr["dpcode"].ToString().Trim().Length == 0 ? "" : dr["dpcode"].ToString().Trim();
                        amt = dr["amt"].ToString().Length == 0 ? 0 : Convert.ToDouble(dr["amt"].ToString());
                        p4total = p4total + Convert.ToInt64(amt);
                        Dispp4breakup(sno, dpcode, amt);

                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-22}{1,15}", "Other Deduction  :", string.Format("{0:##,###}", p4total)));
                    strrpttext.Append(string.Format(Getline()));
                    pageline = pageline + 3;
                }
            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }

        }
        private void Dispp4breakup(int sno, string dpcode, double amount)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-7}{1,-20}{2,10}", sno, dpcode, string.Format("{0:##,###}", amount)));
        }

        private void GetR1Details(long challanno)
        {

            try
            {

                // Columns are read by name; dodesc is not set here, so the header prints whatever
                // it held before, which on a new instance is null and shows as blank padding.
                SqlDataReader dr = common.GetBillDetailsByChallanno(challanno);
                if (dr.Read())
                {

                    dpcode = dr["dpcode"].ToString();
                    dpdesc = dr["desc1"].ToString();
                    docode = dr["docode"].ToString();                    
                    // npay must be whole-number text: "12.50" makes Convert.ToInt64 throw
                    // FormatException, and an empty value does too.
                    billamount = Convert.ToInt64(dr["npay"].ToString());
                    sano = dr["sano"].ToString();     
                    p1date = dr["p1date"].ToString();                
                }
                dr.Close();
                // Same four-character prefix rule as the token path, here with the challan count
                // query.
                dr = common.Gettotchallans(dpcode.Substring(0, 4).ToString(), p1date);
                if (dr.Read())
                {
                    Totchallan = Convert.ToInt16(dr["totchallan"].ToString());
                }
                dr.Close();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
