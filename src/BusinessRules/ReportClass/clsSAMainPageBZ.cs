/*
 * Builds the text of a cover page: a box of asterisks 80 characters wide, counting a 10-space left
 * margin, with lines for the version, office, month and sub-account number. The heading words are
 * wrapped in clsReportUtil's Bigon and Bigoff characters. GenerateSAMainPage appends to the
 * instance's StringBuilder and then copies it into ReportText, which callers read afterwards. The
 * builder is never cleared, so a second call on one instance adds a second page after the first.
 */
using System.Text;

namespace bravoDor.BusinessRules.ReportClass
{
	public class clsSAMainPageBZ
	{
		//Local Variables
		string m_rptText;
		/// <summary>
		/// Number of asterisks in the top and bottom rules; the inner border lines are written as
		/// 69 plus 1 columns to match it.
		/// </summary>
		private int lineLength =70;
		System.Text.StringBuilder strrpttext=new StringBuilder();
	
		public clsSAMainPageBZ()
		{
		}

		#region Properties
		/// <summary>
		/// Text that needs to be printed
		/// </summary>
		public string ReportText
		{
			get
			{
				return m_rptText;
			}
			set
			{
				m_rptText =value;
			}
		}
		#endregion
		public void GenerateSAMainPage(string sano,string fdate,string todate,string version,string office, string paosto)
		{
			string x="";
			try
			{
				// Only the exact string "PAO" keeps the office text as given, trimmed; anything
				// else, lower case included, upper-cases it and appends " DISTRICT ", so "north"
				// becomes "NORTH DISTRICT ".
				if(paosto=="PAO")
				{
					x=office.Trim();
				}
				else
				{
					x=office.ToUpper().Trim() +" " +"DISTRICT ";
				}
			
				// fdate needs at least 10 characters. The first two are the month number and
				// characters 6 to 9 the year, so a month part of "03" gives "Mar--" followed by
				// the four year digits. A shorter string makes Substring throw, which surfaces as
				// an ApplicationException.
				string monfrom = fdate.Substring(0,2);
				string yearfrom=fdate.Substring(6,4);
				string month = Getmonth(monfrom) +"--" +yearfrom;
				strrpttext.Append(string.Format("\r\n\n\n\n\n{0,10}{1,70}","","*".PadLeft(lineLength,'*')));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-20}{2,-35}{3,15}","","*",version,"*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-10}","","*"));
				strrpttext.Append(clsReportUtil.Bigon());
				strrpttext.Append(string.Format("{0,-20}","TREASURY ACCOUNT"));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,25}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-15}","","*"));
				strrpttext.Append(clsReportUtil.Bigon());
				strrpttext.Append(string.Format("{0,-6}","OF THE"));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,34}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-15}","","*"));
				
				strrpttext.Append(clsReportUtil.Bigon());
				// Alignment widths pad but never cut, so office text longer than 11 characters
				// pushes this line's closing asterisk to the right.
				strrpttext.Append(string.Format("{0,-11}",x.ToString()));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,29}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-10}","","*"));
				strrpttext.Append(clsReportUtil.Bigon());
				strrpttext.Append(string.Format("{0,-17}"," FOR THE MONTH OF"));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,28}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-20}","","*"));

				strrpttext.Append(clsReportUtil.Bigon());
				// "Mar--" plus four year digits fills the 9 columns exactly; "June" and "July"
				// make it 10, one column past the field.
				strrpttext.Append(string.Format("{0,-9}",month.ToString()));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,41}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-20}","","*"));

				strrpttext.Append(clsReportUtil.Bigon());
				strrpttext.Append(string.Format("{0,-16}{1,3}","SUB ACCOUNT NO -",sano.ToUpper()));
				strrpttext.Append(clsReportUtil.Bigoff());
				strrpttext.Append(string.Format("{0,31}","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
				strrpttext.Append(string.Format("\r\n{0,10}{1,-69}{2,1}","","*","*"));
		
				strrpttext.Append(string.Format("\r\n{0,10}{1,70}","","*".PadLeft(lineLength,'*')));
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			// Reached only when nothing was thrown, so ReportText keeps its earlier value if
			// building the page failed.
			m_rptText = strrpttext.ToString();
		}


		private string Getmonth(string mon)
		{
			string xmonth="";
			string monno = mon;
			// Only "01" to "12" map to a name; any other input, such as "1" or "13", returns an
			// empty string, leaving just "--" and the year.
			switch (monno)
			{
				case "01" :
					xmonth ="Jan";
					break;
				case "02" :
					xmonth ="Feb";
					break;
				case "03" :
					xmonth ="Mar";
					break;
				case "04" :
					xmonth ="Apr";
					break;
				case "05" :
					xmonth ="May";
					break;
				case "06" :
					xmonth ="June";
					break;
				case "07" :
					xmonth ="July";
					break;
				case "08" :
					xmonth ="Aug";
					break;
				case "09" :
					xmonth ="Sep";
					break;
				case "10" :
					xmonth ="Oct";
					break;
				case "11" :
					xmonth ="Nov";
					break;
				case "12" :
					xmonth ="Dec";
					break;
			}
			
			return xmonth.ToString();
		}
	}
}
