using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
	/// <summary>
	/// Builds the revenue-by-major-head report: for each major head, receipts minus refunds over
	/// the date range, plus a grand total.
	/// </summary>
	public class clsRevenueRepBZ
	{
		//Local Variables
		string m_title;
        string m_subtitle;
        string m_reporthead;

		
        long Grtot;
	
		string m_rptText;
		string m_rptcolhead;
		private int lineLength = 80;
		System.Text.StringBuilder strrpttext=new StringBuilder();
		private clsRevenueDB objrevenue =new clsRevenueDB();
	
		public clsRevenueRepBZ()
		{
		}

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
		/// <summary>
		/// Text to be printed in the report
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
			// Appends to m_rptcolhead, so calling this twice on one instance would repeat the
			// heading.
			m_rptcolhead +="\r\n\t";
			m_rptcolhead +="-".PadLeft(lineLength,'-');
			m_rptcolhead +=string.Format("\r\n\t{0,-5}{1,-12}{2,-25}{3,-12}{4,-12}{5,-10}","S.No","Mhcode","Description","Amount","Refund","     Total");
			m_rptcolhead +="\r\n\t";
			m_rptcolhead +="-".PadLeft(lineLength,'-');

		}

		/// <summary>
		/// This function is used to generate the reports
		/// </summary>
		public void GenerateRevenueReport(string fromdate, string todate)
		{
			System.Data.SqlClient.SqlDataReader GlpRecords=null;
			System.Data.SqlClient.SqlDataReader rcRecords =null;
			System.Data.SqlClient.SqlDataReader refRecords =null;
			// Grtot is an instance field and is never reset, so a second GenerateRevenueReport
			// call on the same instance adds to the earlier total.
			long rctotal=0,reftotal=0,total=0;
			int sno=0;
			try
			{
				ReportColumnHeading();
				// When no major heads come back, ReportText is left unchanged, null on a new
				// instance.
				GlpRecords =objrevenue.GetAllRevenueRecords();
				if(GlpRecords.HasRows)
				{
					//Display the page header
					NewPageHead();

					while(GlpRecords.Read())
					{
						//get the sum from the records from rlb detail to calculate total
						rcRecords = objrevenue.GetRevenueRecfromR2(GlpRecords["mhcode"].ToString(),fromdate,todate);
						//get the sum from the records from rlb detail balance 
						refRecords = objrevenue.GetRevenueRefund(GlpRecords["mhcode"].ToString(),fromdate,todate);
						//Displ the required fields
					
						if(rcRecords.Read())
							rctotal =rcRecords["total"].ToString().Length==0 ? 0 : System.Convert.ToInt64(rcRecords["total"].ToString());
					
						// When a reader returns no row, its total stays 0 from the reset below.
						if(refRecords.Read())
							reftotal =refRecords["refund"].ToString().Length==0 ? 0 : System.Convert.ToInt64(refRecords["refund"].ToString());
						rcRecords.Close();
						refRecords.Close();
					
						// Net amount for the head, for example receipts 5000 and refund 1200 give
						// 3800.
						total = rctotal-reftotal;
						// Heads whose net is zero are left out and do not use a serial number.
						if((total.ToString().Length >0) && (total !=0))
						{
							sno=sno+1;
							//Display in fixed format
							string strdescr;
							// Descriptions longer than 25 characters are cut to 24, leaving one
							// blank before the amount column; a 25-character one is kept whole.
							if (GlpRecords["descr"].ToString().Length > 25)
							{
								strdescr=GlpRecords["descr"].ToString().Substring(0,24);
							}
							else
							{
								strdescr =GlpRecords["descr"].ToString();
							}
							strrpttext.Append(string.Format("\r\n\t{0,-5}{1,-7}{2,-25}{3,12}{4,12}{5,15}",
								sno,GlpRecords["mhcode"].ToString(),
								strdescr.ToString(),
								rctotal,reftotal,total));
						}
						//To reinitialize the record in detail or banking
						rctotal =0;
						reftotal=0;
						// Added even when the row was skipped; a zero net adds nothing.
						Grtot=Grtot+total;
						}

					//totals,
					if(Grtot.ToString().Length >0)
					{
						strrpttext.Append("\r\n\t");
						strrpttext.Append("-".PadLeft(lineLength,'-'));
						strrpttext.Append(string.Format("\r\n\t{0,-12}{1,-49}{2,15}","Gr.Total","",Grtot));
						strrpttext.Append("\r\n\t");
						strrpttext.Append("-".PadLeft(lineLength,'-'));				
						m_rptText = strrpttext.ToString();
					}
				}
			}
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
			finally
			{
				if(rcRecords!=null) rcRecords.Close();
				if(refRecords!=null) refRecords.Close();
				if(GlpRecords!=null) GlpRecords.Close();
			}
		}

		/// <summary>
		/// this function is used to display the page head
		/// </summary>
		private void NewPageHead()
		{
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_title));
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_subtitle));
		
			//to display the header
			strrpttext.Append("\r\n");
			strrpttext.Append(m_rptcolhead);
			strrpttext.Append("\r\n");
		}

	}
}
