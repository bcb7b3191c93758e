/*
 * Builds a menu page where the user picks an STO, a transaction date and one of three menus, and
 * then sends them to other pages with Response.Redirect. Values travel to those pages through the
 * Session keys "stocode", "gReceiptDate", "TransacitonDate", "gReportDate" and "gReceiptType". On
 * the first request it fills the STO list from ReceiptsBZ, preselects the STO found for
 * Session["TOCode"] and fills the fixed menus, with the report and receipt menus disabled. The
 * handlers match menu items by SelectedIndex, so the order of items in the Bind methods acts as
 * the routing table.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Text;

namespace bravoDor.WebUI.Input
{
    public class InputMain : System.Web.UI.Page
    {
        /// <summary>
        /// Recreated on every Page_Load, so the input-type handler can use it on postbacks.
        /// </summary>
        protected CommonBZ m_objrptcheck;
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
        /// Used only by GetControlMasStocode to look up the STO for the session's TOCode.
        /// </summary>
        CommonBZ common = new CommonBZ();
        ReceiptsBZ receipts = new ReceiptsBZ();
        /// <summary>
        /// Inserted at position 0 of the STO list after binding, with the value "9999".
        /// </summary>
        protected ListItem _item = new ListItem("All STOs", "9999");

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Hidden at the start of each request, so an error shows only when this request's
            // catch sets it.
            ErrorLabel1.Visible = false;
            m_objrptcheck = new bravoDor.BusinessRules.CommonBZ();
            try
            {
                // Lists are bound only on the first request; later postbacks work with the items
                // the controls already hold.
                if (!IsPostBack)
                {
                    BindSTOCode();
                    // Must run after BindSTOCode, because it selects an item by value in the list
                    // bound there.
                    GetControlMasStocode();
                    BindInputType();
                    BindReceiptType();
                    BindReportType();
                    Session["gReceiptDate"] = txtTransDate.Text;
                    // Both submenus start disabled; the input-type handler decides whether the
                    // report menu becomes usable.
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

        /// <summary>
        /// Positions matter: cboInputType_SelectedIndexChanged redirects for indexes 2 to 6. Index
        /// 1 ("Reports") and the placeholder at 0 both reach its report branch.
        /// </summary>
        private void BindInputType()
        {
            ArrayList lstInputType = new ArrayList(3);
            lstInputType.Add("[Select]");
            lstInputType.Add("Reports");
            lstInputType.Add("Cheque/Other Pension Input Entry");
            lstInputType.Add("View (P1) Records");
            lstInputType.Add("Cross Check Input");
            lstInputType.Add("Counter Payment Register Report");
            lstInputType.Add("Update Cheque/Other Pension Entry");
            cboInputType.DataSource = lstInputType;
            cboInputType.DataBind();
        }

        /// <summary>
        /// Indexes 1 to 3 map to the receipt types "R", "F" and "C" in
        /// cboReceiptType_SelectedIndexChanged. Index 0 does nothing.
        /// </summary>
        private void BindReceiptType()
        {
            ArrayList lstInputType = new ArrayList(6);
            lstInputType.Add("[Select]");
            lstInputType.Add("Receipts");
            lstInputType.Add("Funds Remittence");
            lstInputType.Add("CR Challan");
            cboReceiptType.DataSource = lstInputType;
            cboReceiptType.DataBind();
        }
        /// <summary>
        /// Indexes 1 to 10 each map to one report page in cboReportType_SelectedIndexChanged, so
        /// inserting an item shifts every later route.
        /// </summary>
        private void BindReportType()
        {
            ArrayList lstInputType = new ArrayList(11);
            lstInputType.Add("[Select]");
            lstInputType.Add("Input I");
            lstInputType.Add("Input II");
            lstInputType.Add("Receipt Funds");
            lstInputType.Add("Pay Funds");
            lstInputType.Add("Pay Deposit");
            lstInputType.Add("Receipt Deposit");
            lstInputType.Add("RBD (Monthly)");
            lstInputType.Add("Receipt Chitta");
            lstInputType.Add("Stamp");
            lstInputType.Add("Deposit Chitta");

         cboReportType.DataSource = lstInputType;
         cboReportType.DataBind();

        }

        #region Web Form Designer generated code

        protected override void OnInit(EventArgs e)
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

        /// <summary>
        /// The session values are written before the date check, so they are updated even when the
        /// date is rejected.
        /// </summary>
        protected void cboInputType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["TransacitonDate"]= txtTransDate.Text;
            Session["gReceiptDate"] = txtTransDate.Text;
            Session["stocode"] = DrpStocode.SelectedItem.Value;
            // Only the length is tested here: any 10-character text passes. Other lengths clear
            // the selection and raise an alert.
            if (txtTransDate.Text.Length == 10)
            {

                try
                {
                    if (cboInputType.SelectedIndex == 2)
                    {
                        Session["gReceiptDate"] = txtTransDate.Text;
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Input/InputChequeEntry.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 3)
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/ViewRecords.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 4)
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/CrossCheck.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 5)
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Reports/CounterPaymentRegisterReport.aspx");
                    }
                    else if (cboInputType.SelectedIndex == 6)
                    {
                        cboReportType.Enabled = false;
                        cboReceiptType.Enabled = false;
                        Response.Redirect("../Input/UpdateChequeEntry.aspx");
                    }
                    else
                    {
                        // Reached for "Reports" (index 1) and for the placeholder (index 0).
                        cboReceiptType.Enabled = false;
                        cboReportType.Enabled = true;
                        // With no records for the trimmed date and the session STO, the selection
                        // is cleared and the date box is focused. The report menu is disabled
                        // again, and the method returns without calling the CommonBZ methods
                        // below.
                        if (!(m_objrptcheck.CheckReportRecords(txtTransDate.Text.Trim(), (Session["stocode"]).ToString())))
                        {
                            cboInputType.SelectedItem.Selected = false;
                            this.ErrorAlert("No Records Found for this Transaction Date -" + txtTransDate.Text);
                            SetFocus(txtTransDate.ClientID);
                            cboReportType.Enabled = false;
                            return;
                        }
                        else
                        {
                            cboReportType.Enabled = true;
                            // Eight CommonBZ calls run in this order, each with the same date and
                            // STO, before the redirect. If any of them throws, the catch shows its
                            // message and the redirect is not reached.
                            m_objrptcheck.FixSubAccount(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.FixReceiptSubAccount(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.P2DemandNoAllocation(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.R2DemandNoAllocation(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.FixSubAccountAM(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.FixReceiptSubAccountAM(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.P2DemandNoAllocationAM(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            m_objrptcheck.R2DemandNoAllocationAM(txtTransDate.Text.Trim(), (Session["stocode"]).ToString());
                            Response.Redirect("../Reports/ReportHome.aspx");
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
                // Clearing Selected keeps the menu from showing the rejected choice after the
                // alert.
                cboInputType.SelectedItem.Selected = false;
                ErrorAlert("Transcation Date is Required");
            }
        }

        /// <summary>
        /// Unlike the other two menus, this one does not check the date. It records a one-letter
        /// receipt type in Session for the target page.
        /// </summary>
        protected void cboReceiptType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["gReceiptDate"] = txtTransDate.Text;
            Session["TransacitonDate"] = txtTransDate.Text;
            switch (cboReceiptType.SelectedIndex)
            {
                case 1:
                    Session["gReceiptType"] = "R";
                    Response.Redirect("../Receipts/Refunds_Receipts.aspx");
                    break;
                case 2:
                    Session["gReceiptType"] =  "F";
                    Response.Redirect("../Receipts/Funds_OtherReceipts.aspx");
                    break;
                case 3:
                    Session["gReceiptType"] =  "C";
                    Response.Redirect("../Input/CRChallanInput.aspx");
                    break;
            }
        }

        protected void cboReportType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Session["gReportDate"] = txtTransDate.Text;
            Session["TransacitonDate"] = txtTransDate.Text;
            // This check accepts any non-empty date, unlike the 10-character test in the
            // input-type handler.
            if (txtTransDate.Text.Length > 0)
            {
                switch (cboReportType.SelectedIndex)
                {
                    case 1:
                        Response.Redirect("../Reports/Input1.aspx");
                        break;
                    case 2:
                        Response.Redirect("../Reports/Input2.aspx");
                        break;
                    case 3:
                        Response.Redirect("../Reports/Funds.aspx");
                        break;
                    case 4:
                        Response.Redirect("../Reports/PayFund.aspx");
                        break;
                    case 5:
                        Response.Redirect("../Reports/Deposit.aspx");
                        break;
                    case 6:
                        Response.Redirect("../Reports/ReceiptDeposit.aspx");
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
                // Clears the chosen report so the menu no longer shows it after the alert.
                cboReportType.SelectedItem.Selected = false;
                 ErrorAlert("Transcation Date is Required");
            }
        }

        /// <summary>
        /// Turns the message into a startup script that calls alert. Single quotes become double
        /// quotes so they cannot close the JavaScript string literal. Registration uses the key
        /// "change", and a second registration with the same type and key in one request is
        /// ignored.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder errorMsg = new System.Text.StringBuilder();
            errorMsg.Append("<script language='JavaScript'>\n");
            errorMsg.Append("alert('");
            errorMsg.Append(errMessage);
            errorMsg.Append("');");
            errorMsg.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", errorMsg.ToString());
        }



        private void lnkBankChallanStatus_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("../Receipts/BankChallanStatus.aspx");
        }

        /// <summary>
        /// Binds STOName as the text and STOCode as the value. "All STOs" is inserted after
        /// DataBind so the binding does not remove it.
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
        /// Keeps Session["stocode"] in step with the chosen STO.
        /// </summary>
        protected void DrpStocode_SelectedIndexChanged(object sender, System.EventArgs e)
        {                   
            Session["stocode"] = DrpStocode.SelectedItem.Value;
        }

        /// <summary>
        /// Reads the first row for Session["TOCode"] and treats column 1 as the STO code. It
        /// selects the matching list item and enables the list only when the code's third and
        /// fourth characters are "01". A missing TOCode, an unknown code or a code shorter than
        /// four characters throws, and the exception is caught by Page_Load. The reader is closed
        /// in finally.
        /// </summary>
        private void GetControlMasStocode()
        {
            SqlDataReader drstocode = null;
            drstocode = common.GetChallanFirstPart(Session["TOCode"].ToString());
            try
            {
            if (drstocode.Read())
            {
              string _sToCode =  drstocode.GetValue(1).ToString();
              DrpStocode.Items.FindByValue(_sToCode.ToString()).Selected = true;
                if (_sToCode.Substring(2, 2)== "01")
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
                drstocode.Close();
            }
        }

        /// <summary>
        /// A date change refreshes the stored STO from the current selection.
        /// </summary>
        protected void txtTransDate_TextChanged(object sender, System.EventArgs e)
        {
            Session["stocode"] = DrpStocode.SelectedItem.Value;
        }
    }
}
