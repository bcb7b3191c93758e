/*
 * Builds a fixed-width text report of deposit payments and receipts and lets the user open it
 * later. Clicking Print opens the shared writer, writes the heading and then the body, and closes
 * the writer. The body reads rows from the business object and keeps only those whose DoCode
 * matches the typed DO code. It prints one line per row, subtotal lines when the DP code or its
 * four-character prefix changes, and a closing grand total. Import redirects to a file of the same
 * date-based name under TextReports if that file exists, and shows a script alert if not.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using bravoDor.WebUI.UserControls;
using bravoDor.BusinessRules;
 
using bravoDor.BusinessRules.ReportClass;
using System.Data.SqlClient;


namespace bravoDor.WebUI.Reports
{
	public class mmdepo : System.Web.UI.Page
	{
		/// <summary>
		/// Pad character used for every column in the report lines.
		/// </summary>
		private char space = (char) ' ';
		/// <summary>
		/// Supplies the report rows through rptDeposit.
		/// </summary>
		MmDepoBZ MmDepo = new MmDepoBZ();    
        
		protected System.Web.UI.WebControls.Label lblFormTitle;
		protected System.Web.UI.WebControls.Label lblFromDate;
		protected System.Web.UI.WebControls.TextBox txtFromDate;
		protected System.Web.UI.WebControls.Label lblRcptDepoAdj;
		protected System.Web.UI.WebControls.TextBox txtToDate;
		protected System.Web.UI.WebControls.TextBox txtDpCode;
		protected System.Web.UI.WebControls.Label lblBreak;
		protected System.Web.UI.WebControls.Label lblDpCode;
		protected System.Web.UI.WebControls.Label lblToDate;
		protected System.Web.UI.WebControls.DropDownList cboReport;
		protected System.Web.UI.WebControls.Label lblDo;
		protected System.Web.UI.WebControls.DropDownList cboDo;
		protected System.Web.UI.WebControls.Label lblOB;
		protected System.Web.UI.WebControls.TextBox txtOB;
		protected bravoDor.WebUI.UserControls.YesNo YesNo1;
		protected System.Web.UI.WebControls.Button btnPrint;
		protected bravoDor.WebUI.UserControls.YesNo YesNo2;
		protected System.Web.UI.WebControls.Label lblReport;
		/// <summary>
		/// Lines written since the last dash separator. The page object is created anew for each
		/// request, so this starts at zero on every print.
		/// </summary>
		private int lineCount;
		/// <summary>
		/// Shared by openWriter, writePageHead, writeBody and closeWriter, so openWriter must run
		/// before any of the others.
		/// </summary>
		private StreamWriter writer;
		public long Rtotal;
		public long Ptotal;
		protected System.Web.UI.WebControls.Button cmdImport;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtDOCode;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;

		#region Page Events
		/// <summary>
		/// The lists are filled only on the first load, because Items.Add appends and would
		/// duplicate entries on each postback. The label and YesNo2 are reset on every load, but a
		/// later selection-change event can still override them, since change events fire after
		/// Load.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			this.ErrorLabel1.Visible = false;
			try
			{
				if (!IsPostBack) 
				{
					BindReportType();
					BindDOBreakUpType();
				}
				lblDpCode.Text = "Pay Deposit DP Code";
				YesNo2.Enable = true;
			}
			catch(Exception ex) 
			{
				this.ErrorLabel1.Visible=true;
				this.ErrorLabel1.ErrorText = ex.Message;
			}
		}
		#endregion

		#region override events
		/// <summary>
		/// Handlers must be wired before base.OnInit so they are in place for the rest of the
		/// lifecycle.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		private void InitializeComponent()
		{    
			this.cboReport.SelectedIndexChanged += new System.EventHandler(this.cboReport_SelectedIndexChanged);
			this.cboDo.SelectedIndexChanged += new System.EventHandler(this.cboDo_SelectedIndexChanged);
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region User defined Events	
		#region Binding Combo Box
		public void BindReportType()
		{
			cboReport.Items.Add("Payments");
			cboReport.Items.Add("Receipts");
			cboReport.Items.Add("Chitta Deposit");
		}
		public void BindDOBreakUpType()
		{
			cboDo.Items.Add("All");
			cboDo.Items.Add("Particular");
		}
		#endregion

		/// <summary>
		/// Payments gets the pay label, and both other entries get the receipt label. YesNo2 is
		/// enabled only for Payments and Receipts, not for Chitta Deposit.
		/// </summary>
		private void cboReport_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(cboReport.SelectedItem.Value == "Payments")
			{
				lblDpCode.Text = "Pay Deposit DP Code";
			}
			else
			{
				lblDpCode.Text = "Receipt Deposit DP Code";
			}
			if(cboReport.SelectedItem.Value == "Payments" || cboReport.SelectedItem.Value == "Receipts")
			{
				YesNo2.Enable = true;
			}
			else
			{
				YesNo2.Enable = false;
			}
		}
		private void writeDashLine()
		{
			string s = "-";
			char c = '-';					
			// Padding the one-character string to 132 with '-' yields a rule of 132 dashes.
			writer.WriteLine(s.PadLeft(132,c));
		}
		private void writePageHead()
		{
			string head1 = "DEPOSITS - PAYMENTS & RECEIPTS";
			string head2 = "Name of  P.A.O";
			string head3 = "RIVERTON - 9";
			string head4 = "Date of Transaction : ";
			// Current server date in dd-MMM-yyyy form, not a date taken from the data.
			string head5 = System.DateTime.Now.ToString("dd-MMM-yyyy");
			string head6 = " Sl.  Date        Pvcr.    Cheque No   Rvcr       Receipt ";
					   head6 = head6 + "   Payment   Balance  Name of Remitter   Court/Authority Name  Remarks";
			string head7 = " No.              No.                  No.";
			writer.Write(head2.PadRight(10,this.space));
			writer.WriteLine(head3.PadRight(35,this.space));
			// Left-padding to 70 right-aligns the title so it ends at column 70.
			writer.WriteLine(head1.PadLeft(70,this.space));
			writer.Write(head4.PadRight(22,this.space));
			writer.WriteLine(head5.PadRight(35,this.space));
			this.writeDashLine();
			writer.WriteLine(head6.PadRight(35,this.space));
			writer.WriteLine(head7.PadRight(35,this.space));
			this.writeDashLine();
		}
		/// <summary>
		/// If heading or body writing throws, the writer is closed and the error is rethrown
		/// wrapped, keeping the original as the inner exception. In that case closeWriter is not
		/// reached.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			this.openWriter();
			try
			{
				this.writePageHead();
				this.writeBody();
			}
			catch(Exception ex)
			{
				writer.Close();
				throw new Exception(ex.Message,ex);
			}
			this.closeWriter();

		}
		private void openWriter()
		{
			// Slashes in the date boxes become dashes, so "a/b/c" gives "a-b-c". Path.GetFileName
			// keeps only the last path segment of the built name.
			writer = new StreamWriter("C:\\temp1\\" + Path.GetFileName("DepositPayRec" + txtFromDate.Text.Replace("/","-") + " to " + txtToDate.Text.Replace("/","-") + ".txt"));
		}
		private void closeWriter()
		{
			writer.Close();
		}
		private void writeBody()
		{
			// rptDeposit takes no filter, so DO filtering happens row by row below.
			DataTable dt = MmDepo.rptDeposit();
			string strDp,strDp1,strDp2,strDp3;
			strDp=""; strDp1=""; strDp2=""; strDp3="";
			long tPayment, tReceipt, Subtot1,subTot2,MhTot,GrandTot1,pgGrandTot;
			tPayment= 0; tReceipt= 0; Subtot1=0;subTot2=0; MhTot= 0;GrandTot1=0;pgGrandTot=0;
			int slno;
			slno = 0;
			string exList1,mh,tot1,tot2;
			exList1 = ""; mh =""; tot1="";tot2="";

			long NoRows;
			long Cnt2,Cnt3,Cnt4;
			Cnt2 = 0; NoRows = 0;Cnt3 =0;Cnt4 = 0;
			string spc = "";
			bool flagSubtot1,flagSubtot2;
			flagSubtot1 = false; flagSubtot2 = false;
			NoRows = dt.Rows.Count;
			if (NoRows > 0)
			{
				// Seeds the previous DP code and its prefix from the first row, so a matching
				// first row with the same code triggers no subtotal. Substring(0,4) throws if the
				// code is shorter than four characters.
				strDp = dt.Rows[0]["dpcode"].ToString();
				strDp3 = strDp.Substring(0,4);

			}
			bool flagPass = false;
			foreach (DataRow dr in dt.Rows)
			{
				// Rows whose DoCode differs from the text box are skipped entirely, including
				// every counter and total.
				if(dr["DoCode"].ToString() == this.txtDOCode.Text)
				{
				Cnt3 = Cnt3 + 1;
				strDp1 = dr["DPcode"].ToString();
				strDp2 = strDp1.Substring(0,4);

				if ((strDp !=  strDp1) && (Cnt3 != NoRows))
				{
					flagPass = true;
				}
				if (flagPass)
				{
					flagPass = false;

				}
				slno = slno + 1;

				// Convert.ToInt64 throws on DBNull, so a null Payment or Receipt stops the report.
				tPayment = Convert.ToInt64(dr["Payment"]);
				tReceipt = Convert.ToInt64(dr["Receipt"]);
    			// The date uses its first nine characters padded to 12. The balance column is this
    			// row's receipt minus its payment, so receipt 500 and payment 200 print 300.
    			exList1 = " " + slno.ToString().PadRight(5,this.space);							  
				exList1 = exList1 + dr["Date"].ToString().Substring(0,9).PadRight(12,this.space);
				exList1 = exList1 + dr["Pvcr"].ToString().PadRight(9,this.space);
				exList1 = exList1 + dr["Chqno"].ToString().PadRight(12,this.space);
				exList1 = exList1 + dr["Rvcr"].ToString().PadRight(9,this.space);
				exList1 = exList1 + tReceipt.ToString().PadLeft(9,this.space);
				exList1 = exList1 + "  ";
				exList1 = exList1 + tPayment.ToString().PadLeft(9,this.space);
				exList1 = exList1 + " ";
				exList1 = exList1 + (tReceipt-tPayment).ToString().PadLeft(9,this.space);
				exList1 = exList1 + "  ";
				exList1 = exList1 + dr["Name"].ToString().PadLeft(9,this.space);
				if (exList1 != "")
				{
					writer.WriteLine("");
					writer.Write(exList1);
					exList1 = "";
				}
				// The subtotal line shows payments summed before this row, and the totals then
				// restart. With rows A 100, A 50, B 30, reaching B prints 150, and B's 30 starts
				// the new subtotal.
				if (strDp !=  strDp1)
				{
					tot1 = Subtot1.ToString().PadLeft(10,this.space);
					tot1 = spc.PadLeft(112,this.space) + tot1;
					Subtot1 = 0;
					subTot2 = 0;
					Cnt2 = 0;
					flagSubtot1 = true;
				}
				mh = "*** MH. Total ***";
				// MhTot is never reset in the loop, so on a prefix change tot2 shows the running
				// payment total of all earlier matching rows.
				if ( strDp3 != dr["DPcode"].ToString().Substring(0,4))
				{		
					tot2 = MhTot.ToString().PadLeft(10,this.space);
					tot2 = mh.PadLeft(112,this.space) + tot2;
					GrandTot1 = 0;
					flagSubtot2 = true;
				}
				this.lineCount = this.lineCount + 1;
				if (flagSubtot1)
				{
					writer.WriteLine(space);
					writer.Write(tot1);
					flagSubtot1 = false;
					this.lineCount = this.lineCount + 1;
				}
				if (flagSubtot2)
				{
					writer.WriteLine(space);
					writer.Write(tot2);
					flagSubtot2 = false;
					this.lineCount = this.lineCount + 1;
				}
				// Totals are added after the subtotal lines are written, so the current row counts
				// toward its own new group.
				Subtot1 = Subtot1 + tPayment;
				subTot2 = subTot2 + tReceipt;
				MhTot = MhTot + tPayment;
				pgGrandTot = pgGrandTot + tReceipt;
				GrandTot1 = GrandTot1 + 1;
				Cnt2 = Cnt2 + 1;
				Cnt4 = Cnt4 + 1;
				strDp = strDp1;
				strDp3 = strDp2;
				exList1 = "";
				// After more than 65 counted lines, a dash rule is written and the count restarts.
				if (this.lineCount > 65)
				{
					this.writeDashLine();
					this.lineCount = 0;
				}
				}
			}
				writer.WriteLine();
				writer.WriteLine(exList1);
				writer.WriteLine(spc);
				if (flagSubtot1)
				{
					writer.WriteLine(space);
					writer.Write(tot1);
					flagSubtot1 = false;
					this.lineCount = this.lineCount + 1;
				}
				if (flagSubtot2)
				{
					writer.WriteLine(space);
					writer.Write(tot2);
					flagSubtot2 = false;
					this.lineCount = this.lineCount + 1;
				}
				// Printed only when either total is nonzero. The columns are total receipts, total
				// payments, their difference and the number of rows printed, so receipts 500 and
				// payments 200 give a difference of 300.
				if ((pgGrandTot !=0) || (MhTot != 0))
				{
					writer.WriteLine();
					this.writeDashLine();
					writer.WriteLine("Grand Total :" + pgGrandTot.ToString().PadLeft(44,this.space) + MhTot.ToString().PadLeft(11,this.space) + (pgGrandTot-MhTot).ToString().PadLeft(10,this.space) + Cnt4.ToString().PadLeft(5,this.space));
					pgGrandTot = 0;
					MhTot= 0;
					this.writeDashLine();
				}
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			System.String strFileDir;
			
			// Maps the site-relative TextReports folder to a disk path and builds the same
			// date-based file name that Print uses.
			strFileDir =Server.MapPath("../TextReports/") + Path.GetFileName("DepositPayRec" + txtFromDate.Text.Replace("/","-") + " to " + txtToDate.Text.Replace("/","-") + ".txt");
			if (File.Exists(strFileDir) == true)
			{	
				Response.Redirect("../TextReports/" + Path.GetFileName("DepositPayRec" + txtFromDate.Text.Replace("/","-") + " to " + txtToDate.Text.Replace("/","-") + ".txt"));
			}
			else
			{
				ErrorAlert("Please Generate the Report");	
			}
		}
		private void ErrorAlert(string errMessage)
		{
			
			// Single quotes become double quotes so the message cannot close the JavaScript string
			// literal early.
			errMessage = errMessage.Replace("'","\"");
			System.Text.StringBuilder script = new System.Text.StringBuilder();
			script.Append("<script language='JavaScript'>\n");
			script.Append("alert('");
			script.Append(errMessage);
			script.Append("');");
			script.Append("\n </script>");
			// Registered under the key "change" for this page type, so a second registration with
			// the same key in one request is ignored.
			ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());  		
	
		}

		#endregion

		private void cboDo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
