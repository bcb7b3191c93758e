using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
	/// <summary>
	/// Builds the deposit payment report: one line per subject with its amount and a grand total.
	/// </summary>
	public class clsSDPayrptBZ
	{
		//Local Variables :startwith m_

        string m_title;
        string m_subtitle;
        string m_subtitle1;
        string m_reporthead;	

		string sno;
		long lineCount;
		long pageNo;
		long tot;

		string m_rptText;
		string m_rptcolhead;
		private int lineLength = 132;
		DataTable dtReport = null;
		System.Text.StringBuilder strrpttext =new StringBuilder();
	
		long Amount;
		string Subject;

		public clsSDPayrptBZ()
		{
		}
		//Properties
		#region Properties
		public string Title 
		{
			set
			{
				m_title =value;
			}
			get
			{
				return m_title;
			}
		}
		public string SubTitle
		{
			set
			{
				m_subtitle =value;
			}
			get
			{
				return m_subtitle;
			}
		}
		public string SubTitle1 
		{
			set
			{
				m_subtitle1 =value;
			}
			get
			{
				return m_subtitle1;
			}
		}
		public string ReportHead 
		{
			set
			{
				m_reporthead =value;
			}
			get
			{
				return m_reporthead;
			}
		}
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

		private void ReportColumnHeading()
		{
	
			m_rptcolhead +="\r\n\t";
			m_rptcolhead +="-".PadLeft(lineLength,'-');
			m_rptcolhead +=string.Format("\r\n\t\t{0,-15}{1,10}","Description","Amount");
			m_rptcolhead +="\r\n\t";
			m_rptcolhead +="-".PadLeft(lineLength,'-');
		}
		/// <summary>
		/// this function is used to generate the reports
		/// </summary>
		public void GenerateSDPayReport(string fromdate, string todate,string TOCode)
		{
			bravoDor.DataAccess.ReportClass.clsSPFrptDB objsterrptDB =new clsSPFrptDB();
		
			try
			{

				//Get the column heading on top of each page
				ReportColumnHeading();

				// The returned table must contain "subject" and "total" columns.
				dtReport =objsterrptDB.GetSDPayReportRecords(fromdate,todate,TOCode);

				GenerateReport();
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		private void GenerateReport()
		{
			bool bflag=true;
			try
			{	
				//Check for more records
				foreach(DataRow dtrow in dtReport.Rows)
				{	
					// lineCount is counted but no page break is issued on reset, so all rows run
					// on one page header.
					if(lineCount > 60)
					{
						lineCount = 0;
					}
			
					// The page header prints only before the first row; an empty table gives
					// totals without a header.
					if(bflag) 
					{
						//Display the page header
						NewPageHead();
						//Make the flag false for this head once only required
						bflag = false;
						//Default for the line feed

						lineCount = lineCount+10;
					}

					Subject =dtrow["subject"].ToString().Length == 0 ?"" : dtrow["subject"].ToString();
					// An empty total reads as 0; a non-integer value makes Convert.ToInt64 throw.
					Amount = dtrow["total"].ToString().Length == 0 ? 0 :System.Convert.ToInt64(dtrow["total"].ToString());

					//Display the row
					DispRec();
				}

					strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));
					//Display the grand total if the record is more
					DispGrandtotal();
					strrpttext.Append("\r\n\t" + "-".PadLeft(lineLength,'-'));
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			//display page break if one page reaches the condition
			strrpttext.Append(clsReportUtil.PageBreak());
			m_rptText = strrpttext.ToString();
		}

		/// <summary>
		/// this function is to display the rows
		/// </summary>
		private void DispRec()
		{
	
			//Display the row
			strrpttext.Append(string.Format("\r\n\t\t{0,-15}{1,10}",
				Subject.ToString(),Amount));

			// tot is never reset, so reusing an instance carries the previous grand total forward.
			tot =tot+Amount;
		}

		/// <summary>
		/// This function is used to display the Grand total
		/// </summary>
		private void DispGrandtotal()
		{
			strrpttext.Append(string.Format("\r\n\t\t{0,-15}{1,10}",
				 "Gr.Total",
				 tot));
		}

		/// <summary>
		/// this function is used to display the page head
		/// </summary>
		private void NewPageHead()
		{
			pageNo = pageNo +1;
			strrpttext.Append(string.Format("\r\n\t{0,70}","Page No  :" + pageNo));
			strrpttext.Append(string.Format("\r\n\t{0,50}",m_reporthead));
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_title));
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_subtitle));
			strrpttext.Append(string.Format("\r\n\t\t\t{0,-70}",m_subtitle1));

			//to display the header
			strrpttext.Append(m_rptcolhead);
			strrpttext.Append("\r\n");
		}
	
	}
}
