/*
 * Changes the settlement date of an ECS credit batch in two steps. First, Validate decrypts the
 * stored batch, date, record count and amount and requires all four to match what the user typed.
 * Only on a full match does it show the update panel and lock the validation panel. Then
 * btnUpdate_Click stores the new date, writes a history entry with the old date, the new date and
 * the reason text, and rewrites the batch details encrypted with EncryptionForCreditECS. The
 * decrypted values live in fields that last only for one request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using static bravoDor.SystemFrameworks.Security;

namespace bravoDor.WebUI.Masters
{
    public partial class EcsSettDateChange : System.Web.UI.Page
    {
        Security sec = new Security();
        MasterBZ bz = new MasterBZ();
        DataSet dtECS;
        /// <summary>
        /// These four fields hold the decrypted stored values used for the comparison in Validate.
        /// They are set again on each validation postback.
        /// </summary>
        string ECSBatch;
        string ECSDate;
        string TotalRecords;
        string TotalAmount;
      
        #region Events

        protected void Page_Load(object sender, EventArgs e)
        {
           
            if (!IsPostBack)
            {
                // The update panel stays hidden until Validate finds a full match.
                PnlUpdation.Visible = false;
                PnlValidation.Enabled = true;
            }
            lblMessage.Text = null;
            lblMessage1.Text = null;
        }
        #endregion
        #region Messages
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            // Show this as alert
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #endregion
        #region Methods

        /// <summary>
        /// Returns both panels to their first-load state so a new batch can be checked.
        /// </summary>
        public void ClearForm()
        {
            txtSalEcsDate.Text = string.Empty;
            txtbatch.Text = string.Empty;
            txtTotalRecord.Text = string.Empty;
            txtTotalAmount.Text = string.Empty;
            txtNewSettDate.Text = string.Empty;
            txtNewSettDate0.Text = string.Empty;
            PnlValidation.Visible = true;
            PnlUpdation.Visible = false;
            PnlValidation.Enabled = true;
        }
        /// <summary>
        /// Shares its signature with Page.Validate and hides it, so calls made through this class
        /// reach this method, while the page framework still calls the base version.
        /// </summary>
        public void Validate()
        {
            try
            {
                dtECS = bz.ECSCreditDetailsGet(txtbatch.Text, Session["TOCode"].ToString());
                if (dtECS.Tables[0].Rows.Count != 0)
                {
                    // Rows with Status "N" are decrypted with EncryptionForCreditECS and all
                    // others with EncryptionHelper. Only the first row returned is read.
                    if (dtECS.Tables[0].Rows[0]["Status"].ToString() == "N")
                    {

                        ECSBatch = dtECS.Tables[0].Rows[0]["ECSBatch"].ToString();
                        ECSDate = EncryptionForCreditECS.Decrypt(dtECS.Tables[0].Rows[0]["SettlementDate"].ToString());
                        TotalRecords = EncryptionForCreditECS.Decrypt(dtECS.Tables[0].Rows[0]["TotalRecords"].ToString());
                        TotalAmount = EncryptionForCreditECS.Decrypt(dtECS.Tables[0].Rows[0]["TotalAmount"].ToString());
                    }
                    else
                    {
                        ECSBatch = dtECS.Tables[0].Rows[0]["ECSBatch"].ToString();
                        ECSDate = EncryptionHelper.Decrypt(dtECS.Tables[0].Rows[0]["SettlementDate"].ToString());
                        TotalRecords = EncryptionHelper.Decrypt(dtECS.Tables[0].Rows[0]["TotalRecords"].ToString());
                        TotalAmount = EncryptionHelper.Decrypt(dtECS.Tables[0].Rows[0]["TotalAmount"].ToString());
                    }
                    // The comparison is exact string equality with no trimming or number parsing,
                    // so "1000" and "1000.00" do not match.
                    if (txtbatch.Text == ECSBatch && txtSalEcsDate.Text == ECSDate && txtTotalRecord.Text == TotalRecords && txtTotalAmount.Text == TotalAmount)
                    {
                        lblMessage1.Text = "Data Validated..";
                        PnlUpdation.Visible = true;
                        // Disabling the validation panel stops the checked values from being
                        // edited before the update uses them.
                        PnlValidation.Enabled = false;
                    }
                    else
                    {
                        lblMessage.Text = "Data Not Validated..";
                    }
                }
                else
                {
                    lblMessage.Text = "ECS Batch Not Exists..";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Reorders dd/MM/yyyy to MM/dd/yyyy. For example, "01/06/2024" becomes "06/01/2024". A
        /// blank entry gives "", and any other entry shorter than ten characters throws.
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
        #endregion
        #region Button Events

        protected void btnValidate_Click(object sender, EventArgs e)
        {
            Validate();
        }
        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            bool result = false;
            result = bz.UpdateDateECSCreditDetails(txtbatch.Text, txtNewSettDate.Text,Session["TOCode"].ToString());
            if (result)
            {
                lblMessage3.Text = "Settlement Date Updated..";
                // The history gets the old and new dates in MM/dd/yyyy form, with the text of
                // txtNewSettDate0 as the reason. The return values of this call and the next are
                // not checked.
                bz.ECSCreditHistoryINS(txtbatch.Text, FormateGivenDate(txtSalEcsDate.Text), FormateGivenDate(txtNewSettDate.Text), txtNewSettDate0.Text, Session["userid"].ToString());
              // The details are rewritten with EncryptionForCreditECS, so from this point this
              // batch's values are held in that form.
              bz.ECSCreditDetailsUpt(txtbatch.Text, EncryptionForCreditECS.Encrypt(txtNewSettDate.Text), EncryptionForCreditECS.Encrypt(txtTotalRecord.Text.ToString()), EncryptionForCreditECS.Encrypt(txtTotalAmount.Text), Session["userid"].ToString(), Session["TOCode"].ToString());
                PnlValidation.Visible = false;
            }
            else
            {
                lblMessage2.Text = "Updation Failed..";
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            ClearForm();
        }
        #endregion
    }
}
