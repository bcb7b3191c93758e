/*
 * Captures, updates and passes a vehicle-advance bill for one token. The page reads the
 * application mode from session and binds the designation and loan-type lists; in update or
 * passing mode it then fills the form from the stored record. The save button's caption decides
 * what a click does: Save inserts, Update rewrites, Pass moves the bill on, and Show Checklist
 * only lists objections. Before any of these, each click rebuilds the session strings Queryids and
 * Querytxt by matching rule codes against the system checklist loaded through CheckListBZ.
 * Messages go both to labels and to a one-shot JavaScript alert, and data access goes through
 * PlutoBZ and CommonBZ.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI;

namespace bravoDor.WebUI.audit
{
    public class MotorCarAdvance : System.Web.UI.Page
    {
        /// <summary>
        /// Set from Session["appmode"] by DoFormInit on every request; Page_Load uses it to decide
        /// whether the stored bill is loaded.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        /// <summary>
        /// Created afresh by FillSystemObjectionList on each save click.
        /// </summary>
        private CheckListBZ check;

        /// <summary>
        /// Rows of the system checklist: column 0 holds the rule code that FormSystemQuery matches
        /// and column 1 its text. It is null until FillSystemObjectionList runs in btnSave_Click,
        /// so FormSystemQuery must not be reached before that call.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected bravoDor.WebUI.UserControls.BillInfo BillInfo1;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
        protected System.Web.UI.WebControls.Label lblFormSanctionOrder;
        protected System.Web.UI.WebControls.TextBox txtSanctionOrder;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionOrder;
        protected System.Web.UI.WebControls.Label lblDate;
        protected System.Web.UI.WebControls.TextBox txtSanctionDate;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvSanctionDate;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator2;
        protected System.Web.UI.WebControls.Label lblCourseType;
        protected System.Web.UI.WebControls.DropDownList cboLoanType;
        protected System.Web.UI.WebControls.Label lblLoanAmount;
        protected System.Web.UI.WebControls.Label lblAmount;
        protected System.Web.UI.WebControls.TextBox txtBasic;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvBasicPay;
        protected System.Web.UI.WebControls.RangeValidator rnvtxtBasic;
        protected System.Web.UI.WebControls.Label lblTypeofHba0;
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.RequiredFieldValidator rfvName;
        protected System.Web.UI.WebControls.Label lblTypeofHba1;
        protected System.Web.UI.WebControls.DropDownList drpDesignation;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
        protected System.Web.UI.WebControls.Label lblnoinstall;
        protected System.Web.UI.WebControls.TextBox txtnoinstall;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
        protected System.Web.UI.WebControls.TextBox txtFundsintimatedt;
        protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
        protected System.Web.UI.WebControls.RegularExpressionValidator Regularexpressionvalidator1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.TextBox todaydate;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl I1;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.ImageButton ImageButton1;
        protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        /// <summary>
        /// Business object for all bill reads and writes on this page, created with the page, so
        /// there is one instance per request.
        /// </summary>
        PlutoBZ pluto = new PlutoBZ();
        CommonBZ common = new CommonBZ();
        protected void Page_Load(object sender,System.EventArgs e)
        {
            // DoFormInit runs first because the mode checks below read appMode, and it sends the
            // user to the login page when the session has no mode.
            this.DoFormInit();
            // The error label and the report frame are hidden on every request, so they show only
            // when a handler in the same request turns them on.
            this.ErrorLabel1.Visible=false;
            this.I1.Visible=false;
            if(! this.Page.IsPostBack)
            {
                // Both lists are bound before SetSaveButtonCaption, because populating the form
                // selects items in them by value or by text; without the items those selections
                // would find nothing.
                bindDesignation(this.drpDesignation, "--Select--");
                this.BindMotorCarLoanType();
            }
            // In BILL_UPDATE and BILL_PASSING modes the stored bill is loaded on the first
            // request only.
            if(! this.Page.IsPostBack && (this.appMode == bravoDor.WebUI.AppGlobal.APP_MODE.BILL_UPDATE || this.appMode == bravoDor.WebUI.AppGlobal.APP_MODE.BILL_PASSING))
            {
                this.SetSaveButtonCaption();
            }
            // On first load, a PAO user of type Auditor4 gets the panel's controls hidden and the
            // caption changed, so btnSave_Click only shows the checklist for that user.
            if(! this.Page.IsPostBack)
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    bravoDor.WebUI.AppGlobal.USER_TYPE theEmpType = (AppGlobal.USER_TYPE) Session["userTypeid"];
                    if (bravoDor.WebUI.AppGlobal.USER_TYPE.Auditor4 == theEmpType)
                    {
                        AppGlobal a = new AppGlobal();
                        a.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }
        }

        /// <summary>
        /// Loads the system checklist for the bill's type code into dtsyschecklist. On failure the
        /// table keeps its previous value, null on a fresh request, and the message is shown in
        /// ErrorLabel1.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                this.check=new  bravoDor.BusinessRules.CheckListBZ();
                dtsyschecklist=check.GetSystemCheckList(this.BillInfo1.BillTypeCode.ToString(),"S");
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
        }

        /// <summary>
        /// Appends every checklist row whose code equals orders to the session strings: the code
        /// plus a comma to Queryids, and the text plus &lt;br&gt; to Querytxt. For example, hits on
        /// 100 and then 101 leave Queryids as "100,101,". Passing the same code twice adds it
        /// twice.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count>0)
                {
                    foreach(DataRow row in dtsyschecklist.Rows )
                    {
                        if (row[0].ToString() == orders)
                        {
                            Session["Queryids"]=Session["Queryids"]+row[0].ToString()+",";
                            Session["Querytxt"]=Session["Querytxt"]+row[1].ToString()+"<br>";
                            continue;
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Reached, for instance, when dtsyschecklist is still null because loading it
                // failed.
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
        }
        /// <summary>
        /// Returns true when date1 is today or earlier and clears lblMessage; a date of tomorrow
        /// returns false and raises the alert. Now is formatted to a date string and parsed back,
        /// so the comparison is against today at midnight and a date1 of today compares equal and
        /// passes.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            String s = System.DateTime.Now.ToString("MM/dd/yyyy");
            if(DateTime.Compare(date1,Convert.ToDateTime(s)) > 0)
            {
                this.ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text="Sanction Date can not be greater than todays date";
                return false;
            }
            else
            {
                lblMessage.Text= "";
                return true;
            }
        }
        /// <summary>
        /// Reads the mode from session rather than from appMode. It sets the caption that
        /// btnSave_Click dispatches on, loads the stored bill in Update and Pass modes, and locks
        /// the main fields only in Pass mode. Any other mode leaves both the caption and the fields
        /// unchanged.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            AppGlobal.APP_MODE appmode = (AppGlobal.APP_MODE)Session["appmode"];
            switch(appmode)
            {
                case AppGlobal.APP_MODE.BILL_PROCESS:
                    this.btnSave.Text="Save";
                    MakeControlsReadOnly(false);
                    break;
                case AppGlobal.APP_MODE.BILL_UPDATE:
                    this.btnSave.Text="Update";
                    this.PopulateForm4MotorCarAdv();
                    this.MakeControlsReadOnly(false);
                    break;
                case AppGlobal.APP_MODE.BILL_PASSING:
                    this.btnSave.Text="Pass";
                    this.PopulateForm4MotorCarAdv();
                    this.MakeControlsReadOnly(true);
                    break;
            }

        }
        /// <summary>
        /// Binds designation names to drpDesignation as both value and text. It then inserts
        /// StartingText at index 0 of ddlList, selects it and sets its value to -1, so an untouched
        /// list posts -1.
        /// </summary>
        public void bindDesignation(DropDownList ddlList, String StartingText)
        {

            ListItem li = new ListItem("--Select--", "");
            DataSet dt = pluto.GetDesignationCodeMas();
            drpDesignation.DataSource =dt;
            drpDesignation.DataValueField = "Designation";
            drpDesignation.DataTextField = "Designation";
            drpDesignation.DataBind();
            ddlList.Items.Insert(0,StartingText);
            ddlList.Items[0].Selected=true;
            ddlList.SelectedItem.Value="-1";
        }
        /// <summary>
        /// Reads the bill stored under Session["tokenno"] and copies ordinals 1 to 10 into the
        /// form; ordinal 0 is not used. Only the first row is read, and null columns become empty
        /// text.
        /// </summary>
        private void PopulateForm4MotorCarAdv()
        {
            SqlDataReader dr=null;
            try
            {


                dr=pluto.MotorCarAdvBRGet(Convert.ToInt64(Session["tokenno"]));
                if(dr.Read())
                {
                    this.GPFNumber1.GpfNo = dr.IsDBNull(1)==true ? "" : dr.GetString(1);
                    this.GPFNumber1.GpfSuffix= dr.IsDBNull(2)==true ? "" : dr.GetString(2);
                    this.txtSanctionOrder.Text=dr.IsDBNull(3)==true ? "" : dr.GetString(3);
                    this.txtSanctionDate.Text=dr.IsDBNull(4)==true ? "" : dr.GetValue(4).ToString();
                    string cathcode = dr.IsDBNull(5)==true ? "" : dr.GetString(5).ToString();
                    // FindByValue returns null when the stored code is not in the list. IndexOf
                    // then gives -1, which clears the loan-type selection instead of throwing.
                    ListItem li1=this.cboLoanType.Items.FindByValue(cathcode);
                    this.cboLoanType.SelectedIndex=this.cboLoanType.Items.IndexOf(li1);
                    this.txtBasic.Text=dr.IsDBNull(6)==true ? "" : dr.GetValue(6).ToString();
                    this.txtName.Text = dr.IsDBNull(7)==true ? "": dr.GetValue(7).ToString();
                    // Designation is matched by its displayed text and selected only when found,
                    // so an unknown name leaves the placeholder selected.
                    ListItem li=this.drpDesignation.Items.FindByText(dr.IsDBNull(8)==true ? "": dr.GetValue(8).ToString());
                    int val = this.drpDesignation.Items.IndexOf(li);
                    if (val >=0)
                        this.drpDesignation.SelectedIndex=val;
                    this.txtFundsintimatedt.Text=dr.IsDBNull(9)==true ? "": dr.GetValue(9).ToString();
                    this.txtnoinstall.Text =dr.IsDBNull(10)==true ? "": dr.GetValue(10).ToString();

                }
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
            finally
            {
                // Disposed even after an exception, so the reader is not left open.
                if (dr!=null) dr.Dispose();
            }
        }

     

        /// <summary>
        /// Locks or unlocks the sanction order, sanction date, loan type, basic pay and GPF combo.
        /// The name, designation, installment and funds-intimation fields are not changed here.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if(readOnly==true)
            {
                this.txtSanctionOrder.ReadOnly=true;
                this.txtSanctionDate.ReadOnly=true;
                this.cboLoanType.Enabled=false;
                this.txtBasic.ReadOnly=true;
                this.GPFNumber1.EnableCombo=false;
            }
            else
            {
                this.txtSanctionOrder.ReadOnly=false;
                this.txtSanctionDate.ReadOnly=false;
                this.cboLoanType.Enabled=true;
                this.txtBasic.ReadOnly=false;
                this.GPFNumber1.EnableCombo=true;
            }
        }

        /// <summary>
        /// Binds the loan-type list straight from a data reader, with VechicleType as value and
        /// VechicleDesc as text. The reader is disposed after DataBind even if binding throws.
        /// SaveBill later compares the first two characters of this value with the sub-bill code.
        /// </summary>
        private void BindMotorCarLoanType()
        {
            String ssbilltypecode = this.BillInfo1.BillSub2SelectedValue;
            SqlDataReader dr = pluto.GetMotorCarLoanType();
            cboLoanType.DataSource=dr;
            cboLoanType.DataValueField = "VechicleType";
            cboLoanType.DataTextField = "VechicleDesc";
            try
            {
                cboLoanType.DataBind();
            }
            finally
            {
                dr.Dispose();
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

        /// <summary>
        /// GetMotorCarLoanAmt returns a comma-separated string, and only its first field is shown;
        /// for "50000,20000,100" the label shows 50000. Errors go to ErrorLabel1 and leave the
        /// label unchanged.
        /// </summary>
        protected void cboLoanType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string[] str = new string[3];
            try
            {
                str =  pluto.GetMotorCarLoanAmt(cboLoanType.SelectedItem.Value).ToString().Split(',');
                lblLoanAmount.Text = str[0];
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }

        }

        /// <summary>
        /// Returns the raw comma-separated limits for the selected loan type. When the lookup
        /// throws, it shows the error and returns an empty string.
        /// </summary>
        private string GetMotorLoanDetails()
        {
            string motorloandtls = "";
            try
            {
                motorloandtls =  pluto.GetMotorCarLoanAmt(cboLoanType.SelectedItem.Value);
                return motorloandtls;
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
                return motorloandtls;
            }

        }
        /// <summary>
        /// Checks the bill against the limits of the selected loan type and records each breach as
        /// a system query. Field 0 of the limits is compared with the bill amount, field 1 with
        /// basic pay and field 2 with the installment count. Tracing "50000,20000,100" with basic
        /// pay 18000, bill 60000 and 120 installments: 18000 &lt;= 20000 adds 100, 60000 &gt; 50000
        /// adds 101, and 120 &gt; 100 adds 102. The sub-bill text picks the branch; only cycle
        /// skips the basic-pay test, and "0" or any other text checks nothing.
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            double BillAmt =0;
            long noinstall=0;
            string[] motordata = new string[3];
            // If the lookup failed, the empty string splits into a single element, so reading
            // field 1 or 2 in a branch throws inside the try.
            motordata = this.GetMotorLoanDetails().ToString().Split(',');
            try
            {
                BillAmt  = this.BillInfo1.billAmount;
                // TryParse leaves noinstall at 0 for empty or non-numeric input, and the
                // installment test then never fires.
                long.TryParse(txtnoinstall.Text, out noinstall);
                if (this.BillInfo1.BillSub2SelectedText != "0")
                { 
                    if (this.BillInfo1.BillSub2SelectedText.Trim().ToLower() == "motor car")
                    {

                        if (Convert.ToInt64(txtBasic.Text) <= Convert.ToInt64(motordata[1]) )
                        {
                            this.FormSystemQuery("100");
                        }

                        if(BillAmt > Convert.ToDouble(motordata[0])) 
                        {
                            this.FormSystemQuery("101");
                        }
                        // Convert.ToInt16 throws when field 2 is above 32767 or not numeric, and
                        // the catch turns that into an alert.
                        if(noinstall > Convert.ToInt16(motordata[2]))
                        {
                            this.FormSystemQuery("102");

                        }
                        
                    }

                    else if (this.BillInfo1.BillSub2SelectedText.Trim().ToLower() == "motor cycle")

                    {
                        if (Convert.ToInt64(txtBasic.Text) <= Convert.ToInt64(motordata[1]) )
                        {
                            this.FormSystemQuery("100");
                        }
                        if(BillAmt > Convert.ToDouble(motordata[0])) 
                        {
                            this.FormSystemQuery("101");
                        }
                        if(noinstall > Convert.ToInt16(motordata[2]))
                        {
                            this.FormSystemQuery("102");
                        }
                        
                    }

                    else if (this.BillInfo1.BillSub2SelectedText.Trim().ToLower() == "scooter")
                    {

                        if (Convert.ToInt64(txtBasic.Text) <= Convert.ToInt64(motordata[1]) )
                        {
                            this.FormSystemQuery("100");
                        }

                        if(BillAmt > Convert.ToDouble(motordata[0])) 
                        {
                             this.FormSystemQuery("101");
                        }
                        if(noinstall > Convert.ToInt16(motordata[2]))
                        {
                             this.FormSystemQuery("102");
                        }
                    
                    }
                    else if (this.BillInfo1.BillSub2SelectedText.Trim().ToLower() == "moped")
                    {
                        if (Convert.ToInt64(txtBasic.Text) <= Convert.ToInt64(motordata[1]) )
                        {
                             this.FormSystemQuery("100");
                        }
                        if(BillAmt > Convert.ToDouble(motordata[0])) 
                        {
                            this.FormSystemQuery("101");
                        }
                        if(noinstall > Convert.ToInt16(motordata[2]))
                        {
                             this.FormSystemQuery("102");
                        }
                    }
                    else if (this.BillInfo1.BillSub2SelectedText.Trim().ToLower() == "cycle")
                    {


                        if(BillAmt > Convert.ToDouble(motordata[0])) 
                        {
                             this.FormSystemQuery("101");
                        }
                        if(noinstall > Convert.ToInt16(motordata[2]))
                        {
                             this.FormSystemQuery("102");
                        }
                    }
                }
            }
            catch(Exception e)
            {
                // Any failure, including non-numeric basic pay, is rethrown with its message only.
                // FormValidation shows it as an alert, and any queries added before the failure
                // stay in session.
                throw new ApplicationException(e.Message);
            }
        }

        /// <summary>
        /// Runs the limit checks and shows any failure as an alert. It never stops the caller, so
        /// btnSave_Click goes on to the chosen action whatever the checks found.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                this.FormValidationforLoanAmt();
            }
            catch(Exception ex)
            {
                this.ErrorAlert(ex.Message);
            }

        }

        /// <summary>
        /// The caption set by SetSaveButtonCaption or Page_Load chooses the action. The query
        /// strings are cleared and the system checklist loaded before FormValidation, because
        /// FormSystemQuery appends to those strings and reads that table. An unrecognised caption
        /// does nothing after validation.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            this.lblMessage.Text=" ";
            this.lblMessage1.Text=" ";
            string mode=null;
            mode = btnSave.Text.ToUpper();
            Session["Queryids"]="";
            Session["Querytxt"]="";
            this.FillSystemObjectionList();
            FormValidation();

                if(mode =="Save".ToUpper())
                {
                    this.SaveBill();
                }
                else if(mode=="Update".ToUpper())
                {
                    this.UpdateBill();
                } 
                else if(mode=="Pass".ToUpper())
                {
                    this.PassBill();
                }
                else if(mode=="Show Checklist".ToUpper())
                {
                    this.DisplayCheckList();
                }
        }

        /// <summary>
        /// Inserts the bill only when the sanction date is not in the future, the loan type suits
        /// the sub-bill, and GetGpfNoCheck allows the GPF number for that loan type.
        /// </summary>
        private void SaveBill()
        {
            // The sanction date is typed as day/month/year. Characters 3-4, 0-1 and 6-9 are
            // rearranged into month/day/year before converting. Input shorter than 10 characters
            // throws, and the catch below shows it.
            try
            {
                if (this.datecompare(Convert.ToDateTime(this.txtSanctionDate.Text.Substring(3,2)+ "/" + this.txtSanctionDate.Text.Substring(0,2) +"/"+ this.txtSanctionDate.Text.Substring(6,4)))== true)
                {
                    if (this.BillInfo1.BillSub2SelectedText != "0")
                    { 
                        // Characters 4-5 of the sub-bill value must equal characters 0-1 of the
                        // loan-type value; for ABCD12 and 12X both give 12 and the save goes on. A
                        // value too short for its Substring throws and is shown by the catch.
                        string leaveType1 = this.BillInfo1.BillSub2SelectedValue.Substring(4,2);
                        string leaveType2 = this.cboLoanType.SelectedItem.Value.Substring(0,2);
                        if(leaveType1 != leaveType2)
	                    {
	                        this.ErrorAlert("Invalid Loan Type");
                            lblMessage.Text="Invalid Loan Type";
		                    return;
	                    }
                    }
                    // When GetGpfNoCheck returns false nothing is inserted and the user is told
                    // the loan is already sanctioned. The checklist is shown in both cases.
                    if (this.pluto.GetGpfNoCheck(this.GPFNumber1.GpfNo,this.GPFNumber1.GpfSuffix,this.cboLoanType.SelectedItem.Value)==true)
                    {        
                        // Basic pay and installment count are converted here, so non-numeric text
                        // throws before the insert and is reported by the catch.
                        pluto.MotorCarAdvBRIns(Convert.ToInt64(this.BillInfo1.TokenNo),
                            this.GPFNumber1.GpfNo,
                            this.GPFNumber1.GpfSuffix,
                            this.txtSanctionOrder.Text ,
                            this.txtSanctionDate.Text,
                            this.cboLoanType.SelectedItem.Value,
                            Convert.ToInt32(this.txtBasic.Text),
                            this.txtName.Text,
                            this.drpDesignation.SelectedValue,
                            this.BillInfo1.BillSub1SelectedValue,
                            this.BillInfo1.BillSub2SelectedValue,
                            Convert.ToInt16(Session["userTypeid"]),
                            Session["userid"].ToString(),
                            txtFundsintimatedt.Text.ToString().Trim(),
                            Convert.ToInt16(txtnoinstall.Text));
			            ErrorAlert("Data Saved");
                        lblMessage1.Text = "Data Saved";
                    }
                    else
                    {
                        this.ErrorAlert("Loan Already Sanctioned");
                        lblMessage.Text="Loan Already Sanctioned";

                    }
                    this.DisplayCheckList();
                       
                }
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }

        }

        /// <summary>
        /// Rewrites the stored bill with the same fields as SaveBill, after the same date check but
        /// without the loan-type and GPF checks. The checklist is shown only when MotorCarAdvBRUpt
        /// returns true.
        /// </summary>
        private void UpdateBill()
        {
            try
            {
                if (this.datecompare(Convert.ToDateTime(this.txtSanctionDate.Text.Substring(3,2)+ "/" + this.txtSanctionDate.Text.Substring(0,2) +"/"+ this.txtSanctionDate.Text.Substring(6,4)))== true)
                {
                    bool result = false;
                    result = pluto.MotorCarAdvBRUpt(Convert.ToInt64(this.BillInfo1.TokenNo),
                        this.GPFNumber1.GpfNo,
                        this.GPFNumber1.GpfSuffix,
                        this.txtSanctionOrder.Text ,
                        this.txtSanctionDate.Text,
                        this.cboLoanType.SelectedItem.Value,
                        Convert.ToInt32(this.txtBasic.Text),
                        this.txtName.Text,
                        this.drpDesignation.SelectedValue,
                        this.BillInfo1.BillSub1SelectedValue,
                        this.BillInfo1.BillSub2SelectedValue,
                        Convert.ToInt16(Session["userTypeid"]),
                        Session["userid"].ToString(),
                        txtFundsintimatedt.Text.ToString().Trim(),
                        Convert.ToInt16(txtnoinstall.Text));
                    if (result == false)
                    {
                        this.ErrorAlert("Updation failed.");
                        lblMessage.Text="Updation failed.";
                    }
                    else
                    {
                        this.lblMessage1.Text="Bill Updated";

                        this.lblMessage1.Text="Bill Updated";

                        this.DisplayCheckList();

                    }
                       
                }
            }
            catch(Exception ex)
            {
                this.ErrorLabel1.Visible=true;
                this.ErrorLabel1.ErrorText=ex.Message;
            }
        }

        /// <summary>
        /// Passes the bill at the user's audit level. The last level is gAuditLevel plus one, so
        /// with gAuditLevel 3 only user type 4 is last. At that level a true result from
        /// CheckLastLevelAuditBillPass blocks the pass; lower levels go straight to DoBillPass.
        /// </summary>
        private void PassBill()
        {
            int empLevel = Convert.ToInt32(Session["userTypeid"]);
            int maxLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;
            if(empLevel==maxLevel)
                if(common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo,empLevel)==true)
                {
                    this.ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }

            bool passed = false;
            passed = new CommonBZ().DoBillPass(BillInfo1.TokenNo,  Convert.ToInt16(Session["userTypeid"]));
            if(passed == true)
            {
                this.ErrorAlert("Bill passed");
                // Only the last level moves the bill's objections after a successful pass.
                if(empLevel==maxLevel)
                    common.MovePassedBillObjections(BillInfo1.TokenNo);

                // Before redirecting to the audit home page, the token is cleared and the mode
                // reset to BILL_UPDATE.
                Session["Tokenno"]="";
                Session["appmode"]=bravoDor.WebUI.AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                this.ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text="Pass Order should be entered before Auditor-3 Bill passing";
            }
        }


        /// <summary>
        /// Shows errMessage in a browser alert at page load. Single quotes become double quotes so
        /// the text cannot end the JavaScript string early. The script is registered under a fixed
        /// key, and the framework emits only the first registration per type and key in a request,
        /// so a second call in the same request adds no alert.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sbScript = new StringBuilder();
            sbScript.Append("<script language='JavaScript'>\n");
            sbScript.Append("alert('");
            sbScript.Append(errMessage);
            sbScript.Append("');");
            sbScript.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType( ), "change", sbScript.ToString( ));
        }
        /// <summary>
        /// Fills todaydate with day/month/year and loads appMode from session. When the mode is
        /// missing, the user is sent to the login page before the cast.
        /// </summary>
        private void DoFormInit()
        {
            this.todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
             object o;
             o=Session["appmode"];
             if(o==null)
             {
                 Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                 return;
             }
             this.appMode = (bravoDor.WebUI.AppGlobal.APP_MODE)o;
        }
        /// <summary>
        /// Sets the checklist control's code from the bill info, then calls its bind, hide and fill
        /// steps in that order.
        /// </summary>
        private void DisplayCheckList()
        {
            this.CheckList1.ListCode=this.BillInfo1.GetBillTypeCode4Query();
            this.CheckList1.BindDataGrid();
            this.CheckList1.ToHideCheckBox();
            this.CheckList1.FillBillObjections();
            
        }

        /// <summary>
        /// Toggles the GPF lookup. When ViewState lookup is empty, N or null, the LookUp control is
        /// loaded into PlaceHolder1 with the GPF number and suffix as parameters, and the flag is
        /// set to Y; the next click only sets N. Controls added at run time are not recreated on
        /// postback, so the lookup disappears on any later request, and a click after that shows it
        /// again.
        /// </summary>
        protected void ImageButton1_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            string lookv= (string) ViewState["lookup"];
            if (lookv == "" || lookv == "N" || lookv==null)
            {
                string gpfno = GPFNumber1.GpfNo;
                string gpfsuf = GPFNumber1.GpfSuffix;
                string[] sparms = {gpfno,gpfsuf};
                string pth = "../UserControls/LookUp.ascx";
                bravoDor.WebUI.UserControls.LookUp myuc = (bravoDor.WebUI.UserControls.LookUp) Page.LoadControl(pth);
                PlaceHolder1.Controls.Add(myuc);
                myuc.procedureName = "LookUpMotorCarAdvance";
                myuc.paramValues =  sparms;
                myuc.Visible=true;
                myuc.BindDataGrid();
                this.ViewState["lookup"]="Y";
            }
            else
            {
                this.ViewState["lookup"]="N";
            }
        }

        /// <summary>
        /// Points the report frame at the report server's viewer, passing the sub-bill, the DO code
        /// and the session TOCode. Page_Load hides the frame again on the next request.
        /// </summary>
        protected void btnView_Click(object sender, System.EventArgs e)
        {
            string doCode = BillInfo1.DOCode.ToString();
            this.I1.Visible=true;
            I1.Attributes["src"]=SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?"+
                "%2ftreasuryApp%2fLoansAndAdvanceRegister&rs:Command=Render&SubBillType=" + 
                this.BillInfo1.BillSub1SelectedValue + "&DOCode=" + doCode + "&TOCode=" + Session["TOCode"].ToString();

        }

    }
}
