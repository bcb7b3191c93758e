/*
 * Lets a user enter a token number and sends them to the form that handles that token's bill. On
 * first load it fills the STO and token-year drop-downs and preselects the pair returned for the
 * session's TOCode. On every load it hides the error label and shows any msg text from the query
 * string. On Go, the typed number is checked and joined with the selected year and STO into a full
 * token, and that token's TNDate is looked up. How many months TNDate lies before today decides
 * whether GetTokenDetails runs. GetTokenDetails then reads the bill status for the session's app
 * mode, stores bill details in session and redirects to the form name it returns.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;
using System.Data.SqlClient;
using bravoDor.WebUI;
using bravoDor.WebUI.UserControls;
using System.Globalization;

namespace bravoDor.WebUI.Input
{
    public class InputDefault : System.Web.UI.Page
    {
        CommonBZ common = new CommonBZ();
        ReceiptsBZ receipts = new ReceiptsBZ();
        /// <summary>
        /// Set in ibtnTokenGo_Click before any GetTokenDetails call reads it, because a new page
        /// instance per request starts it at zero.
        /// </summary>
        long tokenNo; 
        /// <summary>
        /// Months between the token's TNDate and today: 0 is the current month, 1 the previous
        /// month.
        /// </summary>
        int Diffmonth;
        MasterBZ bz = new MasterBZ();

        protected TopHeader TopHeader1;
        protected Label dt1;
        protected Label lbldt;
        protected Label lblTokenNo;
        protected DropDownList CboTokenYear;
        protected DropDownList DrpStocode;
        protected TextBox txtTokenNo;
        protected ImageButton ibtnTokenGo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblMessage;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// Placed at index 0 of the STO list with the value "All", so picking it puts non-numeric
        /// text into the full token and Convert.ToInt64 throws.
        /// </summary>
        protected ListItem _item = new ListItem("All STOs", "All");
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The lists must be bound before GetTokenYearStocode can select items in them.
            if (!Page.IsPostBack)
            {
                // Session["gReceiptDate"] must already be set, or ToString on null throws here.
                lbldt.Text = Session["gReceiptDate"].ToString();
                BindSTOCode();
                BindFinancialYear();
                GetTokenYearStocode();
            }
            // Hidden at the start of each request; click handlers run after Page_Load and can show
            // it again.
            ErrorLabel1.Visible = false;
            DisplayStatusMessage();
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

        private void PopulateForm()
        {
        }

        /// <summary>
        /// Generate Token Number
        /// </summary>
        // Generate Full token no

        private long GetFullTokenNo()
        {
            string sTokenNo = null;

            sTokenNo = txtTokenNo.Text;
            // Example: year "2324", STO "05" and typed "123" give "0000123", then "2324050000123"
            // and 2324050000123. Longer input is not cut.
            sTokenNo = sTokenNo.PadLeft(7, '0');
            sTokenNo = CboTokenYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + sTokenNo;
            return Convert.ToInt64(sTokenNo);
        }

        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            try
            {
                // The day-first pattern makes Convert.ToDateTime read "05/12/2023" as 5 December.
                System.Globalization.DateTimeFormatInfo dtfi = new System.Globalization.DateTimeFormatInfo();
                dtfi.ShortDatePattern = "dd/MM/yyyy";

                // Rejected input stops here, before any token is built or looked up.
                if (!sec.PreventSqlInjection(txtTokenNo.Text))
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Enter valid Input";
                    return;
                }
                tokenNo = GetFullTokenNo();
                DataSet ds = bz.TNDate(tokenNo);
                // No TNDate row for the token means it goes straight on to GetTokenDetails.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    GetTokenDetails();
                }
                else
                {
                    // A DBNull value gives an empty string from ToString, so a missing date also
                    // goes straight on.
                    if (ds.Tables[0].Rows[0]["TNDate"].ToString() == null || ds.Tables[0].Rows[0]["TNDate"].ToString() == "")
                    {
                        GetTokenDetails();
                    }
                    else
                    {

                        string s1 = ds.Tables[0].Rows[0]["TNDate"].ToString();
                        System.DateTime tnDate = Convert.ToDateTime(s1,dtfi);
                        // Reads the month from characters 4 and 5 of the stored text, which relies
                        // on the dd/MM layout. "05/12/2023" gives 12.
                        int month =Convert.ToInt32 ( ds.Tables[0].Rows[0]["TNDate"].ToString().Substring(3, 2));
                        int monthcode = System.DateTime.Now.Month;
                        // Modified as on 2.3.13. January month toke take token number of December month. So in this condition added
                        if (monthcode == 1 && (month == 12) && tnDate.Year == System.DateTime.Now.Year - 1)
                        {
                            Diffmonth = 1;
                        }
                        else
                        {
                            // Example: TNDate 15/11/2023 and today in March 2024 give
                            // (2024-2023)*12+3-11 = 4, so the token is refused.
                            Diffmonth = (System.DateTime.Now.Year - tnDate.Year) * 12 + monthcode - month;
                        }
                        // A gap of 0 goes on. A gap of 1 needs the accounts-date check. Any other
                        // gap, negative ones included, shows the tallied message.
                        if (Diffmonth == 0)
                        {
                            GetTokenDetails();
                        }
                        else if (Diffmonth == 1)
                        {
                            
                            // The reader is loaded into a DataTable. If it has no rows, nothing
                            // further happens and no message is set.
                            SqlDataReader dtr = bz.ControlMasGet(Session["TOCode"].ToString());
                            DataTable dt = new DataTable();

                            dt.Load(dtr);
                            if (dt.Rows.Count != 0)
                            {
                                if (dt.Rows[0]["AcctDate"].ToString() == null || dt.Rows[0]["AcctDate"].ToString() == "")
                                {
                                    lblMessage.Text = "Enter Accounts Date";
                                    return;
                                }
                                System.DateTime _accDate =Convert.ToDateTime ( dt.Rows[0]["AcctDate"].ToString(),dtfi);
                                // Only a TNDate strictly after the control record's AcctDate may
                                // proceed.
                                if (tnDate > _accDate)
                                {
                                    GetTokenDetails();
                                }
                                else
                                {
                                    lblMessage.Text = "Already account talied";
                                    return;
                                }
                            }
                        }
                        else
                        {
                            lblMessage.Text = "Already account talied";
                            return;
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
        private void DisplayStatusMessage()
        {
            string msg = Request.QueryString["msg"];
            if (msg != null)
            {
                // Encoding makes any markup in the query-string message display as text.
                lblMessage.Text = HttpUtility.HtmlEncode(msg.ToString());
            }
        }
        // function written to display firstpart of Challan

        private void GetChallanFirstPart()
        {
            SqlDataReader rdr = null;
            try
            {
                rdr = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (rdr.Read())
                {
                    rdr.GetValue(0).ToString();
                    rdr.GetValue(1).ToString();
                }
                else
                {
                    lblMessage.Text = "Not Found";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message; ;
            }
            finally
            {
                // The reader is disposed even when Read or the session lookup throws.
                if (rdr != null) rdr.Dispose();
            }
        }
        private void ErrorAlert(string errMessage)
        {
            // Single quotes would end the JavaScript string literal early, so they become double
            // quotes before the text goes into alert('...').
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder strScript = new System.Text.StringBuilder();
            strScript.Append("<script language='JavaScript'>\n");
            strScript.Append("alert('");
            strScript.Append(errMessage);
            strScript.Append("');");
            strScript.Append("\n </script>");
            // Registered under the key "change" for this page type, so only one such alert script
            // is emitted per page.
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strScript.ToString());
        }
        protected void DrpStocode_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }
        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();
            // Inserted after DataBind, because binding replaces the list items.
            DrpStocode.Items.Insert(0, _item);
        }

        /// <summary>
        /// Used by the Go handler to check the typed token number before it is used.
        /// </summary>
        Security sec = new Security();

        private void GetTokenDetails()
        {
            SqlDataReader dtr = null;
            try
            {
                lblMessage.Text = "";
                string fmname = null;
                AppGlobal.APP_MODE appmode;
                // A missing session value converts to 0 here rather than throwing.
                short userTypeId = Convert.ToInt16(Session["userTypeid"]);
                //Reading token details for the First time
                string userId;
                userId = Session["userid"].ToString();

                // Only BILL_PROCESS, BILL_UPDATE and BILL_PASSING choose a reader. With any other
                // mode dtr stays null, and the Read call throws into the catch below.
                appmode = (AppGlobal.APP_MODE)Session["appmode"];
                if (appmode == AppGlobal.APP_MODE.BILL_PROCESS)
                {
                    dtr = common.CheckBillStatus4InputProcess(tokenNo, userTypeId);
                }
                else if (appmode == AppGlobal.APP_MODE.BILL_UPDATE || appmode == AppGlobal.APP_MODE.BILL_PASSING)
                {
                    dtr = common.CheckBillStatus4InputEdit(tokenNo, userTypeId, userId);
                }
                // Set before the status is known, so it is stored even when the token turns out to
                // be invalid.
                Session["InputEditMode"] = "1";

                if (dtr.Read() == true)
                {
                    // Column 0 holds the bill nature, column 1 the target form name and column 2
                    // the bill type code.
                    Session["gbillnature"] = dtr.GetValue(0).ToString();
                    Session["sBillTypecode"] = dtr.GetValue(2).ToString();
                    fmname = dtr.GetValue(1).ToString();
                }
                dtr.Close();
                // An empty form name covers both a missing row and a token already being
                // processed.
                if (fmname == null || fmname == "")
                {
                    lblMessage.Text = "Token Number is in-correct or it is already in Process(ed)";
                }
                else
                {
                    // "root" keeps the user on this page and calls PopulateForm instead of
                    // redirecting.
                    if (fmname == "root")
                    {
                        PopulateForm();
                        return;
                    }
                    else
                    {
                        // The full token is rebuilt from the current controls and stored for the
                        // target form before redirecting to it.
                        Session["tokenno"] = GetFullTokenNo();
                        Response.Redirect(fmname);
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Runs after the explicit Close, so the reader is released on every path,
                // including exceptions.
                if (dtr != null) dtr.Dispose();
            }
        }

        private void GetTokenYearStocode()
        {
            SqlDataReader rdr = null;
            // Called outside the try, so a failure here is not followed by the finally. An
            // exception from Page_Load is not caught on this page.
            rdr = common.GetChallanFirstPart(Session["TOCode"].ToString());
            try
            {
                if (rdr.Read())
                {
                    string _year =rdr.GetValue(0).ToString();
                    string _stocode = rdr.GetValue(1).ToString();
                    // The year and STO code returned must be values in the bound lists. Otherwise
                    // FindByValue returns null and setting Selected throws.
                    CboTokenYear.Items.FindByValue(_year.ToString()).Selected = true;
                    DrpStocode.Items.FindByValue(_stocode.ToString()).Selected = true;
                }
            }
            finally
            {
                if (rdr != null) rdr.Dispose();
            }
        }
        private void BindFinancialYear()
        {
            // This local hides the _item field. It is a year placeholder with an empty value.
            ListItem _item = new ListItem("--Tokenyear--", "");
            SqlDataReader dtr = common.GetAllYear();
            try
            {
                // Binds straight from the reader, which DataBind reads through before the finally
                // disposes it.
                CboTokenYear.DataSource = dtr;
                CboTokenYear.DataValueField = "Fin_year";
                CboTokenYear.DataTextField = "Fin_year";
                CboTokenYear.DataBind();
            }
            finally
            {
                if (dtr != null) dtr.Dispose();
            }
            // Inserted after binding so the placeholder stays at the top of the year list.
            CboTokenYear.Items.Insert(0, _item);
        }
    }

}
