/*
 * Writes a fixed-width Reserve Bank deposit statement for a from–to date range to a text file, and
 * lets the user open that file in a new browser window. btngo_Click runs openWriter, writePageHead
 * and writeBody, then closeWriter in a finally block, all through the shared writer field.
 * writeBody prints one line per rptRbd row, with counts and amounts and the day's difference in an
 * R.B.D Credit or Debit column. It then writes totals and a difference summary. cmdImport_Click
 * only opens a file an earlier Go produced for the same two dates.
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
	/// Summary description for rbd.
	/// </summary>
	public partial class rbd : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		private char space = ' ';
		private rptGroup1BZ rptGrp1 = new rptGroup1BZ();
		/// <summary>
		/// Set by writePageHead, either from the office lookup or from the session.
		/// </summary>
		private string officeName = "";
		private rptInput1BZ rptInput1 = new rptInput1BZ();
		/// <summary>
		/// Shared by every write method. It stays null when openWriter fails, so btngo_Click's
		/// finally block can skip closing.
		/// </summary>
		private StreamWriter writer;
		private rptInput2BZ rptInput2 = new rptInput2BZ();
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			ErrorLabel1.Visible = false;
			

			try
			{
				if(!this.Page.IsPostBack)
				{
					// First load only: both dates default to today as dd/MM/yyyy, the layout
					// FormateGivenDate and the file name rely on.
					txttodate.Text=System.DateTime.Now.ToString("dd/MM/yyyy");
					txtfromdate.Text=System.DateTime.Now.ToString("dd/MM/yyyy");
					
				}
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
		}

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
		#region Initializing writer
		private string ReportFilePath(string fileName)
		{
			// Returns null for a name with invalid file-name characters or a directory part.
			// Otherwise it maps the name into the TextReports folder.
			if (fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || fileName != Path.GetFileName(fileName))
				return null;
			return Server.MapPath("../TextReports/") + fileName;
		}

		private void openWriter()
		{
			string sfpath="";
		
			// Slashes become dashes, giving for example rbd1dd-MM-yyyy to dd-MM-yyyy.txt. The
			// spaces around "to" are valid in file names. An existing file of that name is deleted
			// first.
			sfpath = ReportFilePath("rbd1" + txtfromdate.Text.Replace("/","-") + " to " + txttodate.Text.Replace("/","-") + ".txt");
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
			
			// Writes the page-break text before closing. This also happens after a failed write,
			// because closeWriter runs from a finally block.
			writer.WriteLine(clsReportUtil.PageBreak());
			writer.Close();
					
		}
		#endregion
		#region Write Dash Line
		private void writeDashLine()
		{
			string strDash="-";
			char chrDash='-';

					
			// 88 dashes, matching the header and each data line: columns of 11, 5, 15, 5, 15, 15
			// and 15, each followed by a bar.
			writer.WriteLine(strDash.PadLeft(88,chrDash));
		}
		#endregion
		#region writePageHead
		
		private void writePageHead()
		{
	
			string strOffice = "";
			string gOffice = "";

			// For stocode 9999, the name comes from Session gOffice. For any other code, the name
			// is looked up by that code and "-code" is appended.
			if(Session["stocode"].ToString()!="9999")
			{
				officeName=rptInput2.GetControlMasOfficeName(Session["stocode"].ToString());
				strOffice = "Name of Treasury    : " + officeName.PadLeft(60,space);
				gOffice="-"+Session["stocode"].ToString();
			}
			else
			{
				officeName=Session["gOffice"].ToString();
				strOffice = "Name of Treasury    : " + officeName.PadLeft(60,space);
				gOffice="";
			
			}
		
			// The from date is reordered to MM/dd/yyyy and parsed with the server's current
			// culture, so the title's month and year match only where that culture reads month
			// first. An empty from date throws FormatException.
			DateTime dat=Convert.ToDateTime(FormateGivenDate(txtfromdate.Text));
	
			string strTitle = "RESERVE BANK DEPOSIT STATEMENT FOR THE MONTH OF "+ dat.ToString("MMMM")+" - "+dat.Year.ToString();
			string strTodate = "DATE OF TRANSACTION : " + System.DateTime.Now.ToString("dd/MM/yyyy");
			
			string strHead1 = "   Date    |No.of|    Payment    |No.of|    Receipts   |     R.B.D     |     R.B.D     |";
			string strHead2 = "           |Voch.|               |Chal.|               |     Credit    |     Debit     |";
					
			writer.Write(strOffice.PadRight(10,space));
			writer.WriteLine(gOffice.PadRight(35,space));
					
			writer.WriteLine(strTitle.PadLeft(35,space));	
			writeDashLine();
			writer.WriteLine(strHead1.PadRight(35,space));
			writer.WriteLine(strHead2.PadRight(35,space));
			writeDashLine();
							
		}

		#endregion
		#region Convert Date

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
			string strMonth = "";
			string strTheading="";
			string strFooter="";
			string strDifference="";
			// Both dates go in MM/dd/yyyy order with the session stocode. An empty to-date box
			// becomes an empty string.
			DataTable DTbl = rptGrp1.rptRbd(FormateGivenDate(txtfromdate.Text),FormateGivenDate(txttodate.Text),Session["stocode"].ToString());
			long Voc=0;
			long Ccd=0;
			long Ccd1=0;
			long Voc1=0;
			long i=0;
			long Atdf = 0;
			long Atrbd = 0;
			string strDt="";
			string strDash="";
			string strLastFoot="";
			string strScase="|";
			long lineno = 6;
			foreach (DataRow dtRow in DTbl.Rows)
			{
				if(lineno==0)
				{
					writePageHead();
				}
						
				// A null cell gives an empty string through DBNull.ToString() and so reads as 0.
				// Other non-numeric text makes Convert.ToInt64 throw.
				long _cashp=dtRow["cash_P"].ToString().Length ==0 ?0: System.Convert.ToInt64(dtRow["cash_P"]);
				long _cashr=dtRow["cash_R"].ToString().Length ==0 ?0: System.Convert.ToInt64(dtRow["cash_R"]);
				long _vcr=dtRow["cash_VR"].ToString().Length ==0 ?0: System.Convert.ToInt64(dtRow["cash_VR"]);
				long _chl=dtRow["cash_chl"].ToString().Length ==0 ?0: System.Convert.ToInt64(dtRow["cash_chl"]);
				strMonth="       ";
				strDt = dtRow["Date"].ToString().PadLeft(11,space) + strScase;
				strDt = strDt + _vcr.ToString().PadLeft(5,space) + strScase; 
				strDt = strDt + _cashp.ToString().PadLeft(15,space) + strScase; 
				strDt = strDt + _chl.ToString().PadLeft(5,space) +  strScase; 
				strDt = strDt + _cashr.ToString().PadLeft(15,space) + strScase; 
			
				// Payments above receipts put the excess in R.B.D Credit and add it to Atrbd.
				// Otherwise the receipts excess goes to R.B.D Debit and Atdf. For example, 500
				// paid and 200 received give credit 300; the reverse gives debit 300. Equal
				// amounts take the debit branch and show 0.
				if(_cashp > _cashr)
				{
					strDt = strDt + (_cashp-_cashr).ToString().PadLeft(15,space)+strScase + strMonth + "-"+strMonth+strScase;
					Atrbd=Atrbd+(_cashp-_cashr);
				}
				else
				{
					// Seven spaces, a dash and seven spaces fill the empty 15-character credit
					// column.
					strDt = strDt + strMonth + "-" +strMonth + strScase;
			
					strDt = strDt +(_cashr-_cashp).ToString().PadRight(15,space)+strScase;
					Atdf=Atdf+(_cashr-_cashp);
				}
			
				writer.WriteLine(strDt);	
		
				lineno=lineno+1;
				// Voc sums cash_VR, Ccd sums cash_P, Ccd1 sums cash_chl and Voc1 sums cash_R,
				// feeding the Total row.
				Voc = Voc + _vcr ;
				Ccd = Ccd + _cashp ;
				Ccd1 = Ccd1 + _chl ;
				Voc1 = Voc1 + _cashr ;
			  
			}
			
			
			writeDashLine();
			strLastFoot = "Total :    |"+ Voc.ToString().PadLeft(5,space)+strScase + Ccd.ToString().PadLeft(15,space) + strScase;
			strLastFoot = strLastFoot + Ccd1.ToString().PadLeft(5,space) + strScase + Voc1.ToString().PadLeft(15,space)+ strScase;
			strLastFoot = strLastFoot + Atrbd.ToString().PadLeft(15,space)+strScase + Atdf.ToString().PadLeft(15,space)+ strScase;
			
			writer.WriteLine(strLastFoot);
			writeDashLine();
			writer.WriteLine(" ");
			//Difference
			
			if(Ccd>Voc1)
			{
				strTheading = "Total Payment   " + Ccd.ToString().PadLeft(15,space);
				strTheading = strTheading +"              R.B.D Credit : "+ Atrbd.ToString().PadLeft(15,space);
				
				strFooter = "Total Receipts  " + Voc1.ToString().PadLeft(15,space);
				strFooter = strFooter +"              R.B.D Debit  : "+ Atdf.ToString().PadLeft(15,space);
	
				writer.WriteLine(strTheading);
				writer.WriteLine(" ");
				writer.WriteLine(strFooter);
				writer.WriteLine(strDash.PadLeft(16,space)+"---------------"+strDash.PadLeft(29,space)+"---------------");							
				strDifference=strDash.PadLeft(16,space)+(Ccd-Voc1).ToString().PadLeft(15,space);
				strDifference = strDifference+ strDash.PadLeft(5,space)+"<--- Difference --->"+strDash.PadLeft(4,space)+(Atrbd-Atdf).ToString().PadLeft(15,space);
				writer.WriteLine(strDifference);
				writer.WriteLine(strDash.PadLeft(16,space)+"---------------"+strDash.PadLeft(29,space)+"---------------");
				
				i=(Ccd-Voc1);
			}
			else
			{
				strTheading = "Total Receipts  " + Voc1.ToString().PadLeft(15,space);
				strTheading = strTheading +"              R.B.D Debit  : "+ Atdf.ToString().PadLeft(15,space);
				
				strFooter = "Total Payment   " + Ccd.ToString().PadLeft(15,space);
				strFooter = strFooter +"              R.B.D Credit : "+ Atrbd.ToString().PadLeft(15,space);
	
				writer.WriteLine(strTheading);
				writer.WriteLine(" ");
				writer.WriteLine(strFooter);
				writer.WriteLine(strDash.PadLeft(16,space)+"---------------"+strDash.PadLeft(29,space)+"---------------");							
				strDifference=strDash.PadLeft(16,space)+(Voc1-Ccd).ToString().PadLeft(15,space);
				strDifference = strDifference+ strDash.PadLeft(5,space)+"<--- Difference --->"+strDash.PadLeft(4,space)+(Atdf-Atrbd).ToString().PadLeft(15,space);
				writer.WriteLine(strDifference);
				writer.WriteLine(strDash.PadLeft(16,space)+"---------------"+strDash.PadLeft(29,space)+"---------------");
				
				i=(Voc1-Ccd);
			}
						
			
			// i holds the non-negative difference. Equal totals take the else branch and print Rs.
			// 0/-.
			writer.WriteLine("Rs. "+i.ToString().PadLeft(1,space)+"/-");
	
		}
		#endregion
		
		#region ErrorAlert
		private void ErrorAlert(string errMessage)
		{
			// A single quote would close the JavaScript string, so each one becomes a double
			// quote.
			errMessage = errMessage.Replace("'","\"");  // replaceing single quotes with double quotes
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			sb.Append("<script language='JavaScript'>\n");
			sb.Append("alert('");
			sb.Append(errMessage);
			sb.Append("');");
			sb.Append("\n </script>");
			
			// Under the fixed key change, only the first script registered in a request is
			// emitted.
			ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());

		}
		#endregion
	
		protected void cmdImport_Click(object sender, System.EventArgs e)
		{
			string sfpath="";
		
			sfpath = ReportFilePath("rbd1" + txtfromdate.Text.Replace("/","-") + " to " + txttodate.Text.Replace("/","-") + ".txt");
			if(sfpath != null && System.IO.File.Exists(sfpath))
			{
				// Writes a script that opens the report's URL in a new window. Response.Write
				// places it ahead of the page markup.
				Response.Write("<script> window.open( '../TextReports/rbd1" + txtfromdate.Text.Replace("/","-") + " to " + txttodate.Text.Replace("/","-") + ".txt'); </script>");
				
			}
			else
			{
				ErrorAlert("Please Generate the Report");
				return; 		
			}
					
			
		}

		protected void btngo_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				openWriter();
				writePageHead();
				writeBody();
				ErrorAlert("RBD Report is Generated");
				
			}
			catch(Exception ex)
			{
				ErrorLabel1.Visible = true;
				ErrorLabel1.ErrorText = ex.Message;
			}
			finally
			{
				if (writer != null)
					closeWriter();
			}
			
		}
	}
}
