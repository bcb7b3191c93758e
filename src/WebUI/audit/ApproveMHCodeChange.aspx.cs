/*
 * Lists tokens with pending MH code changes for an STO code and lets the user approve or reject
 * them, one at a time or through per-row checkboxes. On first load the page fills the STO code
 * dropdown, selects the code tied to Session["TOCode"] and lists that code's tokens in GridView1.
 * Choosing a row stores its token number and bill type in Session and shows its P2, P3 and P4
 * details, and lnkPreviousDetails, btnApprove and btnReject then act on that stored token. Those
 * three handlers depend on a row having been chosen earlier in the session. Most handlers catch
 * exceptions and show the message in ErrorLabel1.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.audit
{
    public partial class ApproveMHCodeChange : System.Web.UI.Page
    {
        /// <summary>
        /// Every data read and update on this page goes through this instance.
        /// </summary>
        CommonBZ common = new CommonBZ();
        MasterBZ bz = new MasterBZ();
        /// <summary>
        /// A page instance lives for one request, so this only holds the dataset from the current
        /// GridView1_RowCommand; later postbacks read the token from Session instead.
        /// </summary>
        DataSet ds1 = new DataSet();
        /// <summary>
        /// Page_Load runs before control event handlers, so clearing the messages here does not
        /// wipe the text those handlers set later in the same request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = String.Empty;
                lblMessage.Text = String.Empty;
                lblMessage1.Text = String.Empty;
                // On postbacks the dropdown and grid keep their contents from view state, so they
                // are bound only on the first visit. BindGrid must come after GetTokenYearStocode
                // because it reads the dropdown's selected value.
                if (!Page.IsPostBack)
                {
                    BindSTOCode();
                    GetTokenYearStocode();
                    BindGrid();
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Reloads GridView1 with the tokens for the STO code selected in DrpStocode. It is the
        /// common refresh step after approving, rejecting, paging, clearing or changing the code.
        /// </summary>
        public void BindGrid()
        {
            try
            {
                SqlDataReader dr = common.GetTokenForMHChange(DrpStocode.SelectedValue.ToString());
                DataTable dt = new DataTable();
                // Copying the reader into a DataTable gives the grid a source it can page through
                // in GridView1_PageIndexChanging, which a forward-only reader cannot.
                dt.Load(dr);
                if (dt.Rows.Count >= 1)
                {
                    GridView1.DataSource = dt;
                    GridView1.DataBind();
                }
                else
                {
                    // Binding null clears rows kept from an earlier binding, so an STO code with
                    // no tokens shows an empty grid plus the message.
                    GridView1.DataSource = null;
                    GridView1.DataBind();
                    lblMessage.Text = "No Records Exists";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void BindSTOCode()
        {
            DrpStocode.DataSource = common.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "Stocode";
            DrpStocode.DataBind();
        }

        /// <summary>
        /// Selects in DrpStocode the STO code linked to Session["TOCode"], taken from column index
        /// 1 of the first row GetChallanFirstPart returns. If no row comes back, the current
        /// selection stays as it is.
        /// </summary>
        private void GetTokenYearStocode()
        {
            SqlDataReader dr = null;
            dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (dr.Read())
            {
                string selectedValue = dr.GetValue(1).ToString();
                DrpStocode.ClearSelection();
                // If the value is not in the dropdown, FindByValue returns null and this line
                // throws, which ends up in the caller's catch block.
                DrpStocode.Items.FindByValue(selectedValue.ToString()).Selected = true;
            }
            dr.Close();
        }

        protected void lnkView_Click(object sender, EventArgs e)
        {
        }
        void ShowAlert(string errMessage)
        {
            
            // Single quotes would end the JavaScript string literal built below, so each becomes a
            // double quote; for example, Can't becomes Can"t.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Startup scripts are registered per type and key, so under the fixed key "change" a
            // response carries only the first alert registered during that request.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        /// <summary>
        /// Approves every row whose chkApproved box is checked, recording Session["userid"] against
        /// each token. Rows are processed in grid order, so if one token's text fails to convert to
        /// a number, the rows before it are already updated and the rest are skipped.
        /// </summary>
        protected void chkApproved_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
                {
                    CheckBox chkApproved = (CheckBox)GridView1.Rows[rowIndex].FindControl("chkApproved");
                    {
                        if (chkApproved != null && chkApproved.Checked)
                        {
                            Label lblTokenNo = (Label)GridView1.Rows[rowIndex].FindControl("lblTokenNo");
                            if (common.UpdateTableAfterMHChange(Convert.ToInt64(lblTokenNo.Text), Session["userid"].ToString()))
                                ShowAlert(lblTokenNo.Text + " Approved successfully.");
                            else
                                ShowAlert(lblTokenNo.Text + " Updation Failed");
                        }
                    }
                }
                // BindGrid runs once after the loop, so the grid is not rebound while it is
                // being walked.
                BindGrid();
            }

            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Rejects every row whose chkReject box is checked by rolling back that token's MH change
        /// details. Unlike the approve handler, it does not take a user id.
        /// </summary>
        protected void chkReject_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                for (int rowIndex = 0; rowIndex < GridView1.Rows.Count; rowIndex++)
                {
                    CheckBox chkReject = (CheckBox)GridView1.Rows[rowIndex].FindControl("chkReject");
                    Label lblTokenNo = (Label)GridView1.Rows[rowIndex].FindControl("lblTokenNo");
                    if(chkReject != null && chkReject.Checked)
                    {
                        if(common.RollBackMHChangeDetails(Convert.ToInt64(lblTokenNo.Text)))
                        {
                                ShowAlert(lblTokenNo.Text + " Rejected successfully.");
                        }
                        else
                        {
                                ShowAlert(lblTokenNo.Text + " Rejected Failed.");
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
        /// Approves the token stored in Session["tokenno"] by GridView1_RowCommand. If no row was
        /// chosen, the session value is null, and the resulting exception is shown in ErrorLabel1.
        /// </summary>
        protected void btnApprove_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = String.Empty;
                lblMessage1.Text = String.Empty;
                if (common.UpdateTableAfterMHChange(Convert.ToInt64(Session["tokenno"].ToString()), Session["userid"].ToString()))
                    ShowAlert(Session["tokenno"].ToString() + "Approved successfully.");
                else
                    lblMessage.Text = Session["tokenno"].ToString() + "Updation Failed";
                // After the update, the token list is rebound and the detail panels and link are
                // hidden, so nothing stays on screen for a token that has already been handled.
                BindGrid();
                pnlControls.Visible = false;
                Panel1.Visible = false;
                lnkPreviousDetails.Visible = false;
            }

            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Rejects the token stored in Session["tokenno"] and resets the screen in the same way as
        /// btnApprove_Click.
        /// </summary>
        protected void btnReject_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = String.Empty;
                lblMessage1.Text = String.Empty;
                if (common.RollBackMHChangeDetails(Convert.ToInt64(Session["tokenno"].ToString())))
                    ShowAlert(Session["tokenno"].ToString() + "MH Changes Rejected.");
                else
                    lblMessage.Text = Session["tokenno"].ToString() + "Rejection Failed";
                BindGrid();
                pnlControls.Visible = false;
                Panel1.Visible = false;
                lnkPreviousDetails.Visible = false;
            }

            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Shows Panel1 read-only, with GridView2 to GridView4 filled for the stored token. It
        /// relies on Session["BillType"] having been set by GridView1_RowCommand.
        /// </summary>
        protected void lnkPreviousDetails_Click(object sender, EventArgs e)
        {
            try
            {
                lblMessage.Text = String.Empty;
                lblMessage1.Text = String.Empty;
                Panel1.Visible = true;
                Panel1.Enabled = false;
                SqlDataReader dr;
                SqlDataReader dr3;

                // A BillType starting with "12" uses the GetPayBreakUpFromP2forPen reader, and any
                // other BillType uses GetPayBreakUpFromP2. Substring throws if BillType has fewer
                // than two characters.
                if (Session["BillType"].ToString().Substring(0, 2) == "12")
                {
                    dr = common.GetPayBreakUpFromP2forPen(Convert.ToInt64(Session["tokenno"].ToString()));
                    if (dr.HasRows)
                    {
                        GridView2.DataSource = dr;
                        GridView2.DataBind();
                    }
                    else
                    {
                        GridView2.DataSource = null;
                        GridView2.DataBind();
                    }
                    // Each reader is closed once its grid has been bound, because binding has
                    // already read it to the end.
                    dr.Close();
                }
                else
                {
                    dr3 = common.GetPayBreakUpFromP2(Convert.ToInt64(Session["tokenno"].ToString()));
                    if (dr3.HasRows)
                    {
                        GridView2.DataSource = dr3;
                        GridView2.DataBind();
                    }
                    else
                    {
                        GridView2.DataSource = null;
                        GridView2.DataBind();
                    }
                    dr3.Close();
                }

                SqlDataReader dr1 = common.GetDeductionFromP3(Convert.ToInt64(Session["tokenno"].ToString()));
                if (dr1.HasRows)
                {
                    GridView3.DataSource = dr1;
                    GridView3.DataBind();
                }
                else
                {
                    GridView3.DataSource = null;
                    GridView3.DataBind();
                }
                dr1.Close();

                SqlDataReader dr2 = common.GetCashRecoveryFromP4(Convert.ToInt64(Session["tokenno"].ToString()));
                if (dr2.HasRows)
                {
                    GridView4.DataSource = dr2;
                    GridView4.DataBind();
                }
                else
                {
                    GridView4.DataSource = null;
                    GridView4.DataBind();
                }
                dr2.Close();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// GridView raises RowCommand before PageIndexChanging for its paging links, so pnlControls
        /// is shown here for those too; GridView1_PageIndexChanging then hides it again. Only
        /// "MyCustomCommand" loads a token's details.
        /// </summary>
        protected void GridView1_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            try
            {
                lblMessage.Text = String.Empty;
                lblMessage1.Text = String.Empty;
                pnlControls.Visible = true;
                Panel1.Visible = false;
                // pnlControls is shown disabled, so its detail grids can be viewed but not edited.
                pnlControls.Enabled = false;

                if (e.CommandName.Equals("MyCustomCommand"))
                {
                    GridViewRow gvr = ((LinkButton)e.CommandSource).NamingContainer as GridViewRow;
                    Label lblTokenNo = (Label)gvr.FindControl("lblTokenNo");
                    // The token is kept in Session because btnApprove_Click, btnReject_Click and
                    // lnkPreviousDetails_Click run on later requests and read it from there.
                    Session["tokenno"] = lblTokenNo.Text;

                    ds1 = common.BindGridForMHChange(Convert.ToInt64(Session["tokenno"].ToString()));
                    GridView1.DataSource = ds1;
                    GridView1.DataBind();
                    // Reads BillType from the first row of the first table. An empty result throws
                    // here before any detail grid is bound.
                    Session["BillType"] = ds1.Tables[0].Rows[0]["BillType"].ToString();

                    SqlDataReader dr;
                    SqlDataReader dr2;

                    if (Session["BillType"].ToString().Substring(0, 2) == "12")
                    {
                        dr = common.GetP2ForMHChangeForPension(Convert.ToInt64(lblTokenNo.Text));
                        if (dr.HasRows)
                        {
                            dgP2.DataSource = dr;
                            dgP2.DataBind();
                        }
                        else
                        {
                            // Binding null when the reader has no rows clears the rows left from a
                            // token viewed earlier.
                            dgP2.DataSource = null;
                            dgP2.DataBind();
                        }
                        dr.Close();
                    }
                    else
                    {
                        dr2 = common.GetP2ForMHChange(Convert.ToInt64(lblTokenNo.Text));
                        if (dr2.HasRows)
                        {
                            dgP2.DataSource = dr2;
                            dgP2.DataBind();
                        }
                        else
                        {
                            dgP2.DataSource = null;
                            dgP2.DataBind();
                        }
                        dr2.Close();
                    }

                    //dp3
                    SqlDataReader drDp3 = common.GetP3ForMHChange(Convert.ToInt64(lblTokenNo.Text));

                    if (drDp3.HasRows)
                    {
                        dgP3.DataSource = drDp3;
                        dgP3.DataBind();
                    }
                    else
                    {
                        dgP3.DataSource = null;
                        dgP3.DataBind();
                    }
                    drDp3.Close();

                    //dp4
                    SqlDataReader drDp4 = common.GetP4ForMHChange(Convert.ToInt64(lblTokenNo.Text));

                    if (drDp4.HasRows)
                    {
                        dgP4.DataSource = drDp4;
                        dgP4.DataBind();
                    }
                    else
                    {
                        dgP4.DataSource = null;
                        dgP4.DataBind();
                    }
                    drDp4.Close();
                }
                // The previous-details link becomes visible even when the command was not
                // "MyCustomCommand".
                lnkPreviousDetails.Visible = true;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                lblMessage.Text = "";
                lblMessage1.Text = "";
                BindGrid();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void DrpStocode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                BindGrid();

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Resets the dropdown to the session's STO code before rebinding, so the list goes
                // back to the user's own code.
                GetTokenYearStocode();
                BindGrid();
                pnlControls.Visible = false;
                Panel1.Visible = false;
                lnkPreviousDetails.Visible = false;
                lblMessage.Text = "";
                lblMessage1.Text = "";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// This handler has no try block of its own, so an exception from BindGrid is caught inside
        /// BindGrid, while one from the other lines is not caught here.
        /// </summary>
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            GridView1.PageIndex = e.NewPageIndex;
            BindGrid();
            pnlControls.Visible = false;
        }
    }
}
