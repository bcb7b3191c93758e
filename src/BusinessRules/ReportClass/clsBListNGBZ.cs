/*
 * Builds fixed-width, paginated plain-text payment lists in one StringBuilder and hands the
 * finished text out through ReportText. Each public Generate method stores the period and
 * sub-account for the page headings and asks the data-access object to allocate voucher numbers.
 * It then loads the rows and walks them in order. Each voucher is printed and its amounts are
 * added to running sums at several levels; when a key column differs from the previous row's, the
 * matching subtotal is printed and its sums are zeroed. The page-eject helpers start a new page
 * with a column heading once the line counter passes 60. All counters, sums and the builder are
 * fields and none is cleared, so a later call on the same instance continues from whatever an
 * earlier call left.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace bravoDor.BusinessRules.ReportClass
{

	public class clsBListNGBZ
	{
		#region Private variables	
		//Variables for Heading 
		string m_title;
		string m_subtitle;
		string m_reporthead;
		string m_rptText;
		string m_rptcolhead;

		/// <summary>
		/// Vouchers counted under the current drawing officer in the layout built by
		/// GenerateReport27D1; printdototal prints it and then resets it to 0.
		/// </summary>
		double docnt = 0;
		/// <summary>
		/// Starts above the 60-line limit so the first page-eject check prints a heading at once.
		/// Setting it back to 61 elsewhere forces the next check to start a new page.
		/// </summary>
		double lineCount = 61;

		char spaceChar = ' ';
		/// <summary>
		/// Token number of the row being printed. It is parsed with Convert.ToInt64 for every
		/// per-token deduction lookup, so it must be all digits.
		/// </summary>
		string temptokenno = "";
		string cqno = "";


		/// <summary>
		/// Width of the dash rules in the main layouts. The layout built by GenerateReport27D1 uses
		/// literal 80-character rules instead.
		/// </summary>
		int lineLength = 144;
		/// <summary>
		/// Receives the entire report text. It is only appended to, never cleared, and is copied
		/// into m_rptText at the end of a Generate call.
		/// </summary>
		StringBuilder strrpttext = new StringBuilder();

		DataTable dtBlist = new DataTable();
		DataTable dtabst = new DataTable();
		DataTable dtabst2 = new DataTable();

		double gpay;

		/// <summary>
		/// Grouping key of the previous row. It is null until the first row is processed, and the
		/// loops use that null as their first-row test. It holds the first 4 characters of dpcode
		/// in the plain and "27D" layouts, the whole dpcode in the PWD layout, and the first 11
		/// characters of p2dpcode in GenerateReport27D1. printabst27D2 overwrites it with p2dpcode
		/// values.
		/// </summary>
		string tempmhcode;
		string tempstocode;
		string tempdocode;
		string tempdocode1;
		string tempsubcode1;
		string fromdate1;
		string todate1;
		/// <summary>
		/// Page number printed in each heading and post-incremented there. While it is still 1, the
		/// page-eject helpers skip the closing rule and page break, so only the first heading has
		/// none before it.
		/// </summary>
		double pageNo=1;
		string msano;

		/// <summary>
		/// Gross-pay sums per grouping level: major head, the 11-character and 4-character head
		/// keys of GenerateReport27D1, sub-treasury, grand total, drawing officer.
		/// </summary>
		double mhgpay, mh11gpay, stogpay, grgpay, dogpay, mh4gpay;
		/// <summary>
		/// Deduction amounts as strings returned by the data-access lookups. An empty string is
		/// read as 0.
		/// </summary>
		string mcr, mfa, mor, mit, mfbf, mmisc;
		double mhfa, mhcr, mhor, mhfbf, mhmisc, mhit;
		double grfa, grcr, gror, grfbf, grmisc, grit;
		double stofa, stocr, stoor, stofbf, stomisc, stoit;

		string mgpf, mcps, mitcess;
		double mhgpf, mhcps, mhitcess;
		double grgpf, grcps, gritcess;
		double stogpf, stocps, stoitcess;
		/// <summary>
		/// Sums for the DDO subtotal of the PWD layout. printddototal prints them and resets them.
		/// </summary>
		double ddostofa, ddostocr, ddostoor, ddostofbf, ddostogpf, ddostocps, ddostoitcess, ddostomisc, ddostoit, ddostogpay;
		double totaldeduction;
		/// <summary>
		/// Running voucher count for the whole report. The grand-total printers show it through
		/// slno++, which prints the current value before adding 1.
		/// </summary>
		double slno;
		string line;
		/// <summary>
		/// Vouchers since the last major-head total. printmhtotal and printmhtotalworks print it
		/// and reset it.
		/// </summary>
		double cnt;
		string stoname, tknno, dt, vno;

		//Data Access Class
		DataAccess.ReportClass.clsAlistDB objBlistNGDB = new DataAccess.ReportClass.clsAlistDB();
		
		#endregion
		
		public clsBListNGBZ()
		{
		}
		
		#region "Public Propery"
		/// <summary>
		/// Printed at the left of the first line of every page heading.
		/// </summary>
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
		/// Holds the generated text once a Generate method has finished. The setter can replace it
		/// directly.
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

		#endregion


		#region Public Method

		/// <summary>
		/// Loads the receipt rows for the treasury code, month and year. It writes a 90-dash rule,
		/// a column header, another rule, then one line per row. Only the Date, Payments and
		/// Receipts columns come from the row; the other five columns print the local variables,
		/// which stay 0. Each amount goes through "{0:####.00}", which turns 1234.5 into "1234.50"
		/// and 0 into ".00", because # suppresses a leading zero. Any failure is rethrown as an
		/// ApplicationException that carries only the original message.
		/// </summary>
		public void GeneratePayRecpt(string stocode, int mon, int yr)
		{
			double ecs = 0, ctr = 0, ecsamt = 0, ctramt = 0, totamt = 0;
			try
			{

				dtBlist = objBlistNGDB.GetPayRecpt(stocode, mon, yr);

				
				strrpttext.Append("\r\n" + '-'.ToString().PadLeft(90, '-'));
				strrpttext.Append(string.Format("\r\n{0,-10}{1,3}{2,8}{3,3}{4,8}{5,3}{6,8}{7,3}{8,8}{9,3}{10,8}{11,3}{12,8}{13,3}{14,8}", "Date", "",
				  "Payments", "", "Receipts", "", "RBD CR", "", "RBD DB", "", "ECS", "", "Pay/TR Chq", "", "Contra"));
				
				strrpttext.Append("\r\n" + '-'.ToString().PadLeft(90, '-'));

				foreach (DataRow drow in dtBlist.Rows)
				{
					strrpttext.Append(string.Format("\r\n{0,-10}{1,3}{2,8}{3,3}{4,8}{5,3}{6,8}{7,3}{8,8}{9,3}{10,8}{11,3}{12,8}{13,3}{14,8}", drow["dt"].ToString(), "",
					  string.Format(string.Format("{0:####.00}", Convert.ToDouble(drow["payments"].ToString())), new object()), "",
					  string.Format(string.Format("{0:####.00}", Convert.ToDouble(drow["receipts"].ToString())), new object()), "",
					  string.Format(string.Format("{0:####.00}", ctr), new object()), "",
					  string.Format(string.Format("{0:####.00}", ecs), new object()), "",
					  string.Format(string.Format("{0:####.00}", ctramt), new object()), "",
					  string.Format(string.Format("{0:####.00}", ecsamt), new object()), "",
					  string.Format(string.Format("{0:####.00}", totamt), new object())));
				}
				m_rptText = strrpttext.ToString();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

			
		}

		/// <summary>
		/// The dates and sub-account number are kept in fields because the page-heading methods
		/// read them rather than taking them as arguments. Voucher numbers are allocated before the
		/// rows are fetched, so the fetched rows carry them.
		/// </summary>
		public void GenerateBListNGPWDReport(string sacno, string fromdate, string todate, string TOCode)
		{

			fromdate1 = fromdate;
			todate1 = todate;
			msano = sacno;
			
			try
			{
				objBlistNGDB.AllocateVnoBListNGPWD(sacno, fromdate, todate, TOCode);

				dtBlist = objBlistNGDB.GetBListDataforNonGazOffPWD(sacno, fromdate, todate, TOCode);

				// For sub-account "27D" this method builds nothing and leaves m_rptText unchanged.
				if (sacno != "27D")
				{
					GenerateReportPWD(TOCode);

					// tempmhcode is non-null once a row has been processed. The last groups are
					// then closed: DDO total, sub-treasury total when PAODTOFlag holds, major-head
					// total, and finally the grand total. A page-eject check runs before each
					// block.
					if (tempmhcode != null)
					{
						printddototal();
						pageejectWorks(tempmhcode, TOCode);
						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							printddototal();
							printstototalworks();
						}
						pageejectWorks(tempmhcode, TOCode);
						printmhtotalworks();
						pageejectWorks(tempmhcode, TOCode);
						printgrtotalworks();
					}
					// The closing rule and page break are appended whether or not any rows were
					// printed.
					line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
					strrpttext.Append(line);
					strrpttext.Append(clsReportUtil.PageBreak());
					m_rptText = strrpttext.ToString();
				}

				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		
		/// <summary>
		/// Same flow as the PWD variant, but with the six-deduction layout. For sub-account "27D"
		/// it switches to the gross-only layout. In that branch m_rptText is set only when at least
		/// one row was processed.
		/// </summary>
		public void GenerateBListNGReport(string sacno, string fromdate, string todate, string TOCode)
		{
			fromdate1 = fromdate;
			todate1 = todate;
			msano = sacno;
			
			try
			{
				objBlistNGDB.AllocateVnoBListNG(sacno, fromdate, todate, TOCode);

				dtBlist = objBlistNGDB.GetBListDataforNonGazOff(sacno, fromdate, todate, TOCode);

				if (sacno != "27D")
				{
					GenerateReport(TOCode);
					
					if (tempmhcode != null)
					{
						pageeject(tempmhcode, TOCode);
						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							printstototal();
						}
						pageeject(tempmhcode, TOCode);
						printmhtotal();
						pageeject(tempmhcode, TOCode);
						printgrtotal();
						
					}
					line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
					strrpttext.Append(line);
					strrpttext.Append(clsReportUtil.PageBreak());
					m_rptText = strrpttext.ToString();
				}
				else
				{
					GenerateReport27D(TOCode);
					
					if (tempmhcode != null)
					{
						pageeject27D(tempmhcode, TOCode);
						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							printstototal27D();
						}
						pageeject27D(tempmhcode, TOCode);
						printmhtotal27D();
						pageeject27D(tempmhcode, TOCode);
						printgrtotal27D();
					
						m_rptText = strrpttext.ToString();
					}
				}
				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}


		#endregion

		#region Private Method

		/// <summary>
		/// For each row: check for a new page, close any sub-treasury or major-head group whose key
		/// changed, fetch the six deduction amounts by token number, then print the voucher over
		/// two lines and add its amounts to the sub-treasury, major-head and grand sums. The
		/// previous row's keys are stored at the end of each pass and are what the next row is
		/// compared against. Every row costs six data-access calls.
		/// </summary>
		private void GenerateReport(string TOCode)
		{
		    try
			{
				
				foreach (DataRow drow in dtBlist.Rows)
				{
					temptokenno = drow["TokenNo"].ToString();
					// Uses the first four characters of dpcode as the major head, so dpcode must
					// be at least 4 characters long.
					pageeject(drow["dpcode"].ToString().Substring(0, 4), TOCode);


					if (tempmhcode != null)
					{
						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());
							// The sub-treasury group also closes when the major head changes. Its
							// total is therefore printed before the major-head total below, never
							// after it.
							if (drow["STOCode"].ToString() != tempstocode || drow["dpcode"].ToString().Substring(0, 4) != tempmhcode)
							{
								printstototal();
								pageeject(tempmhcode, TOCode);
							}
						}
						if (drow["dpcode"].ToString().Substring(0, 4) != tempmhcode)
						{
							printmhtotal();
							// Forcing the counter above 60 makes the next check start a fresh page
							// whose heading names the new major head.
							lineCount = 61;
							pageeject(drow["dpcode"].ToString().Substring(0, 4), TOCode);
						}
					}

					mcr = objBlistNGDB.GetCRAmount(Convert.ToInt64(temptokenno));
					mfa = objBlistNGDB.GetFAAmount(Convert.ToInt64(temptokenno));
					mor = objBlistNGDB.GetORAmount(Convert.ToInt64(temptokenno));
					mfbf = objBlistNGDB.GetFBFAmountforBListNG(Convert.ToInt64(temptokenno));
					mmisc = objBlistNGDB.GetMiscAmountforBListNG(Convert.ToInt64(temptokenno));
					mit = objBlistNGDB.GetITAmountforBListNG(Convert.ToInt64(temptokenno));

					double crval = (mcr == "" ? 0 : Convert.ToDouble(mcr));
					double orval = (mor == "" ? 0 : Convert.ToDouble(mor));
					double faval = (mfa == "" ? 0 : Convert.ToDouble(mfa));
					double fbfval = (mfbf == "" ? 0 : Convert.ToDouble(mfbf));
					double miscval = (mmisc == "" ? 0 : Convert.ToDouble(mmisc));
					double itval = (mit == "" ? 0 : Convert.ToDouble(mit));

					// Worked example: gross 10000 with FA 500, FBF 100, CR 0, OR 200, IT 1000 and
					// MISC 0 gives a total deduction of 1800 and a net of 8200.
					totaldeduction = crval + orval + faval + fbfval + miscval + itval;
					double gpayval = Convert.ToDouble(drow["gpay"].ToString());
					double netpayval = gpayval - totaldeduction;
					
					// Checked just before writing, so a heading that is due lands above the
					// voucher line rather than below it.
					pageeject(drow["dpcode"].ToString().Substring(0, 4), TOCode);

					// TokenNo must be at least 15 characters long. Characters 8–14 are printed as
					// the token number, and characters 4–7 are passed with docode to look up the
					// drawing-officer description.
					strrpttext.Append(string.Format("\r\n{0,-10}{1,9}{2,2} {3,-25}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,10}{12,11}{13,3}",
						drow["date1"].ToString(),
						drow["TokenNo"].ToString().Substring(8, 7), "",
						drow["docode"].ToString()+"-"+clsReportUtil.GetDODescription(drow["docode"].ToString(), drow["TokenNo"].ToString().Substring(4, 4)),
						string.Format("{0:0}", gpayval),
						string.Format("{0:0}", faval),
						string.Format("{0:0}", fbfval),
						string.Format("{0:0}", crval),
						string.Format("{0:0}", orval),
						string.Format("{0:0}", itval),
						string.Format("{0:0}", miscval),
						string.Format("{0:0}", totaldeduction),
						string.Format("{0:0}", netpayval),
						stoname));
					lineCount++;
					// This second check sits between the voucher's two lines, so a page break can
					// fall between the main line and its voucher-number line.
					pageeject(drow["dpcode"].ToString().Substring(0, 4), TOCode);

					strrpttext.Append(string.Format("\r\n{0,-10}{1,9}", "", drow["voucherno"].ToString()));

					lineCount++;

					slno = slno + 1; cnt++;

					stogpay = stogpay + gpayval;
					mhgpay = mhgpay + gpayval;
					grgpay = grgpay + gpayval;
					stofa = stofa + faval;
					mhfa = mhfa + faval;
					grfa = grfa + faval;
					stocr = stocr + crval;
					mhcr = mhcr + crval;
					grcr = grcr + crval;
					stoor = stoor + orval;
					mhor = mhor + orval;
					gror = gror + orval;
					stofbf = stofbf + fbfval;
					mhfbf = mhfbf + fbfval;
					grfbf = grfbf + fbfval;
					stomisc = stomisc + miscval;
					stoit = stoit + itval;
					mhmisc = mhmisc + miscval;
					grmisc = grmisc + miscval;
					mhit = mhit + itval;
					grit = grit + itval;
					// DataRow lookup by name ignores case when no two columns differ only by case,
					// so "stocode" here reaches the same column as "STOCode" above.
					tempstocode = drow["stocode"].ToString();
					tempmhcode = drow["dpcode"].ToString().Substring(0, 4);

				}
				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		/// <summary>
		/// Works variant of GenerateReport. The key is the whole dpcode, and a change of docode
		/// first closes a DDO group. Three more deductions are fetched: GPF, CPS and ITCESS. A
		/// second printed line carries the voucher number, the work code and those three amounts.
		/// The per-row sums feed the DDO, sub-treasury, major-head and grand levels.
		/// </summary>
		private void GenerateReportPWD(string TOCode)
		{
			 try
			{
				
				foreach (DataRow drow in dtBlist.Rows)
				{
					temptokenno = drow["TokenNo"].ToString();
					pageejectWorks(drow["dpcode"].ToString(), TOCode);

					if (tempmhcode != null)
					{
						// The DDO total comes first because a drawing-officer change is checked
						// before the sub-treasury and major-head changes.
						if (drow["docode"].ToString() != tempdocode)
						{
							printddototal();
							pageejectWorks(drow["dpcode"].ToString(), TOCode);
						}

						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());
							if (drow["STOCode"].ToString() != tempstocode || drow["dpcode"].ToString() != tempmhcode)
							{
								printstototalworks();
								pageejectWorks(tempmhcode, TOCode);
							}
						}
						if (drow["dpcode"].ToString() != tempmhcode)
						{
							printmhtotalworks();
							lineCount = 61;
							pageejectWorks(drow["dpcode"].ToString(), TOCode);
						}
					}


					mcr = objBlistNGDB.GetCRAmount(Convert.ToInt64(temptokenno));
					mfa = objBlistNGDB.GetFAAmount(Convert.ToInt64(temptokenno));
					mor = objBlistNGDB.GetORAmount(Convert.ToInt64(temptokenno));
					mfbf = objBlistNGDB.GetFBFAmountforBListNG(Convert.ToInt64(temptokenno));
					mmisc = objBlistNGDB.GetMiscAmountforBListNG(Convert.ToInt64(temptokenno));
					mit = objBlistNGDB.GetITAmountforBListNG(Convert.ToInt64(temptokenno));

					mgpf = objBlistNGDB.GetGPFAmountforBListNGPWD(Convert.ToInt64(temptokenno));
					mitcess = objBlistNGDB.GetITCESSAmountforBListNGPWD(Convert.ToInt64(temptokenno));
					mcps = objBlistNGDB.GetCPSAmountforBListNGPWD(Convert.ToInt64(temptokenno));

					double crval = (mcr == "" ? 0 : Convert.ToDouble(mcr));
					double orval = (mor == "" ? 0 : Convert.ToDouble(mor));
					double faval = (mfa == "" ? 0 : Convert.ToDouble(mfa));
					double fbfval = (mfbf == "" ? 0 : Convert.ToDouble(mfbf));
					double miscval = (mmisc == "" ? 0 : Convert.ToDouble(mmisc));
					double itval = (mit == "" ? 0 : Convert.ToDouble(mit));

					double gpfval = (mgpf == "" ? 0 : Convert.ToDouble(mgpf));
					double itcessval = (mitcess == "" ? 0 : Convert.ToDouble(mitcess));
					double cpsval = (mcps == "" ? 0 : Convert.ToDouble(mcps));

					// All nine deductions enter the printed total and the net. For example, gross
					// 10000 with CR 300, GPF 1000, CPS 500, ITCESS 20 and the rest 0 gives a
					// deduction of 1820 and a net of 8180.
					totaldeduction = crval + orval + faval + fbfval + miscval + itval + cpsval + itcessval + gpfval;
					double gpayval = Convert.ToDouble(drow["gpay"].ToString());
					double netpayval = gpayval - totaldeduction;
					
					pageejectWorks(drow["dpcode"].ToString(), TOCode);
					strrpttext.Append(string.Format("\r\n{0,-10}{1,9}{2,2} {3,25}{4,11}{5,11}{6,11}{7,11}{8,11}{9,11}{10,11}{11,10}{12,11}{13,3}",
						drow["date1"].ToString(),
						drow["TokenNo"].ToString().Substring(8, 7), "",
						drow["docode"].ToString()+"-"+clsReportUtil.GetDODescription(drow["docode"].ToString(), drow["TokenNo"].ToString().Substring(4, 4)),
						string.Format("{0:0}", gpayval),
						string.Format("{0:0}", faval),
						string.Format("{0:0}", fbfval),
						string.Format("{0:0}", crval),
						string.Format("{0:0}", orval),
						string.Format("{0:0}", itval),
						string.Format("{0:0}", miscval),
						string.Format("{0:0}", totaldeduction),
						string.Format("{0:0}", netpayval),
						stoname));
					lineCount++;

					// The voucher number sits at the left and the work code follows after padding.
					// GPF, CPS and ITCESS are right-aligned under the FA, FBF and IT columns that
					// the works heading labels GPF, CPS and ITCESS; the two columns between them
					// are printed as literal "0".
					strrpttext.Append(string.Format("\r\n{0,-10}{1,38}{2,22}{3,11}{4,11}{5,11}{6,11}",
						drow["voucherno"].ToString(),
						"-WC:" + drow["WorkCode"].ToString(),
						string.Format("{0:0}", gpfval),
						string.Format("{0:0}", cpsval),
						string.Format("{0:0}", "0"),
						string.Format("{0:0}", "0"),
						string.Format("{0:0}", itcessval)));
					lineCount++;
					pageejectWorks(drow["dpcode"].ToString(), TOCode);

					// Together with the two increments above, each voucher adds 3 to lineCount.
					lineCount++;

					slno = slno + 1; cnt++;

					stogpay = stogpay + gpayval;
					ddostogpay = ddostogpay + gpayval;
					mhgpay = mhgpay + gpayval;
					grgpay = grgpay + gpayval;
					ddostofa = ddostofa + faval;
					stofa = stofa + faval;
					mhfa = mhfa + faval;
					grfa = grfa + faval;
					// The credit amount is added to the DDO, sub-treasury, major-head and grand
					// sums.
					ddostocr = ddostocr + crval;
					stocr = stocr + crval;

					mhcr = mhcr + crval;
					grcr = grcr + crval;
					ddostoor = ddostoor + orval;
					stoor = stoor + orval;
					mhor = mhor + orval;
					gror = gror + orval;
					ddostofbf = ddostofbf + fbfval;
					stofbf = stofbf + fbfval;
					mhfbf = mhfbf + fbfval;
					grfbf = grfbf + fbfval;
					ddostogpf = ddostogpf + gpfval;
					stogpf = stogpf + gpfval;
					mhgpf = mhgpf + gpfval;
					grgpf = grgpf + gpfval;
					ddostocps = ddostocps + cpsval;
					stocps = stocps + cpsval;
					mhcps = mhcps + cpsval;
					grcps = grcps + cpsval;
					ddostoitcess = ddostoitcess + itcessval;
					stoitcess = stoitcess + itcessval;
					mhitcess = mhitcess + itcessval;
					gritcess = gritcess + itcessval;

					stomisc = stomisc + miscval;
					ddostomisc = ddostomisc + miscval;
					stoit = stoit + itval;
					ddostoit = ddostoit + itval;
					mhmisc = mhmisc + miscval;
					grmisc = grmisc + miscval;
					mhit = mhit + itval;
					grit = grit + itval;
					tempstocode = drow["stocode"].ToString();
					tempmhcode = drow["dpcode"].ToString();
					tempdocode = drow["docode"].ToString();
				}
				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
		
		/// <summary>
		/// Once more than 60 lines are counted, resets the counter and, for any page after the
		/// first, closes the page with a rule and a page break before printing a new heading. The
		/// parameter hides the tempmhcode field, so the heading names the code passed in, not the
		/// stored one.
		/// </summary>
		private void pageeject(string tempmhcode, string TOCode)
		{
			if (lineCount > 60)
			{
				lineCount = 0;
				if (pageNo != 1)
				{
					strrpttext.Append("\r\n" + '-'.ToString().PadLeft(lineLength, '-'));
					strrpttext.Append(clsReportUtil.PageBreak());
				}
				ReportColumnHeading(tempmhcode, TOCode);
			}
		}

		/// <summary>
		/// Same page check as pageeject, but prints the works heading, which needs the full dpcode.
		/// </summary>
		private void pageejectWorks(string tempmhcode, string TOCode)
		{
			if (lineCount > 60)
			{
				lineCount = 0;
				if (pageNo != 1)
				{
					strrpttext.Append("\r\n" + '-'.ToString().PadLeft(lineLength, '-'));
					strrpttext.Append(clsReportUtil.PageBreak());
				}
				ReportColumnHeadingWorks(tempmhcode, TOCode);
			}
		}
		
		/// <summary>
		/// Same page check, printing the gross-only heading used for sub-account "27D".
		/// </summary>
		private void pageeject27D(string tempmhcode, string TOCode)
		{
			
			if (lineCount > 60)
			{
				lineCount = 0;
				if (pageNo != 1)
				{
					strrpttext.Append("\r\n" + '-'.ToString().PadLeft(lineLength, '-'));
					strrpttext.Append(clsReportUtil.PageBreak());
				}
				ReportColumnHeading27D(tempmhcode, TOCode);
			}
		}
		
		/// <summary>
		/// Page check for GenerateReport27D1, using an 80-character rule. The 1 added after the
		/// reset is counted before the heading adds its own 11 lines.
		/// </summary>
		private void pageeject27D1(string tempmhcode, string TOCode)
		{
			
			if (lineCount > 60)
			{
				lineCount = 0;
				if (pageNo != 1)
				{
					strrpttext.Append("\r\n" + '-'.ToString().PadLeft(80, '-'));
					lineCount = lineCount + 1;
					strrpttext.Append(clsReportUtil.PageBreak());
				}
				ReportColumnHeading27D1(tempmhcode, TOCode);
			}
		}
		
		/// <summary>
		/// Appends the title line with the post-incremented page number, then builds the rest of
		/// the heading in m_rptcolhead: office name, period, sub-account with the major head and
		/// its description, and three rows of column titles. Adds 10 to lineCount.
		/// </summary>
		private void ReportColumnHeading(string mhcode, string TOCode)
		{
			
			strrpttext.Append("\r\n");
			strrpttext.Append(string.Format("\r\n{0,-68}{1,1}{2,-15}{3,10}{4,5}{5,5}",m_title,"", "List of Payments", "", "\t\tPage No.", pageNo++));
			
			m_rptcolhead = "\r\n"+ clsReportUtil.GetOfficeName(TOCode);

			// The dates are expected to be at least 10 characters long with the day/month parts in
			// the first five. The first two fields are swapped, so "AA/BB/CCCC" prints as
			// "BB/AA/CCCC".
			m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + (todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n");
			// The 4-character head is padded with "00000" to form the code passed to
			// GetBudMINIDescription.
			m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(60, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode.Substring(0, 4) + "00000") + "\n";
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(lineLength, '-');
			m_rptcolhead += string.Format("\r\n{0,3}{1,-9}{2,-14}{3,-24}{4,-36}{5,-43}{6,-9}{7,8}{8,3}",
				  "", "Date", "Token No", "Drawing Officer", "Gross", "Deductions", "Total", "", "STO");
			m_rptcolhead += string.Format("\r\n{0,3}{1,-9}{2,-14}{3,-24}{4,-9}{5,-55}",
			   "", "", "Vr. No", "", "Amount", "-".PadLeft(63, '-'));
			m_rptcolhead += string.Format("\r\n{0,67}{1,-10}{2,-11}{3,-11}{4,-13}{5,-9}{6,-9}{7,6}{8,11}",
			  "", "FA", "FBF", "CR", "OR", "IT", "MISC.", "Deduc.", "Net");
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(m_rptcolhead);

			lineCount = lineCount + 10;
			
		}
		
		/// <summary>
		/// Works heading. Besides the major-head description it prints the full code and the
		/// GetRefP2Description text for its characters 11–13, so mhcode must be at least 14
		/// characters long. It adds a GPF/CPS/ITCESS caption row and 12 to lineCount.
		/// </summary>
		private void ReportColumnHeadingWorks(string mhcode, string TOCode)
		{
			
			strrpttext.Append("\r\n");
			strrpttext.Append(string.Format("\r\n{0,-68}{1,1}{2,-15}{3,10}{4,5}{5,5}",m_title,"", "List of Payments", "", "\t\tPage No.", pageNo++));
			m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);

			m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + (todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n");
			m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(60, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode.Substring(0, 4) + "00000") + "    " + mhcode + " : ".PadRight(4, spaceChar) + clsReportUtil.GetRefP2Description(mhcode.Substring(11, 3)) + "\n";
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(lineLength, '-');
			m_rptcolhead += string.Format("\r\n{0,3}{1,-9}{2,-14}{3,-24}{4,-36}{5,-43}{6,-9}{7,8}{8,3}",
				  "", "Date", "Token No", "Drawing Officer", "Gross", "Deductions", "Total", "", "STO");
			m_rptcolhead += string.Format("\r\n{0,3}{1,-9}{2,-14}{3,-24}{4,-9}{5,-55}",
			   "", "", "Vr. No", "", "Amount", "-".PadLeft(63, '-'));
			m_rptcolhead += string.Format("\r\n{0,67}{1,-10}{2,-11}{3,-11}{4,-13}{5,-9}{6,-9}{7,6}{8,11}",
			  "", "FA", "FBF", "CR", "OR", "IT", "MISC.", "Deduc.", "Net");
			m_rptcolhead += "\r\n";
			m_rptcolhead += string.Format("\r\n{0,67}{1,-10}{2,-11}{3,-11}{4,-13}{5,-9}{6,-9}{7,6}{8,11}",
			  "", "GPF", "CPS","","" ,"ITCESS", "", "", "");
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(m_rptcolhead);

			lineCount = lineCount + 12;
		}


		/// <summary>
		/// Prints the sub-treasury gross, each of the six deductions, their sum and gross minus
		/// that sum, then zeroes those seven sums. Adds 3 lines.
		/// </summary>
		private void printstototal()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"Sub Treasury Total", string.Format("{0:####.00}", stogpay),
				string.Format("{0:####.00}", stofa),
				string.Format("{0:####.00}", stofbf),
				string.Format("{0:####.00}", stocr),
				string.Format("{0:####.00}", stoor),
				string.Format("{0:####.00}", stoit),
				string.Format("{0:####.00}", stomisc),
				string.Format("{0:####.00}", (stofa + stofbf + stocr + stoor + stomisc + stoit)),
				string.Format("{0:####.00}", (stogpay - (stofa + stofbf + stocr + stoor + stomisc + stoit)))));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			stogpay = 0;
			stocr = 0;
			stofa = 0;
			stofbf = 0;
			stoor = 0;
			stomisc = 0;
			stoit = 0;
		}

		/// <summary>
		/// Works version. Its deduction and net columns also subtract GPF, CPS and ITCESS, and a
		/// second line prints those three under their captions. Formatting "" with "####.00" leaves
		/// the empty string unchanged, since format strings do not apply to string arguments. All
		/// ten sub-treasury sums are zeroed.
		/// </summary>
		private void printstototalworks()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"Sub  Treasury   Total", string.Format("{0:####.00}", stogpay),
				string.Format("{0:####.00}", stofa),
				string.Format("{0:####.00}", stofbf),
				string.Format("{0:####.00}", stocr),
				string.Format("{0:####.00}", stoor),
				string.Format("{0:####.00}", stoit),
				string.Format("{0:####.00}", stomisc),
				string.Format("{0:####.00}", (stofa + stofbf + stocr + stoor + stomisc + stoit + stogpf + stocps + stoitcess)),
				string.Format("{0:####.00}", (stogpay - (stofa + stofbf + stocr + stoor + stomisc + stoit + stogpf + stocps + stoitcess)))));

			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"   ", string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", stogpf),
				string.Format("{0:####.00}", stocps), string.Format("{0:####.00}", ""), 
				string.Format("{0:####.00}", ""),string.Format("{0:####.00}", stoitcess),
				string.Format("{0:####.00}", ""), string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", "")));
			strrpttext.Append(line);
			lineCount = lineCount + 4;

			stogpay = 0;
			stocr = 0;
			stofa = 0;
			stofbf = 0;
			stoor = 0;
			stomisc = 0;
			stoit = 0;
			stocps = 0;
			stogpf = 0;
			stoitcess = 0;
		}
		
		/// <summary>
		/// Prints the drawing-officer totals in the same two-line form as the works sub-treasury
		/// total, then zeroes all ten ddosto sums, so a second call straight after prints zeros.
		/// </summary>
		private void printddototal()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"DDO    Total", string.Format("{0:####.00}", ddostogpay),
				string.Format("{0:####.00}", ddostofa),
				string.Format("{0:####.00}", ddostofbf),
				string.Format("{0:####.00}", ddostocr),
				string.Format("{0:####.00}", ddostoor),
				string.Format("{0:####.00}", ddostoit),
				string.Format("{0:####.00}", ddostomisc),
				string.Format("{0:####.00}", (ddostofa + ddostofbf + ddostocr + ddostoor + ddostomisc + ddostoit + ddostocps + ddostogpf + ddostoitcess)),
				string.Format("{0:####.00}", (ddostogpay - (ddostofa + ddostofbf + ddostocr + ddostoor + ddostomisc + ddostoit + ddostocps + ddostogpf + ddostoitcess)))));


			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"   ", string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", ddostogpf),
				string.Format("{0:####.00}", ddostocps),
				string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", ddostoitcess),
				string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", ""),
				string.Format("{0:####.00}", "")));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			ddostogpay = 0;
			ddostocr = 0;
			ddostofa = 0;
			ddostofbf = 0;
			ddostoor = 0;
			ddostomisc = 0;
			ddostoit = 0;
			ddostogpf = 0;
			ddostocps = 0;
			ddostoitcess = 0;
		}

		/// <summary>
		/// Also prints the count of vouchers since the previous major-head total and resets it.
		/// Zeroes the seven major-head sums.
		/// </summary>
		private void printmhtotal()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"MH. Total", string.Format("{0:####.00}", mhgpay),
				string.Format("{0:####.00}", mhfa),
				string.Format("{0:####.00}", mhfbf),
				string.Format("{0:####.00}", mhcr),
				string.Format("{0:####.00}", mhor),
				string.Format("{0:####.00}", mhit),
				string.Format("{0:####.00}", mhmisc),
				string.Format("{0:####.00}", (mhfa + mhfbf + mhcr + mhor + mhmisc + mhit)),
				string.Format("{0:####.00}", (mhgpay - (mhfa + mhfbf + mhcr + mhor + mhmisc + mhit)))));
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:","", cnt));

			cnt = 0;
			lineCount = lineCount + 4;

			mhgpay = 0;
			mhcr = 0;
			mhfa = 0;
			mhfbf = 0;
			mhor = 0;
			mhmisc = 0;
			mhit = 0;
		}

		
		/// <summary>
		/// Works form of the major-head total: nine deductions, a GPF/CPS/ITCESS line and the
		/// voucher count. All ten major-head sums and the count are reset.
		/// </summary>
		private void printmhtotalworks()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"MH.      Total", string.Format("{0:####.00}", mhgpay),
				string.Format("{0:####.00}", mhfa),
				string.Format("{0:####.00}", mhfbf),
				string.Format("{0:####.00}", mhcr),
				string.Format("{0:####.00}", mhor),
				string.Format("{0:####.00}", mhit),
				string.Format("{0:####.00}", mhmisc),
				string.Format("{0:####.00}",(mhfa + mhfbf + mhcr + mhor + mhmisc + mhit + mhitcess + mhcps + mhgpf)),
				string.Format("{0:####.00}",(mhgpay-(mhfa + mhfbf + mhcr + mhor + mhmisc + mhit + mhitcess + mhcps + mhgpf)))));
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,11}{8,10}{9,11}",
				"   ", string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", mhgpf), 
				string.Format("{0:####.00}", mhcps), 
				string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", " "),  
				string.Format("{0:####.00}", mhitcess), 
				string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", "  "), 
				string.Format("{0:####.00}", " ")));

			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", cnt));

			cnt = 0;
			lineCount = lineCount + 5;

			mhgpay = 0;
			mhcr = 0;
			mhfa = 0;
			mhfbf = 0;
			mhor = 0;
			mhmisc = 0;
			mhit = 0;


			mhitcess = 0;
			mhgpf = 0;
			mhcps = 0;
		}

		
		/// <summary>
		/// Grand total of the six-deduction layout plus the overall voucher count taken from slno.
		/// </summary>
		private void printgrtotal()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,10}{8,11}{9,11}",
				"Grand Total", string.Format("{0:####.00}", grgpay),
				string.Format("{0:####.00}", grfa),
				string.Format("{0:####.00}", grfbf),
				string.Format("{0:####.00}", grcr),
				string.Format("{0:####.00}", gror),
				string.Format("{0:####.00}", grit),
				string.Format("{0:####.00}", grmisc),
				string.Format("{0:####.00}", (grfa + grfbf + grcr + gror + grmisc + grit)),
				string.Format("{0:####.00}", (grgpay - (grfa + grfbf + grcr + gror + grmisc + grit)))));
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:","",  slno++));
			lineCount = lineCount + 3;

			grgpay = 0;
			grcr = 0;
			grfa = 0;
			grfbf = 0;
			gror = 0;
			grmisc = 0;
			grit = 0;
		}

		/// <summary>
		/// Grand total of the works layout, with GPF, CPS and ITCESS included in the deduction and
		/// net and repeated on their own line. All ten grand sums are zeroed.
		/// </summary>
		private void printgrtotalworks()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,10}{8,11}{9,11}",
				"Grand    Total", string.Format("{0:####.00}", grgpay),
				string.Format("{0:####.00}", grfa),
				string.Format("{0:####.00}", grfbf),
				string.Format("{0:####.00}", grcr),
				string.Format("{0:####.00}", gror),
				string.Format("{0:####.00}", grit),
				string.Format("{0:####.00}", grmisc),
				string.Format("{0:####.00}",(grfa + grfbf + grcr + gror + grmisc + grit + gritcess + grcps + grgpf)),
				string.Format("{0:####.00}",(grgpay-(grfa + grfbf + grcr + gror + grmisc + grit + gritcess + grcps + grgpf)))));

			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}{2,11}{3,11}{4,11}{5,11}{6,11}{7,10}{8,11}{9,11}",
				"   ", string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", grgpf), 
				string.Format("{0:####.00}", grcps), 
				string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", " "),
				string.Format("{0:####.00}", gritcess),
				string.Format("{0:####.00}", " "), 
				string.Format("{0:####.00}", " "), 
				string.Format("{0:####.00}", " ")));
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", slno++));
			lineCount = lineCount + 4;

			grgpay = 0;
			grcr = 0;
			grfa = 0;
			grfbf = 0;
			gror = 0;
			grmisc = 0;
			grit = 0;
			grgpf = 0;
			grcps = 0;
			gritcess = 0;
		}

		


		/// <summary>
		/// Gross-only heading for sub-account "27D". It has the same title, period and sub-account
		/// lines as ReportColumnHeading, a single row of column titles and a short underline. Adds
		/// 10 to lineCount.
		/// </summary>
		private void ReportColumnHeading27D(string mhcode, string TOCode)
		{
			strrpttext.Append("\r\n");
			strrpttext.Append(string.Format("\r\n{0,-68}{1,1}{2,-15}{3,10}{4,5}{5,5}",m_title,"", "List of Payments", "", "\t\tPage No.", pageNo++));
			m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);

			m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + (todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n");
			m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(60, spaceChar) + mhcode.Substring(0, 4) + ":".PadRight(4, spaceChar) + clsReportUtil.GetBudMINIDescription(mhcode.Substring(0, 4) + "00000") + "\n";
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(lineLength, '-');
			m_rptcolhead += string.Format("\r\n{0,3}{1,-13}{2,-15}{3,-24}{4,-29}{5,-10}{6,-6}",
				"", "Date", "Voucher No.", " Token Number", "Drawing Officer", " Amount","STO");
			m_rptcolhead += string.Format("\r\n{0,-45}{1,-9}{2,-55}", "", "","-".PadLeft(54, '-'));
			m_rptcolhead += "\r\n";

			strrpttext.Append(m_rptcolhead);

			lineCount = lineCount + 10;
			
		}
		/// <summary>
		/// Prints and resets only the sub-treasury gross, the one amount the "27D" rows carry.
		/// </summary>
		private void printstototal27D()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-42}{1,11}",
				"Sub Treasury Total", string.Format("{0:####.00}", stogpay)));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			stogpay = 0;
		}

		private void printmhtotal27D()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}",
				"MH. Total", string.Format("{0:####.00}", mhgpay)));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			mhgpay = 0;
		}

		/// <summary>
		/// Total for the 11-character head key of GenerateReport27D1, labelled with that key.
		/// Resets mh11gpay.
		/// </summary>
		private void printmhtotal27D1(string tempmhcode)
		{
			line = "\r\n" + '-'.ToString().PadLeft(80, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-34}{1,11}",
				"MH. Total :"+tempmhcode, string.Format("{0:####.00}", mh11gpay)));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			mh11gpay = 0;
		}

		/// <summary>
		/// Total for the first four characters of the key, taken from mh4gpay. This sum is reset
		/// only here, so it spans every 11-character group sharing those four characters.
		/// </summary>
		private void printmhtotal27D11(string tempmhcode)
		{
			line = "\r\n" + '-'.ToString().PadLeft(80, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-38}{1,11}",
				"MH. Total :"+tempmhcode.Substring(0,4), string.Format("{0:####.00}", mh4gpay)));
			strrpttext.Append(line);
			lineCount = lineCount + 3;

			mh4gpay = 0;
		}

		/// <summary>
		/// Prints the drawing officer's gross and voucher count, then forces a new page. The
		/// heading for that page uses the tempmhcode field as it stands when this is called, which
		/// in GenerateReport27D1 is still the previous row's key.
		/// </summary>
		private void printdototal(string tempdocode, string TOCode)
		{
			line = "\r\n" + '-'.ToString().PadLeft(80, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-38}{1,17}{2,5}{3,5}",
				"DO Total :" + tempdocode, string.Format("{0:####.00}", dogpay),"",docnt));

			strrpttext.Append(line);
			lineCount = 61;
			pageeject27D1(tempmhcode, TOCode);

			dogpay = 0;
			docnt = 0;
		}

		/// <summary>
		/// Grand total of the gross-only layout with the overall voucher count. It zeroes the grand
		/// sums, including several that this layout never adds to.
		/// </summary>
		private void printgrtotal27D()
		{
			line = "\r\n" + '-'.ToString().PadLeft(lineLength, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-47}{1,11}",
				"Grand Total", string.Format("{0:####.00}", grgpay)));
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-25}{1,4}{2,5}", "Total Number of Vouchers:", "", slno++));
			lineCount = lineCount + 3;

			grgpay = 0;
			grcr = 0;
			grfa = 0;
			grfbf = 0;
			gror = 0;
			grmisc = 0;
		}

		/// <summary>
		/// Gross-only listing for sub-account "27D". No deduction lookups are made; each voucher is
		/// one line with date, voucher number, token number, drawing-officer description, gross and
		/// sub-treasury name. Only the sub-treasury, major-head and grand gross sums are kept, with
		/// the same key-change rules as GenerateReport.
		/// </summary>
		private void GenerateReport27D(string TOCode)
		{
			try
			{
				foreach (DataRow drow in dtBlist.Rows)
				{
					temptokenno = drow["TokenNo"].ToString();
					
					double gpayval = Convert.ToDouble(drow["gpay"].ToString());
					pageeject27D(drow["dpcode"].ToString().Substring(0, 4), TOCode);
															
					if (tempmhcode != null)
					{
						if (clsReportUtil.PAODTOFlag(TOCode))
						{
							stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());
							if (drow["STOCode"].ToString() != tempstocode || drow["dpcode"].ToString().Substring(0, 4) != tempmhcode)
							{
								printstototal27D();
								pageeject27D(tempmhcode, TOCode);
							}
						}
						if (drow["dpcode"].ToString().Substring(0, 4) != tempmhcode)
						{
							printmhtotal27D();
							lineCount = 61;
							pageeject27D(drow["dpcode"].ToString().Substring(0, 4), TOCode);
						}
					}
												
					strrpttext.Append(string.Format("\r\n{0,-14}{1,-15}{2,-10} {3,-37}{4,-11}{5,5}",
						drow["date1"].ToString(),
						drow["voucherno"].ToString(),
						drow["tokenno"].ToString().Substring(8, 7),
						clsReportUtil.GetDODescription(drow["docode"].ToString(), drow["tokenno"].ToString().Substring(4, 4)),
						string.Format("{0:####.00}", gpayval), 
						stoname));
					lineCount++;

					slno = slno + 1; 

					stogpay = stogpay + gpayval;
					mhgpay = mhgpay + gpayval;
					grgpay = grgpay + gpayval;
					
					tempstocode = drow["stocode"].ToString();
					tempmhcode = drow["dpcode"].ToString().Substring(0, 4);

				}
				
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

		
		}

		
		/// <summary>
		/// Heading for GenerateReport27D1. It uses an 80-character rule and a shorter title field,
		/// and puts the full key with its GetmBudSubheading text on its own line. Adds 11 to
		/// lineCount.
		/// </summary>
		private void ReportColumnHeading27D1(string mhcode,  string TOCode)
		{
			strrpttext.Append("\r\n");
			strrpttext.Append(string.Format("\r\n{0,-10}{1,1}{2,-15}{3,10}{4,5}{5,5}",m_title,"", "List of Payments", "", "\t\tPage No.", pageNo++));
			m_rptcolhead = "\r\n" + clsReportUtil.GetOfficeName(TOCode);

			m_rptcolhead += "\r\n" + "From:".PadLeft(1, spaceChar) + ((fromdate1.Substring(3, 2) + "/" + fromdate1.Substring(0, 2) + "/" + fromdate1.Substring(6, 4)).PadRight(15, spaceChar)) + "To:" + (todate1.Substring(3, 2) + "/" + todate1.Substring(0, 2) + "/" + todate1.Substring(6, 4) + "\n");
			m_rptcolhead += "\r\nSub. Account No.:" + msano.PadRight(20, spaceChar) + "\r\n" + mhcode + ":".PadRight(4, spaceChar) + clsReportUtil.GetmBudSubheading(mhcode) + "\n";
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += string.Format("\r\n{0,3}{1,-7}{2,12}{3,10}{4,-15}{5,-12}{6,10}",
				"", "Date", "  Token No.","  Voucher No.", "  Cheque No.", "Amount", "STO");
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += "\r\n";

			strrpttext.Append(m_rptcolhead);

			lineCount = lineCount + 11;
			
		}

		/// <summary>
		/// Fetches the abstract rows for one subcode, period, 11-character key and division drawing
		/// officer. It prints one numbered line per row with the officer description, amount and
		/// cheque count, then a total line labelled with the tempmhcode field. The count is
		/// formatted with "####.00", so 7 prints as "7.00". This method does no page check of its
		/// own.
		/// </summary>
		private void printabst27D1(string tempsubcode1, string fromdate, string todate, string p2dpcode11, string docode1)
		{
			int sno = 1;
			int mcnt = 0;
			double mgpay = 0;
			dtabst = objBlistNGDB.GetBchq27DAbst(tempsubcode1, fromdate, todate, p2dpcode11, docode1);
			
			strrpttext.Append("\r\nDivisionwise Abstract of Division" + "     D.O. Code : " + tempdocode1);
			
			m_rptcolhead = "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += string.Format("\r\n{0,-8}{1,-25}{2,15}{3,15}",
				  "Sl.no.", "Drawing Officer", "Amount", "Total Cheque");
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += "\r\n";
			strrpttext.Append(m_rptcolhead);
			lineCount = lineCount + 4;
			
			// mcnt and mgpay sum the rows' cnt and gpay. Either column failing to parse stops the
			// report through the caller's catch.
			foreach (DataRow drow in dtabst.Rows)
			{
				strrpttext.Append(string.Format("\r\n{0,-7}{1,1}{2,-30}{3,8}{4,12}{5,10}",
						 sno.ToString(), " ", drow["desc1"].ToString().Trim()," ",
						 string.Format("{0:####.00}", drow["gpay"]), drow["cnt"].ToString()));
				sno = sno + 1;
				lineCount++;
				mcnt = mcnt + Convert.ToInt32(drow["cnt"].ToString());
				mgpay = mgpay + Convert.ToDouble(drow["gpay"].ToString());
				
			}

			line = "\r\n" + '-'.ToString().PadLeft(80, '-');
			
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-49}{1,14}{2,10}",
				"MH. Total :" + tempmhcode.ToString(), string.Format("{0:####.00}", mgpay), string.Format("{0:####.00}", mcnt)));
			
			strrpttext.Append(line);
			lineCount = lineCount + 3;
			mcnt = 0;
			mgpay = 0;

		}

		/// <summary>
		/// Closing abstract over the whole period, grouped by p2dpcode. The column heading built
		/// first is kept in m_rptcolhead and repeated after each page break inside the loop. Each
		/// group gets a subheading and a total line, and the last group's total is printed after
		/// the loop.
		/// </summary>
		private void printabst27D2(string fromdate, string todate)
		{
			int sno = 1;
			int mcnt = 0;
			double mgpay = 0;
			
			dtabst2 = objBlistNGDB.GetBchq27DAbst2(fromdate, todate);
			
			m_rptcolhead = "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += string.Format("\r\n{0,-8}{1,-25}{2,15}{3,15}",
				  "Sl.no.", "Drawing Officer", "Amount", "Total Cheque");
			m_rptcolhead += "\r\n";
			m_rptcolhead += '-'.ToString().PadLeft(80, '-');
			m_rptcolhead += "\r\n";
			lineCount++;
			strrpttext.Append(m_rptcolhead);
			
			foreach (DataRow drow in dtabst2.Rows)
			{
				if (lineCount > 60)
				{
					lineCount = 0;
						strrpttext.Append("\r\n" + '-'.ToString().PadLeft(80, '-'));
						strrpttext.Append(clsReportUtil.PageBreak());
						strrpttext.Append(m_rptcolhead);
					
				}
				if (drow["p2dpcode"].ToString()!=tempmhcode)
				{
					// On a group change, the previous group's total is printed only when its
					// amount is non-zero. Before the first row, mgpay is still 0, so no empty
					// total comes ahead of the first subheading.
					if (mgpay != 0)
					{
						line = "\r\n" + '-'.ToString().PadLeft(80, '-');
						strrpttext.Append(line);
						strrpttext.Append(string.Format("\r\n{0,-42}{1,14}{2,10}",
							"MH. Total :" + tempmhcode.ToString(), string.Format("{0:####.00}", mgpay), string.Format("{0:####.00}", mcnt)));
						strrpttext.Append(line);
						lineCount = lineCount + 3;
						mcnt = 0;
						mgpay = 0;
					}
					strrpttext.Append("\r\n" + drow["p2dpcode"].ToString() + ":".PadRight(4, spaceChar) + clsReportUtil.GetmBudSubheading(drow["p2dpcode"].ToString()) + "\n");
				}

				strrpttext.Append(string.Format("\r\n{0,-7}{1,1}{2,-35}{3,8}{4,12}{5,10}",
						 sno.ToString(), " ", drow["docode1"].ToString()+":"+drow["dodesc1"].ToString().Trim()," ",
						 string.Format("{0:####.00}", drow["gpay"]), drow["cnt"].ToString()));
				sno = sno + 1;
				lineCount++;
				// Reuses the tempmhcode field as the group key. After this method the field holds
				// the last p2dpcode read.
				tempmhcode = drow["p2dpcode"].ToString();
				mcnt = mcnt + Convert.ToInt32(drow["cnt"].ToString());
				mgpay = mgpay + Convert.ToDouble(drow["gpay"].ToString());
			}

			line = "\r\n" + '-'.ToString().PadLeft(80, '-');
			strrpttext.Append(line);
			strrpttext.Append(string.Format("\r\n{0,-49}{1,14}{2,10}",
				"MH. Total :" + tempmhcode.ToString(), string.Format("{0:####.00}", mgpay), string.Format("{0:####.00}", mcnt)));
			strrpttext.Append(line);
			lineCount = lineCount + 3;
			mcnt = 0;
			mgpay = 0;
		}



		/// <summary>
		/// Lists vouchers for sub-account "27D", grouped by the first 11 characters of p2dpcode
		/// and, within that, by drawing officer. A division and sub-division line opens each group.
		/// When the key changes, the previous group is closed with its drawing-officer total, its
		/// abstract, the 11-character total, and the 4-character total when those four characters
		/// differ; a new page then follows. After the loop the last group is closed the same way,
		/// followed by a page break and the overall abstract. The text is copied to m_rptText only
		/// when no exception occurred.
		/// </summary>
		public void GenerateReport27D1(string fromdate, string todate, string TOCode)
		{
			fromdate1 = fromdate;
			todate1 = todate;
			msano = "27D";
			
			try
			{
				objBlistNGDB.AllocateVnoBListNG27D(fromdate, todate, TOCode);

				dtBlist = objBlistNGDB.GetBListData27DforNonGazOff(fromdate, todate, TOCode);

				foreach (DataRow drow in dtBlist.Rows)
				{
					temptokenno = drow["TokenNo"].ToString();
					
					// On the first row, forces the heading and the division lines. The later
					// branches are skipped for that row because stoname is assigned only inside
					// them, so the first row prints whatever stoname already held.
					if (tempmhcode == null)
					{
						pageeject27D1(drow["p2dpcode"].ToString().Substring(0, 11), TOCode);
						strrpttext.Append("\r\nDivision" + "     D.O. Code : " + drow["docode1"].ToString() + "-" + drow["dodesc1"].ToString());
						strrpttext.Append("\r\nSub Division" + " D.O. Code : " + drow["docode"].ToString() + "-" + drow["dodesc"].ToString());
						lineCount = lineCount + 2;
					}

					if (tempmhcode != null)
					{

						stoname = clsReportUtil.GetSubTreasuryName(drow["STOCode"].ToString());

						// A new 11-character key closes the previous group at every level below
						// the grand total. The stored keys are then updated here, so the
						// drawing-officer check below does not fire again for this same row.
						if (drow["p2dpcode"].ToString().Substring(0, 11) != tempmhcode)
						{
							printdototal(tempdocode, TOCode);
							printabst27D1(tempsubcode1, fromdate, todate, tempmhcode.Substring(0, 11), tempdocode1);
							printmhtotal27D1(tempmhcode);
							if (drow["p2dpcode"].ToString().Substring(0, 4) != tempmhcode.Substring(0, 4))
							{
								printmhtotal27D11(tempmhcode);
							}
							lineCount = 61;
							pageeject27D1(drow["p2dpcode"].ToString().Substring(0, 11), TOCode);
							strrpttext.Append("\r\nDivision" + "     D.O. Code : " + drow["docode1"].ToString() + "-" + drow["dodesc1"].ToString());
							strrpttext.Append("\r\nSub Division" + " D.O. Code : " + drow["docode"].ToString() + "-" + drow["dodesc"].ToString());
							lineCount = lineCount + 2;
							tempdocode = drow["docode"].ToString();
							tempdocode1 = drow["docode1"].ToString();
							tempmhcode = drow["p2dpcode"].ToString().Substring(0, 11);
							tempsubcode1 = drow["subcode1"].ToString();

						}

						// A new drawing officer under the same key prints that officer's total.
						// The abstract is printed only when subcode1 also changes.
						if (drow["docode"].ToString()!=tempdocode)
						{
							printdototal(tempdocode, TOCode);
							if (drow["subcode1"].ToString() != tempsubcode1)
							{
								printabst27D1(tempsubcode1, fromdate, todate, tempmhcode.Substring(0, 11), tempdocode1);
							}
							pageeject27D1(drow["p2dpcode"].ToString().Substring(0, 11), TOCode);
							strrpttext.Append("\r\nDivision" + "     D.O. Code : " + drow["docode1"].ToString() + "-" + drow["dodesc1"].ToString());
							strrpttext.Append("\r\nSub Division" + " D.O. Code : " + drow["docode"].ToString() + "-" + drow["dodesc"].ToString());
							lineCount = lineCount + 2;
						}
					}

					// The amount comes from the "amt" column, not "gpay" as in the other layouts.
					gpay = Convert.ToDouble(drow["amt"].ToString());
							
					tknno = drow["TokenNo"].ToString().Substring(8, 7);
					dt=drow["date1"].ToString();
					vno=drow["VoucherNo"].ToString();
					cqno = drow["Cvno"].ToString();
					
					// p2dpcode must be at least 11 characters and TokenNo at least 15. Characters
					// 8–14 of TokenNo are printed with the date, voucher number, cheque number
					// (Cvno), amount and sub-treasury name.
					strrpttext.Append(string.Format("\r\n{0,3}{1,-9}{2,10}{3,1}{4,10}{5,10}{6,12}{7,10}",
						" ",
						dt,
						tknno," ",
						vno,
						cqno,
						string.Format("{0:####.00}", gpay),
						stoname));
						
					
					lineCount++;
					
					pageeject27D1(drow["p2dpcode"].ToString().Substring(0, 11), TOCode);

					slno = slno + 1;
					// One amount feeds four sums: the drawing-officer total, the 11-character and
					// 4-character head totals, and the grand total.
					dogpay = dogpay + gpay;
					mh11gpay = mh11gpay + gpay;
					mh4gpay = mh4gpay + gpay;
					grgpay = grgpay + gpay;
					tempdocode = drow["docode"].ToString();
					tempdocode1 = drow["docode1"].ToString();
					tempmhcode = drow["p2dpcode"].ToString().Substring(0, 11);
					tempsubcode1 = drow["subcode1"].ToString();
					docnt++;

				}
				// With no rows on a fresh instance, tempmhcode is still null here. The Substring
				// call then throws, and the caller receives an ApplicationException.
				printdototal(tempdocode, TOCode);
				printabst27D1(tempsubcode1, fromdate, todate, tempmhcode.Substring(0, 11), tempdocode1);
				printmhtotal27D1(tempmhcode);
				printmhtotal27D11(tempmhcode);
				strrpttext.Append("\r\n" + '-'.ToString().PadLeft(80, '-'));
				strrpttext.Append(clsReportUtil.PageBreak());
				printabst27D2(fromdate, todate);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}

			m_rptText = strrpttext.ToString();
		}
		#endregion
	}

}
