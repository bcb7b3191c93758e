/*
 * Web form that shows the status of a bill the online user submitted, looked up by token number.
 * GetFullTokenNo turns the short token the user types into a full number by padding it to seven
 * digits and adding a prefix read for the treasury code in session. PopulateForm4BillStatus then
 * reads the bill for that full number. The details panel is shown only for a found row whose
 * column 22 is "o"; otherwise the panel is hidden and an invalid token message appears.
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
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
/******************************************************************************
 * To Fetch the Token Information for OnlineUser
 ******************************************************************************/
namespace bravoDor.WebUI.OnlineUser
{
	/// <summary>
	/// Summary description for OnBillStatus.
	/// </summary>
	public class OnBillStatus : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmonlinebillstatus;
        protected bravoDor.WebUI.UserControls.OnlineUserMenus OnlineUserMenus1;
        protected System.Web.UI.WebControls.TextBox txtQueryTokenNo;
        protected System.Web.UI.WebControls.Button btnSubmitbyToken;
        protected System.Web.UI.WebControls.Panel pnlTokenDetails;
        protected System.Web.UI.WebControls.Label lblFormTitle;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.TextBox txtTokenNo;
        protected System.Web.UI.WebControls.Label lblDoCode;
        protected System.Web.UI.WebControls.TextBox txtDoCode;
        protected System.Web.UI.WebControls.Label lblDPCode;
        protected System.Web.UI.WebControls.TextBox txtDPCode;
        protected System.Web.UI.WebControls.Label lblBillAmount;
        protected System.Web.UI.WebControls.TextBox txtBillAmount;
        protected System.Web.UI.WebControls.Label lblBillPresDt;
        protected System.Web.UI.WebControls.TextBox txtBillPresDt;
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.TextBox txtBillType;
        protected System.Web.UI.WebControls.Label lblEcs;
        protected System.Web.UI.WebControls.DropDownList CboEcs;
        protected System.Web.UI.WebControls.Label lblBillStatus;
        protected System.Web.UI.WebControls.TextBox txtBillStatus;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;

        CounterBZ counter = new bravoDor.BusinessRules.CounterBZ();
        CommonBZ common = new CommonBZ();
        Security sec = new Security();
        protected void Page_Load(object sender, System.EventArgs e)
		{

            // The error label is hidden on each load and shown only when a later step in the same
            // request fails.
            ErrorLabel1.Visible = false;       

		}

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

        protected void btnSubmitbyToken_Click(object sender, System.EventArgs e)
        {
            // Both token boxes are checked as one joined string before anything is read.
            if (!sec.PreventSqlInjection(txtQueryTokenNo.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            string TokenNo = "";


            try
            {
                // The full token is computed and shown even when the query box is empty, but the
                // lookup runs only for non-empty input.
                TokenNo =  GetFullTokenNo().ToString();
                txtTokenNo.Text = TokenNo;

                if (txtQueryTokenNo.Text.Trim().Length > 0)
                {
                    PopulateForm4BillStatus(TokenNo);
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        private void PopulateForm4BillStatus(string strTokenNo)
        {

            SqlDataReader myReader = null;
            string ecsstatus ="";

            try
            {
                myReader = counter.BillStatusGet(strTokenNo);

                // Column 22 must equal "o" after trimming and lower-casing; any other value, or no
                // row at all, is reported as an invalid token.
                if (myReader.Read() && myReader.GetValue(22).ToString().Trim().ToLower() == "o")
                {
                    txtDoCode.Text = (myReader.IsDBNull(1) ? "" : myReader.GetValue(1).ToString());
                    txtDPCode.Text = (myReader.IsDBNull(2) ? "" : myReader.GetString(2));
                    txtBillAmount.Text = (myReader.IsDBNull(3) ? "" : myReader.GetValue(3).ToString());
                    txtBillPresDt.Text = (myReader.IsDBNull(4) ? "" : myReader.GetValue(4).ToString());

                    ecsstatus = (myReader.IsDBNull(20) ? "" : myReader.GetValue(20).ToString());
                    
                    // An ECS status from 2 to 7 inclusive shows "Under Audit" instead of column 5,
                    // so "5" shows Under Audit while "1" or an empty value shows column 5;
                    // non-numeric text throws and ends in the catch.
                    if (ecsstatus.Trim().Length > 0 && (Convert.ToInt32(ecsstatus.Trim()) >= 2) && (Convert.ToInt32(ecsstatus.Trim()) <= 7))
                    {
                        txtBillStatus.Text = "Under Audit";
                    }
                    else
                    {
                        txtBillStatus.Text = (myReader.IsDBNull(5) ? "" : myReader.GetValue(5).ToString());
                    }

                    txtBillType.Text = (myReader.IsDBNull(8) ? "" : myReader.GetString(8));
                    // A value not in the ECS list gives index -1, which clears the selection.
                    CboEcs.SelectedIndex = CboEcs.Items.IndexOf(CboEcs.Items.FindByValue(myReader["ecs"].ToString()));

                    pnlTokenDetails.Visible = true;
                }
                else
                {
                    pnlTokenDetails.Visible = false;
                    ErrorLabel1.Visible = true;
                    ErrorLabel1.ErrorText = "Invalid Token Number";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (myReader != null)
                    myReader.Dispose();
            }
        }


        private long GetFullTokenNo()
        {
            SqlDataReader myReader = null;
            string FullTokenNo = null;
            try
            {
                string TNOPrefix = null;
                FullTokenNo=txtQueryTokenNo.Text;
                // Reads the token prefix for the treasury code in session; the first two columns
                // are joined to form it.
                myReader = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (myReader.Read())
                {
                   TNOPrefix = myReader.GetValue(0).ToString() + myReader.GetValue(1).ToString();
                }
                // The typed number is left-padded to seven digits and put after the prefix, so
                // prefix columns "12" and "3" with input "42" give "1230000042"; longer input is
                // not cut, and with no prefix row only the padded number is used.
                FullTokenNo=FullTokenNo.PadLeft(7,'0');
                FullTokenNo=TNOPrefix + FullTokenNo;
                // Convert.ToInt64 throws on non-numeric text, and the error reaches the catch in
                // btnSubmitbyToken_Click.
                return Convert.ToInt64(FullTokenNo); ;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (myReader != null)
                    myReader.Dispose();
            }
        }
	}
}
