/*
 * Runs the web form for a bill with a sanction order number and date, an article and a work code,
 * in save, update, pass or checklist mode taken from the session. Page_Load reads the DP code and
 * the mode, decides whether the work code can be edited, and on first load in update or passing
 * mode fills the form from the record for the session's token number. btnSave_Click clears the
 * session query lists and loads the system checklist into dtsyschecklist. It may then add a system
 * query based on the bill amount and the voucher total before dispatching on the save button's
 * caption. Save and update first reject a sanction date later than today.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class Per_advance : System.Web.UI.Page
    {
        #region Variables
        /// <summary>
        /// Business object for reading, inserting and updating this bill's record.
        /// </summary>
        EarthBZ earth=new EarthBZ();
        CommonBZ common = new CommonBZ();
        private AppGlobal.APP_MODE appMode;

        protected Label lblgrossrent;
        protected TextBox txtgrossrent;
        protected RequiredFieldValidator reqOfficecode;
        protected ListBox ListBox1; 

        /// <summary>
        /// System checklist rows loaded by FillSystemObjectionList on each save click and read by
        /// FormSystemQuery. Column 0 is matched against the query id, and column 1 is appended as
        /// that query's text.
        /// </summary>
        protected DataTable dtsyschecklist;
        private CheckListBZ check;

        /// <summary>
        /// Taken from Session["WorkDPCode"] at the start of each Page_Load; BindWorkCode looks at
        /// the three characters starting at offset 11.
        /// </summary>
        private string DPCode;

        #endregion
        #region Events
        /// <summary>
        /// The "WorkDPCode" session entry is read before DoFormInit; a missing entry gives an
        /// empty code, so the session-expiry redirect can still happen.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            DPCode = Convert.ToString(Session["WorkDPCode"]);
            ErrorLabel1.Visible = false;
            DoFormInit();
            // This runs on a first load in update or passing mode, so in these modes BindWorkCode
            // runs twice, here and below.
            if ((!this.IsPostBack) && (appMode == AppGlobal.APP_MODE.BILL_UPDATE || appMode == AppGlobal.APP_MODE.BILL_PASSING))
            {
                BindWorkCode();
                SetSaveButtonCaption();
            }
            if (!this.IsPostBack)
            {
                if (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")
                {
                    AppGlobal.USER_TYPE postid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                    if (AppGlobal.USER_TYPE.Auditor4 == postid)
                    {
                        AppGlobal ag = new AppGlobal();
                        ag.HideControls4Auditor4(pnlControls);
                        btnSave.Text = "Show Checklist";
                    }
                }

                // This call runs last on first load. For a DP code outside BindWorkCode's list, it
                // resets a work code just loaded from the record to "0" and disables the box.
                BindWorkCode();
            }
        }        
        #endregion
        /// <summary>
        /// Accepts a date up to and including today. Today is formatted as MM/dd/yyyy and parsed
        /// back, which drops the time of day, so a sanction date equal to today compares as 0 and
        /// passes. A later date raises an alert, sets lblMessage and returns false; otherwise
        /// lblMessage is cleared.
        /// </summary>
        public bool datecompare(DateTime date1)
        {
            string today = System.DateTime.Now.ToString("MM/dd/yyyy");
            if (System.DateTime.Compare(date1, Convert.ToDateTime(today)) > 0)
            {
                ErrorAlert("Sanction Date can not be greater than todays date");
                lblMessage.Text = "Sanction Date can not be greater than todays date";
                return false;
            }
            lblMessage.Text = "";
            return true;
        }
        #region Methods
        /// <summary>
        /// Reads the mode straight from the session rather than from appMode. Update and passing
        /// fill the form from the stored record, and passing also locks the sanction fields; errors
        /// are shown in the error label.
        /// </summary>
        private void SetSaveButtonCaption()
        {
            try
            {
                AppGlobal.APP_MODE appModeTemp = (AppGlobal.APP_MODE)Session["appmode"];

                if (appModeTemp == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    btnSave.Text = "Save";
                    MakeControlsReadOnly(false);
                }
                else if (appModeTemp == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    btnSave.Text = "Update";
                    PopulatePer_advance();
                    MakeControlsReadOnly(false);
                }
                else if (Convert.ToInt32(Session["appmode"]) == Convert.ToInt16(AppGlobal.APP_MODE.BILL_PASSING))
                {
                    btnSave.Text = "Pass";
                    PopulatePer_advance();
                    MakeControlsReadOnly(true);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// The work code is enabled only when the three characters at offsets 11 to 13 of DPCode
        /// are one of the listed codes. Otherwise it is forced to "0" and disabled, and save and
        /// update send "0" as null. DPCode must be at least 14 characters long, or Substring
        /// throws, and Page_Load does not catch that.
        /// </summary>
        public void BindWorkCode()
        {
            List<string> ProhibitedWorkCodeDPCodes = new List<string>() { "160", "170", "180", "181", "182", "189", "183", "184" };
            if (ProhibitedWorkCodeDPCodes.Contains(DPCode.Substring(11, 3)))
            {
                txtWorkCode.Enabled = true;
            }
            else
            {
                txtWorkCode.Text = "0";
                txtWorkCode.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the sanction order number, sanction date, article and work code from columns 1 to
        /// 4 of the first row for the session's token number; column 0 is not read. A NULL column
        /// gives an empty string, and any exception is shown in the error label.
        /// </summary>
        private void PopulatePer_advance()
        {
            SqlDataReader dr = null;
            try
            {
                dr = earth.Per_AdvanceGet(Convert.ToInt64(Session["tokenno"]));
                if (dr.Read())
                {
                    txtSanctionOrderNo.Text = (dr.IsDBNull(1) ? "" : dr.GetValue(1).ToString());
                    txtSanctionDate.Text = (dr.IsDBNull(2) ? "" : dr.GetValue(2).ToString());
                    drpArticle.SelectedValue = (dr.IsDBNull(3) ? "" : dr.GetValue(3).ToString());
                    txtWorkCode.Text = (dr.IsDBNull(4) ? "" : dr.GetValue(4).ToString());                        
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }


        /// <summary>
        /// Only the sanction order number and date are locked for passing; the article list and
        /// work code keep their current state.
        /// </summary>
        private void MakeControlsReadOnly(Boolean readOnly)
        {
            if (readOnly)
            {
                txtSanctionOrderNo.ReadOnly = true;
                txtSanctionDate.ReadOnly = true;              
            }
            else
            {
                txtSanctionOrderNo.ReadOnly = false;
                txtSanctionDate.ReadOnly = false;                
            }
        }
        override protected void OnInit(EventArgs e)
        {           
            InitializeComponent();
            base.OnInit(e);
        }
        private void InitializeComponent()
        {
        } 
        #endregion
        #region Control_Events

        /// <summary>
        /// Each click starts with empty Session["Queryids"] and Session["Querytxt"], so queries
        /// from an earlier click do not carry over. The checklist must be loaded before
        /// FormValidation, because FormSystemQuery reads dtsyschecklist. Any exception from the
        /// chosen action lands in this catch and is shown in the error label.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            lblMessage1.Text = "";
            try
            {
                string saveButtonCaption = null;
                saveButtonCaption = btnSave.Text.ToUpper();
                Session["Queryids"] = "";
                Session["Querytxt"] = "";

                FillSystemObjectionList();
                FormValidation();

                if (saveButtonCaption == "Save".ToUpper())
                {
                    SaveBill();
                }
                else if (saveButtonCaption == "Update".ToUpper())
                {
                    UpdateBill();
                }
                else if (saveButtonCaption == "Pass".ToUpper())
                {
                    PassBill();
                }
                else if (saveButtonCaption == "Show Checklist".ToUpper())
                {
                    DisplayCheckList();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Loads the system checklist for the bill's type code with the flag "S". On failure
        /// dtsyschecklist is not replaced, and the error label shows the message.
        /// </summary>
        private void FillSystemObjectionList()
        {
            try
            {
                check = new CheckListBZ();
                dtsyschecklist = check.GetSystemCheckList(BillInfo1.BillTypeCode.ToString(), "S");
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Adds system query "202" when the bill amount is over 1000 and the contingency voucher's
        /// grand total is 0. A bill of 1500 with a total of 0 adds it; a bill of exactly 1000 does
        /// not.
        /// </summary>
        private void FormValidation()
        {
            long GT = 0;
            GT = Convert.ToInt64(ContingencyVoucher1.GetGrandTotal);
                        
            if ((BillInfo1.billAmount > 1000) && GT == 0)
            {
                FormSystemQuery("202");
            }
        }
        /// <summary>
        /// For each checklist row whose first column equals the given id, the id and a comma are
        /// appended to Session["Queryids"] and the row's text and &lt;br&gt; to
        /// Session["Querytxt"]. Two matching rows append twice. A null table throws into the catch,
        /// and nothing is added.
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] = Session["Queryids"] + dr[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dr[1].ToString() + "<br>";

                        }
                    }

                }


            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// The entered date is expected as dd/MM/yyyy: characters 3-4, 0-1 and 6-9 are put back
        /// together as MM/dd/yyyy before parsing and comparing with today. Text shorter than ten
        /// characters throws from Substring, and btnSave_Click's catch shows it. Nothing is saved
        /// when the date is later than today.
        /// </summary>
        private void SaveBill()
        {
            //Convert the sanction Date to inernational format.
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    // A work code of "0", the value BindWorkCode forces, is sent as null, and any
                    // other text is trimmed. The sanction date is passed as entered, not in its
                    // rearranged form.
                    bool result = earth.Per_advanceIns(Convert.ToInt64(BillInfo1.TokenNo),
                                                 txtSanctionOrderNo.Text,
                                                    txtSanctionDate.Text,
                                                    BillInfo1.BillSub1SelectedValue,
                                                    BillInfo1.BillSub2SelectedValue,
                                                    Convert.ToInt16(Session["userTypeid"]),
                                                    Session["userid"].ToString(),
                                                    drpArticle.SelectedValue,
                                                    (txtWorkCode.Text == "0" ? null : txtWorkCode.Text.ToString().Trim()));

                    if (result)
                    {
                        lblMessage1.Text = "Bill Saved Successfully";                           
                     }
                    else
                    {
                        ErrorAlert("Error in Saving Bill");                        
                        lblMessage.Text = "Error in Saving Bill";
                    }

                    // The checklist is shown after the save call whether it succeeded or not, but
                    // not when the date check fails.
                    DisplayCheckList();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
        }
        /// <summary>
        /// Mirrors SaveBill with the update call. Here DisplayCheckList sits outside the date
        /// check, so the checklist is shown even when the date is rejected.
        /// </summary>
        private void UpdateBill()
        {
            if (datecompare(Convert.ToDateTime(txtSanctionDate.Text.Substring(3, 2) + "/" + txtSanctionDate.Text.Substring(0, 2) + "/" + txtSanctionDate.Text.Substring(6, 4))))
            {
                try
                {
                    bool result = earth.Per_AdvanceUpt(Convert.ToInt64(BillInfo1.TokenNo),
                                                txtSanctionOrderNo.Text,
                                                    txtSanctionDate.Text,
                                                    BillInfo1.BillSub1SelectedValue,
                                                    BillInfo1.BillSub2SelectedValue,
                                                    Convert.ToInt16(Session["userTypeid"]),
                                                    Session["userid"].ToString(),
                                                    drpArticle.SelectedValue,
                                                    (txtWorkCode.Text == "0" ? null : txtWorkCode.Text.ToString().Trim()));



                    if (result)
                    {
                        lblMessage1.Text = "Bill Updated Successfully";
                       }
                    else
                    {
                        ErrorAlert("Error in Updating Bill");
                        lblMessage.Text = "Error in Updating Bill";
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
            DisplayCheckList();
        }
        /// <summary>
        /// Same pass logic as PensionFa.PassBill. Only the user whose type id equals the session
        /// audit level plus one gets the objection check before the pass and the objection move
        /// after it.
        /// </summary>
        private void PassBill()
        {
            int login = Convert.ToInt32(Session["userTypeid"]);
            int lastLevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            if (login == lastLevel && common.CheckLastLevelAuditBillPass(BillInfo1.TokenNo, login))
            {
                ErrorAlert("Bill Objections Exists - You cann't Pass the Bill...");
                return;
            }

            bool result = false;
            CommonBZ commonBZ = new CommonBZ();
            result = commonBZ.DoBillPass(BillInfo1.TokenNo, Convert.ToInt16(Session["userTypeid"]));
            if (result)
            {
                ErrorAlert("Bill passed");
                if (login == lastLevel)
                {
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
        /// <summary>
        /// Swaps single quotes for double quotes and uses the fixed key "change", so only the first
        /// alert registered in a request reaches the browser.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        /// <summary>
        /// Writes today's date as dd/MM/yyyy into todaydate on every request, then reads the mode.
        /// A missing mode redirects to login, which ends the response.
        /// </summary>
        private void DoFormInit()
        {
            todaydate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
            Object postvalue;
            postvalue = Session["appmode"];
            if (postvalue == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)postvalue; 
        
        }
        /// <summary>
        /// Sets ListCode from the bill type before binding, then hides the check boxes and fills in
        /// the bill's objections.
        /// </summary>
        private void DisplayCheckList()
        {
            CheckList1.ListCode = BillInfo1.GetBillTypeCode4Query();
            CheckList1.BindDataGrid();
            CheckList1.ToHideCheckBox();
            CheckList1.FillBillObjections();
        }
        #endregion    
           
    }
}
