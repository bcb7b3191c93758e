/*
 * Looks up a bank challan, shows its details and marks it accepted with a transaction date and
 * payment mode. The user types a challan number; short entries are expanded by GetFullChallanNo
 * into the full number, using the selected token year and a token read for Session["TOCode"].
 * PopulateChallanDetails fills the labels and shows pnlBankChallan. Accepting sends the number
 * from clblChallanNo, not the text box, to UpdateChallanDate. Errors surface through ErrorLabel1,
 * which Page_Load hides again on every request.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Bank
{
    public partial class BankChallanAccept : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rule helpers created once for each page instance; the year list, token and
        /// challan lookups and the accept update all go through them.
        /// </summary>
        CounterBZ objbank = new CounterBZ();
        CommonBZ common = new CommonBZ();
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden on every request, so an error stays visible only on the request that set it.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // The list must be bound before GetFinyear runs, because GetFinyear selects an
                // existing item by value.
                BindFinancialYear();
                GetFinyear();
                // The default date is written as dd/MM/yyyy, the layout FormateGivenDate expects
                // when it reorders the text on accept.
                this.txtTransDate.Text = System.DateTime.Now.ToString("dd/MM/yyyy");
                btnAccept.Attributes.Add("onclick", "return confirm('Do You want to accept this Challan Entry');");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            //Required for Designer support
            InitializeComponent();
            // InitializeComponent runs before the base OnInit raises Init for the page.
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

        }

        protected void btnAccept_Click(object sender, EventArgs e)
        {
            // Only the typed text is checked; the number actually accepted comes from
            // clblChallanNo, which PopulateChallanDetails filled from the database row.
            if (!sec.PreventSqlInjection(txtChallanno.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // A date shorter than 10 characters makes FormateGivenDate throw, and the catch
                // below shows the message.
                objbank.UpdateChallanDate(clblChallanNo.Text, FormateGivenDate(txtTransDate.Text), radPaymentMode.SelectedItem.Value);
                ShowAlert("Challan Accepted Successfully...");
                txtChallanno.Text = "";
                // After success the input is cleared and the panel hidden, so another challan
                // needs a fresh lookup.
                this.pnlBankChallan.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Reorders dd/MM/yyyy text into MM/dd/yyyy by fixed positions, so DD/MM/YYYY becomes
        /// MM/DD/YYYY; blank or all-space input returns an empty string.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else return "";
        }

        protected void btnIgnore_Click(object sender, EventArgs e)
        {
            pnlBankChallan.Visible = false;
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            pnlBankChallan.Visible = false;
            txtChallanno.Text = "";
        }

        /// <summary>
        /// Runs the lookup: expand the typed number, then load its details.
        /// </summary>
        protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
        {
            if (!sec.PreventSqlInjection(txtChallanno.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // GetFullChallanNo handles its own errors and returns 0 on failure, and that 0 is
                // still passed on to the lookup.
                long lngchallanno = GetFullChallanNo();
                PopulateChallanDetails(lngchallanno.ToString());
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Column 0 is shown as the challan number, 1 as the DO code, 2 as the remitter, 3 as the
        /// DP code, 4 as the amount, 8 as the date and 6 as the remarks. When no row comes back,
        /// the panel is hidden and an error is shown.
        /// </summary>
        private void PopulateChallanDetails(string sChallanno)
        {
            try
            {
                DataTable dt = objbank.GetChallanDetailsforBank(sChallanno);
                if (dt.Rows.Count > 0)
                {
                    clblChallanNo.Text = dt.Rows[0][0].ToString();
                    clblDOCode.Text = dt.Rows[0][1].ToString();
                    clblRemittername.Text = dt.Rows[0][2].ToString();
                    clbldpcode.Text = dt.Rows[0][3].ToString();
                    // The amount must convert to a whole number; 1234567 is shown as "1,234,567",
                    // right-aligned in 12 characters.
                    clblAmount.Text = string.Format("{0,12:#,###}", Convert.ToInt64(dt.Rows[0][4]));
                    clbldate.Text = dt.Rows[0][8].ToString();
                    clblRemarks.Text = dt.Rows[0][6].ToString();
                    pnlBankChallan.Visible = true;
                }
                else
                {
                    pnlBankChallan.Visible = false;
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Invalid Challan Number...";
                    
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private long GetFullTokenNo()
        {
            SqlDataReader dr = null;
            string sToken = null;

            try
            {
                sToken = txtChallanno.Text;
                dr = common.GetFullTokenNo(Session["TOCode"].ToString());
                if (dr.Read())
                {
                    if (!(dr.IsDBNull(0)))
                    {
                        string _sToken = dr.GetString(0);
                    }
                }

                if (dr != null)
                {
                    dr.Dispose();
                }
                return Convert.ToInt64(sToken);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        private void ShowAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the JavaScript string
            // literal early.
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();
            errorMessage.Append("<script language='JavaScript'>\n");
            errorMessage.Append("alert('");
            errorMessage.Append(errMessage);
            errorMessage.Append("');");
            errorMessage.Append("\n </script>");
            // The key "click" is used for every call, and the page keeps only the first script
            // registered under a key, so one alert at most is shown per request.
            ClientScript.RegisterStartupScript(this.GetType(), "click", errorMessage.ToString());
        }

        /// <summary>
        /// Replaces the typed text with the expanded number. If that result has 14 or more
        /// characters, later calls to GetFullChallanNo parse it unchanged.
        /// </summary>
        protected void txtChallanno_TextChanged(object sender, EventArgs e)
        {
            if (!sec.PreventSqlInjection(txtChallanno.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                long lngchallan = GetFullChallanNo();
                txtChallanno.Text = lngchallan.ToString();
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Text of 14 or more characters is parsed as it stands. Shorter text becomes the selected
        /// year value, then the token for Session["TOCode"], then the input left-padded with zeros
        /// to 9 digits. For example, a year value of 12, a token of 34 and input 567 give
        /// 1234000000567. When no token row is read, the token adds nothing.
        /// </summary>
        private long GetFullChallanNo()
        {
            SqlDataReader dr = null;
            string sChallan = null;
            try
            {
                string strToken = null;
                sChallan = txtChallanno.Text;
                if (txtChallanno.Text.Length < 14)
                {
                    dr = common.GetFullTokenNo(Session["TOCode"].ToString());
                    if (dr.Read())
                    {
                        strToken = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    }
                    sChallan = CboChallanYear.SelectedItem.Value.ToString() + strToken + sChallan.PadLeft(9, '0');

                }
                if (dr != null)
                {
                    dr.Dispose();
                }
                // Non-numeric text, or a number too large for a long, throws here. The catch shows
                // the message and returns 0.
                return Convert.ToInt64(sChallan);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (dr != null)
                {
                    dr.Dispose();
                }
            }
        }

        /// <summary>
        /// Selects the control-master "tokenyear" for Session["TOCode"] in the year list. An empty
        /// value matches the "--Tokenyear--" placeholder, whose value is empty. A value that has no
        /// match leaves the selection as it is.
        /// </summary>
        private void GetFinyear()
        {
            SqlDataReader drtoken = bz.ControlMasGet(Session["TOCode"].ToString());
            if (drtoken.Read())
            {
                string strtoken = drtoken["tokenyear"].ToString().Length > 0 ? drtoken["tokenyear"].ToString() : "";
                ListItem item = CboChallanYear.Items.FindByValue(strtoken.ToString());
                int itempos = CboChallanYear.Items.IndexOf(item);
                if (itempos >= 0)
                {
                    CboChallanYear.SelectedIndex = itempos;
                }
            }
            drtoken.Dispose();
        }

        private void BindFinancialYear()
        {
            ListItem DefItem = new ListItem("--Tokenyear--", "");
            // The list takes its text and value from the "Fin_year" column. The reader is disposed
            // only after DataBind has read it.
            System.Data.SqlClient.SqlDataReader dr = common.GetAllYear();
            CboChallanYear.DataSource = dr;
            CboChallanYear.DataValueField = "Fin_year";
            CboChallanYear.DataTextField = "Fin_year";
            CboChallanYear.DataBind();
            dr.Dispose();
            // The placeholder is inserted after DataBind, because binding replaces the list's
            // items.
            CboChallanYear.Items.Insert(0, DefItem);
        }

    }
}
