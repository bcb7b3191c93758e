/*
 * Writes the PayFund report as a fixed-width text file under TextReports for the date in txtDatTr,
 * and lets the user open that file afterwards. btnGo_Click calls openWriter, writePageHead,
 * writeBody and closeWriter in that order, and all four share the writer and lineCount fields.
 * writeBody takes its rows from rptGroup1BZ.rptPayFund, using the date reordered to MM/dd/yyyy and
 * the session's TOCode. It groups the rows by SA number and by the first four characters of the DP
 * code, and keeps sub-item, MH, SA and grand totals as it goes. cmdImport_Click redirects to the
 * generated file, or alerts the user if the file has not been generated yet.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.BusinessRules.ReportClass;
using bravoDor.WebUI;

namespace bravoDor.WebUI.Reports
{
	public class PayFund : System.Web.UI.Page
	{
		
		rptGroup1BZ rptGrp1 = new rptGroup1BZ();
		//to write in the text file
		private char space = (char) ' ';
		/// <summary>
		/// Counts the lines written on the current page; writePageHead resets it, and writeBody
		/// resets it after more than 55 lines.
		/// </summary>
		private int lineCount;
		/// <summary>
		/// Opened by openWriter and closed by closeWriter, so the head and body writers need
		/// openWriter to have run first.
		/// </summary>
		private StreamWriter writer;
		/// <summary>
		/// While false, writePageHead starts with a dash line and a page break before the heading.
		/// </summary>
		bool pagefirst=true; 

		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
		protected bravoDor.WebUI.UserControls.ReportMenuItems ReportMenuItems1;
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblBillDate;
		protected System.Web.UI.WebControls.TextBox txtDatTr;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.Button cmdImport;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		#region Page Event Handling

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.ErrorLabel1.Visible = false;
			try
			{
				if (!Page.IsPostBack)  
				{
					// Only the first load fills the box, so a date the user edited survives
					// postbacks. The session key is read as spelled, and today's date in
					// dd/MM/yyyy is the fallback.
					txtDatTr.Text=(Session["TransacitonDate"]!=null?Session["TransacitonDate"].ToString():string.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(DateTime.Now))); 
				}
			}
			catch (Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
		}
		#endregion
		
		#region  Methods
		#region override events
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
		/// <summary>
		/// Single quotes become double quotes so that the message cannot close the single-quoted
		/// JavaScript string. The script is registered under the key "change", so any later
		/// registration with the same type and key in the same request is ignored.
		/// </summary>
		private void ErrorAlert(string errMessage)
		{
			errMessage=errMessage.Replace("'","\"");
			System.Text.StringBuilder script=new System.Text.StringBuilder();
			script.Append("<script language='JavaScript'>\n");
			script.Append("alert('");
			script.Append(errMessage);
			script.Append("');");
			script.Append("\n </script>");
			ClientScript.RegisterStartupScript(this.GetType(),"change",script.ToString());
	
		}
		/// <summary>
		/// An exception in any step, such as a missing session value, skips the rest and shows its
		/// message in ErrorLabel1 instead of the success alert.
		/// </summary>
		protected void btnGo_Click(object sender, EventArgs e)
		{
			try
			{
				this.openWriter();
				this.writePageHead();
				this.writeBody();
				this.closeWriter();
				this.ErrorAlert("PayFund Report is generated Successfully...");
			}
			catch(Exception ex)
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
		}
		private void openWriter()
		{
			String strFile;
			strFile ="";
			// Slashes become hyphens, so a dd/MM/yyyy entry gives a name of the form PayFund +
			// dd-MM-yyyy + .txt; cmdImport_Click builds the same name to find the file.
			strFile =Server.MapPath("../TextReports/") + Path.GetFileName("PayFund" + txtDatTr.Text.Replace("/","-") + ".txt");
			if (File.Exists(strFile) == true)
			{	
				File.Delete(strFile);
			}
			this.writer = new StreamWriter(strFile,false);
		}
		private void closeWriter()
		{
			
			// A page break is written before the file is closed.
			this.writer.WriteLine(clsReportUtil.PageBreak());
			this.writer.Close();
		}
		private void writeDashLine()
		{
			string s = "-";
			char c = '-';					
			// Padding a one-character dash to width 111 with dashes gives a rule 111 dashes long.
			writer.WriteLine(s.PadLeft(111,c));
		}
		private void writePageHead()
		{
			this.lineCount =0;
			if(!pagefirst) 
			{
				this.writeDashLine();
				this.writer.WriteLine(clsReportUtil.PageBreak());
				pagefirst = false;
			}
			string head1;
			string head2,head3,head4,head5,head6;
			
			// A missing gOffice session value throws here, and btnGo_Click reports it.
			head1 = "Name of Treasury :" + Session["gOffice"].ToString();
			head2 = "";
			head3 = "PAYMENT FUNDS";
			head4 = "Date of Transaction : ";
			head5 = this.txtDatTr.Text;
			head6 = "SA.No MH Code   Subject    Vr.No       GPF No.           Amount         Sub.total     MH.Total    SA.Total";
			writer.Write(head1.PadRight(10,this.space));
			writer.WriteLine(head2.PadRight(35,this.space));
			writer.WriteLine(head3.PadLeft(70,this.space));
			writer.Write(head4.PadRight(22,this.space));
			writer.WriteLine(head5.PadRight(35,this.space));
			this.writeDashLine();
			writer.WriteLine(head6.PadRight(35,this.space));
			this.writeDashLine();		
			// Six lines are counted: the treasury line, the title, the date line, the header row
			// and the two dash rules around it.
			this.lineCount = lineCount + 6;
		}
		private string FormateGivenDate(string _strDate)
		{
			if (_strDate.Trim().Length > 0)
			{
				return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
			}
			else
			{
				return "";
			}
		}
		private void writeBody()
		{
			DataTable dt;
			// The text-box date is passed as MM/dd/yyyy, and Session TOCode must be set.
			dt = rptGrp1.rptPayFund(this.FormateGivenDate(txtDatTr.Text.Trim()),Session["TOCode"].ToString());
			string  strDp, strDp1,strDp2,strDp3;
			String SANo,SANo1;
			strDp=""; strDp1=""; strDp2=""; strDp3=""; SANo="";SANo1="";
			String exList7,exList8,exList8a,subTot8;
			long subitemTot1,mhTot1,sanoTot1;
			subitemTot1=0; mhTot1=0; sanoTot1=0;
			String exList1,cashTot1;
			long NoRows;
			long Cnt1;
			Cnt1 = 0;
			exList1="";subTot8="";exList8="";
			exList8a="MH-TOTAL :";cashTot1="";exList7="";
			NoRows = dt.Rows.Count;
			// The previous-row keys are seeded from the first row, so the first pass finds no
			// group change and writes no total line. The dpcode value must be at least four
			// characters long.
			if (NoRows > 0)
			{
				strDp = dt.Rows[0]["dpcode"].ToString();
				SANo =dt.Rows[0]["sano"].ToString();
				strDp2 = strDp.Substring(0,4);

			}
			bool flagSANO;
			flagSANO = true;
			bool flagAccheadTot =true,flagMhTot,flagSANoTot;
			flagMhTot =false; flagSANoTot=true;
			long Payment,granTotal;
			granTotal =0;
			
			foreach (DataRow dr in dt.Rows)
			{
				strDp1 = dr["DPcode"].ToString();
				strDp3 = strDp1.Substring(0,4);
				SANo1 =dr["sano"].ToString();
				Payment = Convert.ToInt64(dr["Amount"]);

				// A change in SA number or MH code (the first four DP characters) closes the
				// sub-item group. Its total goes into the 13-wide total line, and the summary gets
				// "subject : total," using the previous row's subject. For example, with rows on
				// 1234 for 100 and 50 followed by a row on 5678 for 30, the third row adds 150
				// here.
				if ((SANo !=  SANo1) || (strDp.Substring(0,4) != strDp1.Substring(0,4)))
				{
					subTot8 = subTot8 + subitemTot1.ToString().PadLeft(13,this.space);
					cashTot1 = cashTot1 + exList7.PadRight(10,this.space) + " : " + subitemTot1.ToString().PadLeft(7,this.space) + ",";
					subitemTot1=0;
					flagMhTot = true;
					flagSANoTot = true;
					flagAccheadTot = true;
				}
				// The running MH total is added to the total line on an MH or SA change, but below
				// it is reset only when the MH code itself changes.
				if ((strDp2 != strDp1.Substring(0,4))|| (SANo != SANo1))
				{
					subTot8 = subTot8 + mhTot1.ToString().PadLeft(13,this.space);
					flagMhTot= true;
				}

				// In the example above, this step adds "1234  :     150," to the MH-TOTAL summary
				// and restarts the MH total at 0.
				if (strDp2 != strDp1.Substring(0,4))
				{		
					exList8a = exList8a + strDp2.PadRight(5,this.space) + " : " + mhTot1.ToString().PadLeft(7,this.space) + ",";
					mhTot1 = 0;
					flagMhTot = true;
				}
				if (SANo!= SANo1)
				{
					subTot8 = subTot8 + sanoTot1.ToString().PadLeft(13,this.space);
					sanoTot1=0;
					flagMhTot= true;
				}
				
				// After a total line is written, the row starts with its SA number and MH code.
				// Otherwise, only the very first row gets them, and later rows in the same group
				// get 16 blanks (5 + 2 + 9 columns).
				if (flagMhTot)
				{
					writer.WriteLine(subTot8);
					this.lineCount = this.lineCount + 1;
					flagMhTot = false;
					exList8 = exList8 + SANo1.PadRight(5,this.space) + "  " + strDp3.PadRight(9,this.space);
				}	
				else
				{
					if (flagSANO == true)
					{
						exList8 = exList8 + SANo1.PadRight(5,this.space) + "  " + strDp3.PadRight(9,this.space);
						flagSANO = false;
					}
					else
					{
						exList8 = exList8 + exList1.PadRight(16,this.space);
					}
				}
				// Each row is written with Write, so this WriteLine ends the previous row's line
				// (or the one left after the total line) before the new row starts.
				writer.WriteLine(space);
				this.lineCount = this.lineCount + 1;
				exList8 = exList8 + dr["subject"].ToString().PadRight(10,this.space);
				// TokenNo must be at least 15 characters long; its seven characters from position
				// 8 form the voucher number.
				exList8 = exList8 + dr["TokenNo"].ToString().Substring(8,7).PadRight(9,this.space);
				exList8 = exList8 + dr["Gpf_PPO"].ToString().PadLeft(10,this.space) + " / ";
				exList8 = exList8 + dr["GpfSuffix"].ToString().PadRight(7,this.space);
				exList8 = exList8 + Payment.ToString().PadLeft(13,this.space);
				writer.Write(exList8);
				// The row's amount is added to all four totals only after the group checks above,
				// so a closed group's totals never include the row that closed it.
				subitemTot1= subitemTot1 + Payment;
				mhTot1 = mhTot1 + Payment;
				sanoTot1 = sanoTot1 + Payment;
				granTotal = granTotal + Payment;
				// The current keys and subject are kept for the next row's comparisons and for the
				// summaries.
				strDp = strDp1;
				strDp2 = strDp3;
				SANo = SANo1;
				exList7 = dr["subject"].ToString();
				Cnt1 = Cnt1 + 1;
				if ((Cnt1 == NoRows) && (NoRows == 1))
				{
					exList8 = "";
					subTot8 = subitemTot1.ToString().PadLeft(13,this.space) + mhTot1.ToString().PadLeft(13,this.space) + sanoTot1.ToString().PadLeft(13,this.space);
					if (flagSANoTot)
					{
						exList8 = exList8 + SANo.PadRight(7,this.space);
						flagSANoTot = false;
					}
					else
					{
						exList8 = exList8 + exList1.PadRight(7,this.space);
					}
					if (flagAccheadTot)
					{
						exList8 = exList8 + strDp3.PadRight(9,this.space);
						flagAccheadTot = false;
					}
					else
					{
						exList8 = exList8 + exList1.PadRight(9,this.space);
					}
				}
				// Both buffers are cleared so each row and total line is built from scratch.
				exList8 = "";
				subTot8 = "";
				// Past 55 lines a dash rule marks the break and the count restarts; no new heading
				// is written.
				if (this.lineCount > 55)
				{
					this.writeDashLine();
					this.lineCount = 0;
				}
			}
			// The loop writes a group's totals only when the next group starts, so the last
			// group's sub-item, MH and SA totals are written here.
			subTot8 = subTot8 + subitemTot1.ToString().PadLeft(13,this.space) + mhTot1.ToString().PadLeft(13,this.space) + sanoTot1.ToString().PadLeft(13,this.space);

			writer.WriteLine(subTot8);
			this.lineCount = this.lineCount + 1;
			this.writeDashLine();
			this.lineCount = this.lineCount + 1;
			writer.WriteLine("Grand Total :" + granTotal.ToString().PadLeft(55,this.space));
			this.lineCount = this.lineCount + 1;
			this.writeDashLine();
			this.lineCount = this.lineCount + 1;

			// The last MH and subject entries are added without the trailing comma used for
			// earlier groups.
			exList8a =exList8a + strDp2.PadRight(5,this.space)  + " : " + mhTot1.ToString().PadLeft(7,this.space);
			cashTot1 = cashTot1 + exList7.PadRight(10,this.space) + " : " + subitemTot1.ToString().PadLeft(7,this.space);
			writer.WriteLine(exList8a);
			this.lineCount = this.lineCount + 1;
			this.writeDashLine();
			this.lineCount = this.lineCount + 1;

			writer.WriteLine(cashTot1);
			this.lineCount = this.lineCount + 1;
			this.writeDashLine();
			this.lineCount = this.lineCount + 1;


		}

		#endregion
		/// <summary>
		/// The file name comes from the current text box, so it must hold the same date that was
		/// used when the report was generated.
		/// </summary>
		protected void cmdImport_Click(object sender, EventArgs e)
		{
			System.String strFileDir;
			strFileDir =Server.MapPath("../TextReports/") + "PayFund" + txtDatTr.Text.Replace("/","-") + ".txt";
			if (File.Exists(strFileDir) == true)
			{	
				Response.Redirect("../TextReports/PayFund" + txtDatTr.Text.Replace("/","-") + ".txt");
			}
			else
			{
				ErrorAlert("Please Generate the Report");	
			}
		}
	}
}
