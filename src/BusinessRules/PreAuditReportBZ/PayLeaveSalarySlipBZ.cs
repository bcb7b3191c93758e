/*
 * Builds a plain-text pay slip for one employee, identified by an id number and suffix, by adding
 * fixed-width lines to one shared StringBuilder. GenerateReport drives the run. It reads the
 * employee name through LastPayCertificateDB and writes the title block and a fixed preamble. It
 * then calls GetDetails to lay out the earnings, deductions and loans side by side with their
 * totals, adds a fixed trailer and copies the builder into ReportText. Title and SubTitle must be
 * set before GenerateReport, because the heading reads their fields at that moment, and
 * GetOffice's lines reach ReportText only if it is called before GenerateReport.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using bravoDor.DataAccess.PreAuditReportDB;

namespace bravoDor.BusinessRules.PreAuditReportBZ
{
    /// <summary>
    /// Report state lives across calls: the builder field is created once per instance and never
    /// cleared, so each GenerateReport call appends after whatever text earlier calls left behind.
    /// </summary>
    public class PayLeaveSalarySlipBZ
    {
        /// <summary>
        /// Width in dashes of the rule Getline draws; the detail table in GetDetails draws its own
        /// 105-dash rules instead.
        /// </summary>
        private int lineLength = 250;
        
        /// <summary>
        /// Backing field for Title, printed by NewPageHead left-aligned in a 70-character field.
        /// </summary>
        private string m_title;
        /// <summary>
        /// Backing field for SubTitle, printed left-aligned in a 50-character field.
        /// </summary>
        private string m_subtitle;
        /// <summary>
        /// Backing field for ReportHead; only the property reads and writes it in this class.
        /// </summary>
        private string m_reporthead;
        /// <summary>
        /// Copy of the builder's text, taken at the end of a GenerateReport run that does not
        /// throw; if that run throws, it keeps its earlier value.
        /// </summary>
        private string m_rptText;

        /// <summary>
        /// Data access for the office header, the highest MCNO and the three detail tables;
        /// GetOffice and GetDetails each store a fresh instance here.
        /// </summary>
        protected DataAccess.PreAuditReportDB.PayLeaveSalarySlipDB _objReports;
        /// <summary>
        /// Data access used by GenerateReport only to look up the employee's name.
        /// </summary>
        protected DataAccess.PreAuditReportDB.LastPayCertificateDB _objReports1;
        /// <summary>
        /// Collects all report text; NewPageHead, GetOffice, GenerateReport and GetDetails append
        /// to it in the order they are called.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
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
        /// The setter writes only the field; the next GenerateReport overwrites it with the
        /// builder's contents, so a value set here does not carry into the next report.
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

        /// <summary>
        /// Returns a CRLF, a tab and a rule of dashes. PadLeft pads the one-character string to
        /// lineLength in total, so the rule is exactly 250 dashes, not 251.
        /// </summary>
        private string Getline()
        {
            string strline;
            strline = "\r\n" + "\t" + "-".PadLeft(lineLength, '-');
            return strline;
        }

        /// <summary>
        /// Writes the two-line heading from m_title and m_subtitle. A null title or subtitle
        /// formats as empty text, and the widths are minimums, so a title longer than 70 characters
        /// prints in full.
        /// </summary>
        private void NewPageHead()
        {

            //to print the fixed constants or title for the report
            strrpttext.Append(string.Format("{0}\t{1,-70}","\r\n",m_title));
            strrpttext.Append(string.Format("{0}\t{1,-50}","\r\n",m_subtitle));
            // The bare CRLF ends the subtitle line, so the date line GenerateReport writes next,
            // which starts with its own CRLF, follows one blank line.
            strrpttext.Append(string.Format("\r\n"));
        }
        /// <summary>
        /// Appends the office lines from the first row of the table GetOffice returns: column 0
        /// right-aligned in 80 characters, column 1 in 65. An empty table makes Rows[0] throw, and
        /// this method does not wrap that exception.
        /// </summary>
        public void GetOffice()
        {
            DataTable dt=new DataTable ();
            // New data-access object on each call; it stays in _objReports until GetDetails
            // replaces it.
            _objReports=new PayLeaveSalarySlipDB ();
            dt = _objReports.GetOffice();
            // Right alignment puts spaces after the tab whenever the value is shorter than 80
            // characters.
            strrpttext.Append(string.Format("{0}\t{1,80}", "\r\n", dt.Rows[0][0].ToString()));
            strrpttext.Append(string.Format("{0}\t{1,65}", "\r\n", dt.Rows[0][1].ToString()));
        }
        /// <summary>
        /// Runs GenerateReport and wraps any failure a second time. GenerateReport already throws
        /// ApplicationException, so the message reaching the caller is the one from the innermost
        /// failure.
        /// </summary>
        public void GenerateEarnings(string m_idno, string m_idsuffix)
        {
            try
            {
                GenerateReport(m_idno,m_idsuffix);
            }
            catch (Exception ex)
            {
                // Only the message is carried over; the original exception is not attached as the
                // inner exception, so its type and stack trace are lost to callers.
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Builds the slip in a fixed order: heading, date, addressee, preamble, then the detail
        /// table from GetDetails, the pay-scale text, signature blocks, notes and copy lines.
        /// Everything is appended to strrpttext, and m_rptText is assigned only after the try block
        /// finishes without throwing.
        /// </summary>
        public void GenerateReport(string m_idno, string m_idsuffix)
        {
            try
            {
                _objReports1 = new LastPayCertificateDB();
                // The name lookup runs before any text is appended, so a failure here leaves the
                // builder unchanged.
                string name= _objReports1.GetName(m_idno, m_idsuffix);
                // NewPageHead reads m_title and m_subtitle now, so Title or SubTitle values set
                // later do not affect this slip.
                NewPageHead();
                // Ten tabs, then today's date right-aligned in 30 characters.
                // DateTime.Today.ToString() uses the current culture's general format, which
                // includes the midnight time part.
                strrpttext.Append(string.Format("{0}{1,30}","\r\n\t\t\t\t\t\t\t\t\t\t",DateTime.Today.ToString()));
                // The greeting is 17 characters, longer than its 16-character field, so it prints
                // unpadded and the name follows it directly; the name is left-aligned in 50
                // characters.
                strrpttext.Append(string.Format("{0}{1,-16}{2,-50}","\r\n\n\n\t","Thiru/Thirumathi ", name));

                // The wording and figures on this and the following lines are literal text; only
                // the name, the date and the detail table differ between employees.
                strrpttext.Append(string.Format("{0}{1,-25}{2,10}{3,-6}{4,40}", "\r\n", "is informed that under order No.", " G.O.913 ","dated"," 02/03/2009 (Gazette Page ,PSM 02/03/2009), he/she is entitled to"));
                strrpttext.Append(string.Format("{0}{1,-100}","\r\n","draw pay and allowances at the monthly rates shown below from the dates specified/less amounts already drawn"));

                // Puts the detail table between the preamble and the pay-scale text. If it throws,
                // the slip stops here, with the preamble already in the builder.
                GetDetails(m_idno,m_idsuffix);

                // Alignment widths on these literal pieces are minimums, so a piece longer than
                // its width prints in full with no padding. For example, the 19-character first
                // phrase overruns its 5-character field.
                strrpttext.Append(string.Format("{0}{1,-5}{2,10}{3,-12}{4,10}{5,22}", "\r\n\n\n\t", "The scale of pay is","  4500-125-7000 ", " increment accrues on", "  01/01/2010 ", " every year and in the"));
                strrpttext.Append(string.Format("{0}{1,-72}{2,-10}{3,-5}", "\r\n", "absence of instructions to the contrary, this may be drawn till the stage ","______________", "is reached."));
                // Signature and designation blocks are placed with runs of tabs, so the column
                // where they land depends on the tab stops of whatever shows or prints the text.
                strrpttext.Append(string.Format("{0}{1,-15}", "\r\n\n\n\n\t\t\t\t\t\t\t\t\t\t", "(Signature)"));
                strrpttext.Append(string.Format("{0}{1,-30}", "\r\n\t\t\t\t\t\t\t\t", "(Designation) Asst. Pay and Accounts Officer"));
                strrpttext.Append(string.Format("{0}{1,-120}","\r\n\n\n","NOTE  : 1. It is particularly requested that this slip may be attached to the first bill drawn at this rate and that "));
                strrpttext.Append(string.Format("{0}{1,-100}", "\r\n\t", "No.__________________ be entered as the audit number at the top of every pay bill."));
                strrpttext.Append(string.Format("{0}{1,-125}", "\r\n\n", "        2. Deduction of fund subscriptions and recoveries of Government dues as noted in tne Last Pay Certificate should be"));
                strrpttext.Append(string.Format("{0}{1,-40}", "\r\n\t", " effected unless otherwise stated."));
                strrpttext.Append(string.Format("{0}{1,-100}", "\r\n\n", "Copy forwarded to the Accountant-General(CA Branch), Madras for information"));
                strrpttext.Append(string.Format("{0}{1,15}", "\r\n\n\n\n\t\t\t\t\t\t\t\t\t\t", "(Signature)"));
                strrpttext.Append(string.Format("{0}{1,-20}", "\r\n\t\t\t\t\t\t\t\t", "(Designation)Asst. Pay and Accounts Officer."));
                strrpttext.Append(string.Format("{0}{1,-6}{2,-15}", "\r\n\n\n","No.", "_______________"));
                strrpttext.Append(string.Format("{0}{1,-100}", "\r\n\n", "Copy forwarded to the Estate Officer, Rent Cell, Madras, for information"));
                strrpttext.Append(string.Format("{0}{1,-15}", "\r\n\n\n\n\n\t\t\t\t\t\t\t\t\t\t", "(Signature)"));
                strrpttext.Append(string.Format("{0}{1,-20}", "\r\n\t\t\t\t\t\t\t\t", "(Designation) Asst. Pay and Accounts Officer."));
            }
            catch (Exception ex)
            {
                // Any failure in the try block is rethrown with only its message. m_rptText then
                // keeps its earlier value, while the builder keeps the partial text.
                throw new ApplicationException(ex.Message);
            }
            // Publishes the whole builder, including any text left from earlier calls on this
            // instance.
            m_rptText = strrpttext.ToString();
        }
        /// <summary>
        /// Lays out three tables side by side in fixed-width columns: earnings, deductions and
        /// loans. Each row is a label in column 0 and an amount in column 1, and row i of every
        /// table shares one output line. The branch ladder finds the longest table and walks the
        /// rows in up to three stretches, printing blank cells once a shorter table runs out, then
        /// sums the amount columns for the totals line.
        /// </summary>
        public void GetDetails(string m_idno, string m_idsuffix)
        {
            // One loop index shared by every loop below; each loop sets it before using it.
            int maxMcno,mcno2,mcno3,i;
            // Running sums of the amount columns; decimal keeps base-10 amounts such as 0.10 exact
            // while adding.
            decimal earnTotal = 0;
            decimal dedTotal = 0;
            decimal loanTotal = 0;
            try
            {
                // Fresh data-access object; it replaces whatever GetOffice stored in the same
                // field.
                _objReports = new PayLeaveSalarySlipDB();
                // Highest MCNO on record for this employee; the two columns beside it show the two
                // numbers just below it.
                maxMcno = _objReports.GetMaxMcNo(m_idno, m_idsuffix);
                // No lower bound is applied. A maximum of 12 gives 11 and 10, a maximum of 1 gives
                // 0 and -1, and these values go to the query unchanged.
                mcno2 = maxMcno - 1;
                mcno3 = maxMcno - 2;
                
                DataSet ds = new DataSet(); 
                // The data set must hold at least three tables, in the order earnings, deductions,
                // loans. With fewer, Tables[2] throws, and the caller gets that as an
                // ApplicationException.
                ds= _objReports.GetDetails(m_idno, m_idsuffix, maxMcno, mcno2, mcno3);

                DataTable earn = new DataTable();
                DataTable ded = new DataTable();
                DataTable loan = new DataTable();
                // Rows are read by position: column 0 prints as the label and column 1 as the
                // amount, and the totals loops below need column 1 to convert to decimal.
                earn = ds.Tables[0];
                ded = ds.Tables[1];
                loan = ds.Tables[2];

                // Heading right-aligned in 65 characters, after two blank lines.
                strrpttext.Append(string.Format("{0}{1,65}", "\r\n\n\n", "DETAILS OF CALCULATION"));
                // A rule of 105 dashes, one more than the 104 characters of a data row
                // (2+10+2+10+2+25+2+10+2+25+2+10+2).
                strrpttext.Append("\r\n" + "\t" + "-".PadLeft(105, '-'));
                // Column heading row. "Particulars" is 11 characters and overruns its 10-character
                // field by one. The second and third bars here have width 1, not the width 2 used
                // in data rows, so they print without a leading space.
                strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,1}{4,-10}{5,1}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                      "|", "Particulars",
                                         "|", "Rs",
                                          "|", "Particulars",
                                           "|", "Rs",
                                            "|", "Particulars",
                                             "|", "Rs",
                                              "|"));
                // Second heading row: each pair of cells shows "MCNO" and one number, maxMcno in
                // the first pair and mcno2 and mcno3 in the next two. The ints format in
                // 10-character fields with the current culture.
                strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                       "|", "MCNO",
                                          "|", maxMcno,
                                           "|", "MCNO",
                                            "|", mcno2,
                                             "|", "MCNO",
                                              "|", mcno3,
                                               "|"));
                strrpttext.Append("\r\n" + "\t" + "-".PadLeft(105, '-'));

                if(earn.Rows.Count>ded.Rows.Count && earn.Rows.Count>loan.Rows.Count)
                {
                if (ded.Rows.Count > loan.Rows.Count)
                {
                    // Deductions second longest: loans run out first, at index loan.Rows.Count.
                    for (i = 0; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                    }
                    // Indices from the end of loans to the end of deductions. The loan cells are
                    // empty strings padded to their widths, so the bars stay in place.
                    for (i = loan.Rows.Count; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));


                    }
                    // Earnings-only tail; it runs at least once, because earnings is strictly
                    // longer than deductions in this branch.
                    for (i = ded.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", "",
                                  "|", "",
                                   "|"));

                    }         
                }
                else if (ded.Rows.Count < loan.Rows.Count)
                {
                    // Loans second longest: deductions run out first, so the middle stretch pairs
                    // earnings with loans.
                    for (i = 0; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                    }
                    // Middle stretch from the end of deductions to the end of loans, with the
                    // deduction cells blank.
                    for (i = ded.Rows.Count; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    // Earnings-only tail, starting at the end of loans.
                    for (i = loan.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", "",
                                  "|", "",
                                   "|"));
                    }

                }
                else if (ded.Rows.Count == loan.Rows.Count)
                {
                    // Deductions and loans have equal length, so two stretches are enough: full
                    // rows, then earnings alone.
                    for (i = 0; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    for (i = loan.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", "",
                                  "|", "",
                                   "|"));
                    }
                }
                
                }
                else if (ded.Rows.Count > earn.Rows.Count && ded.Rows.Count > loan.Rows.Count)
                {
                // Second case: deductions strictly the longest, here with earnings longer than
                // loans. The loan cells go blank first, then the earnings cells once i reaches
                // earn.Rows.Count.
                if (earn.Rows.Count > loan.Rows.Count)
                {
                    for (i = 0; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                    }
                    for (i = loan.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));


                    }
                    // Deductions-only tail, with the earnings and loan cells blank.
                    for (i = earn.Rows.Count; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));

                    }         
                }
                else if (earn.Rows.Count < loan.Rows.Count)
                {
                    // Loans longer than earnings: the middle stretch prints deductions and loans
                    // with blank earnings cells.
                    for (i = 0; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                    }
                    for (i = earn.Rows.Count; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    // Deductions-only tail, starting at the end of loans.
                    for (i = loan.Rows.Count; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));
                    }

                }
                else if (earn.Rows.Count == loan.Rows.Count)
                {
                    // Earnings and loans have equal length, so after the full rows only deductions
                    // remain.
                    for (i = 0; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    for (i = earn.Rows.Count; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|",  ded.Rows[i][0].ToString(),
                                "|",ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));
                    }
                }
                
                }
                else if (loan.Rows.Count > earn.Rows.Count && loan.Rows.Count > ded.Rows.Count)
                {
                    // Third case: loans strictly the longest, here with earnings longer than
                    // deductions, so the middle stretch pairs earnings with loans.
                    if (earn.Rows.Count > ded.Rows.Count)
                    {
                        for (i = 0; i < ded.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                 "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                        }
                        for (i = ded.Rows.Count; i < earn.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                        }
                        // Loans-only tail, with the other four cells blank.
                        for (i = earn.Rows.Count; i < loan.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                "|", "",
                              "|", "",
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                        }

                    }
                    else if (ded.Rows.Count > earn.Rows.Count)
                    {
                        // Deductions longer than earnings: the middle stretch pairs deductions
                        // with loans.
                        for (i = 0; i < earn.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                 "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));


                        }
                        // Middle stretch with blank earnings cells and filled deduction and loan
                        // cells.
                        for (i = earn.Rows.Count; i < ded.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                "|", "",
                              "|", "",
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));

                        }
                        // Loans-only tail, starting at the end of deductions.
                        for (i = ded.Rows.Count; i < loan.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                "|", "",
                              "|","",
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                        }

                    }
                    else if (ded.Rows.Count == earn.Rows.Count)
                    {
                        // Earnings and deductions have equal length: full rows, then loans alone.
                        for (i = 0; i < earn.Rows.Count; i++)
                        {
                            
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));

                        }
                        for (i = earn.Rows.Count; i < loan.Rows.Count; i++)
                        {
                            strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                        }
                    }
                    
                }
                else if (earn.Rows.Count == ded.Rows.Count && ded.Rows.Count == loan.Rows.Count)
                {
                    // All three lengths equal, including all three empty; then no rows print and
                    // every total is zero.
                    for (i = 0; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                }
                else if (ded.Rows.Count == loan.Rows.Count && ded.Rows.Count>earn.Rows.Count)
                {
                    // Deductions and loans tie for longest: full rows up to the end of earnings,
                    // then both with blank earnings cells.
                    for (i = 0; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    for (i = earn.Rows.Count; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", "",
                              "|", "",
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                }
                else if (earn.Rows.Count == loan.Rows.Count && earn.Rows.Count>ded.Rows.Count)
                {
                    // Earnings and loans tie above deductions: the middle stretch blanks only the
                    // deduction cells.
                    for (i = 0; i < ded.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    for (i = ded.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", "",
                                "|", "",
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                }
                else if (earn.Rows.Count == ded.Rows.Count && earn.Rows.Count>loan.Rows.Count)
                {
                    // Earnings and deductions tie above loans: the middle stretch blanks only the
                    // loan cells. With the three strict cases, these four branches cover every
                    // ordering of the three lengths, so each row of each table prints exactly
                    // once.
                    for (i = 0; i < loan.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", loan.Rows[i][0].ToString(),
                                  "|", loan.Rows[i][1].ToString(),
                                   "|"));
                    }
                    for (i = loan.Rows.Count; i < earn.Rows.Count; i++)
                    {
                        strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                            "|", earn.Rows[i][0].ToString(),
                              "|", earn.Rows[i][1].ToString(),
                               "|", ded.Rows[i][0].ToString(),
                                "|", ded.Rows[i][1].ToString(),
                                 "|", "",
                                  "|", "",
                                   "|"));
                    }
                }

                // Totals are summed over all rows, apart from the layout above. Each amount goes
                // through ToString and Convert.ToDecimal, which parses with the current culture,
                // so a DBNull amount becomes an empty string and throws FormatException, as does
                // any non-numeric text.
                for (i = 0; i < earn.Rows.Count; i++)
                {
                    earnTotal = earnTotal + Convert.ToDecimal(earn.Rows[i][1].ToString());
                }
                for (i = 0; i < ded.Rows.Count; i++)
                {
                    dedTotal = dedTotal + Convert.ToDecimal(ded.Rows[i][1].ToString());
                }
                for (i = 0; i < loan.Rows.Count; i++)
                {
                    loanTotal = loanTotal + Convert.ToDecimal(loan.Rows[i][1].ToString());
                }

                // The rule above the totals is written in two appends, giving the same CRLF, tab
                // and 105 dashes as the earlier rules.
                strrpttext.Append(string.Format("{0}\t", "\r\n"));
                strrpttext.Append("-".PadLeft(105, '-'));
                // Each total is printed under its own column, with the default decimal format.
                strrpttext.Append(string.Format("{0}\t{1,2}{2,-10}{3,2}{4,-10}{5,2}{6,-25}{7,2}{8,-10}{9,2}{10,-25}{11,2}{12,-10}{13,2}", "\r\n",
                                         "|", "Total",
                                            "|", earnTotal,
                                             "|", "Total",
                                              "|", dedTotal,
                                               "|", "Total",
                                                "|", loanTotal,
                                                 "|"));
                // Ends the totals line and adds a line holding only a tab, so a blank line
                // separates the totals from the closing rule.
                strrpttext.Append("\r\n" + "\t");
                strrpttext.Append("\r\n" + "\t" + "-".PadLeft(105, '-'));
            }
            catch (Exception ex)
            {
                // Any failure above, such as a short data set or an amount that does not parse, is
                // rethrown with only its message; text appended before the failure stays in the
                // builder.
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
