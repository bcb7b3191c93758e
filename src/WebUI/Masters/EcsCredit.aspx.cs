/*
 * Lets the user credit an ECS batch for the treasury office code held in Session["TOCode"].
 * Choosing combo value "3" fills the batch number and net amount from MasterBZ, and ticking the
 * checkbox enables the credit button. Crediting checks the input text and requires a pass date no
 * earlier than today and a batch with no existing credit row. It then updates the date, records
 * the batch and net amount in the cheque data, and inserts encrypted credit details along with the
 * token count. The report and bill-amount buttons query the same business object again for the
 * current batch.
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
using System.Globalization;
using bravoDor;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace WebUI.Masters
{
    public class EcsCredit : System.Web.UI.Page
    {
        /// <summary>
        /// Holds all data access for this page. GenerateEcsReport leaves its output in
        /// bz.ReportText, where btnReport_Click reads it back.
        /// </summary>
        private MasterBZ bz = new MasterBZ();
        Security sec = new Security();
        /// <summary>
        /// Both tables are filled only inside btnCreditECS_Click. ASP.NET builds a new page object
        /// for each request, so they never carry over between postbacks.
        /// </summary>
        DataTable DtEcs,DtEcsBatchNo;
        Converttodate cvtdt = new Converttodate();

        protected HtmlForm BudDet;
        protected StripHeader StripHeader1;
        protected EcsMenus EcsMenus1;
        protected Label lblSalOrNonSal;
        protected DropDownList CboEcs;
        protected Label lbbatch;
        protected TextBox txtBatchNumber;
        protected Label Label1;
        protected Label Label4;
        protected TextBox txtInputDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Label lblECSNet;
        protected Label Label5;
        protected TextBox txtECSNet;
        protected Label Label2;
        protected CheckBox ChkEcsNet;
        protected Label Label3;
        protected Label lblNoOfRecords;
        protected Label lblMessage;
        protected Button btnShowBillAmount;
        protected Button btnCreditECS;
        protected Button btnReport;
        protected Button btnCancel;
        protected ReportPage ReportPage1;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
             }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion
        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only value "3" fills the boxes. Any other selection blanks both, so numbers from
                // an earlier selection are not left behind.
                if ((CboEcs.SelectedValue) == "3")
                {
                    // The batch number is fetched first because GetEcsNet takes it as an argument.
                    // A missing Session["TOCode"] throws here, and the message lands in
                    // lblMessage.
                    txtBatchNumber.Text = bz.GetBatchNumber (CboEcs.SelectedItem.Value, Session["TOCode"].ToString());
                    txtECSNet.Text = bz.GetEcsNet(CboEcs.SelectedItem.Value, txtBatchNumber.Text,  Session["TOCode"].ToString());
                }
                else
                {
                    txtBatchNumber.Text = "";
                    txtECSNet.Text = "";
                }
           }
           catch (Exception ex) {lblMessage.Text = ex.Message;}


        }

        /// <summary>
        /// Single quotes become double quotes because the message sits inside a single-quoted
        /// JavaScript string literal, so Batch 'A' is written as alert('Batch "A"'). Every call
        /// uses the key "change", so only the first alert registered in a request is emitted.
        /// </summary>
        private void ShowAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder jscript = new System.Text.StringBuilder();
            jscript.Append("<script language='JavaScript'>\n");
            jscript.Append("alert('");
            jscript.Append(errMessage);
            jscript.Append("');");
            jscript.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", jscript.ToString());
        }

        protected void ChkEcsNet_CheckedChanged(object sender, EventArgs e)
        {
            // The credit button is usable only while this box is ticked.
            if (ChkEcsNet.Checked)
            {
                btnCreditECS.Enabled = true;
                
            }
            else
            {
                btnCreditECS.Enabled = false;
            }
        }

        protected void btnCreditECS_Click(object sender, EventArgs e)
        {
             ErrorLabel1.ErrorText = "";

             // The batch number and net amount are checked as one joined string. A false result
             // stops the handler before any business call.
             if (sec.PreventSqlInjection(txtBatchNumber.Text + txtECSNet.Text) == false)
             {
                 ErrorLabel1.Visible = true;
                 ErrorLabel1.ErrorText = "Enter valid Input";
                 return;
             }

            try
            {
                 DateTimeFormatInfo dateInfo = new DateTimeFormatInfo();
                    // With this pattern the first two digits of the input are read as the day and
                    // the next two as the month.
                    dateInfo.ShortDatePattern = "dd/MM/yyyy";
                    DateTime dtinputdate = Convert.ToDateTime(txtInputDate.Text, dateInfo);
                // Formatting now as text and parsing it back drops the time of day. The comparison
                // is therefore by date only, and an input equal to today passes.
                DateTime systemdate1 = Convert.ToDateTime(DateTime.Now.ToString("dd/MM/yyyy"), dateInfo);

                 // A past date shows both the error label and an alert, and nothing is credited.
                 if (dtinputdate < systemdate1)
                    {
                        ErrorLabel1.Visible = true;
                        ErrorLabel1.ErrorText = "Pass Date Invalid for ECS Credit";
                        ShowAlert("Pass Date Invalid for ECS Credit");
                    }
                    else 
                 {

                     // Convert.ToDateTime above throws on blank date text, so a blank date goes to
                     // the catch before it reaches this test.
                     if (txtBatchNumber.Text.Trim() != "" && (txtInputDate.Text.Trim() != ""))
                     {
                         DtEcsBatchNo = bz.ECSCreditDetailsGetBAtchNo(txtBatchNumber.Text, Session["TOCode"].ToString());
                         // Any row found for this batch and office code means the batch was
                         // already credited.
                         if (DtEcsBatchNo.Rows.Count == 0)
                         {
                             DtEcs = bz.GetTokenNoforECS(txtBatchNumber.Text, Session["TOCode"].ToString()); //get all tokens for a particular batch number 
                             // Convert.ToInt64 throws on a decimal or empty net amount; it runs
                             // here so the catch below shows the message before any table is updated.
                             long ecsNet = Convert.ToInt64(txtECSNet.Text);
                             // The cheque record and the credit-detail insert run only when this
                             // date update returns true.
                             bool updatetord = bz.UpdateDateECSCreditDetails(txtBatchNumber.Text, txtInputDate.Text, Session["TOCode"].ToString());

                             if (updatetord == true)
                             {
                                 lblMessage.Text = "";
                                 lblMessage.Text = "Input tables updated";
                                 bz.EcsBatchinChequeDo(txtBatchNumber.Text, ecsNet);
                                 // The count comes from the token table read before the update.
                                 // For example, a batch with 12 tokens stores and displays 12.
                                 int count = DtEcs.Rows.Count;
                                 // The date, token count and net amount are each encrypted
                                 // separately. The batch number, Session["userid"] and the office
                                 // code are passed as plain text.
                                 bz.ECSCreditDetailsIns(txtBatchNumber.Text, Security.EncryptionForCreditECS.Encrypt(txtInputDate.Text), Security.EncryptionForCreditECS.Encrypt(count.ToString()), Security.EncryptionForCreditECS.Encrypt(txtECSNet.Text), Session["userid"].ToString(), Session["TOCode"].ToString());
                                 Label3.Visible = true;
                                 lblNoOfRecords.Visible = true;
                                 lblNoOfRecords.Text = count.ToString();

                             }

                             // The button is disabled after any attempt that passes the
                             // already-credited check, even when the update returned false. The
                             // checkbox must be ticked again to retry.
                             btnCreditECS.Enabled = false;
                         }
                         else
                         {
                             ShowAlert("ECS Batch Already Credited..");
                         }
                     }
                     else
                         ShowAlert("Error: Check Date & Batch Number");
                 }
            }
          catch (Exception ex)
          {
              // Every failure in the handler ends here: parsing, a missing session value or a
              // business-layer error. Writes already made before the exception are not reversed
              // here.
              lblMessage.Text = ex.Message;
          }

           }

        protected void btnReport_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtBatchNumber.Text + txtECSNet.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            try
            {

                ReportPage1.ReportHeading = "DDO Wise Bill Amount";
                // Must run before the next line, which reads the report text this call produces.
                bz.GenerateEcsReport(CboEcs.SelectedItem.Value, txtBatchNumber.Text, Session["TOCode"].ToString());
                ReportPage1.ReportData = bz.ReportText;
            }
            catch (Exception ex) { lblMessage.Text = ex.Message; }
        }

        protected void btnShowBillAmount_Click(object sender, EventArgs e)
        {
            if (sec.PreventSqlInjection(txtBatchNumber.Text + txtECSNet.Text) == false)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Only the net amount is refreshed, using whatever batch number is in the box. This
            // handler has no catch, so an exception is not shown in lblMessage.
            txtECSNet.Text = bz.GetEcsNet(CboEcs.SelectedItem.Value, txtBatchNumber.Text,  Session["TOCode"].ToString());
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Only the text boxes are cleared. The combo selection, the checkbox and the enabled
            // state of the credit button stay as they were.
            txtBatchNumber.Text = "";
            txtECSNet.Text = "";
            txtInputDate.Text = "";
        }
    }
}
