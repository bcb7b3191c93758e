/*
 * Builds a fixed-width text report of deposit receipts for one transaction date, and lets the user
 * open it from the server's TextReports folder. Clicking Go runs openWriter, writePageHead and
 * writeBody, then closeWriter in a finally block. All four share the writer field, so the file
 * must be opened before any output, and it is closed even when a step throws. writeBody groups the
 * rows from rptRDeposit by DP code and by the code's first four characters (the MH part), and
 * prints an MH total whenever those characters change, then a grand total. cmdImport_Click only
 * opens a file that an earlier Go produced for the same date.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;


namespace bravoDor.WebUI.Reports
{
	/// <summary>
	/// Summary description for ReceiptDeposit.
	/// </summary>
	public partial class ReceiptDeposit : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		private char space =' ';
		private rptGroup1BZ rptGrp1 = new rptGroup1BZ();
		/// <summary>
		/// Lines counted since the last dash separator. It rises by one per row and by one per
		/// blank or total line, so it tracks report rows rather than exact physical lines.
		/// </summary>
		private int lineCount;
		
		/// <summary>
		/// Opened by openWriter and used by every write method. It stays null when openWriter
		/// fails, and btnGo_Click's finally block relies on that to skip closing.
		/// </summary>
		private StreamWriter writer;
		
		#region Page Load
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			ErrorLabel1.Visible = false;
			
			try
			{
				if(!Page.IsPostBack)
				{
					// First load only: the date comes from the session, or else today's date as
					// dd/MM/yyyy, the layout both FormateGivenDate and the file name expect. On
					// postback the user's text is kept.
					txtDatTr.Text= Session["TransacitonDate"]!=null ? Session["TransacitonDate"].ToString() : string.Format("{0:dd/MM/yyyy}",Convert.ToDateTime(DateTime.Now)) ;
							
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}
		#endregion

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			
		}
		#endregion
		#region ErrorAlert
		private void ErrorAlert(string errMessage)
		{
			// A single quote would end the JavaScript string literal built below, so each one
			// becomes a double quote.
			errMessage = errMessage.Replace("'","\"");  // replaceing single quotes with double quotes
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			
			// The fixed key change means ASP.NET emits only the first script registered under it
			// in a request.
			ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());
			
		}
		#endregion

		#region btnGo_Click
		protected void btnGo_Click(object sender, System.EventArgs e)
		{
			try
			{
				openWriter();
				writePageHead();
				writeBody();	
				ErrorAlert("Deposit Receipt is generated Successfully...");
			
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				// closeWriter also writes the page-break text, so a partly written report is still
				// ended and released. It is skipped when openWriter never created the writer.
				if(writer!=null)
					closeWriter();
			}
		}
		#endregion

		#region Common
		private string ReportFilePath(string fileName)
		{
			// Returns null for a name that holds invalid file-name characters or a directory part,
			// so callers refuse it. Otherwise the name is mapped into the TextReports folder
			// beside this page's folder.
			if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || fileName != Path.GetFileName(fileName))
				return null;
			return Server.MapPath("../TextReports/") + fileName;
		}

		private void openWriter()
		{
			string sfpath="";
			
			// Slashes become dashes, so a date dd/MM/yyyy gives RDepositdd-MM-yyyy.txt. Any other
			// character not allowed in a file name makes ReportFilePath return null. An existing
			// file of that name is deleted first.
			sfpath = ReportFilePath("RDeposit" + txtDatTr.Text.Replace("/","-") + ".txt");
			if (sfpath == null)
			{
				throw new ArgumentException("Invalid report date.");
			}
			if (File.Exists(sfpath))
			{
				File.Delete(sfpath);
			}
			writer = new StreamWriter(sfpath,false);
		}
		#endregion
		#region CloseWriter over write
		private void closeWriter()
		{
			
			writer.WriteLine(clsReportUtil.PageBreak());
			
			writer.Close();
		
		}
		#endregion
		#region Write Dash Line
		private void writeDashLine()
		{
			string strDash="-";
			char chrDash='-';
					
			// Padding one dash to 132 with dashes gives a 132-dash line, the full width of the
			// report.
			writer.WriteLine(strDash.PadLeft(132,chrDash));
		}
		#endregion
		#region writePageHead
		
		private void writePageHead()
		{
			// Requires Session gOffice to be set. A missing value throws, and btnGo_Click shows
			// the message in ErrorLabel1.
			string strOffice = "Name of Treasury :" + Session["gOffice"].ToString();
			string gOffice = "";
			
			string strTitle = "DEPOSITS - RECEIPTS";
			string strTodate = "Date of Transaction : ";
			string strTodate1 = txtDatTr.Text;
			string strHead1 = "  sl.  vcr.                                                ";
			strHead1 = strHead1 + "                                                       ";
			strHead1 = strHead1 + "      MH.  No.";
			string strHead2 = "  no.  no.    Drawing officer   D.O.CODE  ";
			strHead2 = strHead2 + "  DP Code          Cheque No            GROSS     Transfers        Cash       Total Vrs.";
					
			writer.Write(strOffice.PadRight(10,space));
			writer.WriteLine(gOffice.PadRight(35,space));
					
			writer.WriteLine(strTitle.PadLeft(70,space));
			writer.Write(strTodate.PadRight(22,space));
			writer.WriteLine(strTodate1.PadRight(35,space));
						
				
			writeDashLine();
			
						
			writer.WriteLine(strHead1.PadRight(35,space));
			writer.WriteLine(strHead2.PadRight(35,space));
			
			writeDashLine();
							
		}

		#endregion
		#region Convert Date

		/// <summary>
		/// Swaps day and month by position, so dd/MM/yyyy becomes MM/dd/yyyy. A blank string gives
		/// an empty string. A non-blank input shorter than 10 characters makes Substring throw.
		/// </summary>
		private string FormateGivenDate(string _strDate)
		{
			if(_strDate.Trim().Length>0)
				return _strDate.Substring(3,2)+"/"+_strDate.Substring(0,2)+"/"+_strDate.Substring(6,4);
			else
				return "";
		}

		#endregion

		#region WriteBody
		private void writeBody()
		{
			
			// The comparisons below look only at adjacent rows, so each DP code and each MH must
			// arrive as one contiguous run to print as one group.
			DataTable DTbl = rptGrp1.rptRDeposit(FormateGivenDate(txtDatTr.Text.Trim()),Session["TOCode"].ToString());
			string strDolddo_cd="";
			string strdpcode="";
			string strdp="";
			// strdpcode_length4 and strdp_length4 hold the previous row's full DP code and its
			// first four characters. Every group decision compares the current row against them.
			string strdpcode_length4="";
			string strdp_length4="";
			// lamt, lamt1 and lamt2 sum amounts per DP group, per MH group and over the whole
			// report. lcnt3, lcnt4 and lcnt5 count the same rows.
			long lamt=0;
			long lamt1=0;
			long lamt2=0;
			int lvcr=0;
			long lRowCount= DTbl.Rows.Count;
			long lcnt=0;
			long lcnt3=0;
			long lcnt4=0;
			long lcnt5=0;
			string strtotal="";
			string strtotal1="";
			string strtotal2="";
			string strmast="";
			string strargoperty="";
			bool scase1 =false;
			bool scase2=false;

			try
			{
			
				// With no rows the loop is skipped. Two empty lines then stand in for the
				// held-back heading and row, and the grand total prints 0 and 0.
				if(lRowCount>0)
				{
					// Seeding the previous-row codes with the first row keeps that row from
					// counting as a change. A DP code shorter than four characters makes Substring
					// throw.
					strdpcode_length4 = DTbl.Rows[0]["dpcode"].ToString();
					strdp_length4=strdpcode_length4.Substring(0,4);
					// Write leaves the line open. Each row line below starts with WriteLine(" "),
					// which ends whatever line is pending.
					writer.Write("".PadLeft(40,space)+DTbl.Rows[0]["dpcode"].ToString().PadRight(15,space)+"  "+DTbl.Rows[0]["subject"].ToString().PadRight(20,space));
				}
				
				bool lcnttotl_flag=false;
				foreach (DataRow dtRow in DTbl.Rows)
				{
					lcnt++;
					
					strdpcode = dtRow["DPcode"].ToString();
					strdp = strdpcode.Substring(0,4);
						
					// A new head's DP line waits for the MH total of the head before it (see scase2).
					if(strdpcode_length4!=strdpcode &&  lcnt!=lRowCount && strdp_length4==strdp)
					{
						lcnttotl_flag=true;
					}
					if(lcnttotl_flag)
					{
						writer.Write("".PadLeft(40,space)+dtRow["DPCode"].ToString().PadRight(15,space)+"  "+dtRow["Subject"].ToString().PadRight(20,space));
						lcnttotl_flag=false;
					}
				
					lvcr++;					
					long CrAmt = System.Convert.ToInt64(dtRow["Amount"]);
			
					strDolddo_cd = lvcr.ToString().PadLeft(5,space) + " ";
					// Prints characters 8 to 13 of ChallanNo, so each ChallanNo needs at least 14
					// characters.
					strDolddo_cd = strDolddo_cd+ dtRow["ChallanNo"].ToString().Substring(8,6).PadRight(9,space);
					strDolddo_cd = strDolddo_cd+ dtRow["Dodesc"].ToString().PadRight(20,space);
					strDolddo_cd = strDolddo_cd+'['+dtRow["DoCode"].ToString().PadRight(5,space)+']';
					strDolddo_cd = strDolddo_cd+ dtRow["Remarks"].ToString().PadRight(6,space);
					strDolddo_cd = strDolddo_cd+ "               ";
					strDolddo_cd = strDolddo_cd+ dtRow["Cvno"].ToString().PadRight(7,space);
					strDolddo_cd = strDolddo_cd+ "       ";
					strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);
					// Type D puts the amount in the Transfers column and any other type puts it in
					// Cash. GROSS and Total Vrs. repeat the amount either way, e.g. a D row of 500
					// shows 500, 500, blank, 500.
					if(dtRow["Type"].ToString()=="D")
					{
						strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);
						strDolddo_cd = strDolddo_cd+ "               ";
						strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
					}
					else
					{
						strDolddo_cd = strDolddo_cd+ "              ";
						strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
						strDolddo_cd = strDolddo_cd+ " ";
						strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
					}
					
					// The DP code changed. scase1 adds a blank line between the groups, and the
					// group sums restart.
					if(strdpcode_length4!=strdpcode)
					{
						//Subtotal
						strtotal = "".PadLeft(112,space)+lamt.ToString().PadLeft(10,space);
						strtotal = strtotal +lcnt3.ToString().PadLeft(5,space);
						lamt=0;
						lcnt3=0;
						scase1=true;
					}
				
					strtotal1 = "*** MH. Total ***";
					
					// The MH changed. strtotal2 takes the previous MH group's sum and count, e.g.
					// rows of 100 and 250 give 350 and 2. The current amount is not yet included.
					if(strdp_length4!=strdpcode.Substring(0,4))
					{
						//Total
						strtotal2 = strtotal1.PadLeft(112,space)+lamt1.ToString().PadLeft(10,space);
						strtotal2 = strtotal2 +lcnt4.ToString().PadLeft(5,space);
						lamt1=0;
						lcnt4=0;
						scase2=true;
					}
				
					// The last row is held back and written after the loop. On an MH change the
					// row is printed in the scase2 block, after the total and the new heading.
					if(lcnt!=lRowCount && !scase2)
					{
						writer.WriteLine(" ");
						writer.Write(strDolddo_cd);
					}
					lineCount++;

					if(scase1)
					{
						writer.WriteLine(" ");
						scase1=false;
						lineCount++;
					}
				
					if(scase2)
					{
						writer.WriteLine(" ");
						writer.Write(strtotal2);
						if(lcnt!=lRowCount)
						{
							writer.WriteLine(" ");
							writer.Write("".PadLeft(40,space)+dtRow["DPCode"].ToString().PadRight(15,space)+"  "+dtRow["Subject"].ToString().PadRight(20,space));
							writer.WriteLine(" ");
							writer.Write(strDolddo_cd);
						}
						scase2=false;
						lineCount++;
					}
					// These sums are added after the totals above are built, so a group's total
					// never includes the next group's first row.
					lamt=lamt+CrAmt;
					lamt1=lamt1+CrAmt;
					lamt2=lamt2+CrAmt;	
											
					lcnt4++;
					lcnt3++;
					lcnt5++;

					// The last row's line is rebuilt into strargoperty, and its heading goes into
					// strmast when the DP code changed, so the loop's end can write them.
					if(lcnt==lRowCount)
					{
						if(strdpcode_length4!=strdpcode)
						{
							strmast = "".PadLeft(40,space)+dtRow["DPCode"].ToString().PadRight(15,space)+"  "+dtRow["Subject"].ToString().PadRight(20,space);
						}
						else
						{
							strmast=" ";
						}
					
						strDolddo_cd = "";
						strdpcode = dtRow["DPcode"].ToString();
						strdp = strdpcode.Substring(0,4);
			
						CrAmt = System.Convert.ToInt64(dtRow["Amount"]);
			
						strDolddo_cd = lvcr.ToString().PadLeft(5,space) + " ";
						strDolddo_cd = strDolddo_cd+ dtRow["ChallanNo"].ToString().Substring(8,6).PadRight(9,space);
						strDolddo_cd = strDolddo_cd+ dtRow["Dodesc"].ToString().PadRight(20,space);
						strDolddo_cd = strDolddo_cd+'['+dtRow["DoCode"].ToString().PadRight(5,space)+']';
						strDolddo_cd = strDolddo_cd+ dtRow["Remarks"].ToString().PadRight(6,space);
						strDolddo_cd = strDolddo_cd+ "               ";
						strDolddo_cd = strDolddo_cd+ dtRow["Cvno"].ToString().PadRight(7,space);
						strDolddo_cd = strDolddo_cd+ "       ";
						strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);
						if(dtRow["Type"].ToString()=="D")
						{
							strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);
							strDolddo_cd = strDolddo_cd+ "               ";
							strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
						}
						else
						{
							strDolddo_cd = strDolddo_cd+ "              ";
							strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
							strDolddo_cd = strDolddo_cd+ " ";
							strDolddo_cd = strDolddo_cd+ CrAmt.ToString().PadLeft(10,space);			
						}
						strargoperty = strDolddo_cd;
					
						if(strdpcode_length4!=strdpcode)
						{
							strtotal = "".PadLeft(112,space)+lamt.ToString().PadLeft(10,space);
							strtotal = strtotal +lcnt3.ToString().PadLeft(5,space);
							lamt=0;
							scase1=true;

						}
				
						strtotal1 = "*** MH. Total ***";
					
						// The last head's total, whether or not the head changed on this row.
						{
							// lamt1 and lcnt4 already include this row, so this closes the final
							// MH group. For example, a lone last row of 75 under a new MH prints
							// 75 and 1.
							strtotal2 = strtotal1.PadLeft(112,space)+lamt1.ToString().PadLeft(10,space);
							strtotal2 = strtotal2 +lcnt4.ToString().PadLeft(5,space);
							lamt1=0;
							scase2=true;

						}
					
					
					}
				
				
					strdpcode_length4 = strdpcode;
					strdp_length4=strdp;
					strDolddo_cd="";
					// After more than 65 counted lines, a dash line marks a section and the count
					// restarts.
					if (lineCount > 65)
					{
						writeDashLine();
						lineCount=0;
			
					}
			
					
				}		
				// Ends the pending line, then writes the held-back heading (a blank when the DP
				// code did not change) and the last row.
				writer.WriteLine();
				
				writer.WriteLine(strmast);
				writer.WriteLine(strargoperty);
				if(scase1)
				{
					writer.WriteLine(" ");
					scase1=false;
					lineCount++;
				}
				
				if(scase2)
				{
					writer.WriteLine(" ");
					writer.Write(strtotal2);
					scase2=false;
					lineCount++;
				}
				writer.WriteLine();
				writeDashLine();
				// "Grand Total :" is 13 characters, and 13 plus 109 ends at column 122, the same
				// as the 112 plus 10 of the MH totals.
				writer.WriteLine("Grand Total :"+lamt2.ToString().PadLeft(109,space)+ lcnt5.ToString().PadLeft(5,space));
				writeDashLine();
				
			}
			
			catch(Exception ex)
			{
				// Only the message is kept. btnGo_Click shows it, and its finally block still
				// closes the file.
				throw new System.ApplicationException(ex.Message);
			}
		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
		}

		#region import

		protected void cmdImport_Click(object sender, System.EventArgs e)
		{
			//OPen Page Report
			string sfpath="";
			
			// Builds the same name as openWriter, so the date box must hold the date used when the
			// report was generated.
			sfpath = ReportFilePath("RDeposit" + txtDatTr.Text.Replace("/","-") + ".txt");
			if(sfpath != null && System.IO.File.Exists(sfpath))
			{
				Response.Redirect("../TextReports/RDeposit" + txtDatTr.Text.Replace("/","-") + ".txt");				
			}
			else
			{
				ErrorAlert("Please Generate the Report");
				return; 		
			}
		}

		

		#endregion

	}
}
