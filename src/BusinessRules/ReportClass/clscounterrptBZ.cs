/*
 * Lists the counter-stage tokens that GetCounterstagetokens returns for a token range and a date,
 * under one title block and a heading for each bill audit section. GenerateReport walks the rows
 * in their returned order and prints a section heading whenever the bas value changes. It prints
 * one line per token and ends with a count of all tokens printed. A blank bas is shown as section
 * 0. Text builds up in instance fields, so one instance serves one report.
 */
using System;
using System.Linq;
using System.Web;
using System.Text;
using System.Data;
using bravoDor.DataAccess;
using bravoDor.DataAccess.ReportClass;
namespace bravoDor.BusinessRules.ReportClass
{
    public class clscounterrptBZ
    {
        private string m_title;
        private string m_subtitle;
        private string m_reporthead;
        private string subhead1;
        private string m_rptText;
        private string m_rptcolhead;
        private string m_rptpagehead;
        private string m_grouphead;
        /// <summary>
        /// Count of token lines printed, shown as the closing total. It is never reset, so it also
        /// includes rows from earlier calls on the same instance.
        /// </summary>
        int VrCount;
        private DataTable dtrpt;
        private StringBuilder strrpttext = new StringBuilder();

        public clscounterrptBZ()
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
        /// The first rule has no leading line break because NewPage1 writes "\r\n\t" just before
        /// appending this heading; every rule is 80 dashes.
        /// </summary>
        private void ReportColumnHeading()
        {
            m_rptcolhead += "-".PadLeft(80, '-');
            m_rptcolhead += string.Format("\r\n\t{0,-18}{1,-25}{2,-15}{3,8}{4,10}",
                "TokenNo. ", " Drawing Officer", " Billtype  ", " Amount", "  Signature");
            m_rptcolhead += "\r\n\t";
            m_rptcolhead += "-".PadLeft(80, '-');
        }

        private string Getline()
        {
            return "\r\n\t" + "-".PadLeft(80, '-');
        }

        public void GenerateAllCounterReportRecord(Int64 ftokenno, Int64 ttokenno, string stodate)
        {
            CommonDB objrptCommon = new CommonDB();

            try
            {
                // The heading must exist before any rows are read, because every NewPage1 call
                // copies it.
                ReportColumnHeading();
                strrpttext.Append("\r\n");
                dtrpt = objrptCommon.GetCounterstagetokens(ftokenno,ttokenno,stodate);
                this.GenerateReport();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        private void GenerateReport()
        {
            bool bchk = true;
            string Tnum = "";
            string ddo = "";
            string ddesc = "";
            string bas = "";
            string bastr = "";
            string billtype = "";
            string amount = "";


            try
            {
                // With no rows, nothing follows the single blank line and no token count is
                // printed.
                if (dtrpt.Rows.Count > 0)
                {
                    foreach (DataRow dtrow in dtrpt.Rows)
                    {
                        // The first row writes the title block once and opens the first section
                        // with its own bas value.
                        if (bchk == true)
                        {
                           
                            bchk = false;
                            bastr = dtrow["bas"].ToString().Trim().Length == 0 ? "0" : dtrow["bas"].ToString().Trim();
             
                            this.PageHeading();
                            this.NewPage1(bastr);

                        }

                        // Compares with the trimmed and defaulted value of this row, so a new
                        // section heading starts only when bas changes.
                        string rowbas = dtrow["bas"].ToString().Trim().Length == 0 ? "0" : dtrow["bas"].ToString().Trim();
                        if (bastr != rowbas)
                        {
                                // Sections form only over consecutive rows, so a bas value that
                                // reappears after another one gets a second heading.
                                bastr = rowbas;
                                this.NewPage1(bastr);
                        }

                                   Tnum = dtrow["tokenno"].ToString().Trim();
                                   ddo = dtrow["docode"].ToString().Trim();
                                   ddesc = dtrow["dodesc"].ToString().Trim();
                                   billtype = dtrow["billdesc"].ToString().Trim();
                                   bastr = dtrow["bas"].ToString().Trim().Length == 0 ? "0" : dtrow["bas"].ToString().Trim();
                                   // billamount is kept as the returned text and printed in the
                                   // amount column as it is.
                                   amount = dtrow["billamount"].ToString();
                              
                                this.Disptoken(Tnum, ddo, ddesc, billtype, amount);
                                VrCount++;
                    }

                    strrpttext.Append(string.Format(Getline()));
                    strrpttext.Append(string.Format("\r\n\t{0,-25}{1,25}", "Total No. of Tokens :", VrCount));

                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            m_rptText = strrpttext.ToString();
        }

        private void PageHeading()
        {
            // Appends to m_rptpagehead, so calling it again on the same instance would repeat the
            // title block; GenerateReport calls it once, from the first row.
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_title);
            m_rptpagehead += string.Format("\r\n\t{0,-70}", m_subtitle);
            m_rptpagehead += "\r\n\t";
            strrpttext.Append(m_rptpagehead);
        }

        private void NewPage1(string basno)
        {
            strrpttext.Append(string.Format("\r\n\t{0,-30}:{1,-5}", "Bill Audit Section No :", basno));
            strrpttext.Append("\r\n\t");
            strrpttext.Append(m_rptcolhead);
        }

        private void Disptoken(string Tnum, string ddo, string ddesc, string billtype, string amount)
        {
              // Token number is left-aligned in 18 characters, then the DO code in 5 and its
              // description in 20 joined by a hyphen, then the bill type in 15 and the amount
              // right-aligned in 8. Longer values push the later columns to the right.
              strrpttext.Append(string.Format("\r\n\t{0,-18}{1,-5}-{2,-20}{3,-15}{4,8}",
                  Tnum, ddo, ddesc, billtype, string.Format("{0:##,###}", amount)));

        }

    }
}
