/*
 * Looks up a bill by token or challan number and shows its input-details report. On first load the
 * token-year list is filled from CommonBZ, and then the year stored in the control master for the
 * session's TOCode is selected. On Go, the entered text is checked, a short entry is expanded into
 * a full number from the year, an office part and a zero-padded serial, and the bill status is
 * checked. The bill nature is stored in the session, and DispReport renders the report into
 * ReportPage1. A "msg" query value is shown on every request.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
namespace bravoDor.WebUI.Input
{
	/// <summary>
	/// Summary description for InputChequeEntry.
	/// </summary>
	
    public class chequeInput : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmSAReportHome;
		protected bravoDor.WebUI.UserControls.StripHeader StripHeader1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList cbostatus;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.DropDownList CboTokenYear;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
		protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected bravoDor.WebUI.UserControls.ReportPage ReportPage1;
		protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
		protected bravoDor.WebUI.UserControls.Footer Footer1;

		/// <summary>
		/// Business-layer helpers, created once per page instance, that is once per request.
		/// </summary>
		CommonBZ common = new CommonBZ();
        clsInputchequeBZ inputch = new clsInputchequeBZ();
        MasterBZ bz = new MasterBZ();
        Security sec = new Security(); 
        
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ErrorLabel1.Visible = false;
            // Runs on postbacks as well, so a message from the query string stays visible while
            // the user works on the page.
            DisplayStatusMessage();
			if(!this.Page.IsPostBack)
			{
				// The year list must be bound before GetFinyear searches it for the year to
				// select.
				BindFinancialYear();
                GetFinyear();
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
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
		#endregion

        protected void txtTokenNo_TextChanged(object sender, System.EventArgs e)
        {

        }
        /// <summary>
        /// Builds the full token number. An entry of exactly 15 characters is taken as complete;
        /// anything else is padded to 7 digits and prefixed by the selected year value and the
        /// office part from the first column of the CommonBZ reader (NULL gives ""). For example,
        /// "42" becomes year + part + "0000042". Any failure, such as non-digit text, shows the
        /// message and returns 0.
        /// </summary>
        private long GetFullTokenNo()
        {
            SqlDataReader dr = null;
            string NewTokenNo = null;
            try
            {
                string Tpart = "";
                NewTokenNo = txtTokenNo.Text;
                if (NewTokenNo.Length != 15)
                {
                    dr = common.GetFullTokenNo(Session["TOCode"].ToString());
                    if (dr.Read())
                    {
                        Tpart = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    }
                    NewTokenNo = NewTokenNo.PadLeft(7, '0');
                    NewTokenNo = CboTokenYear.SelectedItem.Value.ToString() + Tpart + NewTokenNo;
                   
                }
                // Disposes the reader on the normal path; the finally block covers the exception
                // path too.
                if (dr != null)
                    dr.Dispose();
                return Convert.ToInt64(NewTokenNo);

            }
            catch (Exception e)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e.Message;
                return 0;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }

        /// <summary>
        /// Same as GetFullTokenNo for challans, but an entry of 17 characters is taken as complete
        /// and the serial is padded to 9 digits, so "42" becomes "000000042".
        /// </summary>
        private long GetFullChallanno()
        {
            SqlDataReader dr = null;
            string NewTokenNo = null;
            try
            {
                string Tpart = "";
                NewTokenNo = txtTokenNo.Text;
                if (NewTokenNo.Length != 17)
                {
                    dr = common.GetFullTokenNo(Session["TOCode"].ToString());
                    if (dr.Read())
                    {
                        Tpart = dr.IsDBNull(0) ? "" : dr.GetString(0);
                    }
                    NewTokenNo = NewTokenNo.PadLeft(9, '0');
                    NewTokenNo = CboTokenYear.SelectedItem.Value.ToString() + Tpart + NewTokenNo;

                }
                if (dr != null)
                    dr.Dispose();
                return Convert.ToInt64(NewTokenNo);

            }
            catch (Exception e)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = e.Message;
                return 0;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
     
        protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            // Input that fails the security check ends the handler before any database lookup.
            if (!sec.PreventSqlInjection(txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            SqlDataReader dr = null;
            try
            {
                short userTypeid;
                string strUserid;
                long TokenNo;
                string strappmode;
                userTypeid = Convert.ToInt16(Session["userTypeid"]);
                strUserid = Session["userid"].ToString();
                strappmode = Session["appmode"].ToString();
                // Status "v" takes the token path, and any other status value takes the challan
                // path.
                if (cbostatus.SelectedItem.Value == "v")
                {
                    TokenNo = GetFullTokenNo();
                    // The full number is written back to the text box because DispReport reads it
                    // from there; a failed expansion leaves "0".
                    txtTokenNo.Text = TokenNo.ToString();
                }
                else
                {
                    TokenNo = GetFullChallanno();
                    txtTokenNo.Text = TokenNo.ToString();
                }
                // The status lookup runs only when the session's appmode is INPUT_COMPILE.
                if (strappmode == "INPUT_COMPILE")
                {
                    dr = common.CheckBillStatus4InputVerify(TokenNo, userTypeid, strUserid, cbostatus.SelectedItem.Value);
                }
                // The edit-mode flag is set before the lookup result is checked, so it is also set
                // when no bill is found.
                Session["InputEditMode"] = "1";
                if (dr.HasRows == true)
                {
                    if (dr.Read())
                    {
                        // Token rows are read by position, with nature in column 0 and bill type
                        // in column 2; challan rows are read by the "nature" column name.
                        if (cbostatus.SelectedItem.Value == "v")
                        {
                            Session["gbillnature"] = dr.GetValue(0).ToString();
                            Session["sBillTypecode"] = dr.GetValue(2).ToString();
                        }
                        else
                        {
                            Session["gbillnature"] = dr["nature"].ToString();
                        }
                         // DispReport needs gbillnature, which was stored in the session just
                         // above.
                         DispReport();
                    }
                }
                else
                {
                    ErrorAlert("Input Date is Null / TokenNo/Challanno Not found in P1/R1 File");
                }
                dr.Close();
            }
            catch (Exception eSql)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = eSql.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        #region "Click Events"
        
        private void DisplayStatusMessage()
        {
            // The message is HTML-encoded so that any markup in the query value is shown as text.
            string msg = Request.QueryString["msg"];
            if (msg != null)
            {
                lblMessage.Text = Server.HtmlEncode(msg.ToString());
               
            }
        }
        /// <summary>
        /// Reads the first row for the session's TOCode into two local values, and shows "Not
        /// Found" when there is no row.
        /// </summary>
        private void GetChallanFirstPart()
        {
            SqlDataReader dr = null;
            try
            {
                dr = common.GetChallanFirstPart(Session["TOCode"].ToString());
                if (dr.Read())
                {
                    
                    string Header1 = dr.GetValue(0).ToString();
                    string Header2 = dr.GetValue(1).ToString();
                }
                else
                {
                    lblMessage.Text = "Not Found";
                }
            }
            catch (Exception eSql)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = eSql.Message;
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        /// <summary>
        /// Shows the message in a browser alert. Single quotes become double quotes so they cannot
        /// end the JavaScript string literal. The script is registered under the key "change", so
        /// only one such alert is registered per page.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #endregion

        private void btnSubmit_Click(object sender, System.EventArgs e)
        {
            
        }
		#region "Procedures" 
		private void DispReport()
		{
			inputch.Title = "Input Details";
            inputch.SubTitle = "";
			// The report uses the expanded number from the text box, the nature saved in the
			// session by the Go handler, the chosen status and the session's TOCode.
			inputch.GenerateInputReport(Convert.ToInt64(txtTokenNo.Text),Session["gbillnature"].ToString(),cbostatus.SelectedItem.Value,Session["TOCode"].ToString());
			//Render Report
			ReportPage1.ReportData = inputch.ReportText; 
            // The file name takes characters 8 to 14 of the number, which for a 15-digit token are
            // its last 7. Text shorter than 15 characters makes Substring throw.
            ReportPage1.ReportFileName = "InputDetails" + txtTokenNo.Text.Substring(8, 7).ToString();
		}
        private void GetFinyear()
        {
            // Only the first control-master row for the office is used.
            SqlDataReader dr = bz.ControlMasGet(Session["TOCode"].ToString());
            if (dr.Read() == true)
            {
                // An empty or NULL tokenyear gives "", which matches the placeholder item, so the
                // placeholder is selected and no message is shown.
                string sringetcode = dr["tokenyear"].ToString().Length > 0 ? dr["tokenyear"].ToString() : "";

                System.Web.UI.WebControls.ListItem item = CboTokenYear.Items.FindByValue(sringetcode.ToString());
                int iIndexgetcode = CboTokenYear.Items.IndexOf(item);
                // IndexOf returns -1 when FindByValue found no item, so that case shows the
                // message and leaves the selection as it was.
                if (iIndexgetcode >= 0)
                {
                    CboTokenYear.SelectedIndex = iIndexgetcode;
                }
                else
                {
                    lblMessage.Text = "Financial Year not Found"; 
                }
                
            }
            dr.Close();
        }
        private void BindFinancialYear()
        {
            // The placeholder is inserted after DataBind, because binding replaces the list's
            // items.
            ListItem firstItem = new ListItem("--Tokenyear--", "");

            SqlDataReader objSql = common.GetAllYear();
            CboTokenYear.DataSource = objSql;
            CboTokenYear.DataValueField = "Fin_year";
            CboTokenYear.DataTextField = "Fin_year";
            CboTokenYear.DataBind();
            // The reader is closed once its rows have been copied into the list items.
            objSql.Close();

            CboTokenYear.Items.Insert(0, firstItem);
        }
		#endregion


	}
}
