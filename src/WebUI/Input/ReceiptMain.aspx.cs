/*
 * Code-behind for the receipts menu page, where the user picks an STO and a transaction date and
 * then an input, receipt or report type. The first load fills the STO list and preselects the
 * login's STO, which can be changed only when characters 3 and 4 of its code are "01". Each
 * selection copies the date and STO into session keys and then redirects. Choosing a report first
 * checks that records exist for the date, then runs the CommonBZ consolidation steps before
 * transferring to the report home page.
 */
using System;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Text;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Input
{
    public class ReceiptMain : System.Web.UI.Page
    {
        /// <summary>
        /// Created afresh on each load; used for the report record check and the consolidation
        /// calls.
        /// </summary>
        protected CommonBZ m_objrptcheck;

        ReceiptsBZ receipts = new ReceiptsBZ();
        /// <summary>
        /// Extra first entry of the STO list; when it is chosen, its value 9999 is what gets stored
        /// as stocode.
        /// </summary>
        protected ListItem _item = new ListItem("All STOs", "9999");
        CommonBZ common = new CommonBZ();

        protected TopHeader TopHeader1;
        protected Label Label2;
        protected DropDownList DrpStocode;
        protected Label lblTransDate;
        protected TextBox txtTransDate;
        protected RequiredFieldValidator rfvTranDate;
        protected RegularExpressionValidator revTranDate;
        protected Label lblInputType;
        protected DropDownList cboInputType;
        protected Label Label1;
        protected DropDownList cboReportType;
        protected Label lblReceiptType;
        protected DropDownList cboReceiptType;
        protected ErrorLabel ErrorLabel1;
        protected Footer Footer1;

        /// <summary>
        /// On first load, binds all lists and leaves the report and receipt lists disabled until an
        /// input type is chosen; any failure, including one from GetControlMasStocode, is shown on
        /// the error label.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            m_objrptcheck = new CommonBZ();
            try
            {
                if (!IsPostBack)
                {
                    BindSTOCode();
                    GetControlMasStocode();
                    BindInputType();
                    BindReceiptType();
                    BindReportType();
                    // The session date is seeded from whatever the date box holds at first load.
                    Session["gReceiptDate"] = txtTransDate.Text;
                    cboReportType.Enabled = false;
                    cboReceiptType.Enabled = false;

                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void BindInputType()
        {
            // Input types: index 0 is [Select] and index 1 is Add/Edit Receipts Entry; the handler
            // below branches on these indexes.
            ArrayList dataitems = new ArrayList(3);
            dataitems.Add("[Select]");
            dataitems.Add("Add/Edit Receipts Entry");
            cboInputType.DataSource = dataitems;
            cboInputType.DataBind();
        }

        private void BindReceiptType()
        {
            // Receipt indexes 1 to 3 map to the R, F and C receipt types in
            // cboReceiptType_SelectedIndexChanged.
            ArrayList dataitems = new ArrayList(6);
            dataitems.Add("[Select]");
            dataitems.Add("Receipts");
            dataitems.Add("Funds Remittence");
            dataitems.Add("CR Challan");
            cboReceiptType.DataSource = dataitems;
            cboReceiptType.DataBind();
        }

        private void BindReportType()
        {
            ArrayList dataitems = new ArrayList(11);
            dataitems.Add("[Select]");
            cboReportType.DataSource = dataitems;
            cboReportType.DataBind();
        }

        protected override void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Copies the date and STO into session, then acts on the chosen index only when the date
        /// box holds exactly ten characters.
        /// </summary>
        protected void cboInputType_SelectedIndexChanged(object sender, EventArgs e)
        {           
            Session["TransacitonDate"] = txtTransDate.Text;
            Session["gReceiptDate"] = txtTransDate.Text;
            Session["stocode"] = DrpStocode.SelectedItem.Value;
           
            if(txtTransDate.Text.Length == 10)
            {
                try
                {
                    // Index 0 sets appmode to BILL_UPDATE and opens the input default page.
                    if (cboInputType.SelectedIndex == 0)
                    {
                        Session["gReceiptDate"] = this.txtTransDate.Text;
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Session["appmode"] = AppGlobal.APP_MODE.BILL_UPDATE;
                        Response.Redirect("../Input/InputDefault.aspx");

                    }
                    else if (cboInputType.SelectedIndex == 1)
                    {
                        
                        cboReportType.Enabled = false;
                        // Add/Edit Receipts Entry only opens the receipt type list; the next step
                        // happens in cboReceiptType_SelectedIndexChanged.
                        cboReceiptType.Enabled = true;
                    }
                    else if (cboInputType.SelectedIndex == 4)
                    {
                        Session["gReceiptDate"] = this.txtTransDate.Text;
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Input/InputChequeEntry.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 5) // Add/View Records
                    {               
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/ViewRecords.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 6) // Cross Verification with Bank
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/CrossCheck.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 7) // Consolidated Counter Payment Register
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/CounterPaymentRegisterReport.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 8) // Update Cheque Entry
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Input/UpdateChequeEntry.aspx");
                    }
                    else 
                    {
                        // Any index not matched above is treated as a report request.
                        cboReceiptType.Enabled = false;
                        cboReportType.Enabled = true;

                        //*Checking Report RECORD...
                        if (!m_objrptcheck.CheckReportRecords(txtTransDate.Text.Trim(),Session["stocode"].ToString()))
                        {
                            cboInputType.SelectedItem.Selected = false;
                            ErrorAlert("No Records Found for this Transaction Date -" + txtTransDate.Text);
                            SetFocus(txtTransDate.ClientID);
                            cboReportType.Enabled = false;
                            return;
                        }
                        else
                        {
                            cboReportType.Enabled = true;
                            // For the chosen date and STO, sub accounts are fixed and P2 and R2
                            // demand numbers allocated, in this order, before control moves to the
                            // report home page.
                            m_objrptcheck.FixSubAccount(txtTransDate.Text.Trim(),Session["stocode"].ToString());
                            m_objrptcheck.FixReceiptSubAccount(txtTransDate.Text.Trim(),Session["stocode"].ToString());
                            //*Consolidate P2 Demand No Update Records....
                            m_objrptcheck.P2DemandNoAllocation(txtTransDate.Text.Trim(),Session["stocode"].ToString());
                            //*Consolidate R2 Demand No Update Records....
                            m_objrptcheck.R2DemandNoAllocation(txtTransDate.Text.Trim(), Session["stocode"].ToString());
                            // Server.Transfer hands the request to the report page on the server,
                            // keeping the session and the browser's current URL.
                            Server.Transfer("../Reports/ReportHome.aspx");
                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = ex.Message;
                }
            }
            else
            {
                // A date of any length other than ten undoes the choice and alerts the user.
                cboInputType.SelectedItem.Selected = false;
                ErrorAlert("Transcation Date is Required");
            }
        }

        protected void cboReceiptType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            Session["gReceiptDate"] = this.txtTransDate.Text;
            Session["TransacitonDate"] = txtTransDate.Text;
            // Stores the receipt type code R, F or C before the redirect; index 0 matches no case
            // and stays on this page.
            switch (cboReceiptType.SelectedIndex)
            {
                case 1:
                    Session["gReceiptType"] = "R";
                    Response.Redirect("../Receipts/Refunds_Receipts.aspx");
                    break;
                case 2:
                    Session["gReceiptType"] = "F";
                    Response.Redirect("../Receipts/Funds_OtherReceipts.aspx");
                    break;
                case 3:
                    Session["gReceiptType"] = "C";
                    Response.Redirect("../Input/CRChallanInput.aspx");
                    break;
            }
        }

        protected void cboReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["gReportDate"] = this.txtTransDate.Text;
            Session["TransacitonDate"] = txtTransDate.Text;
            // Unlike the input type handler, any non-empty date is accepted here; indexes 1 to 10
            // each redirect to one report page, and other indexes do nothing.
            if (txtTransDate.Text.Length>0)
            {
                switch (cboReportType.SelectedIndex)
                {
                    case 1:
                        Response.Redirect("../Reports/input1.aspx");
                        break;
                    case 2:
                        Response.Redirect("../Reports/input2.aspx");
                        break;
                    case 3:
                        Response.Redirect("../Reports/Funds.aspx");
                        break;
                    case 4:
                        Response.Redirect("../Reports/PayFund.aspx");
                        break;
                    case 5:
                        Response.Redirect("../Reports/deposit.aspx");
                        break;
                    case 6:
                        Response.Redirect("../Reports/Receiptdeposit.aspx");
                        break;
                    case 7:
                        Response.Redirect("../Reports/rbd.aspx");
                        break;
                    case 8:
                        Response.Redirect("../Reports/Chitta.aspx");
                        break;
                    case 9:
                        Response.Redirect("../Reports/stamp.aspx");
                        break;
                    case 10:
                        Response.Redirect("../Reports/mmdepo.aspx");
                        break;
                }
            }
            else
            {
                cboReportType.SelectedItem.Selected = false;
                ErrorAlert("Transcation Date is Required");
            }
                       
        }

        private void ErrorAlert(string errMessage)
        {
            // A single quote would end the JavaScript string literal, so each one becomes a double
            // quote before the alert script is registered.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder ss = new StringBuilder();
            ss.Append("<script language='JavaScript'>\n");
            ss.Append("alert('");
            ss.Append(errMessage);
            ss.Append("');");
            ss.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", ss.ToString());
        }

        protected void lnkBankChallanStatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Receipts/BankChallanStatus.aspx");
        }

        #region ------- DEFAULT STO MODIFICATION WITH USERS LOGIN PERMISSION -------
        /// <summary>
        /// Binds the STOs from ReceiptsBZ.STOCodeGet, with StoName as text and STOCode as value,
        /// then puts All STOs first.
        /// </summary>
        private void BindSTOCode()
        {
            DrpStocode.DataSource = receipts.STOCodeGet();
            DrpStocode.DataTextField = "StoName";
            DrpStocode.DataValueField = "STOCode";
            DrpStocode.DataBind();
            DrpStocode.Items.Insert(0, _item);
        }

        /// <summary>
        /// Keeps stocode in step with the STO the user picks.
        /// </summary>
        protected void DrpStocode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Session["stocode"] = DrpStocode.SelectedItem.Value;
        }

        /// <summary>
        /// Preselects the STO read from column 1 for the login's TOCode and stores it as stocode.
        /// The list stays editable only when characters 3 and 4 of that code are "01". FindByValue
        /// returns null for a code not in the list, so that case throws; finally still closes the
        /// reader.
        /// </summary>
        private void GetControlMasStocode()
        {
            SqlDataReader dr = null;
            try
            {
            dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
            if (dr.Read())
            {
                string strSTOCODE = dr.GetValue(1).ToString();
                DrpStocode.Items.FindByValue(strSTOCODE.ToString()).Selected = true;
                 if (strSTOCODE.Substring(2, 2) == "01")
                {
                    DrpStocode.Enabled = true;
                }
                else
                {
                    DrpStocode.Enabled = false;
                }
                Session["stocode"] = DrpStocode.SelectedItem.Value;
            }
            }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            
        }
        #endregion


        /// <summary>
        /// Refreshes stocode from the list when the date changes.
        /// </summary>
        protected void txtTransDate_TextChanged(object sender, EventArgs e)
        {
            Session["stocode"] = DrpStocode.SelectedItem.Value;
        }
    }
}
