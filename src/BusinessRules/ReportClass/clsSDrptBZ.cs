using System;
using System.Data;
using System.Text;
using bravoDor.DataAccess.ReportClass;

namespace bravoDor.BusinessRules.ReportClass
{
	/// <summary>
	/// Builds the deposit totals report: one row per sub-account with 13 category columns, a row
	/// total and a grand total row.
	/// </summary>
	public class clsSDrptBZ
	{
		//Local Variables :startwith m_

        string m_title;
        string m_subtitle;
        string m_reporthead;

		string sno;
		long lineCount;
		long PageNo;
		int tot;
		int flag;
		long VGTotal;
	
		/// <summary>
		/// Only indexes 0 to 12 hold categories; the loops clear 0 to 15 and slots beyond that stay
		/// unused.
		/// </summary>
		int[] spfarray =new int[20];
		long[] HTotal = new long[20];
	
		string m_rptText;
		string m_rptcolhead;
		private int lineLength = 132;
		DataTable dtReport = null;
		System.Text.StringBuilder strrpttext =new StringBuilder();

		public clsSDrptBZ()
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

			// The heading widths do not exactly match the data row widths below, so columns line
			// up only approximately.
			m_rptcolhead +=string.Format("\r\n\t{0,-7}{1,-9}{2,-9}{3,-9}{4,-9}{5,-9}{6,-9}{7,-9}{8,-9}{9,-10}{10,-9}{11,-9}{12,-9}{13,-9}{14,-9}","SA-NO","GOVT-EMP","UAO-OFF","UAO-SER","EIE-EDU","SCH-EDU","   COLL","TECH-EDU","TOWN-PAN","MUNI-TOWN","TEA-SPI","LOC-BODY","AID-COLL","GOVT-2K","  TOTAL");
			m_rptcolhead +="\r\n\t";
			m_rptcolhead +="-".PadLeft(lineLength,'-');
		}
		/// <summary>
		/// this function is used to generate the reports
		/// </summary>
		public void GenerateSDReport(string fromdate, string todate,string TOCode)
		{
			bravoDor.DataAccess.ReportClass.clsSPFrptDB objsterrptDB =new clsSPFrptDB();
			
			try
			{

								//Get the column heading on top of each page
				ReportColumnHeading();
			


				dtReport =objsterrptDB.GetSDReportRecords(fromdate,todate,TOCode);

				GenerateReport();
			}//try
			catch(System.Exception e)
			{
				throw new System.ApplicationException(e.Message);
			}
		}
		private void GenerateReport()
		{
			try
			{

				bool bflag=true;
				strrpttext.Append("\r\n");
							
				//Default line count is 10
				lineCount = 10;
				//Intialize the array first so that will make it zero
				for (int i = 0; i <=15; i++)
				{
					spfarray[i] = 0;
				}
				for (int i=0; i <=15;i++)
				{
					HTotal[i] = 0;
				}
				sno ="";
				//Check for more records
				foreach(DataRow dtrow in dtReport.Rows)
				{	
					if(lineCount > 60)
					{
						lineCount = 0;
					}
			
					if(bflag) 
					{
						//Display the page header
						NewPageHead();
						//Make the flag false for this head once only required
						bflag = false;
						//Default for the line feed
						lineCount = lineCount+10;
						// Seeds sno with the first row's sub-account so the first row does not
						// trigger a subtotal.
						sno = dtrow["sano"].ToString();
					}

					//Check for same record.If same record add to the array
					//if not display the final total
					
					if(sno != dtrow["SANO"].ToString())
					{
						//Get the sub total of the row and display
						Displasttot();

						lineCount = lineCount +1;
					}					
					//Calculate the total and add to the array based on the column number
					
					FindTot(dtrow);

					//Must be placed at the end of the loop
					sno =dtrow["SANO"].ToString();

				}

				//Display the final total
				Displasttot();

				//Write the line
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
		private void DispRecords()
		{
			// Sub-accounts whose category sum is zero or negative are not printed, though they
			// are all already added to HTotal.
			if(tot >0)
			{
				//Display the row
				strrpttext.Append(string.Format("\r\n\t{0,-3}{1,12}{2,9}{3,9}{4,9}{5,9}{6,9}{7,9}{8,9}{9,9}{10,9}{11,9}{12,9}{13,9}{14,9}",
					sno.ToString(),spfarray[0].ToString(),spfarray[1].ToString(),spfarray[2].ToString(),
					spfarray[3].ToString(),spfarray[4].ToString(),spfarray[5].ToString(),spfarray[6].ToString(),
					spfarray[7].ToString(),spfarray[8].ToString(),spfarray[9].ToString(),spfarray[10].ToString(),
					spfarray[11].ToString(),spfarray[12].ToString(),
					tot.ToString()));
			}

			//Re-intialize the array
			for (int i = 0; i <=15; i++)
			{
				spfarray[i] = 0;
			}

		}

		/// <summary>
		/// this function is to display the Grand total
		/// </summary>
		private void DispGrandtotal()
		{

			// The grand total row is printed only when the overall total is positive.
			if(HTotal[13] > 0)
			{
				strrpttext.Append(string.Format("\r\n\t{0,-6}{1,9}{2,9}{3,9}{4,9}{5,9}{6,9}{7,9}{8,9}{9,9}{10,9}{11,9}{12,9}{13,9}{14,9}",
					"Gr-Tot",
					HTotal[0].ToString(),HTotal[1].ToString(),HTotal[2].ToString(),HTotal[3].ToString(),
					HTotal[4].ToString(), HTotal[5].ToString(), HTotal[6].ToString(), HTotal[7].ToString(),
					HTotal[8].ToString(),HTotal[9].ToString(),HTotal[10].ToString(),HTotal[11].ToString(),
					HTotal[12].ToString(),HTotal[13].ToString())
					);
			}
		}

		/// <summary>
		/// this function to display the sub total
		/// </summary>
		private void Displasttot()
		{
			//Find total from two variables
			tot = 0;
			// Row total over the 13 categories, for example 3 + 0 + 5 gives 8; int sums can
			// overflow on very large counts.
			for(int i =0; i <=12;i++)
			{
				tot =tot + spfarray[i];
			}
			// HTotal[13] holds the running grand total across sub-accounts, not a category.
			VGTotal = VGTotal+tot;
			HTotal[0] =HTotal[0] +spfarray[0];
			HTotal[1] =HTotal[1] +spfarray[1];
			HTotal[2] =HTotal[2] +spfarray[2];
			HTotal[3] =HTotal[3] +spfarray[3];
			HTotal[4] =HTotal[4] +spfarray[4];
			HTotal[5] =HTotal[5] +spfarray[5];
			HTotal[6] =HTotal[6] +spfarray[6];
			HTotal[7] =HTotal[7] +spfarray[7];
			HTotal[8] =HTotal[8] +spfarray[8];
			HTotal[9] =HTotal[9] +spfarray[9];
			HTotal[10] =HTotal[10] +spfarray[10];
			HTotal[11] =HTotal[11] +spfarray[11];
			HTotal[12] =HTotal[12] +spfarray[12];
			//Sum the total

			HTotal[13] = VGTotal;
			//Display the row
			DispRecords();

			lineCount = lineCount +1;
		}

		/// <summary>
		/// this function is used to display the page head
		/// </summary>
		private void NewPageHead()
		{
			PageNo = PageNo +1;

			strrpttext.Append(string.Format("\r\n\t{0,70}","Page No: " + PageNo));
			strrpttext.Append("\r\n");
			strrpttext.Append(string.Format("\r\n\t{0,50}",m_reporthead));
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_title));
			strrpttext.Append(string.Format("\r\n\t{0,-70}",m_subtitle));

			//to display the header
			strrpttext.Append("\r\n");
			strrpttext.Append(m_rptcolhead);
			strrpttext.Append("\r\n");
		}

		/// <summary>
		/// this function to calculate the total
		/// </summary>
		/// <param name="dtrow"></param>
		private void FindTot(DataRow dtrow)
		{
			//Find Totals
						if(dtrow["GT_EMP"] != System.DBNull.Value)
						{
							spfarray[0] =spfarray[0] + System.Convert.ToInt32(dtrow["GT_EMP"]);
						}
						if(dtrow["UAO_OFF"] != System.DBNull.Value)
						{
							spfarray[1] =spfarray[1] + System.Convert.ToInt32(dtrow["UAO_OFF"]);
						}
						if(dtrow["UAO_SER"] != System.DBNull.Value)
						{
							spfarray[2] =spfarray[2] + System.Convert.ToInt32(dtrow["UAO_SER"]);
						}
						if(dtrow["EIE_EDU"] != System.DBNull.Value)
						{
							spfarray[3] =spfarray[3] + System.Convert.ToInt32(dtrow["EIE_EDU"]);
						}
						if(dtrow["SCH_EDU"] != System.DBNull.Value)
						{
							spfarray[4] =spfarray[4] + System.Convert.ToInt32(dtrow["SCH_EDU"]);
						}
						if(dtrow["COLL"] != System.DBNull.Value)
						{
							spfarray[5] =spfarray[5] + System.Convert.ToInt32(dtrow["COLL"]);
						}
						if(dtrow["TECH_EDU"] != System.DBNull.Value)
						{
							spfarray[6] =spfarray[6] + System.Convert.ToInt32(dtrow["TECH_EDU"]);
						}
						if(dtrow["PANC_TOWN"] != System.DBNull.Value)
						{
							spfarray[7] =spfarray[7] + System.Convert.ToInt32(dtrow["PANC_TOWN"]);
						}
						if(dtrow["MUNI_TOWN"] != System.DBNull.Value)
						{
							spfarray[8] =spfarray[8] + System.Convert.ToInt32(dtrow["MUNI_TOWN"]);
						}
						if(dtrow["TEA_SPI"] != System.DBNull.Value)
						{
							spfarray[9] =spfarray[9] + System.Convert.ToInt32(dtrow["TEA_SPI"]);
						}
						if(dtrow["LOCAL_BODY"] != System.DBNull.Value)
						{
							spfarray[10] =spfarray[10] + System.Convert.ToInt32(dtrow["LOCAL_BODY"]);
						}
						if(dtrow["AID_COLL"] != System.DBNull.Value)
						{
							spfarray[11] =spfarray[11] + System.Convert.ToInt32(dtrow["AID_COLL"]);
						}
						if(dtrow["GOVT_2K"] != System.DBNull.Value)
						{
							spfarray[12] =spfarray[12] + System.Convert.ToInt32(dtrow["GOVT_2K"]);
						}
		}
	}
}
