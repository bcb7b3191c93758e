/*
 * Builds a plain-text bankwise abstract from a data reader of ECS rows for one batch, date and TO
 * code. Consecutive rows that share a brcode are summed into one numbered line per branch, and a
 * grand total follows. GeneratECSBankAbstarct drives the loop and writes into the shared strrpt
 * buffer, calling AbsHeader1 and AbsColumnheading1 for each page and FormateGivenDate for the
 * header date. The finished text is published through ReportText only after the reader has been
 * closed.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules.ReportClass
{
    public class clsEcsBankReport
    {
        /// <summary>
        /// Report buffer, recreated at the start of every GeneratECSBankAbstarct call; the header
        /// helpers append to whichever buffer is current, so they must run after it is created.
        /// </summary>
        StringBuilder strrpt;
        CommonDB clsRBI = new CommonDB();
       
        int lineLength = 120;
        int lineLength1 = 80;
        /// <summary>
        /// Page number printed by AbsHeader1; set to 1 per run and raised at each page break.
        /// </summary>
        int pgno;
        int Lcount;

        string m_title;
        string m_subtitle;
        string m_reporthead;
        string subhead1;
        string m_rptText;
        string m_rptcolhead;
        string m_rptcolhead1;
        string m_rptpagehead;
        string m_grouphead;
        int VrCount = 0;
        StringBuilder strrpttext = new StringBuilder();
        CommonBZ common = new CommonBZ();
        string dt;

        public string SubTitle;
        
        DataTable dtrpt;
        /// <summary>
        /// Held as a field so the finally block can close it whether or not the loop throws.
        /// </summary>
        SqlDataReader dtrep;
        string mon = "";

        public clsEcsBankReport()
        {

        }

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

        /// <summary>
        /// One dash padded with dashes to width 100 gives a rule of 100 dashes after a line break
        /// and tab.
        /// </summary>
        private string Getline()
        {
            return ("\r\n\t" + "-".PadLeft(100, '-'));
        }

        public void GeneratECSBankAbstarct(string date1,string batch, string TOCode)
        {
            CommonDB cls = new CommonDB();
      
                try
                {
                    long Totamt = 0, Branchamt=0;
                    pgno = 1;
                    strrpt = new StringBuilder();

                    dtrep = clsRBI.BankwiseECSReport(batch, date1.ToString(), TOCode);


                    // With no rows nothing is appended, and ReportText becomes an empty string.
                    if (dtrep.HasRows)
                    {
                        string bcode = "";
                    
                        int Lcount = 0;
                      
                        int SNo = 1;
                        string BankBranch = "";
                        bool tflag = true;
                        // Title and date are written once before reading; the column heading
                        // follows on the first Read, and Lcount starts at 3 to count these heading
                        // lines.
                        AbsHeader1(date1);
                        while (dtrep.Read())
                        {
                            if (tflag == true)
                            {
                          
                                AbsColumnheading1();
                                Lcount= 3;
                                tflag = false;
                                
                            }


                            // A branch line is flushed only when brcode differs from the previous
                            // row, and the empty bcode skips the first row. Only adjacent rows are
                            // merged, so the reader's row order decides grouping. The line uses
                            // BankBranch, bcode and Branchamt, which still hold the previous
                            // branch's values.
                            if (bcode.ToString() != dtrep["brcode"].ToString() && bcode!="")
                            {
                           
                                strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,10}{3,15}", SNo, BankBranch.ToString(), bcode.ToString(), Branchamt));
                                Totamt += Branchamt;
                                Branchamt = 0;
                                SNo = SNo + 1;

                                Lcount = Lcount + 1;
                                
                            }

                            BankBranch = dtrep["ban_name"].ToString() + " / " + dtrep["br_name"].ToString();
                            // Names longer than 50 characters are cut to 49 to stay inside the
                            // 50-wide column; a 60-character name keeps its first 49.
                            if (BankBranch.ToString().Length > 50)
                            {
                                BankBranch = BankBranch.ToString().Substring(0, 49);
                            }
                            // A blank ecsnet adds 0; any other text must parse as a whole Int64,
                            // or the FormatException surfaces as an ApplicationException below.
                            Branchamt = Branchamt + (dtrep["ecsnet"].ToString().Length == 0 ? 0 : Convert.ToInt64(dtrep["ecsnet"].ToString()));
                       
                            bcode = dtrep["brcode"].ToString();
                            // Lcount rises only when a branch line is written, so after 63 lines
                            // beyond the heading's 3, the next row starts a page with a form feed
                            // (character 12) and fresh headings.
                            if (Lcount > 65)
                            {

                                strrpt.Append(Convert.ToChar(12));
                                pgno = pgno + 1;
                                AbsHeader1(date1);
                                AbsColumnheading1();                                
                                Lcount = 3;
                                
                            }

                        }
                        // The last branch never meets a brcode change, so it is flushed here
                        // before the total.
                        strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,10}{3,15}", SNo , BankBranch.ToString(), bcode.ToString(), Branchamt)); 
                        Totamt = Totamt + Branchamt;
                        strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));

                        strrpt.Append(string.Format("\r\n\t{0,-60}{1,20}", "Total", Totamt));
                        strrpt.Append("\n\t" + "-".PadLeft(lineLength1, '-'));
         
                    }

                }
                catch (Exception e)
                {
                    // Only the message is carried into the new exception.
                    throw new ApplicationException(e.Message);

                }
                finally
                {
                    if (dtrep != null)
                    {
                        dtrep.Close();
                    }
                }
                // Reached only when no exception escaped, so a failed run leaves ReportText
                // unchanged.
                m_rptText = strrpt.ToString();
            

        }
        void AbsHeader1(string dt)
        {
            strrpt.Append(string.Format("{0,45}{1,15}", "Bankwise Abstract Report  ", "Page No. :" + pgno));
            strrpt.Append(string.Format("\r\n{0,35}{1,12}", "For the Date of ",FormateGivenDate(dt)));

        }

        void AbsColumnheading1()
        {
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));

            
            strrpt.Append(string.Format("\r\n\t{0,-5}{1,-50}{2,10}{3,15}", "SNo", " Bank / Branch ", "Branchcode", "   Amount "));
            
            strrpt.Append("\r\n\t" + "-".PadLeft(lineLength1, '-'));

        }
        
        /// <summary>
        /// Reorders a date string by position: characters 3–4, then 0–1, then 6–9, joined with
        /// slashes, so "AA-BB-CCCC" becomes "BB/AA/CCCC". Blank input returns an empty string;
        /// non-blank input shorter than 10 characters throws ArgumentOutOfRangeException.
        /// </summary>
        string FormateGivenDate( string _strDate )
		{
			string result = "";
			if (_strDate.Trim().Length > 0)
			{
				result = _strDate.Substring(3,2) + "/" + _strDate.Substring(0,2) + "/" + _strDate.Substring(6,4);
				return result;
			}
			else
				return result;
		}




    }
}
