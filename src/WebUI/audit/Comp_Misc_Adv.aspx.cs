/*
 * Runs one web form for entering, updating or passing an advance bill, driven by an application
 * mode that must already be in session; without it the request is sent to the login page. On first
 * load it binds the designation list and, in update or pass mode, sets the action button's caption
 * and fills the form from the record for the session token number. On save click it screens the
 * input, loads the system objection list for the bill type and checks the bill amount, instalment
 * count and basic pay against three limits. Codes that break a limit are added to session strings.
 * It then runs save, update or pass according to the button caption. The objection table and limit
 * array are page fields filled during the same click, so the list must be loaded before validation
 * reads it.
 */
#region NameSpaces

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;
using System.Text;

#endregion // End of NameSpaces Region

namespace bravoDor.WebUI.audit
{
    public class Comp_Misc_Adv : System.Web.UI.Page
    {
        #region Class Level Variables Declarations

        /// <summary>
        /// Used only to screen the four typed values in btnSave_Click before anything else runs.
        /// </summary>
        Security ObjSec = new Security();
        /// <summary>
        /// Business object behind every data call here: designations, record fetch, insert, update,
        /// GPF check and the advance limits.
        /// </summary>
        PlutoBZ pluto = new PlutoBZ();
        /// <summary>
        /// Replaced on every request by DoFormInit from Session["appmode"]; the value set here is
        /// never used for a decision.
        /// </summary>
        private AppGlobal.APP_MODE appMode = new AppGlobal.APP_MODE();       
        /// <summary>
        /// Created anew in FillSystemObjectionList on each save click.
        /// </summary>
        CheckListBZ check;
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Holds the three limits by position after GetComputerLoanAdvance splits them: 0 is the
        /// minimum basic pay, 1 the maximum bill amount, 2 the maximum instalments. If that fetch
        /// throws, the three null entries stay, and Convert turns each into a 0 limit.
        /// </summary>
        private string[] _stramt = new string[3] ;

        /// <summary>
        /// Column 0 holds the objection code and column 1 its text; it is null on each new request
        /// until FillSystemObjectionList fills it.
        /// </summary>
        protected DataTable dtsyschecklist;

        #endregion //End of Class Level Variables Declarations

        #region Page Controls

        protected RequiredFieldValidator Requiredfieldvalidator2;
        protected TopHeader TopHeader1;
        protected BillInfo BillInfo1;
        protected Panel pnlControls;
        protected GPFNumber GPFNumber1;
        protected TextBox todaydate;
        protected Label lblFormSanctionOrder0;
        protected TextBox txtName;
        protected RequiredFieldValidator rfvName;
        protected Label lblFormSanctionOrder1;
        protected DropDownList drpDesignation;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label lblFormSanctionOrder;
        protected TextBox txtSanctionOrder;
        protected RequiredFieldValidator rfvSanctionOrder;
        protected Label lblDate;
        protected TextBox txtSanctionDate;
        protected RequiredFieldValidator rfvSanctionDate;
        protected RegularExpressionValidator Regularexpressionvalidator1;
        protected Label lblBasic;
        protected TextBox txtBasic;
        protected RequiredFieldValidator rfvBasic;
        protected RangeValidator rngBasic;
        protected Label lblnoinstall;
        protected TextBox txtnoinstall;
        protected RequiredFieldValidator reqinstallment;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnView;
        protected Label lblMessage1;
        protected HtmlGenericControl I1;
        protected CheckList CheckList1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        #endregion //End of Page Controls

        #region Page_Load

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of each request so an error from an earlier postback does not
            // stay on screen.
            ErrorLabel1.Visible = false;
            // Must run first because the mode checks below read appMode; with no session mode the
            // redirect ends the response here.
            DoFormInit();
            I1.Visible = false;

            if (!Page.IsPostBack)
            {
                // Bound on first load only; on postbacks the items and selection come back from
                // view state.
                bindDesignation(drpDesignation, "--Select--");
                BindCompMiscLoanType();
            }


            // The caption and form fill run on first load only, in update or pass mode.
            if (!Page.IsPostBack && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || (appMode == AppGlobal.APP_MODE.BILL_PASSING)))
            {
                // Only update and pass modes reach here, so in process mode the button keeps the
                // caption it already has. The caption set here carries over to postbacks and later
                // picks the action in btnSave_Click.
                SetSaveButtonCaption();
            }                     
        }

        #endregion //End of Page_Load

        #region bindDesignation

        /// <summary>
        /// Always binds drpDesignation, whatever list is passed in, and then puts the starting text
        /// at the top of ddlList. The page passes the same list for both, so the prompt sits above
        /// the designations.
        /// </summary>
        public void bindDesignation(DropDownList ddlList, String StartingText)
        {
            ListItem lItem = new ListItem("--Select--", "");
            DataSet ds = pluto.GetDesignationCodeMas();
            drpDesignation.DataSource = ds;
            drpDesignation.DataValueField = "Designation";
            drpDesignation.DataTextField = "Designation";
            drpDesignation.DataBind();
            // Insert with a string gives the new item the same text and value; the next two lines
            // select it and set its value to -1.
            ddlList.Items.Insert(0, StartingText);
            ddlList.Items[0].Selected = true;
            ddlList.SelectedItem.Value = "-1";
        }
        #endregion //End of bindDesignation

        #region datecompare

        /// <summary>
        /// Returns false, with an alert and a label message, when the sanction date is later than
        /// today; otherwise it clears the label and returns true.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            String today;
            // Formatting the current time to a date-only string and converting it back drops the
            // time of day. A sanction date of today at midnight then compares as 0 and passes,
            // while tomorrow compares as greater than 0 and fails.
            today = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, System.Convert.ToDateTime(today)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }
        #endregion //End of datecompare

        #region DoFormInit

        /// <summary>
        /// Gets the mode every request; Page_Load depends on it before it reads appMode.
        /// </summary>
        private void DoFormInit()
        {
            Object appModeObj = Session["appmode"];

            if (!(appModeObj == null))
            {
                appMode = (AppGlobal.APP_MODE)appModeObj;
            }
            else
            {                    
                // Response.Redirect ends the current response, so no later part of Page_Load runs
                // when the session has no mode.
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
        }

        #endregion //End of DoFormInit

        #region SetSaveButtonCaption

        /// <summary>
        /// Chooses the button caption that btnSave_Click later reads to pick save, update or pass.
        /// In update and pass modes it also fills the form. Errors are shown in ErrorLabel1 rather
        /// than thrown.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            
            try
            {
               
                if (appMode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }

                else if (appMode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulateForm4Comp_MiscAdv();                    
                    MakeControlsReadOnly(false);
                }

                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {                    
                    btnSave.Text = "Pass";
                    PopulateForm4Comp_MiscAdv();
                    // Pass mode locks only the sanction order, date, basic pay and GPF combo.
                    // Name, designation and instalments stay editable.
                    MakeControlsReadOnly(true);
                }

            }

            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
            
            
       }

        #endregion //End of SetSaveButtonCaption

        #region PopulateForm4Comp_MiscAdv

        /// <summary>
        /// Reads the saved record for the session token number and copies its columns into the form
        /// by position. Column 1 holds the GPF number, 2 the suffix, 3 the sanction order, 4 the
        /// date, 6 the basic pay, 7 the name, 8 the designation and 10 the instalments. Only the
        /// first row is used, and a null column becomes an empty text.
        /// </summary>
        private void PopulateForm4Comp_MiscAdv()
        {
            SqlDataReader dtr = null;
            
            try
            {
                    dtr = pluto.COMP_MISC_AdvBRGet(System.Convert.ToInt64(Session["tokenno"]));

                    if (dtr.Read())
                    {

                        GPFNumber1.GpfNo = dtr.IsDBNull(1) ? "" : dtr.GetString(1);
                        GPFNumber1.GpfSuffix = dtr.IsDBNull(2) ? "" : dtr.GetString(2);
                        txtSanctionOrder.Text = dtr.IsDBNull(3) ? "" : dtr.GetString(3);
                        txtSanctionDate.Text = dtr.IsDBNull(4) ? "" : dtr.GetValue(4).ToString();
                        if (!dtr.IsDBNull(5)) dtr.GetString(5).ToString();
                        txtBasic.Text = dtr.IsDBNull(6) ? "" : dtr.GetValue(6).ToString();
                        txtName.Text = dtr.IsDBNull(7) ? "" : dtr.GetValue(7).ToString();
                        // The designation is matched by display text. If no item matches, IndexOf
                        // returns -1 and the current selection stays.
                        ListItem item1 = drpDesignation.Items.FindByText(dtr.IsDBNull(8) ? "" : dtr.GetValue(8).ToString());
                        int index = drpDesignation.Items.IndexOf(item1);

                        if (index >= 0)
                        {
                            drpDesignation.SelectedIndex = index;
                        }
                        txtnoinstall.Text = dtr.IsDBNull(10) ? "" : dtr.GetValue(10).ToString();
                    }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }

            finally
            {
                // The reader is disposed even when reading fails partway, so the form may be left
                // partly filled with the error shown.
                if (dtr != null)
                {
                    dtr.Dispose();
                }
            }

        }

        #endregion //End of PopulateForm4Comp_MiscAdv


        #region MakeControlsReadOnly

        /// <summary>
        /// true locks the main bill fields and the GPF combo, and false unlocks the same set.
        /// </summary>
        private void MakeControlsReadOnly(bool readOnly)
        {
            if (readOnly)
            {
                txtSanctionOrder.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;
                txtBasic.ReadOnly = true;
              
                GPFNumber1.EnableCombo = false;               

            }
            else
            {
                txtSanctionOrder.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;
                txtBasic.ReadOnly = false;
                GPFNumber1.EnableCombo = true;
            }
        }
        #endregion //End of MakeControlsReadOnly

        #region BindCompMiscLoanType

        private void BindCompMiscLoanType()
        {
        }

        #endregion //BindCompMiscLoanType

        #region cboLoanType_SelectedIndexChanged
        private void cboLoanType_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            
        }
        #endregion

     #region Web Form Designer generated code
        protected override void OnInit(EventArgs e)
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

        #region FillSystemObjectionList

        /// <summary>
        /// Loads the system-type ("S") objection list for the current bill type into
        /// dtsyschecklist. It must run before FormValidation, whose limit checks look codes up in
        /// that table.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception err)
            {
                // On failure the table stays null. FormSystemQuery then throws on it and shows
                // that error instead.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        #endregion //End of FillSystemObjectionList

        #region FormSystemQuery

        /// <summary>
        /// Adds every row whose code equals the given code to two session strings: the code
        /// followed by a comma, and the text followed by "&lt;br&gt;". If codes 100 and 102 both
        /// match, Queryids ends up as "100,102,". A code found twice in the table is added twice.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {

                    foreach (DataRow r in dtsyschecklist.Rows)
                    {
                        if (r[0].ToString() == orders)
                        {

                            Session["Queryids"] = Session["Queryids"] + r[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + r[1].ToString() + "<br>";

                        }
                        
                    }
                }  

            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }
        
        #endregion //End of FormSystemQuery

        #region GetComputerLoan

        /// <summary>
        /// Takes the limit value as text and splits it on commas into _stramt. For example,
        /// "5000,20000,12" gives a minimum basic pay of 5000, a maximum bill amount of 20000 and at
        /// most 12 instalments. With fewer than three parts, the checks that read the missing
        /// positions throw.
        /// </summary>
        private void GetComputerLoanAdvance()
        {
            try
            {              
                _stramt = pluto.GetComputerLoanAdvance().ToString().Split(',');
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        #endregion //End of GetComputerLoan

        #region FormValidation

        /// <summary>
        /// Wraps the limit checks. FormValidationforLoanAmt already catches its own errors, so this
        /// catch only sees errors raised outside it.
        /// </summary>
        private void FormValidation()
        {
            try
            {
                FormValidationforLoanAmt();
            }
               
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }
                
        #endregion //End of FormValidation

        #region FormValidationforLoanAmt

        /// <summary>
        /// Compares the bill against the three limits and records an objection code for each one it
        /// breaks. The bill is never stopped from being saved.
        /// </summary>
        private void FormValidationforLoanAmt()
        {
            double BillAmt;
            Int64 NoofInstall;
            double Basic;

            try
            {
                GetComputerLoanAdvance();
                BillAmt = BillInfo1.billAmount;
                // Empty or non-numeric instalments count as zero. Empty or non-numeric basic pay
                // throws here, so none of the three limit checks run; the error shows in
                // ErrorLabel1 and btnSave_Click still goes on to save, update or pass.
                Int64.TryParse(txtnoinstall.Text, out NoofInstall);
                Basic = Convert.ToDouble(txtBasic.Text);

                // Using the limits 5000, 20000 and 12, a bill amount of 25000 exceeds 20000, so
                // code 100 is added.
                if (BillAmt > Convert.ToDouble(_stramt[1]))
                {
                    FormSystemQuery("100");
                }
                // The limit is converted to a 16-bit integer, so a limit text above 32767 throws.
                // 15 instalments against a limit of 12 adds code 101.
                if (NoofInstall > Convert.ToInt16(_stramt[2]))
                {
                    FormSystemQuery("101");
                }
                // A basic pay of 4000 against a minimum of 5000 adds code 102.
                if (Basic < Convert.ToDouble(_stramt[0]))
                {
                    FormSystemQuery("102");
                }
            }
            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }

        }

        #endregion //End of FormValidationforLoanAmt

               
        #region btnSave_Click

        /// <summary>
        /// Handles the one action button in this order. First it screens the input and stops with a
        /// message if that fails. Then it clears the session objection strings, loads the objection
        /// list and runs the limit checks. Last it runs the action matching the caption set on
        /// first load.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The four values are joined into one string and screened together, so one bad value
            // rejects the whole click.
            if (!(ObjSec.PreventSqlInjection(txtSanctionOrder.Text + txtBasic.Text + txtSanctionDate.Text+ txtnoinstall.Text)))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText ="Enter valid Input";
                return;
            }
            
            System.DateTime curDate = System.DateTime.Now;
            lblMessage.Text = "";

            String billType;

            billType = btnSave.Text.ToUpper();

            // Cleared so the objection strings hold only what this click's checks add.
            Session["Queryids"] = "";
            Session["Querytxt"] = "";

            try
            {
                FillSystemObjectionList();
                FormValidation();

                // Captions are compared in upper case. A caption that matches none of the three
                // runs the checks but takes no action.
                if (billType == "Save".ToUpper())
                {
                    SaveBill();

                }
                else if (billType == "Update".ToUpper())
                {
                    UpdateBill();
                }

                else if (billType == "Pass".ToUpper())
                {
                    PassBill();
                }
                    

            }

            catch (Exception err)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = err.Message;
            }
        }

        #endregion // End of btnSave_Click

        #region SaveBill

        /// <summary>
        /// Inserts the bill if the sanction date is not in the future and the GPF check passes.
        /// Success shows a message and the checklist, and a failed GPF check shows "Loan Already
        /// Sanctioned".
        /// </summary>
        private void SaveBill()
        {
            // The date text is taken as dd/MM/yyyy and rearranged to MM/dd/yyyy before conversion.
            // A text shorter than ten characters throws here, outside the inner try, so
            // btnSave_Click's handler shows the error.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    string gpfCpf;
                    bool blnGpfNoChecked;
                    gpfCpf = "C";

                    blnGpfNoChecked = pluto.GetGpfNoCheck(GPFNumber1.GpfNo, GPFNumber1.GpfSuffix, gpfCpf);

                    if (blnGpfNoChecked)
                    {

                        // Basic pay, bill amount and instalments are converted inside the call. An
                        // empty instalment box, which the limit check counted as zero, throws
                        // here, and nothing is inserted.
                        pluto.COMP_MISC_AdvBRIns(System.Convert.ToInt64(BillInfo1.TokenNo),  
                                                                    GPFNumber1.GpfNo,
                                                                    GPFNumber1.GpfSuffix,
                                                                    txtSanctionOrder.Text,
                                                                    txtSanctionDate.Text,
                                                                    System.Convert.ToInt64(txtBasic.Text),
                                                                    txtName.Text,
                                                                    drpDesignation.SelectedValue, System.Convert.ToInt32(BillInfo1.billAmount),
                                                                    BillInfo1.BillSub1SelectedValue,
                                                                    BillInfo1.BillSub2SelectedValue,
                                                                    System.Convert.ToInt16(Session["userTypeid"]),
                                                                    Session["userid"].ToString(),
                                                                    System.Convert.ToInt16(txtnoinstall.Text)
                                                                  );
                        ErrorAlert("Bill Saved");
                        lblMessage1.Text = "Bill Saved";

                        DisplayCheckList();

                    }
                    else
                    {
                        ErrorAlert("Loan Already Sanctioned");
                        lblMessage.Text = "Loan Already Sanctioned"; 
                    }

                }

                catch (Exception err)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = err.Message;
                }

            }
        }
      
        #endregion //End of SaveBill

        #region UpdateBill

        /// <summary>
        /// Uses the same date rule and the same field set as SaveBill, but calls the update and has
        /// no GPF check. A false result shows a failure message and skips the checklist.
        /// </summary>
        private void UpdateBill()
        {
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    bool updated = false;

                    updated = pluto.COMP_MISC_AdvBRUpt( System.Convert.ToInt64(BillInfo1.TokenNo),                                                                
                                                                GPFNumber1.GpfNo,
                                                                GPFNumber1.GpfSuffix,
                                                                txtSanctionOrder.Text,
                                                                txtSanctionDate.Text,
                                                                System.Convert.ToInt64(txtBasic.Text),
                                                                txtName.Text,
                                                                drpDesignation.SelectedValue,
                                                                System.Convert.ToInt32(BillInfo1.billAmount), 
                                                                BillInfo1.BillSub1SelectedValue, 
                                                                BillInfo1.BillSub2SelectedValue,
                                                                System.Convert.ToInt16(Session["userTypeid"]),
                                                                Session["userid"].ToString(),
                                                                System.Convert.ToInt16(txtnoinstall.Text)
                                                     );    
                   


                    if (!updated)
                    {
                        ErrorAlert("Updation failed.");
                        lblMessage.Text = "Updation failed.";                      

                    }
                    else
                    {
                        ErrorAlert("Bill Updated.");
                        lblMessage1.Text = "Bill Updated.";

                        DisplayCheckList();

                    }

                }

                catch (Exception err)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = err.Message;
                }

            }

        }
        
        #endregion //End of Bill

        #region PassBill

        /// <summary>
        /// Passes the bill at the user's audit level with no date check. On success it clears the
        /// token, sets the mode to update and redirects to the audit home page.
        /// </summary>
        private void PassBill()
        {           
            bool passed = false;

            int pAuditlevel = System.Convert.ToInt32(Session["userTypeid"]);
            // The last-level rules below apply only when the user's type id is one above the
            // session audit level. For example, an audit level of 2 and a type id of 3 qualify.
            int vgAuditlevel = System.Convert.ToInt32(Session["gAuditLevel"]) + 1;


            if (pAuditlevel == vgAuditlevel)
            {
                // At that level, existing objections on the bill block passing before DoBillPass
                // is called.
                if (common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, pAuditlevel) == true)
                {
                    ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                    return;
                }
            }

            passed = new CommonBZ().DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));

            if (passed == true)
            {
                ErrorAlert("Bill passed");                
                if (pAuditlevel == vgAuditlevel)
                {                    
                    // Objections are moved only after a successful pass at the last level.
                    common.MovePassedBillObjections(BillInfo1.TokenNo);
                }
                
                Session["Tokenno"] = "";
                Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                Response.Redirect("../Audit/AuditDefault.aspx");
            }
            else
            {
                ErrorAlert("Pass Order should be entered before Auditor-3 Bill passing");
                lblMessage.Text = "Pass Order should be entered before Auditor-3 Bill passing";
            }
        }


        #endregion //End of PassBill

        #region ErrorAlert

        private void ErrorAlert(String errMessage)
        {
            // Single quotes become double quotes so the message cannot close the JavaScript string
            // literal early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();

            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");

            // The script is registered with a fixed key, and ASP.NET ignores a second registration
            // with the same type and key. Only the first alert registered in a request is sent to
            // the browser.
            ClientScript.RegisterStartupScript(GetType(), "change", sb.ToString());

        }
        #endregion //End of ErrorAlert

        #region DisplayCheckList

        private void DisplayCheckList()

        {
            // The list code must be set from the bill info before the checklist binds its grid and
            // fills its objections.
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
        #endregion //End of DisplayCheckList

        #region btnView_Click

        protected void btnView_Click(object sender, EventArgs e)
        {
            String Docode;
            Docode = BillInfo1.DOCode.ToString();

            // I1 is hidden again by Page_Load on every other request, so the report shows only in
            // the response to this click. The URL passes the sub bill type, DO code and the
            // session TO code to the report server.
            I1.Visible = true;
            I1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fLoansAndAdvanceRegister&rs:Command=Render&SubBillType=" + BillInfo1.BillSub1SelectedValue + "&DOCode=" + Docode + "&TOCode=" + Session["TOCode"].ToString();

        }
        #endregion    //End of btnView_Click

    }

    

}
