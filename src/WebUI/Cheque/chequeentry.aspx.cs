/*
 * Runs the cheque-entry page for a bill. The user types a short token serial, which is expanded
 * with the chosen token year and the session's TOCode into a full token, checked through CommonBZ,
 * and used to load the bill header and any stored cheque breakup from ChequeBZ. Payee rows are
 * edited in dgrdIndList: each add, edit, update, cancel or delete writes through ChequeBZ at once
 * and then rebinds from the database. Label1 carries the running total of row amounts across
 * postbacks. Save compares the stored total with the bill amount, writes the breakup header and
 * sets the bill status through CounterBZ. Session keeps TOCode, the cheque count, the stored mode
 * and the group code between requests, and ViewState keeps the adding flag.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using bravoDor.SystemFrameworks;



namespace bravoDor.WebUI.Cheque
{  
	public class chequeentry : System.Web.UI.Page
	{
        /// <summary>
        /// Business objects are created anew with every page instance, so none of them carries
        /// state from one request to the next.
        /// </summary>
        private ChequeBZ cheque = new ChequeBZ();
        private CommonBZ common = new CommonBZ();
        private Security sec = new Security();
        private MasterBZ bz = new MasterBZ();
        private CounterBZ cbz = new CounterBZ();

        /// <summary>
        /// Plain fields last only for a single request, because ASP.NET builds a new page object on
        /// every postback. isEditing, Indcode and totchqamt start from their defaults each time
        /// unless a handler in the same request sets them.
        /// </summary>
        long BillTokenNo;
        bool isEditing;
        string Indcode,ddoorind;
        long totchqamt;

        protected System.Web.UI.HtmlControls.HtmlForm chequeprinting;
        protected ChequeMenus ChequeMenus1;
        protected Label frmtitle;
        protected Label lblTokenNo;
        protected DropDownList CboTokenYear;
        protected TextBox txtTokenNo;
        protected Label lblDrawingOfficer;
        protected TextBox txtDrawingOfficer;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected Label Label1;
        protected Label lblhowmany;
        protected TextBox txtNoofCheques;
        protected Label lblBillType;
        protected TextBox txtBillType;
        protected Label lblBillTypeDesc;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected Label lblDPDesc;
        protected Label lblDODesc;
        protected Label lblChequeDdoInd;
        protected RadioButtonList RadioButtonList1;
        protected Label lblgrname;
        protected DropDownList DrpIndgrp;
        protected DataGrid dgrdIndList;
        protected Label lblMessage;
        protected Label lblMessage1;
        protected LinkButton lbtnEmpFamAdd;
        protected LinkButton lbtnEmpDetails;
        protected Button btnSave;
        protected Button btnClear;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

		/// <summary>
		/// The error label is hidden on every request, so an error shows only on the request that
		/// raised it. Setup runs only on the first GET.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
            ErrorLabel1.Visible = false;

            if (!Page.IsPostBack)
            {
                // Label1 starts at "0" so that the update handler's Convert.ToInt64 on the running
                // total has a number to parse.
                Label1.Text = "0";
                Indcode = "";
                ViewState["IsEditing"] = false;
                isEditing = false;
                Session["Noofcheque"] = "0";
                populateIndgroup();
                Setbutton(true);
                // BindFinancialYear must run before GetFinyear, because GetFinyear selects the
                // current token year from the items that BindFinancialYear loads.
                BindFinancialYear();
                GetFinyear();
                txtTokenNo.Focus();
            }
            
		}

        /// <summary>
        /// Reloads the payee rows for a token from the database in the selected mode. The mode's
        /// value is trimmed and lowercased before it is passed on. Any failure, such as no mode
        /// selected or a bad token, is caught and appended to the token message.
        /// </summary>
        private void BindDataGrid(long TokenNo)
        {                     
            try
            {
                DrpIndgrp.ClearSelection();
                String ddoInd = RadioButtonList1.SelectedItem.Value.ToString().Trim().ToLower();
                dgrdIndList.DataSource = cheque.GetChequeIndDet(TokenNo, ddoInd);
                dgrdIndList.DataBind();
                // When an existing group breakup is open for update, the stored group code is
                // reselected in the dropdown. If that code is not in the list, FindByValue returns
                // null and the exception is caught below.
                if (this.btnSave.Text == "Update" && RadioButtonList1.SelectedItem.Value == "IG")
                {
                    this.DrpIndgrp.Items.FindByValue(Session["IndCode"].ToString()).Selected = true;
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Incorrect Token Number" + exc.Message;
            }
      
        }

        protected void lbtnEmpDetails_Click(object sender, System.EventArgs e)
        {
            // All six inputs are joined and checked as one string before any of them is used.
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtBillType.Text + txtDPCode.Text + txtDrawingOfficer.Text + txtNoofCheques.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return ;
            }
           
            PopulateDetails();
        }

        /// <summary>
        /// Page.IsValid runs the page validators first. A non-numeric token makes Convert.ToInt64
        /// throw a FormatException, which ends up in the message label.
        /// </summary>
        private void PopulateDetails() 
        {
            try
            {
                if (Page.IsValid)
                {
                    BillTokenNo = Convert.ToInt64(txtTokenNo.Text);
                    BindDataGrid(BillTokenNo);
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Incorrect Token Number" + exc.Message;
            }
        
        }

        /// <summary>
        /// Marks the grid as busy when a row is already in edit mode and the incoming command is
        /// neither Cancel nor Update, and asks the user to finish that row.
        /// </summary>
        private void CheckIsEditing(string CommandName)
        {
            if ((dgrdIndList.EditItemIndex != -1) && CommandName != "Cancel" && CommandName != "Update") 
                { lblMessage.Text = "Click  Update  or  Cancel!";isEditing = true; }

            
        
        }

        /// <summary>
        /// Clearing IsAdding sends the next Update for this row to ChequeIndUpd instead of
        /// ChequeIndIns. EditItemIndex must be set before the rebind so that the clicked row
        /// renders with its editor textboxes.
        /// </summary>
        private void dgrdIndList_EditCommand(object source,DataGridCommandEventArgs e)
		{
                isEditing = false;
                if (isEditing == false)
                {
                    BillTokenNo = Convert.ToInt64(txtTokenNo.Text);
                    ViewState["IsAdding"] = false;
                    
                    dgrdIndList.EditItemIndex = e.Item.ItemIndex;
                    BindDataGrid(BillTokenNo);
                }
            
           
        }

        private void dgrdIndList_CancelCommand(object source, DataGridCommandEventArgs e)
        {
            // Cancelling lowers the session cheque counter that the add handler raised. A row
            // added in memory by the add handler was never stored, so the rebind from the database
            // drops it.
            Session["Noofcheque"] = Convert.ToInt16(Session["Noofcheque"]) - 1;
            
            BillTokenNo = Convert.ToInt64(txtTokenNo.Text);
            dgrdIndList.EditItemIndex = -1;
            BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
        }

        /// <summary>
        /// Deletes one stored payee row, identified by token, serial number and lowercased mode,
        /// and then rebinds the grid.
        /// </summary>
        private void dgrdIndList_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            string ddoInd = RadioButtonList1.SelectedItem.Value.ToString().Trim().ToLower();
            try
            {
               
                Session["Noofcheque"] = Convert.ToInt16(Session["Noofcheque"]) - 1;
                
                 if (isEditing == false)
                 {
                    Label oTextBox;
                    Int64 BillTokenNo = Convert.ToInt64(txtTokenNo.Text);
                    oTextBox = (Label)e.Item.FindControl("SlNo");

                    // The serial number is read from the second control of cell 1 and parsed with
                    // Convert.ToInt16. A value above 32767 overflows, and the exception is caught
                    // below.
                    Int32 intSINo = Convert.ToInt16(((Label)e.Item.Cells[1].Controls[1]).Text);


                    if (cheque.ChequeIndDel(BillTokenNo, intSINo, ddoInd))
                    {
                        lblMessage.Text = "The Following Sl No  :" + intSINo.ToString() + "is  deleted successfully.";
                        
                    }
                }

                 // The clicked row's index becomes the edit index before the rebind, so after a
                 // delete the row now at that position opens in edit mode.
                 dgrdIndList.EditItemIndex = e.Item.ItemIndex;
                BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
                 
        }
            catch (Exception exc)
            {
                lblMessage.Text = "Click Cancel and then Delete" + exc.Message;
            }
            
        }

       

        /// <summary>
        /// Saves the row being edited, either as a new insert or as an update, and adds its amount
        /// to the running total in Label1.
        /// </summary>
        private void dgrdIndList_UpdateCommand(object source, DataGridCommandEventArgs e)
		{
            lblMessage.Text = "";
            Int64 BillTokenNo = Convert.ToInt64(txtTokenNo.Text);

            // In edit mode, cell 1 holds the serial in its second control, while cells 2 and 3
            // hold their editor TextBox as the first control. If the grid's column order changes,
            // these indexes must change with it.
            Int32 intSINo = Convert.ToInt16(((TextBox)e.Item.Cells[1].Controls[1]).Text);
            String strDPCode = ((TextBox)e.Item.Cells[2].Controls[0]).Text.ToString();
            Int64 Indamt = Convert.ToInt64(((TextBox)e.Item.Cells[3].Controls[0]).Text);

            String ddoInd = RadioButtonList1.SelectedItem.Value.ToString().Trim().ToLower();
            String DrawingOfficer = txtDrawingOfficer.Text.ToString().Trim();

            // The row amount and the earlier running total are each compared with the bill amount.
            // For example, with a bill of 1000, a row of 1200 triggers the browser alert and
            // nothing is written.
            if ((Indamt > Convert.ToInt64(txtBillAmount.Text) ) || (Convert.ToInt64(Label1.Text) > Convert.ToInt64(txtBillAmount.Text)))
            { ErrorAlert("The Individual Total amount is not equal to Bill Amount"); return; }
            
            Label1.Visible = false;
			try
			{
                // A zero amount is rejected before any database call, so a row added with amount 0
                // must be edited before it can be stored.
                if (Indamt == 0)
                {
                    lblMessage.Text = "Amount cannot be Zero";
                    return;
                }

                    {
                        // The cast assumes IsAdding was set by the add or edit handler. A missing
                        // value makes the cast throw, and that exception is shown in ErrorLabel1.
                        if ((bool)ViewState["IsAdding"])
                        {

                            // Only the group mode stores a group code with the row. The DDO and
                            // individual modes store an empty string.
                            if (RadioButtonList1.SelectedItem.Value == "IG")
                            {
                                this.Indcode = DrpIndgrp.SelectedItem.Value;
                            }
                            else
                                this.Indcode = "";

                            // On a successful insert, the amount is added to Label1, and the
                            // message prefix follows the mode value: D, I, or anything else for a
                            // group.
                            if (cheque.ChequeIndIns(BillTokenNo, intSINo, strDPCode, Indamt, DrawingOfficer, ddoInd, Indcode))
                            {
                                Label1.Text = Convert.ToString(Convert.ToInt64(Label1.Text) + Indamt);
                                if (RadioButtonList1.SelectedItem.Value == "D")
                                {
                                    lblMessage.Text = "DDO:" + intSINo.ToString() + "." + strDPCode + " added successfully.";
                                }
                                else if (RadioButtonList1.SelectedItem.Value == "I")
                                {
                                    lblMessage.Text = "Individual:" + intSINo.ToString() + "." + strDPCode + " added successfully.";
                                }
                                else
                                {
                                    lblMessage.Text = "Individual Group:" + intSINo.ToString() + "." + strDPCode + " added successfully.";
                                
                                }
                            }
                        }
                        else if (cheque.ChequeIndUpd(BillTokenNo, intSINo, strDPCode, Indamt, DrawingOfficer, ddoInd, RadioButtonList1.SelectedItem.Value == "IG" ? DrpIndgrp.SelectedItem.Value : Indcode))
                        {
                            Label1.Text = Convert.ToString(Convert.ToInt64(Label1.Text) + Indamt);
                            if (RadioButtonList1.SelectedItem.Value == "D")
                            {
                                lblMessage.Text = "DDO:" + intSINo.ToString() + "." + strDPCode + " updated successfully.";
                            }
                            else if (RadioButtonList1.SelectedItem.Value == "I")
                            {
                                lblMessage.Text = "Individual:" + intSINo.ToString() + "." + strDPCode + " updated successfully.";
                            }
                            else
                            {
                                lblMessage.Text = "Individual Group:" + intSINo.ToString() + "." + strDPCode + " updated successfully.";
                            }
                        }

                        // Edit mode is always left and the grid rebound, whether or not the insert
                        // or update reported success.
                        dgrdIndList.EditItemIndex = -1;
                        
                        
                        BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
                    }
			}
				catch (Exception exc)
				{
					ErrorLabel1.Visible=true;
					ErrorLabel1.ErrorText = exc.Message;
				}		
		}

        /// <summary>
        /// Appends one blank payee row to the grid for the user to fill in. It does not store the
        /// row; the row reaches the database only when the user clicks Update.
        /// </summary>
        protected void lbtnEmpFamAdd_Click(object sender, System.EventArgs e)
        {
            
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtBillType.Text + txtDPCode.Text + txtDrawingOfficer.Text + txtNoofCheques.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            string Indamt = "0";
            try
            {
                isEditing = false;
                // The session counter rises by one for each add click, and the cancel and delete
                // paths lower it by one.
                Session["Noofcheque"] = Convert.ToInt16(Session["Noofcheque"]) + 1;
               String ddoInd = RadioButtonList1.SelectedItem.Value.ToString().Trim().ToLower();
               
            
                if (isEditing == false)
                {
                    // A token that parses to zero stops the add and shows a prompt. Text that does
                    // not parse throws, and the exception is caught below.
                    if (Convert.ToInt64(txtTokenNo.Text) != 0)
                    {
                        ViewState["IsAdding"] = true;
                        DataSet ds = cheque.GetChequeIndDet(Convert.ToInt64(txtTokenNo.Text), ddoInd);
                        DataTable dt = new DataTable();

                        String IndField;
                        // The name column is prefilled by mode position: index 0 (DDO) uses the
                        // drawing officer description, index 2 uses the selected group's name, and
                        // index 1 (individual) leaves it empty.
                        if (RadioButtonList1.SelectedIndex == 0)
                        {
                            IndField = this.lblDODesc.Text;
                        }
                        else if (RadioButtonList1.SelectedIndex == 2)
                        {
                            IndField = DrpIndgrp.SelectedItem.Text;
                        }
                        else
                            IndField = "";

                        // A row can be added only while the stored row count differs from the
                        // cheque count. For example, with 3 cheques and 2 stored rows a third row
                        // is added, and with 3 stored rows the alert is shown instead.
                        if ((ds.Tables[0].Rows.Count != Convert.ToInt16(txtNoofCheques.Text)) )
                        {
                                // When exactly one cheque is expected, the new row is prefilled
                                // with the whole bill amount. Otherwise it starts at 0.
                                if ((txtNoofCheques.Text.Trim() == "1"))
                                { Indamt = this.txtBillAmount.Text; }
                                else
                                {
                                    Indamt = "0";
                                    
                                }


                                {
                                    
                                    
                                     
                                    // The array is matched to the first table's columns by
                                    // position, as token, serial "1", name and amount, so it must
                                    // follow that table's column order.
                                    object[] objMasData = { Convert.ToInt64(txtTokenNo.Text), "1", IndField, Indamt };
                                    totchqamt = totchqamt + Convert.ToInt64(Indamt);
                                    ds.Tables[0].Rows.Add(objMasData);
                                    // The new row is the last row of the table, and setting the
                                    // edit index to it opens it for editing right away.
                                    dgrdIndList.EditItemIndex = ds.Tables[0].Rows.Count - 1;
                                    dgrdIndList.DataSource = ds;
                                    dgrdIndList.DataBind();
                                }
                        }
                        
                        else 
                        {   ErrorAlert("Number of Cheques cannot exceeds the given number of cheques"); return; }
                    }
                    else
                    {
                        lblMessage.Text = "Type  TokenNumber Plz..";
                    }
                    
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Enter Token Number"+ exc.Message;
            }
        }


        /// <summary>
        /// Every path first runs the same input check. The button caption then decides between
        /// saving a new breakup and updating an existing one.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {

            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtBillType.Text + txtDPCode.Text + txtDrawingOfficer.Text + txtNoofCheques.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
           
            String txtStatus = null;
            txtStatus = btnSave.Text.ToUpper();

            if (txtStatus == "SAVE")
            {
                // Label1 is reloaded from the stored row total before the comparison, so the check
                // uses the database sum rather than the client-side running total.
                Label1.Text = cheque.GetSumIndAmt(Convert.ToInt64(txtTokenNo.Text)).ToString();
                SaveBill();
                // After saving or updating, the form is cleared, while lblMessage still shows the
                // result of the save.
                Clearall();
            }
            else
            {
                Label1.Text = cheque.GetSumIndAmt(Convert.ToInt64(txtTokenNo.Text)).ToString();
                UpdateBill();
                Clearall();
            }

            // The button goes back to SAVE and the group controls are hidden, so the next token
            // starts in save mode.
            btnSave.Text = "SAVE";
            lblgrname.Visible = false;
            DrpIndgrp.Visible = false;
            

        }

        /// <summary>
        /// Shows a message in a browser alert. Single quotes become double quotes, and the
        /// two-character sequence backslash-n becomes a real newline. JavaScriptStringEncode then
        /// escapes the text so it can sit inside the quoted alert argument.
        /// </summary>
        private void ErrorAlert(String errMessage)
        {
            errMessage = errMessage.Replace("'", "\"").Replace("\\n", "\n");
            errMessage = HttpUtility.JavaScriptStringEncode(errMessage);
            StringBuilder oStrb = new StringBuilder();
            oStrb.Append("<script language='JavaScript'>\n");
            oStrb.Append("alert('");
            oStrb.Append(errMessage);
            oStrb.Append("');");
            oStrb.Append("\n </script>");

            // Startup scripts are keyed by type and key. Because every alert here uses the key
            // "change", only the first alert registered in a request is sent to the browser.
            ClientScript.RegisterStartupScript(this.GetType(), "change", oStrb.ToString());
        }

        /// <summary>
        /// Stores the breakup header for a new bill. On a total mismatch the bill status is set to
        /// 11 and nothing is written.
        /// </summary>
        private void SaveBill()
        {
            try
            {
                if (Convert.ToInt64(Label1.Text) != Convert.ToInt64(txtBillAmount.Text))
                {
                    lblMessage.Text = "Total Cheque amount should be equal to Bill Amount";
                    cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 11);
                    return;
                }

                Label1.Text = cheque.GetSumIndAmt(Convert.ToInt64(txtTokenNo.Text)).ToString();
                // Both the token and the cheque count must be non-empty. Unlike the row calls,
                // which lowercase the mode, the header insert receives the raw mode value.
                if (Convert.ToInt64(Label1.Text) <= Convert.ToInt64(txtBillAmount.Text) && txtTokenNo.Text.Length > 0 && txtNoofCheques.Text.Length > 0)
                {
                    // For example, with a bill of 5000 and a stored total of 5000, ChequeBrIns
                    // runs, and its result sets the bill status to 12 on success or 11 on failure.
                    if (cheque.ChequeBrIns(Convert.ToInt64(txtTokenNo.Text), Convert.ToInt32(txtNoofCheques.Text), RadioButtonList1.SelectedItem.Value))
                    {
                        lblMessage.Text = "Cheque Details Saved Successfully";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 12);    
                    }
                    else
                    {
                        lblMessage.Text = "Error in Saving Bill";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 11);    
                    }

                    this.txtTokenNo.Enabled = true;

                    BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Incorrect Token Number" + exc.Message;
            }
        }


        /// <summary>
        /// Rewrites the breakup header for a bill that already has one, and requires the running
        /// total to equal the bill amount first.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                if (Convert.ToInt64(Label1.Text) != Convert.ToInt64(txtBillAmount.Text))
                {
                    lblMessage.Text = "Bill Amount is not equal to Individual Total Amount";
                    return;
                }

                // In DDO mode the header is written straight away and the method returns. On
                // failure no message is shown and the status is left unchanged.
                if (RadioButtonList1.SelectedItem.Value == "D")
                {
                    if (cheque.ChequeBrIns(Convert.ToInt64(txtTokenNo.Text), Convert.ToInt32(txtNoofCheques.Text), RadioButtonList1.SelectedItem.Value))
                    {
                        lblMessage.Text = "Cheque Details Updated Successfully";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 12);    
                    }
                    return;
                }
                // Outside DDO mode, the stored total is reread, and the header is written only if
                // it does not exceed the bill amount.
                Label1.Text = cheque.GetSumIndAmt(Convert.ToInt64(txtTokenNo.Text)).ToString();

                if (Convert.ToInt64(Label1.Text) <= Convert.ToInt64(txtBillAmount.Text))
                {
                    if (cheque.ChequeBrIns(Convert.ToInt64(txtTokenNo.Text), Convert.ToInt32(txtNoofCheques.Text), RadioButtonList1.SelectedItem.Value))
                    {
                        lblMessage.Text = "Cheque Details Updated Successfully";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 12);
                    }
                    else
                    {
                        lblMessage.Text = "Error in Updating Bill";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 11);
                    }

                    this.txtTokenNo.Enabled = true;
                }
                else
                {
                    // A stored total above the bill amount sets status 11. The message shown
                    // depends on whether the total text is exactly "0".
                    if (Label1.Text == "0")
                    {
                        lblMessage.Text = "Add Cheque Details and then Save";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 11);    
                    }
                    else
                    {
                        lblMessage.Text = "Bill Amount is not equal to Individual Total Amount";
                        cbz.UpdateBillStatus(Convert.ToInt64(txtTokenNo.Text), 11);   
                    }
                }
            }
            catch (Exception exc)
            {
                lblMessage.Text = "Incorrect Token Number" + exc.Message;
            }
        }
						

		#region Web Form Designer generated code
		/// <summary>
		/// Grid events are wired on every request, because delegates are not kept between
		/// postbacks. Without this wiring, the grid's edit, update, cancel and delete commands
		/// would not reach these handlers.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{

			InitializeComponent();
			base.OnInit(e);

		}
		
		
		private void InitializeComponent()
		{
            this.dgrdIndList.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdIndList_ItemCommand);
            this.dgrdIndList.CancelCommand += new DataGridCommandEventHandler(this.dgrdIndList_CancelCommand);
            this.dgrdIndList.EditCommand += new DataGridCommandEventHandler(this.dgrdIndList_EditCommand);
			this.dgrdIndList.UpdateCommand += new DataGridCommandEventHandler(this.dgrdIndList_UpdateCommand);
			this.dgrdIndList.DeleteCommand += new DataGridCommandEventHandler(this.dgrdIndList_DeleteCommand);
            this.dgrdIndList.ItemDataBound += new DataGridItemEventHandler(this.dgrdIndList_ItemDataBound);
		}
		#endregion

        /// <summary>
        /// Loads a bill when a token serial is entered. It expands the serial, locks the token box,
        /// and then runs four checks in order: input status, a bill header row, the ECS flag, and a
        /// print-details row. Each check that fails shows its own message and hands focus back to
        /// the token box.
        /// </summary>
        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            SqlDataReader masdr = null,BrMaster = null,IndMaster = null;
            string Flag;
            try
            {
                
                lblMessage.Text = "";
                lblMessage1.Text = "";
                long tnno = GetFullTokenNo();

                // The expanded token replaces the typed serial, and the box is made read-only so
                // the token stays fixed while rows are edited.
                txtTokenNo.Text = tnno.ToString();
                txtTokenNo.ReadOnly = true;
                txtNoofCheques.Enabled = true;
      
                short islevel = Convert.ToInt16(Session["userTypeid"]);

                if (common.CheckInputStatus(tnno))
                {
                    masdr = common.GetBillDetailsByTokenNo(tnno);
                    if (masdr.Read())
                    {
                        Flag = common.GetEcsStatus(tnno);

                        if (Flag == "0") //If flag is equal to 1 then it is an ECS bill
                        {
                            // Two readers are opened: one for the bill's print details and one for
                            // any stored breakup header. Both are disposed in the finally block on
                            // every path, including the early returns.
                            BrMaster = cheque.GetBillDetailsByTokenNoForPrint(Convert.ToInt64(txtTokenNo.Text));
                            IndMaster = cheque.ChequeBrGet(Convert.ToInt64(txtTokenNo.Text));


            
                            if (BrMaster.Read())
                            {
                                Setbutton(true);
                                // The print-details columns are read by position, 0 to 7: token,
                                // DP code, drawing officer, bill type, amount and three
                                // descriptions. A NULL becomes an empty string.
                                txtTokenNo.Text = (BrMaster.IsDBNull(0) ? "" : BrMaster.GetInt64(0).ToString());
                                txtDPCode.Text = (BrMaster.IsDBNull(1) ? "" : BrMaster.GetString(1));
                                txtDrawingOfficer.Text = (BrMaster.IsDBNull(2) ? "" : BrMaster.GetString(2));
                                txtBillType.Text = (BrMaster.IsDBNull(3) ? "" : BrMaster.GetString(3));
                                txtBillAmount.Text = (BrMaster.IsDBNull(4) ? "" : Convert.ToInt64(BrMaster.GetValue(4)).ToString());
                                lblDODesc.Text = (BrMaster.IsDBNull(5) ? "" : BrMaster.GetString(5));
                                lblDPDesc.Text = (BrMaster.IsDBNull(6) ? "" : BrMaster.GetString(6));
                                lblBillTypeDesc.Text = (BrMaster.IsDBNull(7) ? "" : BrMaster.GetString(7));
                                Label1.Text = cheque.GetSumIndAmt(Convert.ToInt64(txtTokenNo.Text)).ToString();

                                if (IndMaster.Read())
                                {
                                    
                                   

                                    // A non-NULL mode in the stored header means a breakup already
                                    // exists. The button becomes Update, and the mode is saved in
                                    // Session for the radio-change handler.
                                    if (!IndMaster.IsDBNull(1))
                                    {
                                        this.btnSave.Text = "Update";

                                    ddoorind = IndMaster.IsDBNull(1) ? "" : IndMaster.GetValue(1).ToString();
                                    Session["ddoorind"] = ddoorind;

                                    // The stored mode selects the radio position: "I" selects
                                    // index 1, "D" selects index 0, and any other value selects
                                    // group mode at index 2 and saves the group code from column
                                    // 2.
                                    if (ddoorind == "I")
                                    {
                                        RadioButtonList1.SelectedIndex = 1;
                                        lbtnEmpFamAdd.Visible = true;
                                    }
                                    else if (ddoorind == "D")
                                        RadioButtonList1.SelectedIndex = 0;
                                    else
                                    {
                                        RadioButtonList1.SelectedIndex = 2;
                                        this.Session["IndCode"] = IndMaster.IsDBNull(2) ? "" : IndMaster.GetValue(2).ToString();
                                        DrpIndgrp.Visible = true;
                                    }
                                }
                                
                                // The cheque count comes from column 0 of the stored header, or
                                // "0" when that column is NULL.
                                txtNoofCheques.Text = IndMaster.IsDBNull(0) ? "0" : IndMaster.GetValue(0).ToString();
                                BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
                
                            }
                        }
                            else
                            {
                                // This branch runs when the print-details query returns no row for
                                // the token. The save and add buttons are also disabled.
                                lblMessage.Text = "Token Number pertains to ecs bill / Already Issued";
                                txtTokenNo.Enabled = true;

                                SetFocus(txtTokenNo.ClientID);

                                Setbutton(false);

                                return ;
                            }
                        
                    }
                    else
                    {
                        // This branch runs when GetEcsStatus returns any value other than "0".
                        lblMessage.Text = "Token Number is incorrect in this Level";
                        txtTokenNo.Enabled = true;
                        
                        SetFocus(txtTokenNo.ClientID);

                        return ;
                    }

                    }
                    else
                    {
                       
                        // This branch runs when the bill header reader returns no row for the
                        // expanded token.
                        lblMessage.Text = "Token Number does not exists";
                        txtTokenNo.Enabled = true;
                        
                        SetFocus(txtTokenNo.ClientID);
                        return;

                    }
                }
                else
                {
                    // This branch runs when CheckInputStatus rejects the token.
                    lblMessage.Text = "Feed Input First & Try again...";
                    txtTokenNo.Enabled = true;

                    SetFocus(txtTokenNo.ClientID);

                    return;
                }
            }
            catch (Exception exc)
            {
                // A token that cannot be converted lands here. The message is shown both as a
                // browser alert and in the label.
                ErrorAlert("Token Number not in the correct format" + exc.Message);
                lblMessage.Text = "Token Number not in the correct format"+ exc.Message;
                txtTokenNo.Enabled = true;

                SetFocus(txtTokenNo.ClientID);

            }
            finally
            {
                if (masdr != null)
                    masdr.Dispose();

                if (BrMaster != null)
                    BrMaster.Dispose();

                if (IndMaster != null)
                    IndMaster.Dispose();
            
            }

                
                 
            
           
            
        }
        /// <summary>
        /// Builds the full token as the selected year text, then TOCode, then the serial
        /// left-padded with zeros to 7 digits. For example, serial 45 becomes 0000045 after the
        /// year and TOCode. Longer serials are not cut.
        /// </summary>
        private Int64 GetFullTokenNo()
        {
            using (SqlDataReader masdr = null)
            {
                try
                {
                    string slTokNo = null;
                    string TOCode = null;
                    slTokNo = txtTokenNo.Text;
                    TOCode = Session["TOCode"].ToString();
                    slTokNo = slTokNo.PadLeft(7, '0');
                    slTokNo = CboTokenYear.SelectedItem.Text + TOCode + slTokNo;
                    // If the year placeholder is selected, or the joined digits exceed the Int64
                    // range, the conversion throws. The error is shown and 0 is returned, so the
                    // caller goes on with token 0.
                    return Convert.ToInt64(slTokNo);
                }
                catch (System.Exception err)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = err.Message;
                    return 0;
                }
            }
            
        }

      
        /// <summary>
        /// Changes the payee mode, with index 0 for DDO, 1 for individual and 2 for group. When a
        /// stored mode exists and the grid already has rows, the selection is put back to the
        /// stored mode and an alert explains that the entries must be deleted first.
        /// </summary>
        protected void RadioButtonList1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string ddoInd = "";
            if (Session["ddoorind"] != null)
            {
                ddoInd = Session["ddoorind"].ToString();
            }

            if (ddoInd.Length != 0)
            {
                if (RadioButtonList1.SelectedIndex == 0)
                {
                    DrpIndgrp.Visible = false;
                    lblgrname.Visible = false;

                    // In DDO mode the cheque count is locked even when the switch is refused
                    // afterwards.
                    txtNoofCheques.Enabled = false;
                    if (dgrdIndList.Items.Count > 0)
                    {
                        RadioButtonList1.SelectedIndex = -1;
                        RadioButtonList1.Items.FindByValue(ddoInd).Selected = true;
                        // The doubled backslash puts a literal backslash-n in the text, which
                        // ErrorAlert turns into a line break.
                        ErrorAlert("Cheque Entry Exists \\n   - Delete Cheque Entries to change to DDO");
                        return;
                    }
                }
                else if (RadioButtonList1.SelectedIndex == 1)
                {
                    if (dgrdIndList.Items.Count > 0)
                    {
                        RadioButtonList1.SelectedIndex = -1;
                        RadioButtonList1.Items.FindByValue(ddoInd).Selected = true;
                        ErrorAlert("Cheque Entry Exists \\n   - Delete Cheque Entries to change to Individual");
                        return;
                    }
                    
                    txtNoofCheques.Enabled = true;
                    lbtnEmpDetails.Visible = true;
                    lbtnEmpFamAdd.Visible = true;
                    DrpIndgrp.Visible = false;
                    lblgrname.Visible = false;


                }
                else
                {
                    if (dgrdIndList.Items.Count > 0)
                    {
                        RadioButtonList1.SelectedIndex = -1;
                        RadioButtonList1.Items.FindByValue(ddoInd).Selected = true;
                        ErrorAlert("Cheque Entry Exists \\n   - Delete Detail entries to change to group");
                        return;
                    }
                }
            }

            // The group dropdown and its label are shown only at index 2. This step runs only when
            // no earlier check returned.
            if (RadioButtonList1.SelectedIndex == 2)
            {
                DrpIndgrp.Visible = true;
                lblgrname.Visible = true;
            }
            else
            {
                DrpIndgrp.Visible = false;
                lblgrname.Visible = false;

            }

        }
        /// <summary>
        /// Resets the form and the messages, re-enables the token box and the mode choice, and
        /// turns the buttons back on.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
           
            txtBillAmount.Text = "";
            txtBillType.Text = "";
            txtDPCode.Text = "";
            txtDrawingOfficer.Text = "";
            txtNoofCheques.Text = "";
            txtTokenNo.Text = "";
            this.lblMessage.Text = "";
            lblMessage1.Text = "";
            this.lblDODesc.Text = "";
            this.lblBillTypeDesc.Text = "";
            Label1.Text = "";
            this.lblDPDesc.Text = "";
            txtTokenNo.Enabled = true;
            txtTokenNo.ReadOnly = false;

            // The grid's declared columns are removed, and the grid is rebound for the BillTokenNo
            // field, which is set only by handlers that ran earlier in the same request.
            dgrdIndList.Columns.Clear();
            BindDataGrid(BillTokenNo);
            lbtnEmpDetails.Visible = true;
            this.RadioButtonList1.Enabled = true;
            Setbutton(true);

        }

        /// <summary>
        /// Clears the form after a save or update in the same way as the Clear button, but it keeps
        /// lblMessage so the save result stays visible. It also leaves the mode list and the button
        /// states as they are.
        /// </summary>
        private void Clearall()
        {
            
            txtBillAmount.Text = "";
            txtBillType.Text = "";
            txtDPCode.Text = "";
            txtDrawingOfficer.Text = "";
            txtNoofCheques.Text = "";
            txtTokenNo.Text = "";
            lblDODesc.Text = "";
            lblBillTypeDesc.Text = "";
            Label1.Text = "";
            lblDPDesc.Text = "";
            txtTokenNo.Enabled = true;
            txtTokenNo.ReadOnly = false;

            dgrdIndList.Columns.Clear();
            BindDataGrid(BillTokenNo);
            lbtnEmpDetails.Visible = true;
        }
        /// <summary>
        /// Adds a delete confirmation only to ordinary and alternating data rows. Header, footer
        /// and edit rows get none. A missing lnkDetails control throws, and the error is rethrown
        /// with its message only.
        /// </summary>
        private void dgrdIndList_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            try
            {
                if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
                {
                    ((LinkButton)e.Item.FindControl("lnkDetails")).Attributes.Add("onclick", "return confirm('Do you want to delete the entry');");
                }
            }
            catch (Exception exc)
            {
                throw new ApplicationException(exc.Message);
            }
        }
        /// <summary>
        /// ItemCommand fires for every grid command, so the name check limits this delete to
        /// BillProcess commands. The steps mirror the delete handler: lower the counter, delete by
        /// serial, set the edit index and rebind.
        /// </summary>
        private void dgrdIndList_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            if (e.CommandName == "BillProcess")
            {
                string ddoInd = RadioButtonList1.SelectedItem.Value.ToString().Trim().ToLower();
                try
                {

                    Session["Noofcheque"] = Convert.ToInt16(Session["Noofcheque"]) - 1;

                    if (isEditing == false)
                    {
                        Label oTextBox;
                        Int64 BillTokenNo = Convert.ToInt64(txtTokenNo.Text);
                        oTextBox = (Label)e.Item.FindControl("SlNo");

                        Int32 intSINo = Convert.ToInt16(((Label)e.Item.Cells[1].Controls[1]).Text);

                        if (cheque.ChequeIndDel(BillTokenNo, intSINo, ddoInd))
                        {
                            lblMessage.Text = "The Following Sl No  :" + intSINo.ToString() + "is  deleted successfully.";
                        }
                    }

                    dgrdIndList.EditItemIndex = e.Item.ItemIndex;
                    BindDataGrid(Convert.ToInt64(txtTokenNo.Text));
                }
                catch (Exception exc)
                {
                    lblMessage.Text = "Click Cancel and then Delete" + exc.Message;
                }
            }
        }


        protected void dgrdIndList_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// This stores the group code only in the request's field. The update handler reads the
        /// dropdown directly in group mode.
        /// </summary>
        protected void DrpIndgrp_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.Indcode = this.DrpIndgrp.SelectedItem.Value;

        }
        /// <summary>
        /// Fills the group dropdown with the groups for the session's TOCode. The reader can be
        /// disposed straight after DataBind, because binding reads all of its rows at once.
        /// </summary>
        void populateIndgroup()
        {
            SqlDataReader GrpIndData = common.GetIndgroupname(Session["TOCode"].ToString());
            DrpIndgrp.DataSource = GrpIndData;
            DrpIndgrp.DataValueField = "IndCode";
            DrpIndgrp.DataTextField = "IndName";
            DrpIndgrp.DataBind();
            GrpIndData.Dispose();

        }
        protected void CboTokenYear_SelectedIndexChanged(object sender, EventArgs e)
        {
           


        }
        /// <summary>
        /// Save and both link buttons are always enabled or disabled together.
        /// </summary>
        private void Setbutton(bool flag)
        {
            btnSave.Enabled = flag;
            lbtnEmpDetails.Enabled = flag;
            lbtnEmpFamAdd.Enabled = flag; 
        }
        /// <summary>
        /// Selects the current token year from the control record for TOCode. IndexOf returns -1
        /// for a null item, so a year that is missing from the list leaves the selection unchanged.
        /// </summary>
        void GetFinyear()
        {

            SqlDataReader ctrldr = bz.ControlMasGet(Session["TOCode"].ToString());

            if (ctrldr.Read())
            {
                string currFinyear = ctrldr["tokenyear"].ToString().Length > 0 ? (ctrldr["tokenyear"].ToString()) : "";
                ListItem li = CboTokenYear.Items.FindByValue(currFinyear.ToString());

                int redir = CboTokenYear.Items.IndexOf(li);

                if (redir >= 0)
                {
                    CboTokenYear.SelectedIndex = redir;
                }


            }
            ctrldr.Dispose();

        }
        /// <summary>
        /// The placeholder is inserted after DataBind, because binding replaces the items. It sits
        /// at index 0 with an empty value, and selecting it makes token expansion fail.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem OParaItem = new ListItem("--Tokenyear--", "");
            SqlDataReader OParaDr = common.GetAllYear();
            CboTokenYear.DataSource = OParaDr;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            OParaDr.Dispose();
            CboTokenYear.Items.Insert(0, OParaItem);
        }
	}
}
