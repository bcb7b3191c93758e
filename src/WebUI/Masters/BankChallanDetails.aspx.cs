/*
 * Lists bank challan records for the session's TO code, filtered by a date range and the bank
 * chosen in the drop-down, and deletes the challans of the grid rows the user checks. Page_Load
 * fills the bank list once, on the first request. Viewing, paging and every deletion all end in
 * BindGrid. BindGrid re-reads the filter controls and Session["TOCode"] on each call, because the
 * page fields do not survive between requests. Deletion bypasses the business layer and runs SQL
 * directly, then rebinds the grid. Each handler catches its own exceptions and shows the message
 * in ErrorLabel1.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Linq;
using bravoDor.BusinessRules;
using static bravoDor.SystemFrameworks.Security;
using System.Data.SqlClient;
using System.Configuration;

namespace bravoDor.WebUI.Masters
{
    public partial class BankChallanDetails : System.Web.UI.Page
    {
        /// <summary>
        /// Business-layer object that supplies the bank list and the challan query results.
        /// </summary>
        CommonBZ common = new CommonBZ();
        /// <summary>
        /// Holds a query result only while one request runs, so it is reset to null at load and
        /// before each query.
        /// </summary>
        DataSet ds;
        string strID;

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Clears any error text left from the previous postback so that only this
                // request's error shows.
                ErrorLabel1.ErrorText = "";
                if (!Page.IsPostBack)
                {
                    BindBankName(DropDownList1, "--Select--");
                }
                ds = null;
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }
        }
        /// <summary>
        /// Turns a dd/MM/yyyy entry into MM/dd/yyyy by swapping the first two fields, so
        /// "25/12/2023" becomes "12/25/2023". A blank entry gives "". Any non-blank entry shorter
        /// than ten characters makes Substring throw.
        /// </summary>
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
        public void BindGrid(string TOCode)
        {
            try
            {
                ds = null;
                // The selected item's text is used because the drop-down binds BankCode as its
                // text.
                ds = common.BankChallanDetails(FormateGivenDate(txtFromDate.Text),FormateGivenDate(txtToDate.Text),DropDownList1.SelectedItem.Text,TOCode);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ShowAlert("No Records Available.");
                    GridView1.DataSource = null;
                    GridView1.DataBind();
                }
                else
                {
                    // CopyToDataTable throws on an empty sequence, so it is reached only after the
                    // zero-row check above has passed. The rows go through Distinct() and are
                    // copied into a new table for binding.
                    DataTable dtdist = ds.Tables[0].AsEnumerable().Distinct().CopyToDataTable();
                    if (dtdist.Rows.Count == 0)
                    {
                        ShowAlert("No Records Available.");
                        GridView1.DataSource = null;
                        GridView1.DataBind();
                    }
                    else
                    {
                        GridView1.DataSource = dtdist;
                        GridView1.DataBind();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        private void ShowAlert(string errMessage)
        {
            // Single quotes are changed to double quotes so the message cannot end the JavaScript
            // string literal it is placed in.
            errMessage = errMessage.Replace("'", "\"");

            // Show this as alert
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");

            // The script is registered under the fixed key "change". A second registration with
            // the same type and key in one request is ignored, so only the first alert appears.
            ClientScript.RegisterStartupScript(this.GetType(),"change",sb.ToString());

        }
        /// <summary>
        /// Binds the bank codes for the session's TO code to DropDownList1 and then inserts
        /// StartingText at the top of ddlList. The prompt is inserted after DataBind because
        /// binding replaces the item list and would drop it. If Session["TOCode"] is missing,
        /// ToString throws and the message is shown.
        /// </summary>
        public void BindBankName(DropDownList ddlList, string StartingText)
        {
            try
            {
                ListItem LI = new ListItem("--Select--", "");
                DataSet dtTemp = common.GetBankNameFromR1(Session["TOCode"].ToString());
                DropDownList1.DataSource = dtTemp;
                DropDownList1.DataValueField = "BankCode";
                DropDownList1.DataTextField = "BankCode";
                DropDownList1.DataBind();

                ddlList.Items.Insert(0, StartingText);
                ddlList.Items[0].Selected = true;
                ddlList.SelectedItem.Value = "-1";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        protected void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                // A button postback has already run the validators before this Click handler, so
                // IsValid can be read here without calling Page.Validate first.
                if (this.Page.IsValid)
                {
                    ds = null;
                    ErrorLabel1.ErrorText = string.Empty;
                    BindGrid(Session["TOCode"].ToString());
                }
                else
                {
                    ErrorLabel1.ErrorText = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Changing any row checkbox runs the same deletion as the delete button. It removes every
        /// row that is currently checked, not only the one just changed.
        /// </summary>
        protected void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                // Page.IsValid throws if it is read before validation has run, and a checkbox
                // postback does not run it, so it is called explicitly here.
                Page.Validate();
                if (Page.IsValid)
                {
                    DeleteMultipleRecords();
                }
                else
                {
                    ErrorLabel1.ErrorText = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Runs once for each row while the grid binds, and for header and footer rows too, so the
        /// data-row check limits the work to data rows.
        /// </summary>
        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                Page.Validate();
                if (Page.IsValid)
                {
                    if (e.Row.RowType == DataControlRowType.DataRow)
                    {
                        String DNum = Convert.ToString(DataBinder.Eval(e.Row.DataItem, "BankCode"));
                    }
                }
                else
                {
                    ErrorLabel1.ErrorText = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }

        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                if (this.Page.IsValid)
                {

                    DeleteMultipleRecords();
                }
                else
                {
                    ErrorLabel1.ErrorText = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }


        }

        /// <summary>
        /// Goes through every row on the current grid page and, for each checked row, deletes the
        /// challans that match that row's date and the bank code read from lblTokenNo. Each checked
        /// row uses its own connection. The grid is rebound once, after the whole loop.
        /// </summary>
        public void DeleteMultipleRecords()
        {
            try
            {
               // The connection string is stored encrypted in appSettings and is decrypted on each
               // call.
               string connectionString = EncryptionHelper.Decrypt(ConfigurationManager.AppSettings["connectionstring"]);
                for (int i = 0; i < GridView1.Rows.Count; i++)
                {
                    CheckBox cb = (CheckBox)GridView1.Rows[i].FindControl("CheckBox1");
                    Label Label1 = (Label)GridView1.Rows[i].FindControl("lblDAte");
                    Label lblTokenNo = (Label)GridView1.Rows[i].FindControl("lblTokenNo");
                    // Rows without the checkbox control give null from FindControl and are
                    // skipped.
                    if ((cb != null) && (cb.Checked))
                    {
                        using (SqlConnection conn = new SqlConnection(connectionString))
                        {
                            conn.Open();
                            // R2 and Rn are cleared before R1 because their subqueries choose
                            // ChallanNo values from R1. Deleting R1 first would leave those
                            // subqueries nothing to match.
                            SqlCommand cmmd = new SqlCommand("delete from R2 where ChallanNo in(select ChallanNo from R1 where date=@date and BankCode= @bankCode)", conn);
                            cmmd.Parameters.AddWithValue("@date", Label1.Text);
                            cmmd.Parameters.AddWithValue("@bankCode", lblTokenNo.Text);
                            cmmd.ExecuteNonQuery();
                            SqlCommand cmmd1 = new SqlCommand("delete from Rn where ChallanNo in(select ChallanNo from R1 where date=@date and BankCode= @bankCode)", conn);
                            cmmd1.Parameters.AddWithValue("@date", Label1.Text);
                            cmmd1.Parameters.AddWithValue("@bankCode", lblTokenNo.Text);
                            cmmd1.ExecuteNonQuery();
                            SqlCommand cmmd2 = new SqlCommand("delete from R1 where date=@date and BankCode= @bankCode", conn);
                            cmmd2.Parameters.AddWithValue("@date", Label1.Text);
                            cmmd2.Parameters.AddWithValue("@bankCode", lblTokenNo.Text);
                            cmmd2.ExecuteNonQuery();
                        }

                        // Record Deleted Msg
                        ShowAlert("Records Deleted Successfully...");
                    }
                }
                // Rebinding re-runs the query with the current filters, so deleted rows drop out
                // of the grid. If nothing is left, the "No Records Available." alert is raised.
                BindGrid(Session["TOCode"].ToString());
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        protected void GridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                Page.Validate();
                if (Page.IsValid)
                {
                    // The grid has no data source control, so after setting the new page index it
                    // must be rebound from a fresh query.
                    GridView1.PageIndex = e.NewPageIndex;
                    BindGrid(Session["TOCode"].ToString());
                }
                else
                {
                    ErrorLabel1.ErrorText = "(V)Input Not Valid, Check All Inputs....";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = "Error: " + ex.Message;
            }
        }
    }
}
