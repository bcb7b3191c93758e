/*
 * Drives an admin page that reverts ECS batches and reports on past reverts. A batch number typed
 * by the user is checked by Security.PreventSqlInjection and looked up through
 * CommonBZ.GetDetailsForRevert. Its rows are then shown in grdBatchNo along with a row count, an
 * amount total and a treasury value. Confirming sends each grid row, with the chosen bill status
 * and remarks, to RevertEcsBZ.RevertEcs. The report view reuses the same grid and panel, filled
 * from CommonBZ.Bill_Reverted_Details for a date range, and the two link buttons switch views and
 * clear whatever the other view left behind.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Admin
{
    public class RevertEcsBatch : System.Web.UI.Page
    {
        protected HtmlForm RevertECSBatch;
        /// <summary>
        /// Declared with new because Page already has a Header property; this field hides it, so
        /// that name reaches the page's StripHeader control instead.
        /// </summary>
        protected new StripHeader Header;
        protected LinkButton lnkRevertEcs;
        protected LinkButton lnkReports;
        protected Panel pnlECSRevert;
        protected RadioButtonList radrevertECSby;
        protected Panel pnlByBatchNo;
        protected Label lblBatchNo;
        protected TextBox txtBatchNo;
        protected ImageButton ibtnBatchGo;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected Label lblrecords;
        protected TextBox txtrecords;
        protected Label lbltotAmt;
        protected TextBox txttotAmt;
        protected Label lblTreasury;
        protected TextBox txtTreasury;
        protected Label lblMessage;
        protected Panel pnlReport;
        protected Panel Panel1;
        protected Label Label1;
        protected TextBox txtFromDate;
        protected RequiredFieldValidator rfvTranDate;
        protected Label Label2;
        protected TextBox txtToDate;
        protected Button btnReport;
        protected Button btnRptClear;
        protected Panel pnlRevertByBatchNo;
        protected GridView grdBatchNo;
        protected Panel pnlSubmit;
        protected Label lblBillStatustoRevert;
        protected DropDownList drbRevertedBillStatus;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label lblRemarks;
        protected TextBox txtRemarks;
        protected RequiredFieldValidator RequiredFieldValidator2;
        protected RegularExpressionValidator RegularExpressionValidator1;
        protected Button btnConfirm;
        protected Button btnClear;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// Used for the PreventSqlInjection check on the batch number before any lookup runs.
        /// </summary>
        private Security ObjSec = new Security();

        AppGlobal.APP_MODE appMode;
        CommonBZ common = new CommonBZ();
        RevertEcsBZ revertecs = new RevertEcsBZ();
        MasterBZ bz = new MasterBZ();

        /// <summary>
        /// Set from the radio list just before each lookup and passed as the type argument to
        /// GetDetailsForRevert.
        /// </summary>
        string revertType = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            // The error label is hidden at the start of every request, so an error from an earlier
            // postback disappears unless a handler in this request shows it again.
            ErrorLabel1.Visible = false;
            try
            {
                // Clears any message left from the previous postback; event handlers run after
                // load and set a new one.
                lblMessage.Text = "";
                if (!Page.IsPostBack)
                {


                    // On first load the batch-number panel is shown; after that
                    // radrevertECSby_SelectedIndexChanged toggles it.
                    pnlByBatchNo.Visible = true;
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void DoFormInit()
        {
            object oAppMode = Session["appmode"];

            if (oAppMode == null)
            {
                Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
                return;
            }
            appMode = (AppGlobal.APP_MODE)oAppMode;
        }

        /// <summary>
        /// Shows the message in a browser alert by registering a startup script for this response.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the text cannot end the JavaScript string
            // literal early; an apostrophe in the message is sent as a double quote.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // The type and key pair is fixed, and ClientScriptManager ignores a second
            // registration with the same pair, so only the first alert in a request reaches the
            // browser.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());

        }

        /// <summary>
        /// Reverts every data row currently shown in grdBatchNo and reports one outcome for the
        /// whole batch.
        /// </summary>
        protected void btnConfirm_Click(object sender, EventArgs e)
        {
            string strHostAddress = Request.ServerVariables["HTTP_HOST"];
            string result = "";
            // Only mode 1 (by batch number) does any work; for any other selection result stays
            // empty and the failure message is shown.
            if (radrevertECSby.SelectedValue == "1")
            {
                foreach (GridViewRow row in grdBatchNo.Rows)
                {
                    if (row.RowType == DataControlRowType.DataRow)
                    {
                        // Called once per row with grid cells 0, 1, 2, 5 and 4 as the row's
                        // arguments, plus the chosen status, the session user, the remarks and the
                        // host. result is overwritten each time, so the message below depends on
                        // the value returned for the last row. Session userid must be present, or
                        // ToString throws.
                        result = revertecs.RevertEcs(row.Cells[0].Text, row.Cells[1].Text, drbRevertedBillStatus.SelectedValue, Session["userid"].ToString(), txtRemarks.Text, row.Cells[2].Text, row.Cells[5].Text, row.Cells[4].Text, strHostAddress);
                    }
                }
            }
            // Only the exact string Y counts as success; on success Clear empties the form so the
            // reverted batch is no longer on screen.
            if (result == "Y")
            {
                lblMessage.Text = "Updated Sucessfully";
                ErrorAlert("Updated Sucessfully");
                Clear();
            }
            else
            {
                lblMessage.Text = "Updation Failed";
                ErrorAlert("Updation Failed");
            }
            return;
        }

        private void RevertEcsbyTokenNo(string tokenno, string oldecsbatch, string newbillstatus, string username, string remarks, string BillAmount, string oldBillstatus, string oldSetdate)
        {
            try
            {
                string conStr = Security.EncryptionHelper.Decrypt(ConfigurationManager.AppSettings["connectionstring"]);
                SqlConnection ObjCon = new SqlConnection(conStr);
                string sqlCmd1 = "\tBEGIN Transaction";
                    sqlCmd1 += "\tDECLARE @ecsbatch varchar(11), @cs_upd_error int, @ecsmas_upd_error int, @ecsdata_upd_error int,";
                    sqlCmd1 += "\t@p1_upd_error int,@p2_Upd_error int,@p3_upd_error int,@p4_Upd_error int";
                    sqlCmd1 += "\tdeclare @old_setdate varchar(8),@billamount bigint,@old_billstatus varchar(2) begin";
                    sqlCmd1 += "\tset @old_setdate=(select convert(varchar(8),passeddate,112) from CounterStage where TokenNo=@tokenno)";
                    sqlCmd1 += "\tset @billamount=(select BillAmount from CounterStage where TokenNo=@tokenno)";
                    sqlCmd1 += "\tset @old_billstatus=(select BillStatus from CounterStage where TokenNo=@tokenno)";
                    sqlCmd1 += "\tset @ecsbatch=(select ecsbatch from CounterStage where TokenNo=@tokenno)";


                    sqlCmd1 +="\tupdate CounterStage set  passeddate = null ,ecsbatch=null ,BillStatus = @New_billstatus where TokenNo = @tokenno";
                    sqlCmd1 += "\tSELECT @cs_upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate Ecsmas set setdate = null , ecsbatch = null where Tokenno = @tokenno";
                    sqlCmd1 += "\tselect @ecsmas_upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate Ecsdata set pass_date = null where tokenno = @tokenno";
                    sqlCmd1 += "\tselect @ecsdata_upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate p1 set date=null where TokenNo = @tokenno";
                    sqlCmd1 += "\tselect @p1_upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate P2 set date=null where TokenNo = @tokenno";
                    sqlCmd1 += "\tselect @p2_Upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate P3 set date=null where TokenNo = @tokenno";
                    sqlCmd1 += "\tselect @p3_upd_error = @@ERROR";
                    sqlCmd1 += "\tupdate P4 set date=null where TokenNo = @tokenno";
                    sqlCmd1 += "\tselect @p4_Upd_error = @@ERROR end ";
                    sqlCmd1 += "\tIF  @cs_upd_error <> 0 OR @ecsmas_upd_error <> 0  OR @ecsdata_upd_error <> 0 ";
                    sqlCmd1 += "\tOR @p1_upd_error <>0 OR @p2_Upd_error <> 0 OR @p3_upd_error <> 0 OR @p4_Upd_error <> 0";
                    sqlCmd1 += "  ROLLBACK TRANSACTION ELSE";
                    sqlCmd1 += "  COMMIT TRANSACTION";
                SqlDataAdapter SqlDa = new SqlDataAdapter(sqlCmd1, ObjCon);
                SqlDa.SelectCommand.Parameters.AddWithValue("@tokenno", tokenno);
                SqlDa.SelectCommand.Parameters.AddWithValue("@New_billstatus", newbillstatus);
                DataTable dt = new DataTable();
                SqlDa.Fill(dt);

                string strResult = common.RevertAuditInsert(tokenno, BillAmount, oldecsbatch, oldBillstatus, oldSetdate, newbillstatus, username,remarks, Request.ServerVariables["HTTP_HOST"]);
                if (strResult == "1")
                {
                    lblMessage.Text = "updated sucessfully";
                    btnConfirm.Enabled = false;
                    Clear();
                }
                else
                {
                    lblMessage.Text = "updation failed";
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Resets the revert view: no status chosen, empty remarks and grid, hidden grid and submit
        /// panels, and blank summary boxes. It leaves the batch panel's visibility and the report
        /// dates alone.
        /// </summary>
        void Clear()
        {
            
            // Index -1 clears the selection instead of choosing the first item.
            drbRevertedBillStatus.SelectedIndex = -1;

            txtRemarks.Text = "";
            // Binding a null source empties the grid; without the DataBind call the old rows would
            // still render from view state.
            grdBatchNo.DataSource = null;
            grdBatchNo.DataBind();
            txtBatchNo.Text = "";
            pnlRevertByBatchNo.Visible = false;
            pnlSubmit.Visible = false;
            txtrecords.Text = "";
            txttotAmt.Text = "";
            txtTreasury.Text = "";
        }


        /// <summary>
        /// Mode 0 hides the batch-number panel and mode 1 shows it, and both clear any loaded
        /// batch, so rows from one mode are not left on screen in the other.
        /// </summary>
        protected void radrevertECSby_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radrevertECSby.SelectedValue == "0")
            {
                Clear();
                pnlByBatchNo.Visible = false;
            }
            if (radrevertECSby.SelectedValue == "1")//By Batchno
            {

                pnlByBatchNo.Visible = true;
                Clear();
            }
        }
        /// <summary>
        /// The batch number must pass the injection check before it reaches GetDetailsForRevert; if
        /// it fails, the error label is shown and no lookup runs.
        /// </summary>
        protected void ibtnBatchGo_Click(object sender, ImageClickEventArgs e)
        {
            lblMessage.Text = "";
            if (!ObjSec.PreventSqlInjection(txtBatchNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            GetBatchDetails();
        }
        /// <summary>
        /// Looks up the batch and fills the summary boxes and the grid, or clears them all when no
        /// rows come back.
        /// </summary>
        private void GetBatchDetails()
        {
            // The token number is always 0 here; the lookup is driven by the revert type and the
            // batch number text.
            long tokenNo = 0;
            revertType = radrevertECSby.SelectedValue;
            DataTable dt = new DataTable();
            dt = common.GetDetailsForRevert(tokenNo, revertType, txtBatchNo.Text);
            if (dt.Rows.Count > 0)
            {
                            txtrecords.Text = dt.Rows.Count.ToString();
                            // Compute sums the Amount column over all rows with no filter. For
                            // example, amounts 100, 250 and 650 give 1000, which is converted to a
                            // whole number before display.
                            txttotAmt.Text = Convert.ToInt64(dt.Compute("Sum(Amount)", "")).ToString();
                            // The treasury is read from the first row only.
                            txtTreasury.Text = dt.Rows[0]["Treasury"].ToString();
                            pnlRevertByBatchNo.Visible = true;
                            grdBatchNo.DataSource = dt;
                            grdBatchNo.DataBind();
                            // The submit panel appears only when rows were found, so Confirm is
                            // offered only for a loaded batch.
                            pnlSubmit.Visible = true;
            }
            else
            {
                // The same reset as Clear, except that the batch number text is kept so the user
                // can correct it.
                lblMessage.Text = "Batch Number does not Exist";
                txtrecords.Text = "";
                txttotAmt.Text = "";
                txtTreasury.Text = "";
                pnlRevertByBatchNo.Visible = false;
                grdBatchNo.DataSource = null;
                grdBatchNo.DataBind();
                pnlSubmit.Visible = false;
            }

           

           
                      
            
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            Clear();
        }

        /// <summary>
        /// Switching to the revert view clears the report inputs and the grid, since both views
        /// share grdBatchNo.
        /// </summary>
        protected void lnkRevertEcs_Click(object sender, EventArgs e)
        {
            pnlECSRevert.Visible = true;
            pnlReport.Visible = false;
            ClearReport();
        }
        /// <summary>
        /// Switching to the report view clears the revert inputs, for the same shared-grid reason.
        /// </summary>
        protected void lnkReports_Click(object sender, EventArgs e)
        {
            pnlReport.Visible = true;
            pnlECSRevert.Visible = false;
            Clear();

        }
        /// <summary>
        /// Dates are typed as dd/MM/yyyy and sent as yyyyMMdd strings; an empty to-date is sent as
        /// an empty string, leaving the end of the range to Bill_Reverted_Details.
        /// </summary>
        protected void btnReport_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            try
            {
                // ParseExact throws FormatException when the from-date is empty or in another
                // format, and the catch below rethrows it unchanged.
                if (txtToDate.Text != "")
                    dt = common.Bill_Reverted_Details(DateTime.ParseExact(txtFromDate.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"), DateTime.ParseExact(txtToDate.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"));
                else
                    dt = common.Bill_Reverted_Details(DateTime.ParseExact(txtFromDate.Text, "dd/MM/yyyy", null).ToString("yyyyMMdd"), "");


                if (dt.Rows.Count > 0)
                {
                    // The report uses the same panel and grid as the batch rows.
                    pnlRevertByBatchNo.Visible = true;
                    grdBatchNo.DataSource = dt;
                    grdBatchNo.DataBind();
                }
                else
                {
                    // An empty result shows an alert and clears the grid, but leaves the panel's
                    // visibility as it was.
                    ErrorAlert("No ECS Batch is Reverted for given Date.");
                    grdBatchNo.DataSource = null;
                    grdBatchNo.DataBind();
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        protected void btnRptClear_Click(object sender, EventArgs e)
        {
            ClearReport();
        }
        /// <summary>
        /// Clears only the report dates and the shared grid; panel visibility is left unchanged.
        /// </summary>
        void ClearReport()
        {
            txtFromDate.Text = "";
            txtToDate.Text = "";
            grdBatchNo.DataSource = null;
            grdBatchNo.DataBind();
        }
    }
}
