/*
 * Records and prints the pass order for one bill, keyed by a token number that arrives in
 * Session["tokenno"] or is typed into the page. On first load the page fills the NPA/NPB list and
 * loads the bill's amounts, and it shows any alert left pending in Session["errorAlert"]. On every
 * load, PAO Auditor4 users get a read-only print preview. Save checks the fields and the transfer
 * amount against Session["deductionamt"], then SaveBill checks the input statuses and inserts
 * through PassOrderBZ. Print builds an HTML table and plain text in m_printingtext. The steps
 * share Session keys: sBillTypecode, tokenno, deductionamt, nsd and userTypeid.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using System.Text;
using System.Data.Sql;
namespace bravoDor.WebUI.audit
{
    public class PassOrder : System.Web.UI.Page
    {
        /// <summary>
        /// These fields match server controls in the page markup, and ASP.NET assigns each one by
        /// its ID before the event handlers run.
        /// </summary>
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label lblTokenNo;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.Label lblNPA_NPB;
        protected System.Web.UI.WebControls.DropDownList cboNPA_NPB;
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.TextBox txtDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.Label lblByCash;
        protected System.Web.UI.WebControls.TextBox txtAmountByCash;
        protected System.Web.UI.WebControls.Label lblTransferAmount;
        protected System.Web.UI.WebControls.TextBox txtAmountByTransfer;
        protected System.Web.UI.WebControls.Label lblNumberOfCheques;
        protected System.Web.UI.WebControls.TextBox txtTotalCheques;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtNSD;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Panel pnlPrint;
        protected System.Web.UI.WebControls.Button btnPrint;
        protected System.Web.UI.WebControls.Panel pnlPrintPass;
        protected System.Web.UI.WebControls.Label lblPassOrder;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.TextBox txtPrintMsg;
        protected System.Web.UI.WebControls.Label lblPassordertext;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
        /// <summary>
        /// Used by btnSave_Click and btnPrint_Click to screen the concatenated text of every input
        /// field before any work is done.
        /// </summary>
        private Security ObjSec = new Security();

        /// <summary>
        /// Turns a month-first "MM/dd/yyyy" string into a DateTime; each caller in this page
        /// reorders or formats its text to that layout first.
        /// </summary>
        private Converttodate cvtdt = new Converttodate();
        /// <summary>
        /// Supplies bill details for a token, the pass-order insert and the saved pass-order row
        /// read for printing.
        /// </summary>
        private PassOrderBZ pso = new PassOrderBZ();
        /// <summary>
        /// Supplies the challan prefix for composing tokens, the NSD amount for a bill and the ECS
        /// status used to word the printed order.
        /// </summary>
        private CommonBZ common = new CommonBZ();

        /// <summary>
        /// Plain-text copy of the pass order. preparePassOrder appends to it rather than replacing
        /// it, and it starts empty on each request because the page object is created per request.
        /// </summary>
        protected string m_printingtext = "";


        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Refreshed on every request, postbacks included.
            todaydate.Text =DateTime.Now.ToString("dd/MM/yyyy");
            // Hidden on each request; only the catch blocks make it visible again with the
            // exception text.
            ErrorLabel1.Visible = false;
            try
            {
                if (!Page.IsPostBack)
                {
                        // ToString on a missing Session key throws a NullReferenceException, which
                        // the outer catch reports. If GetBillDetails below finds a row, it
                        // overwrites the date, the cash amount and the cheque count set here, so
                        // these defaults remain only when no bill row exists.
                        if (Session["sBillTypecode"].ToString() == "150000")
                        {
                            //no need for DDO and DO
                            txtDate.Text = string.Format("{0:dd/MM/yyyy}", System.Convert.ToDateTime(System.DateTime.Now));
                            txtAmountByCash.Text = "0";
                            
                            txtTotalCheques.Text = "0";
                            
                        }
                        else
                        {
                            //  otherwise it will be 1 no need to give
                            txtTotalCheques.Text = "1";
                }

                        //IN THE CASE OF ERROR MESSAGE ALERT NEED TO BE PROMPTED
                    if(Session["errorAlert"].ToString() == "")
                    { 
                        BindNPA_NPB();
                        this.GetBillDetails();
                    }
                    else
                    {
                        ErrorAlert(Session["errorAlert"].ToString());
                        Session["errorAlert"] = "";
                           BindNPA_NPB();
                           this.GetBillDetails();
                        //   disable the save button
                           this.btnSave.Enabled = false;
                    }
                }

                // Hidden here because click handlers run after Page_Load, so btnPrint_Click can
                // still show pnlPrintPass in the same response.
                pnlPrint.Visible = false;
                pnlPrintPass.Visible = false;
                
                 if (Session["gPaoSto"].ToString().ToUpper().Trim () == "PAO")
                 {

                    AppGlobal.USER_TYPE userTypeid;


                    // The unboxing cast needs the Session value to be a boxed AppGlobal.USER_TYPE;
                    // any other type throws, and the catch below reports it.
                    userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];

                    if (AppGlobal.USER_TYPE.Auditor4  == userTypeid)
                    {
                        // Runs on every request for Auditor4, so the preview is rebuilt on each
                        // postback. printPassOrder also sets sBillTypecode to "0", so later
                        // requests no longer take the 150000 branches.
                        printPassOrder();
                        
                        // PadRight(5,' ') on an empty string yields five spaces, which are
                        // appended after the printed text.
                        lblPassordertext.Text =  m_printingtext + "".PadRight(5,' ');

                        AppGlobal apg = new AppGlobal();
                        apg.HideControls4Auditor4( this.pnlControls );

                        this.pnlPrintPass.Visible = false;
                        
                        this.btnSave .Visible = false;
                    }

                 }

            }
            catch (System.Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Alerts and returns false only when date1 is earlier than today. Today is rebuilt from a
        /// month-first string with no time part, so a date1 equal to today at midnight compares as
        /// 0 and passes.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string todaydate= System.DateTime.Now.ToString("MM/dd/yyyy");

            if(DateTime.Compare(date1,cvtdt.cvtdate(todaydate))<0)
            {
                ErrorAlert("Payment Date can not be lesser than todays date");
                return false;
            }
            else
            {
                return true;
            }
        }


        // Bind the NPB,NPA data for drop down
        private void BindNPA_NPB()
        {
            // The order is fixed: index 0 is NPA (code "A") and index 1 is NPB (code "B").
            // Loading, saving and printing all map codes and labels through these positions.
            ArrayList values = new ArrayList();
            values.Add("Not Payable After-NPA");
            values.Add("Not Payable Before-NPB");

            cboNPA_NPB.DataSource = values;
            cboNPA_NPB.DataBind();
        }
		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent runs before base.OnInit so that any wiring it adds exists before the
		/// base Init event fires.
		/// </summary>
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
        
        /*Control Events*/
        private long GetFullTokenNo()
        {
            // Composes the full token: the first two columns of the first challan-prefix row for
            // Session["TOCode"], then the typed text left-padded to seven digits. For example,
            // columns "12" and "34" with typed "56" give "12340000056", which is 12340000056. With
            // no prefix row, dcode stays null and only the padded digits remain. Any failure, such
            // as non-digit text in Convert.ToInt64, shows the error and returns 0.
            SqlDataReader dr = null;
            string ttokenno = null;
            try
            {
                string tok="";
                string dcode = null;
                tok = this.txtTokenNo.Text;
                dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (dr.Read())
                {
                    dcode = dr.GetValue(0).ToString() + dr.GetValue(1).ToString();
                }

                tok = tok.PadLeft(7,'0');
                ttokenno = dcode + tok;
                return System.Convert.ToInt64(ttokenno);
            }
            catch (System.Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                // Runs on the error path too, so the reader is released even when the return value
                // is 0.
                if (dr != null)
                    dr.Dispose();
            }
        }

        /// <summary>
        /// Loads the bill for the token in Session["tokenno"], not the textbox, then locks the
        /// token field. NSD column 0 goes to ViewState, Session["nsd"] and txtNSD, with DBNull or
        /// no row giving 0.
        /// </summary>
        private void GetBillDetails()
        {
            SqlDataReader dr = null;
            SqlDataReader drnsd = null;
            try
            {
                this.lblMessage.Text = "";
                long ttokenno = System.Convert.ToInt64(Session["tokenno"]);
                drnsd = common.GetNSDBillDetailsByTokenNo(ttokenno);
                if (drnsd.Read())
                {
                    ViewState["mNSD"] = drnsd.IsDBNull(0) ? 0 : System.Convert.ToDouble(drnsd.GetValue(0));
                    Session["nsd"]= this.ViewState["mNSD"].ToString();
                    this.txtNSD.Text = Session["nsd"].ToString();
                }
                else
                {
                    Session["nsd"] = "0";
                    this.txtNSD.Text = "0";
                }
      
                this.txtTokenNo.Text = ttokenno.ToString();
                this.txtTokenNo.Enabled = false;
                dr = pso.GetBillDetails4PassOrder(ttokenno);
                if (dr.Read())
                {

                    // Column 1 fills both the bill amount and the cash amount, so a freshly loaded
                    // bill shows cash equal to the bill amount.
                    this.txtBillAmount.Text = dr.IsDBNull (1) ? "" : dr.GetValue(1).ToString();
                    this.txtAmountByCash.Text = dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString();
                    string npb_npa = dr.IsDBNull (2) ? "" : dr.GetValue(2).ToString();
                    this.BindNPA_NPB ();
                    if (npb_npa == "A")
                        this.cboNPA_NPB.SelectedIndex = 0;
                    else if (npb_npa == "B")
                        this.cboNPA_NPB.SelectedIndex = 1;

                    // The passing date is always reset to today here, whatever date the row holds.
                    this.txtDate.Text =string.Format("{0:dd/MM/yyyy}", System.Convert.ToDateTime(System.DateTime.Now));
                    string ecsPassed = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
                    string paoAmt = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                    // A DBNull cheque count becomes "1". A non-numeric value makes Convert.ToInt64
                    // below throw, and the catch shows "Token Number not correct".
                    string sPAOCheque = dr.IsDBNull(7) ? "1" : dr.GetValue(7).ToString();

                     txtTotalCheques.Text = sPAOCheque;

                     // A positive cheque count shows Print and relabels Save as "Update"; zero or
                     // less shows "Save" with Print hidden.
                     if (sPAOCheque.Length > 0 && System.Convert.ToInt64(sPAOCheque) > 0)
                     {
                         btnPrint.Visible = true;
                         btnSave.Text = "Update";
                     }
                     else
                     {

                    //  start : initialize
                    btnPrint.Visible = false;
                    btnSave.Text = "Save";
                    //  end : initialize
                     }

                    this.txtAmountByTransfer.Text = paoAmt;

                    // A deduction amount of "0" in Session is replaced by this bill's column 5
                    // amount; any other value is kept as it is.
                    if (Session["deductionamt"].ToString() == "0")
                    {
                        Session["deductionamt"] = paoAmt;
                    }

                }
                else
                {
                    this.ErrorAlert("Token Number does not exists");
                    this.lblMessage.Text="Token Number does not exists";
                    this.txtTokenNo.Text = "";
                    this.txtTokenNo.Enabled = true;
                }

              


                dr.Close();

                
                // Runs even when no row was found, so the transfer field's state depends on the
                // Session amount alone.
                if (Session["deductionamt"].ToString() == "0")
                {
                    this.txtAmountByTransfer.Enabled = false;
                }

                // A bill amount of exactly "0" locks cash, transfer and cheques. Any other value
                // enables all three, which undoes the transfer lock set just above.
                if (txtBillAmount.Text.Trim() == "0")
                {
                    this.txtAmountByCash.Enabled = false;
                    this.txtAmountByTransfer.Enabled = false;
                    this.txtTotalCheques.Enabled = false;
                }
                else
                {
                    this.txtAmountByCash.Enabled = true;

                    this.txtAmountByTransfer.Enabled = true;
                    this.txtTotalCheques.Enabled = true;
                }





                // The transfer field ends up holding the Session deduction amount, replacing the
                // column 5 value set earlier; btnSave_Click later requires exactly this amount.
                txtAmountByTransfer.Text = Session["deductionamt"].ToString();


            }

            catch(Exception ex)
            {
                this.ErrorAlert("Token Number not correct " + ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
                if (drnsd != null)
                    drnsd.Dispose();
            }
           
        }

        /// <summary>
        /// Reloads the bill from the typed token. Unlike GetBillDetails, it takes the date from
        /// column 3 and the cash from column 4, leaves a DBNull cheque count empty, and leaves NSD,
        /// Session["tokenno"] and Session["deductionamt"] untouched.
        /// </summary>
        protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
        {
            SqlDataReader dr = null;
            try
            {
                this.lblMessage.Text = "";
                // A failed composition yields 0, which is then looked up like any other token and
                // normally ends in the "Incorrect Token Number" branch.
                long ttokenno = GetFullTokenNo();
                this.txtTokenNo.Text = ttokenno.ToString();
                this.txtTokenNo.Enabled = false;
                dr = pso.GetBillDetails4PassOrder(ttokenno);
                if (dr.Read())
                {
                    
                    this.txtBillAmount.Text = dr.IsDBNull (1) ? "" : dr.GetValue(1).ToString();
                    string npb_npa = dr.IsDBNull (2) ? "" : dr.GetValue(2).ToString();
                    this.BindNPA_NPB ();
                    if (npb_npa == "A")
                        this.cboNPA_NPB.SelectedIndex = 0;
                    else if (npb_npa == "B")
                        this.cboNPA_NPB.SelectedIndex = 1;

                    this.txtDate.Text = dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString();
                    string ecsPassed = dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString();
                    string paoAmt = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString();
                    string sPAOCheque = dr.IsDBNull(7) ? "" : dr.GetValue(7).ToString();
                    txtTotalCheques.Text = sPAOCheque ;

                    // The length check skips the conversion when the cheque count is empty, which
                    // treats it like zero.
                    if (sPAOCheque.Length > 0 && System.Convert.ToInt64 (sPAOCheque) > 0)
                    {
                        this.btnPrint.Visible = true;
                        this.btnSave.Text = "Update";
                    }
                    else
                    {

                       //  Start : initialize
                        this.btnPrint.Visible = false;
                        this.btnSave.Text = "Save";
                       //  End : initialize
                    }


                    this.txtAmountByCash.Text = ecsPassed;
                    this.txtAmountByTransfer.Text = paoAmt;

                    

                    
                }
                else
                {
                    this.ErrorAlert("Incorrect Token Number");
                    this.lblMessage.Text="Incorrect Token Number";
                    this.txtTokenNo.Text = "";
                    this.txtTokenNo.Enabled = true;
                }

                dr.Close();
            }

            catch(Exception ex)
            {
                this.ErrorAlert("Token Number not in the required format"+ ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }


        protected void btnSave_Click(object sender, System.EventArgs e)
        {


            // All seven fields are joined into one string and checked together; a false result
            // stops the save before any session or database work.
            if (!this.ObjSec.PreventSqlInjection(txtTokenNo.Text + txtBillAmount.Text + txtAmountByCash.Text + txtTotalCheques.Text + txtDate.Text + txtAmountByTransfer.Text + txtNSD.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }


            try
            {


                AppGlobal.USER_TYPE userTypeid;
                userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor1 == userTypeid)
                {
                    // Only Auditor1 gets the past-date check. The text must be dd/MM/yyyy:
                    // characters 3–4, 0–1 and 6–9 are rearranged into MM/dd/yyyy. Text shorter
                    // than ten characters makes Substring throw, and the catch reports it.
                    if(!this.datecompare( cvtdt.cvtdate(this.txtDate.Text.Substring(3,2) + "/" + this.txtDate.Text.Substring(0,2) + "/" +  this.txtDate.Text.Substring(6,4) )))
                    {
                        return;
                    }
                }

                // For an enum value stored in Session, ToString gives the member name, so this
                // matches the Auditor1 value tested above.
                if (Session["userTypeid"].ToString() == "Auditor1")
                {

                    this.pnlPrint.Visible = true;
                }

                // Any non-negative Session amount requires an exact match. With 500 stored,
                // transfer values of 400 and 600 are both rejected. A negative amount skips the
                // check, and non-numeric text throws into the catch.
                if (System.Convert.ToInt64(Session["deductionamt"].ToString()) >= 0)
                {
                    if (System.Convert.ToInt64(txtAmountByTransfer.Text) != System.Convert.ToInt64(Session["deductionamt"].ToString()))
                    {
                        ErrorAlert("Transfer Amount should not exceeds - Rs." + Session["deductionamt"].ToString());
                        return;
                    }
                }

                this.pnlPrintPass.Visible = false;
                this.SaveBill();

            }
            catch (System.Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Single quotes become double quotes before JavaScriptStringEncode, and the result is
        /// wrapped in an alert script. Every call uses the same type and the key "change", and
        /// ClientScript keeps only the first script registered under a key, so only the first alert
        /// in a request reaches the browser.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
         StringBuilder sb = new StringBuilder();
         errMessage = errMessage.Replace("'", "\"");
         sb.Append("<script language='JavaScript'>\n");
         sb.Append("alert('");
         sb.Append(HttpUtility.JavaScriptStringEncode(errMessage));
         sb.Append("');");
         sb.Append("\n </script>");
         ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }

        private void SaveBill()
        {
            try
            {
                lblMessage.Text = "";
                // The insert uses the token from the textbox, while the status checks below use
                // Session["tokenno"].
                long tokenno= System.Convert.ToInt64(this.txtTokenNo.Text);
                string npb_npa;
                // Any index other than 0, including -1 with nothing selected, saves "B".
                if (this.cboNPA_NPB.SelectedIndex == 0)
                {
                    npb_npa = "A";
                }
                else
                {
                    npb_npa = "B";
                }

                string passingDate = this.txtDate.Text;
                long amtbycash = 0;
                // An empty cash or transfer field saves as 0, while non-numeric text throws into
                // the catch.
                if (this.txtAmountByCash.Text.Length > 0)
                {
                    amtbycash = System.Convert.ToInt64(this.txtAmountByCash.Text);
                }
                long amtbytransfer = 0;
                if (this.txtAmountByTransfer.Text.Length > 0)
                {
                    amtbytransfer = System.Convert.ToInt64(this.txtAmountByTransfer.Text);
                }


                //Check Bill Amount and Cash amount Mismatching
                if (amtbycash != System.Convert.ToInt64(this.txtBillAmount.Text) && System.Convert.ToInt32(this.txtTotalCheques.Text) >= 1)
                {
                    this.ErrorAlert("Cash Amount must be equal to Bill Amount");
                    this.lblMessage.Text = "Cash Amount must be equal to Bill Amount";
                    return; 
                }

                int totalcheques = Convert.ToInt32(this.txtTotalCheques.Text);
                // The logged-in user id from Session is saved as the account field of the pass
                // order.
                string paoacno =Session["userid"].ToString(); 
                
                {
                    CommonBZ objBZ = new CommonBZ();
                    // Both status checks must pass before the insert; each failure alerts and
                    // returns early.
                    if (!objBZ.CheckInputStatus(System.Convert.ToInt64(Session["tokenno"])))
                    {
                        ErrorAlert("Input is required for - Bill Passing");
                        return;
                    }
                    if (!objBZ.CheckInputByStatus(System.Convert.ToInt64(Session["tokenno"])))
                    {
                        ErrorAlert("Input Updation is required for - Bill Passing......");
                        return ;
                    }
                    else
                    {
                        // The insert result decides whether Print is offered; on failure the token
                        // field is unlocked so another token can be entered.
                        bool Saved = pso.PassOrderIns(tokenno, npb_npa, passingDate, amtbycash, amtbytransfer, totalcheques,  paoacno);

                        if (Saved)
                        {
                            ErrorAlert("Saved successfully.");
                            this.lblMessage1.Text = "Saved successfully.";
                            this.btnPrint.Visible = true;
                        }
                        else
                        {
                            ErrorAlert("Saving failed.");
                            this.lblMessage.Text = "Saving failed.";
                            this.txtTokenNo.Enabled = true;
                            btnPrint.Visible = false;
                        }
                    }
                }
                // The Session deduction amount is reset only after an insert attempt, whatever its
                // result. The early returns above leave it unchanged for the next attempt.
                Session["deductionamt"] = "0";
            }
            catch (System.Exception ex)
            {
                this.ErrorLabel1.Visible = true;
                this.ErrorLabel1.ErrorText = ex.Message;
            }

        }

        private void ClearForm()
        {
            this.txtTokenNo.Text = "";
            this.txtBillAmount.Text = "";
            // An index of -1 clears the list's selection rather than choosing an entry.
            this.cboNPA_NPB.SelectedIndex = -1;
            this.txtDate.Text = "";
            this.txtAmountByCash.Text = "";
            this.txtAmountByTransfer.Text = "";
            this.txtTotalCheques.Text = "";
        }

        protected void btnPrint_Click(object sender, System.EventArgs e)
        {


            // The same combined-field screen as Save, so printing is blocked by the same input
            // that blocks saving.
            if (!this.ObjSec.PreventSqlInjection(txtTokenNo.Text + txtBillAmount.Text + txtAmountByCash.Text + txtTotalCheques.Text + txtDate.Text + txtAmountByTransfer.Text + txtNSD.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            
            
                // Unlike Page_Load and btnSave_Click, this handler has no catch, so an exception
                // from preparePassOrder leaves the page instead of reaching ErrorLabel1.
                this.printPassOrder();
                lblPassordertext.Text = m_printingtext + "".PadRight(5,' ');
                this.pnlPrintPass.Visible = true;
            
        }
        

        /// <summary>
        /// Sets sBillTypecode to "0" after building the order, so only the first print for a bill
        /// of type 150000 leaves out the NPA/NPB line.
        /// </summary>
        private void printPassOrder()
        {
            this.lblPassOrder.Text = preparePassOrder();
            Session["sBillTypecode"] = "0";
        }

        /// <summary>
        /// Reads the saved pass order for the textbox token and returns it as an HTML table. As a
        /// side effect it appends the same wording, wrapped to lines of about 45 characters, plus a
        /// footer to m_printingtext. If no row is found it returns "" and leaves the text
        /// unchanged.
        /// </summary>
        private string preparePassOrder()
        {
            bravoDor.SystemFrameworks.Amount2Words w = new bravoDor.SystemFrameworks.Amount2Words();
            StringBuilder sb = new StringBuilder();

            string table = "<table id='ResultPane' name='ResultPane' class = 'tableleftbgcolor' border='0' width='50%'> ";

            sb.Append(table);
            string npbnpa = "";
            string deptgrp = "";
            string asondate = "";
            string[] str ;
            string prnstr = "<pre>";
            string stmpstr = "";
            string cnst="\r\n";
            string strecsstatus;
            int asrow=1;
            
            // The NPA/NPB caption follows the list selection; with no selection it stays empty.
            if (Session["sBillTypecode"].ToString() != "150000")
            {
                if (this.cboNPA_NPB.SelectedIndex == 0)
                {
                    npbnpa = "Not Payable After : ";
                }
                else if (this.cboNPA_NPB.SelectedIndex == 1)
                {
                    npbnpa = "Not Payable Before : ";
                }
            }
            //--------------------------
            long tokenno = System.Convert.ToInt64(this.txtTokenNo.Text);

            // An ECS status of "0" selects the cheque wording below; any other value selects the
            // ECS wording.
            strecsstatus = common.GetEcsStatus(tokenno);

            //--------------------------

            using (SqlDataReader dr = pso.PassOrderGet(tokenno))
            {
            if (dr.Read())
            {
                string receiveddate = dr.IsDBNull(0) ? "" : dr.GetValue(0).ToString();
                string cfmscode = dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString();
                long billamount = System.Convert.ToInt64(dr.IsDBNull(2) ? "0" : dr.GetValue(2).ToString());
                long cashamount = System.Convert.ToInt64(dr.IsDBNull(3) ? "0" : dr.GetValue(3).ToString());
                // A DBNull count becomes "", and Convert.ToInt32 throws FormatException out of
                // this method.
                int totalcheques = System.Convert.ToInt32(dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString());
                deptgrp = dr.IsDBNull(5) ? "" : dr.GetValue(5).ToString().ToUpper();

                if (Session["sBillTypecode"].ToString() != "150000")
                {
                    sb.Append("<tr><td align='left' >" + npbnpa + HttpUtility.HtmlEncode(this.txtDate.Text) + "</td>");
                }
                sb.Append("<tr><td><br></td><tr>");

                string csa = cashamount > 0 ? w.amt2Word(cashamount) : "";
                string baw = billamount > 0 ? w.amt2Word(billamount) : "";
                // Whether to convert the NSD amount to words is decided by txtNSD, but the words
                // are built from Session["nsd"]. GetBillDetails fills both from the same value.
                string nsdw = System.Convert.ToInt64(this.txtNSD.Text) > 0 ? w.amt2Word(System.Convert.ToInt64(Session["nsd"].ToString())) : "";
  

                sb.Append("<tr><td colspan=2 align='left' >");
                bool totamtPaidbyDDO = false;
                // Part payment: cash above zero but not equal to the bill. For example, cash 800
                // with bill 1000 and ECS status "0" prints "Passed for Rs.800/-… by Cheque" plus
                // the NSD line. Cash of 0, or cash equal to the bill, prints the Nil-in-cash line
                // instead.
                if ((cashamount > 0) && !(cashamount == billamount))
                {
                    if (strecsstatus == "0")
                    {
                    sb.Append(" Passed for Rs." + cashamount + "/-( Rupees " + csa + " Only) by Cheque");

                    sb.Append(" \r\n and Rs." + Session["nsd"].ToString() + "/-( Rupees " + nsdw + " Only) by Cheque for NSD");
                    totamtPaidbyDDO = true;
                    prnstr = prnstr + "\r\n Pay Rs." + cashamount + "/- (Rupees " + csa + " Only) by Cheque";
                    prnstr = prnstr + "\r\n and Rs." + Session["nsd"].ToString() + "/- (Rupees " + nsdw + " Only) by Cheque for NSD";
                    asrow++;
                    }
                    else
                    {
                        sb.Append(" Passed for Rs." + cashamount + "/-( Rupees " + csa + " Only) through ECS");

                        sb.Append(" and Rs." + Session["nsd"].ToString() + "/-( Rupees " + nsdw + " Only) through ECS for NSD");
                        totamtPaidbyDDO = true;
                        prnstr = prnstr + "\r\n Passed for Rs." + cashamount + "/- (Rupees " + csa + " Only) through ECS";
                        prnstr = prnstr + "\r\n and for Rs." + Session["nsd"].ToString() + "/- (Rupees " + nsdw + " Only) through ECS for NSD";
                        asrow++;
                    }
                }
                else
                {
                    prnstr = prnstr + "\r\n Pay Rs. -- Nil -- (Rupees -- Nil -- Only) in Cash";                    
                    sb.Append(" Pay Rs. -- Nil -- (Rupees -- Nil -- Only) in Cash ");
                        totamtPaidbyDDO = true;
                        asrow++;
                }

                    // Any positive bill amount adds a transfer-credit clause to both the HTML and
                    // the plain text.
                    if (billamount > 0)
                    {
                        if (totamtPaidbyDDO)
                        {
                            sb.Append(" and Rs." + billamount + "/-(Rupees " + baw + " Only) by Transfer Credit");
                        }
                        else
                        {
                            sb.Append(" and Pay Rs." + billamount + "/- (Rupees " + baw + " Only) by Transfer Credit");
                        }
                    prnstr = prnstr + " and Rs." + billamount + "/- (Rupees " + baw + " Only) by Transfer Credit";
                }
                sb.Append(" </td></tr>");
                 





                sb.Append("<tr><td><p>&nbsp;</p></td><tr>");
                sb.Append("<tr><td colspan=2 align='right'>" + (string)Session["gPassOrderSign1"] + " / " + (string)Session["gPassOrderSign2"]+ "</td></tr>");
                sb.Append("<tr><td colspan=2 align='right'>" + (string)Session["gOffice"] + "</td></tr>");

                // Substring(8,7) takes the seven characters after the first eight, so the token
                // must have at least fifteen digits or this throws.
                sb.Append("<tr><td colspan=2 align='right'>"+tokenno.ToString().Substring(8,7)+"</td></tr>");
                sb.Append("</table>");


                // Wraps the plain text by words. stmpstr tracks the length of the current line;
                // once it reaches 45 characters, the word starts a new line and asrow counts that
                // line. The counter is cleared after the word is added, so the new line's count
                // starts from the following word.
                str = prnstr.Split(' ');
                for (int i = 0; i < str.Length; i++)
                {
                    stmpstr = stmpstr + " " + str[i];
                    if (stmpstr.Length < 45)
                    {
                        asondate = asondate + " " + str[i] ;
                    }
                    else
                    {

                        asondate = asondate +"\r\n " + str[i] ;
                        stmpstr = "";
                        asrow++;
                    }
                }
                m_printingtext =  m_printingtext + asondate;

                // Pads with newlines until asrow reaches 7, so the body always takes the same
                // number of rows. For example, an asrow of 3 adds four newlines.
                for (; asrow < 7; asrow++)
                {
                    m_printingtext = m_printingtext  + "\n";
                }

                // Footer lines: the short token with the two signatures, then the uppercase
                // department group with the office name, then two blank lines.
                m_printingtext =  m_printingtext +   "\r\n Token No:" + tokenno.ToString().Substring (8,7) + "**\t\t" + (string)Session["gPassOrderSign1"] + " / " + (string)Session["gPassOrderSign2"];
                m_printingtext = m_printingtext + "\r\n D.O.Code:" + deptgrp.ToUpper() + "**\t\t" + (string)Session["gOffice"];
                m_printingtext =  m_printingtext + cnst;
                m_printingtext =  m_printingtext + cnst;

                return sb.ToString();
            }
            return "";
            }
        }
    }
}
