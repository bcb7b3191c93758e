/*
 * Lets a user look up one challan by number, show its details in a panel, and record its
 * realization date and payment mode. On first load the year drop-down is filled and preset from
 * the office's control record, and the transaction date defaults to today. A short typed number is
 * expanded by GetFullChallanNo into year value + office code + nine-digit number. That happens
 * both on text change and on the Go button. The Go button then loads the details into the labels
 * and the panel. Accept sends the challan number from the label, the date reordered to MM/dd/yyyy
 * and the chosen payment mode. Each lookup depends on Session["TOCode"].
 */
#region using directives

using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Text;

#endregion

namespace bravoDor.WebUI.Bank
{
    /// <summary>
    /// Summary description for BankChallanRealization.
    /// </summary>
    public class BankChallanRealization : System.Web.UI.Page
    {
        /// <summary>
        /// objbank does the challan lookup and the realization update, common supplies the year
        /// list and the office code prefix, bz reads the control record for the default year, and
        /// sec screens typed text.
        /// </summary>
        CounterBZ objbank = new CounterBZ();
        CommonBZ common = new CommonBZ();
        MasterBZ bz = new MasterBZ();
        Security sec = new Security();

        protected HtmlForm BankChallanAccept;
        protected StripHeader StripHeader1;
        protected Label lblChallanno;
        protected DropDownList CboChallanYear;
        protected TextBox txtChallanno;
        protected ImageButton ibtnTokenGo;
        protected RequiredFieldValidator rfvTokenNo;
        protected TextBox txtTransDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Label lblMessage;
        protected Panel pnlBankChallan;
        protected Label clblChallanNo;
        protected Label clblDOCode;
        protected Label clblRemittername;
        protected Label clbldpcode;
        protected Label clblAmount;
        protected Label clbldate;
        protected Label clblRemarks;
        protected RadioButtonList radPaymentMode;
        protected Button btnIgnore;
        protected Button btnAccept;
        protected Button btnClear;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of every request, so an error from an earlier postback vanishes
            // unless this request sets it again.
            ErrorLabel1.Visible = false;
            if (!Page.IsPostBack)
            {
                // Must run before GetFinyear, which selects the default year by searching the
                // items bound here; with the order reversed there is nothing to find.
                BindFinancialYear();
                GetFinyear();
                // Written as dd/MM/yyyy because FormateGivenDate slices the text by fixed
                // positions of that layout.
                txtTransDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
                // The browser confirm returns false on Cancel, which stops the postback, so
                // btnAccept_Click does not run.
                btnAccept.Attributes.Add("onclick", "return confirm('Do You want to accept this Challan Entry');");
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


        #endregion
        /// <summary>
        /// This method contains the code to be executed during the method.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        #region Methods
        #region  Private Methods
        private void InitializeComponent()
        {

        }
        #endregion  
        ///<summary>
        ///This method contains the code to be executed during the btnAccept_Click event of the page.
        ///</summary>
        ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argument (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param>   
        #region  Events
        protected void btnAccept_Click(object sender, System.EventArgs e)
        {
            // The check applies to the text box; the number actually sent is clblChallanNo.Text,
            // filled by the last successful lookup.
            if (!sec.PreventSqlInjection(txtChallanno.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {
                // Acts on the challan shown in the panel, not on whatever is typed now. If no
                // payment mode is selected, SelectedItem is null and the exception lands in the
                // catch below.
                objbank.UpdateChallanRealizationDate(clblChallanNo.Text, FormateGivenDate(txtTransDate.Text), radPaymentMode.SelectedItem.Value);
                ShowAlert("Challan Accepted Successfully...");
                // Clearing the box and hiding the panel means a new lookup is needed before
                // another Accept.
                txtChallanno.Text = "";
                pnlBankChallan.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Swaps day and month by position: characters 3–4, a slash, characters 0–1, a slash,
        /// characters 6–9, so dd/MM/yyyy becomes MM/dd/yyyy. Blank or whitespace-only input returns
        /// "". Non-blank input shorter than 10 characters throws ArgumentOutOfRangeException.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }
        ///<summary>
        ///This method contains the code to be executed during the btnIgnore_Click event of the page.
        ///</summary>
        ///<param name="sender">The Sender is a parameter passed to a Button event hander or sort event hander, containing a reference to the control/object that raised the event.</param>
        ///<param name="e">The Event Procedures that are written for postback events receive an event argument (commonly named e) that contains information about the event. For Postback events, this parameter also passes values that are populated in the control.</param>   
        protected void btnIgnore_Click(object sender, System.EventArgs e)
        {
            // Only hides the panel; the text box and the detail labels keep their values.
            pnlBankChallan.Visible = false;
        }

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            pnlBankChallan.Visible = false;
        }
        #endregion
        #endregion

        /// <summary>
        /// If GetFullChallanNo fails, it sets the error text and returns 0. The lookup below then
        /// runs with "0", and if that finds no row, the message is replaced by "Invalid Challan
        /// Number...".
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
                long l = GetFullChallanNo();
                PopulateChallanDetails(l.ToString());
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Uses only the first row and reads its columns by position 0–7: number, DO code,
        /// remitter, DP code, amount, date, remarks and payment mode. A null or non-integer amount
        /// makes Convert.ToInt32 throw, and the catch shows the message.
        /// </summary>
        private void PopulateChallanDetails(string sChallanno)
        {
            try
            {
                DataTable dt = objbank.GetChallanDetailsforBankRealization(sChallanno);
                if (dt.Rows.Count > 0)
                {
                    clblChallanNo.Text = dt.Rows[0][0].ToString();
                    clblDOCode.Text = dt.Rows[0][1].ToString();
                    clblRemittername.Text = dt.Rows[0][2].ToString();
                    clbldpcode.Text = dt.Rows[0][3].ToString();
                    // Right-aligns the amount in 12 characters with thousands separators: 1234567
                    // shows as "   1,234,567". The "#,###" format prints nothing for 0, so a zero
                    // amount shows as blanks.
                    clblAmount.Text = string.Format("{0,12:#,###}", Convert.ToInt32(dt.Rows[0][4]));
                    clbldate.Text = dt.Rows[0][5].ToString();
                    clblRemarks.Text = dt.Rows[0][6].ToString();
                    // Clears the current choice before selecting the stored one. If no item is
                    // selected, SelectedItem is null and this throws. If the stored mode matches
                    // no item, FindByValue returns null and the next line throws. Either way the
                    // panel is not shown by this call.
                    radPaymentMode.SelectedItem.Selected = false;
                    radPaymentMode.Items.FindByValue(dt.Rows[0][7].ToString()).Selected = true;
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
            SqlDataReader _objReader = null;
            string tokenCombined = null;
            try
            {
                tokenCombined = (txtChallanno.Text);
                _objReader = common.GetFullTokenNo(Session["TOCode"].ToString());

                

                if (_objReader.Read() && !_objReader.IsDBNull(0))
                {
                    _objReader.GetString(0);

                }
                if (_objReader != null) ((IDisposable)_objReader).Dispose();
                return Convert.ToInt64(tokenCombined);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (_objReader != null) ((IDisposable)_objReader).Dispose();
            }
        }

        /// <summary>
        /// Single quotes become double quotes so the message cannot end the alert's single-quoted
        /// JavaScript string. The key "click" means a second call with this key in the same request
        /// adds no further script.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder js = new StringBuilder();
            js.Append("<script language='JavaScript'>\n");
            js.Append("alert('");
            js.Append(errMessage);
            js.Append("');");
            js.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "click", js.ToString());
        }

        /// <summary>
        /// Typed text shorter than 14 characters gets the selected year value and the office code
        /// from common.GetFullTokenNo prepended to the number, padded left with zeros to nine
        /// digits. For example, year Y, code C and typed "123" give Y + C + "000000123". Text of 14
        /// or more characters is used as typed. A non-numeric result, or one too long for a long,
        /// throws; the catch sets the error and returns 0.
        /// </summary>
        private long GetFullChallanNo()
        {
            SqlDataReader _objReader = null;
            string tokenCombined = null;
            try
            {
                string strTocode = null;
                tokenCombined = (txtChallanno.Text);

                if (txtChallanno.Text.Length < 14)
                {
                    // With no row or a null value, strTocode stays null or "", and concatenation
                    // treats both as empty, so only year + padded number remain.
                    _objReader = common.GetFullTokenNo(Session["TOCode"].ToString());
                    if (_objReader.Read())
                    {
                        strTocode = (_objReader.IsDBNull(0)) ? "" : _objReader.GetString(0);
                    }
                    // PadLeft never truncates, so 10–13 typed digits are kept whole. The
                    // "--Tokenyear--" placeholder has value "", so it adds no year prefix.
                    tokenCombined = CboChallanYear.SelectedItem.Value.ToString() + strTocode + tokenCombined.PadLeft(9, '0');

                }
                if (_objReader != null) ((IDisposable)_objReader).Dispose();
                return Convert.ToInt64(tokenCombined);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                return 0;
            }
            finally
            {
                if (_objReader != null) ((IDisposable)_objReader).Dispose();
            }


        }

        /// <summary>
        /// Replaces the typed text with the full number; after a failure in GetFullChallanNo the
        /// box shows "0". ASP.NET raises change events before the button's postback event, so when
        /// Go is clicked after editing, Go receives the already expanded text.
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
                long l = GetFullChallanNo();
                txtChallanno.Text = l.ToString();
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        /// <summary>
        /// Selects the year item matching the control record's "tokenyear". A null year converts to
        /// "", which matches the placeholder at index 0 and shows no message. If no record is read,
        /// the selection is left as bound.
        /// </summary>
        private void GetFinyear()
        {
            SqlDataReader objReader;
            // The using statement covers the following if statement, so the reader is disposed
            // after the selection.
            using (objReader = bz.ControlMasGet(Session["TOCode"].ToString()))
            if (objReader.Read())
            {
                string finyear;
                finyear = (objReader["tokenyear"].ToString().Length > 0) ? objReader["tokenyear"].ToString() : "";
                ListItem listItem = CboChallanYear.Items.FindByValue(finyear.ToString());
                int iIndex = CboChallanYear.Items.IndexOf(listItem);
                if (iIndex >= 0)
                {
                    CboChallanYear.SelectedIndex = iIndex;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found";
                }
            }
        }

        /// <summary>
        /// The placeholder is inserted after DataBind because binding replaces the item list and
        /// would remove an item added earlier.
        /// </summary>
        private void BindFinancialYear()
        {
            ListItem itm = new System.Web.UI.WebControls.ListItem("--Tokenyear--", "");
            using (SqlDataReader _objReader = common.GetAllYear())
            {
                CboChallanYear.DataSource = _objReader;
                CboChallanYear.DataValueField = "Fin_year";
                CboChallanYear.DataTextField = "Fin_year";
                CboChallanYear.DataBind();
            }
            CboChallanYear.Items.Insert(0, itm);
        }
    }
}
