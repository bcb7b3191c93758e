/*
 * Collects report parameters and shows an abstract payments and receipts report from the report
 * server in an iframe. First load fills the DP code and DO code lists and hides the balance box
 * and the iframe. Changing the month looks up an opening balance for the chosen DP code, year and
 * month, for all DO codes or one, and shows it in TextBox1. btnView_Click then passes that text,
 * with the other selections, in the report URL. openbal and strdpcode are plain fields, so they
 * hold values only within one request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;


namespace bravoDor.WebUI.Reports
{
    /// <summary>
    /// This is the second reports screen which will give the abstarct statement of payments and 
    /// receipts by scheme and head
    /// 
    /// </summary>
    public class PaymentsReceipts : System.Web.UI.Page
    {
        #region VARIABLES DECLARED

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected bravoDor.WebUI.UserControls.MiseReportsHeader MiseReportsHeader1;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.DropDownList DrpDPCode;
        protected System.Web.UI.WebControls.Label lblToDate0;
        protected System.Web.UI.WebControls.DropDownList drpddo;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.DropDownList YearCombo1;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.DropDownList DrpMonth;
        protected System.Web.UI.WebControls.Label lblOpenBal;
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button btnView;
        protected System.Web.UI.HtmlControls.HtmlGenericControl iframe1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        MasterBZ bz = new MasterBZ();
        CounterBZ counter = new CounterBZ();
        Security sec = new Security();
        /// <summary>
        /// Set only by DrpMonth_SelectedIndexChanged and read in the same request; it is not kept
        /// across postbacks.
        /// </summary>
        private string openbal;
        private string strdpcode;
       
        #endregion

        #region PAGE LOAD HANDLER
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The message is hidden on every request, so it shows only on the postback that set
            // it.
            lblMessage.Visible = false;
            if (!IsPostBack)
            {
                TextBox1.Visible = false;
                lblOpenBal.Visible = false;
                iframe1.Visible = false;
                PopulateDPCode();
                PopulateDOCode(drpddo, "ALL");
                lblMessage.Visible = false;
            }
        }
        #endregion

        #region METHODS
        //This method will populate the DP Code
        private void PopulateDPCode()
        {
            SqlDataReader objsqldatareaderDP = null;
            ListItem item = new ListItem("--Select--", "-1");
            // The reader is bound directly, with the value from column dpcode14 and the text from
            // DPCode.
            objsqldatareaderDP = counter.GetDPCodeDesc();
            DrpDPCode.DataSource = objsqldatareaderDP;
            DrpDPCode.DataValueField = "dpcode14";
            DrpDPCode.DataTextField = "DPCode";
            DrpDPCode.DataBind();
            // Inserted after DataBind, which replaces the list's items, so the "-1" placeholder
            // stays first; DrpMonth_SelectedIndexChanged tests for that value.
            DrpDPCode.Items.Insert(0, item);
        }

        // This  method is to populate DO codes
        public void PopulateDOCode(DropDownList ddlList, String StartingText)
        {
            ListItem item = new ListItem("ALL", "");
            DataSet ds;
            ds = bz.DOCodeGet(Session["TOCode"].ToString());
            // Always binds drpddo whatever list is passed; the only shown call passes drpddo.
            drpddo.DataSource = ds;
            drpddo.DataValueField = "DOCode";
            drpddo.DataTextField = "DOCode";
            drpddo.DataBind();
            // The inserted entry is selected and its value set to "ALL", the value that
            // btnView_Click and DrpMonth_SelectedIndexChanged test for to mean all DO codes.
            ddlList.Items.Insert(0, StartingText);
            ddlList.Items[0].Selected = true;
            ddlList.SelectedItem.Value = "ALL";
        }
        #endregion

        #region CONTROL HANDLERS

        /// <summary>
        /// Controlhanlder for the View Report Button
        /// It will call the report server to generate the reports
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnView_Click(object sender, System.EventArgs e)
        {
            //Securing the transaction by Authenticating the TextBox1 text input
            if (!sec.PreventSqlInjection(TextBox1.Text))
            {
                // When the text is rejected, the error shows and the iframe keeps its earlier
                // state and source.
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }

            iframe1.Visible = true;

            int intMonth = System.Convert.ToInt32(DrpMonth.SelectedItem.Value);
            String month, year, strDPCode;
            // The month sent is the selected value plus one, so a value of "3" sends Month=4.
            // DrpMonth_SelectedIndexChanged applies the same offset for its lookup.
            int intEndMonth = intMonth + 1;
            month = intEndMonth.ToString();
            year = YearCombo1.SelectedItem.Text;
            strDPCode = DrpDPCode.SelectedValue.ToString();

            //In case of TOMode = ALL , calling Viewer AbstractPaymentsReceipts4ALLDO is called
            if (drpddo.SelectedItem.Value == "ALL")
            {
                // The all-DO report gets no DOCode parameter. TOCode comes from the session, and
                // the report server address is sent both as the base and as url.
                iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fAbstractPaymentsReceipts4ALLDO&rs:Command=Render&DPCode=" + strDPCode + "&Month=" + month + "&Year=" + year + "&OpenBalance=" + TextBox1.Text + "&url=" + SqlHelper.GetReportServer + "&TOCode=" + Session["TOCode"].ToString();
            }
            else
            {
                // Same parameters as the all-DO report, plus DOCode from drpddo.
                iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fAbstractPaymentsReceipts&rs:Command=Render&DOCode=" + drpddo.SelectedValue.ToString() + "&DPCode=" + strDPCode + "&Month=" + month + "&Year=" + year + "&OpenBalance=" + TextBox1.Text + "&url=" + SqlHelper.GetReportServer + "&TOCode=" + Session["TOCode"].ToString();
            }
        }

        #endregion
        protected void RadioButtonList1_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        protected void DrpMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With an empty month text the lookup is skipped, and openbal keeps its default
                // null when written to TextBox1.
                if (DrpMonth.SelectedItem.Text != "")
                {
                    int intMonth = System.Convert.ToInt32(DrpMonth.SelectedItem.Value);
                    string month = (intMonth + 1).ToString();
                    // Both the DP code and the year must be chosen, and "-1" is their placeholder
                    // value.
                    if (DrpDPCode.SelectedItem.Value.ToString() != "-1" && YearCombo1.SelectedValue != "-1")
                    {

                        if (drpddo.SelectedValue.ToString() == "ALL")
                        {
                            // Keeps the first 14 characters of the DP code's display text;
                            // Remove(14) throws for text of 14 characters or fewer, and the catch
                            // below reports it.
                            strdpcode = (DrpDPCode.SelectedItem.Text.Remove(14));
                            SqlDataReader dtrd = counter.GetMonthforBalance(strdpcode, YearCombo1.SelectedItem.Text, month);
                            DataTable dt = new DataTable();
                            dt.Load(dtrd);
                            // The first row's TotalBalance becomes the opening balance, and no
                            // rows gives "0".
                            if (dt.Rows.Count != 0)
                            {

                                string str = dt.Rows[0]["MONTH"].ToString();
                                openbal = dt.Rows[0]["TotalBalance"].ToString();

                            }
                            else
                            {
                                openbal = "0";



                            }

                        }

                        else
                        {
                            strdpcode = (DrpDPCode.SelectedItem.Text.Remove(14));
                            // Unlike the all-DO lookup, month and year go as integers, so a
                            // non-numeric year text throws and the catch reports it.
                            SqlDataReader dtrd = counter.GetMonthforBalance4PerticularDo(strdpcode, drpddo.SelectedValue, System.Convert.ToInt32(month), System.Convert.ToInt32(YearCombo1.SelectedItem.Text));
                            DataTable dt = new DataTable();
                            dt.Load(dtrd);
                            if (dt.Rows.Count != 0)
                            {

                                string str = dt.Rows[0]["MONTH"].ToString();
                                openbal = dt.Rows[0]["TotalBalance"].ToString();

                            }
                            else
                            {
                                openbal = "0";



                            }

                        }
                    }
                    else
                    {
                        lblMessage.Visible = true;
                        lblMessage.Text = "Select DPCode and Year";
                        // Returns before the balance box is shown.
                        return;
                    }
                }
                // Reveals the balance box and hides any earlier report until View is clicked
                // again.
                TextBox1.Visible = true;
                lblOpenBal.Visible = true;
                TextBox1.Text = openbal;
                iframe1.Visible = false;
            }
            catch(Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
    }
}
