/*
 * Lists the bills with objection tokens for a chosen day and, when a grid row's print command
 * fires, produces an objection return letter for that token. The row's token number, bill type and
 * DO code are copied into text boxes, and the grid gives way to the print panel.
 * prepareBillObjectionReport then builds the letter twice in step: as HTML in lblBillObjection and
 * as plain text in txtPrintMsg. The plain text accumulates in m_objectionReport, appended to in
 * order by GetReportHeader, the objection loop and GetSignedBy. GetReportHeader also sets
 * userTypeId, which GetSignedBy reads, so the header has to be built first.
 */
using System;
using System.Text;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using System.Data.SqlClient;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Admin
{
public class PrintDefault : System.Web.UI.Page
{

    CommonBZ common = new CommonBZ();
    Security ObjSec = new Security();
    MasterBZ bz = new MasterBZ();        
    CounterBZ counter = new CounterBZ();
    /// <summary>
    /// Plain-text copy of the letter, grown with += across GetReportHeader, the objection loop and
    /// GetSignedBy. It starts empty on each request because a new page object is created per
    /// request.
    /// </summary>
    string m_objectionReport = "";
    string htmlspace = "";
    CheckListBZ check = new CheckListBZ();

    private AppGlobal.APP_MODE appMode;


    /// <summary>
    /// Assigned from Session["userTypeid"] inside GetReportHeader; GetSignedBy depends on that
    /// assignment having happened earlier in the same request.
    /// </summary>
    protected AppGlobal.USER_TYPE userTypeId;

    protected TopHeader TopHeader1;
    protected TextBox txtTransDate;
    protected TextBox txtBillAmount;
    protected TextBox txtDPCode;
    protected DropDownList cboBillType;
    protected ImageButton ibtnTokenGo;
    protected RegularExpressionValidator RegularExpressionValidator1;
    protected RequiredFieldValidator rfvBillDate;
    protected DataGrid dgrdTokens;
    protected Panel pnlPrint;
    protected Panel txtControls;
    protected TextBox txtTokenNo;
    protected TextBox txtBillType;
    protected TextBox txtDOCode;
    protected Label lblBillObjection;
    protected Button btnClear;
    protected TextBox txtPrintMsg;
    protected Label lblMessage;
    protected ErrorLabel ErrorLabel1;
    protected Footer Footer1;

    #region Event Handlers

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Hidden at the start of every request so that an error shown on a previous postback does
        // not linger.
        ErrorLabel1.Visible = false;

        if (!IsPostBack)
        {
            // Today's date in dd/MM/yyyy, the shape FormateGivenDate expects. It is set only on
            // the first load, so a date typed later survives postbacks.
            txtTransDate.Text = String.Format("{0:dd/MM/yyyy}", Convert.ToDateTime(System.DateTime.Now));
            BindDataGrid(txtTransDate.Text);
        }
    }

 
    override protected void OnInit(EventArgs e)
    {
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        InitializeComponent();
        base.OnInit(e);
    }

    
    /// <summary>
    /// Hooks the grid's row commands to dgrdTokens_ItemCommand. OnInit calls this before
    /// base.OnInit, so the handler is in place before postback events are raised.
    /// </summary>
    private void InitializeComponent()
    {
        dgrdTokens.ItemCommand += new DataGridCommandEventHandler(dgrdTokens_ItemCommand);
    }

    #endregion

    #region custom methods

    /// <summary>
    /// Switches the page to list mode and loads the objection tokens for a dd/MM/yyyy date, passed
    /// on as MM/dd/yyyy. Any failure, including a malformed date, is shown on the error label
    /// instead of propagating.
    /// </summary>
    private void BindDataGrid(string transDate)
    {
        try
        {
            //Enable the datagrid
            pnlPrint.Visible = false;
            dgrdTokens.Visible = true;
            dgrdTokens.DataSource = common.GetlistofObjectionTokens(FormateGivenDate(transDate));
            dgrdTokens.DataBind();
        }
        catch (Exception ex)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
        }
    }

    private void DisableFields()
    {
        txtTokenNo.Enabled = false;
    }

    /// <summary>
    /// Fills the form from one counter record, found from a short token number of at most seven
    /// characters that GetFullTokenNo widens to the full number.
    /// </summary>
    private void GetTokenDetails()
    {
        // Longer input would not fit the seven-digit zero padding in GetFullTokenNo, so it is
        // refused with a message.
        if (txtTokenNo.Text.Length > 7)
        {
            lblMessage.Text = "Enter only Part of the Token Number";
            return;
        }
        else
        {
            lblMessage.Text = "";
        }

        Int64 _actualTokenNo = GetFullTokenNo();

        // The using block covers the whole if statement below, so the reader is disposed once the
        // fields are filled.
        using (SqlDataReader rdr = bz.CounterGet(_actualTokenNo))
        
        if (rdr.Read())
        {
            // Column 6 holds the status; only "22" fills the fields, and anything else, including
            // null, shows the passed message.
            string status = rdr.IsDBNull(6) ? "" : rdr.GetValue(6).ToString();

            if (status == "22")
            {
                txtTokenNo.Text = rdr.IsDBNull(0) ? "" : rdr.GetValue(0).ToString();
                txtDPCode.Text = rdr.IsDBNull(1) ? "" : rdr.GetString(1);
                txtDOCode.Text = rdr.IsDBNull(2) ? "" : rdr.GetString(2);
                txtBillType.Text = rdr.IsDBNull(3) ? "" : rdr.GetString(3);
                txtBillAmount.Text = rdr.IsDBNull(4) ? "" : rdr.GetValue(4).ToString();

                string strBilltype = rdr.IsDBNull(3) ? "" : rdr.GetString(3);
                // The combo is matched by value against the bill type. When nothing matches,
                // IndexOf receives null and returns -1, which clears the selection.
                ListItem li = cboBillType.Items.FindByValue(strBilltype);
               cboBillType.SelectedIndex = cboBillType.Items.IndexOf(li);
            }
            else
            {
                lblMessage.Text = "Bill has been Passed";
            }
        }
    }

    /// <summary>
    /// Reads the application mode from session; with no value there, the user is sent to the login
    /// page with an expiry message.
    /// </summary>
    private void DoFormInit()
    {
        object oAppMode = Session["appmode"] ;
        
        if(oAppMode == null)
        {
             Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");
             // Response.Redirect ends the response by default, and this return also keeps the cast
             // below from running on null.
             return;
        }

        appMode = (AppGlobal.APP_MODE) oAppMode;
    }

    /// <summary>
    /// Builds the full numeric token. The typed part is left-padded with zeros to seven digits and
    /// prefixed with the first column returned for the session's TOCode. For example, typed 123
    /// with prefix 45 gives 450000123. With no row, the prefix stays null and only the padded part
    /// is converted. Any failure, such as a missing TOCode session value, a non-numeric result or
    /// an overflow, raises an alert and returns 0.
    /// </summary>
    private Int64 GetFullTokenNo()
    {
        SqlDataReader rdr = null;
        string ret = null;
    
        try
        {
            string gTocode = null;

            ret = txtTokenNo.Text;

            rdr = common.GetFullTokenNo(Session["TOCode"].ToString());

            if (rdr.Read())
            {
                gTocode = rdr.IsDBNull(0) ? "" : rdr.GetString(0);
            }

            ret = ret.PadLeft(7, '0');

            ret = gTocode + ret;

            if (rdr != null)
                ((IDisposable)rdr).Dispose();

            return Convert.ToInt64(ret) ;
        }
        catch (Exception ex)
        {
            ErrorAlert(ex.Message);
            return 0 ;
        }
        finally
        {
            if (rdr != null)
            ((IDisposable)rdr).Dispose();
        
        }

    }
        
    /// <summary>
    /// Same alert builder as the report pages: quotes are replaced, and only the first script under
    /// key "change" per request is emitted.
    /// </summary>
    private void ErrorAlert(string errMessage)
    {
        errMessage = errMessage.Replace("'", "\"");
        StringBuilder scriptText = new StringBuilder();
        scriptText.Append("<script language='JavaScript'>\n");
        scriptText.Append("alert('");
        scriptText.Append(errMessage);
        scriptText.Append("');");
        scriptText.Append("\n </script>");

        ClientScript.RegisterStartupScript(this.GetType(), "change", scriptText.ToString());
    }

    /// <summary>
    /// Characters 3-4, 0-1 and 6-9 of dd/MM/yyyy give MM/dd/yyyy; blank input returns an empty
    /// string.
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

    #region Form controls Event Handlers

        /// <summary>
        /// Returns the page to list mode and empties the token and both copies of the letter; the
        /// grid is shown again without being rebound.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {

                txtTokenNo.Text = "";
                lblBillObjection.Text = "";
                txtPrintMsg.Text = "";
                dgrdTokens.Visible = true;
                pnlPrint.Visible = false;
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

   

    #endregion

    #region report filling


    /// <summary>
    /// Fetches the objections for the token in txtTokenNo and renders the letter as header rows,
    /// one row per objection, then the signature. Any exception here or in the header and signature
    /// helpers, such as a missing session value, ends on the error label before either output
    /// control is set.
    /// </summary>
    private void prepareBillObjectionReport()
    {
        DataTable dt = null;
        StringBuilder struReport = new StringBuilder();

        int i = 1;
        
        try
        {

            // The session audit level is one lower than the value used here, and a missing value
            // converts to 0. Session value 1 gives auditlevel 2 and userlevel 3; 0 or any other
            // value gives 4.
            int auditlevel = Convert.ToInt32(Session["gAuditLevel"]) + 1;

            int userlevel = auditlevel == 2 ? 3 : 4;

                // Convert.ToInt64 throws on a non-numeric token, and the catch below reports it.
                dt = common.ObjectionList4Print(System.Convert.ToInt64(txtTokenNo.Text), userlevel);

            string strHeader = "<table class='tableleftbgcolor' border='0' width='100%'> ";

                // With no objections for the token, an alert is shown and neither the label nor
                // the text box is filled.
                if (dt.Rows.Count > 0)
                {

                    struReport.Append(strHeader);
                    // Must run before the loop and GetSignedBy, because it sets userTypeId and
                    // writes the opening lines of m_objectionReport.
                    struReport.Append(GetReportHeader());

                    foreach (DataRow dr in dt.Rows)
                    {
                        string  strDescription = dr["descr3"].ToString().Trim();
                        string strRuleNo = dr["rules"].ToString().Trim();

                        // i advances for every row, but only rows with a description reach the
                        // plain-text copy, so its numbering skips blank descriptions; the HTML
                        // copy gets a row either way.
                        if (strDescription.Length > 0)
                            m_objectionReport +=  "\n"+i+". " + strDescription + " - " + strRuleNo; 

                        // Database text is HTML-encoded before it goes into the label markup.
                        struReport.Append("<tr><td>" + htmlspace + HttpUtility.HtmlEncode(strDescription) + " - " + HttpUtility.HtmlEncode(strRuleNo) + "</td>");

                        i ++;
                    }
                    struReport.Append(GetSignedBy());
                    lblBillObjection.Text = struReport.ToString();
                    txtPrintMsg.Text = m_objectionReport;
                }
                else
                    ErrorAlert("Token No:" + txtTokenNo.Text + " No Objection Exists");
         }
        catch (Exception ex)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
        }
    }
    /// <summary>
    /// For users other than Counter, adds the officer name from Session["gOfficer1"] as a
    /// right-aligned row plus a blank row that closes the table. For Counter users the result is
    /// empty. It reads userTypeId as set by GetReportHeader.
    /// </summary>
    private string GetSignedBy()
    {
        string  strSign = "";
        string strSupervisor = "";
        string strEmployee = "";

            if (userTypeId != AppGlobal.USER_TYPE.Counter)
            {
                strSign =
                "<tr><td colspan=2 align='right' class='reportheadline3'>" + Session["gOfficer1"].ToString() + "</td></tr>";

                m_objectionReport += "\n\n\n\n\t\t\t\t\t\t " + Session["gOfficer1"].ToString();

                strEmployee =
                    "<tr><td colspan=2 align='right' class='reportheadline3'> &nbsp;</td></tr></table>";


            }

            return strSign + strSupervisor + strEmployee;

    }

    private string GetReportHeader()
    {

        // A missing session value makes this unboxing cast throw, which surfaces through the catch
        // in prepareBillObjectionReport.
        userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];      

            string htmlFormHead = "";
            string htmlDistrictName = "";
            string htmlDate = "";
            string htmlTo = "";
        
            string htmlSirmadam = "";
            string strAccoutantHeader = "";

            string strToken = "";

                strToken = txtTokenNo.Text;

                StringBuilder strReturn = new StringBuilder();


            // Everything up to the return sits inside this check, so Counter users get an empty
            // header.
            if (userTypeId != AppGlobal.USER_TYPE.Counter)
            {
                strAccoutantHeader = "<tr><td colspan=2 align='center' class='reportheadline1'>TAMILNADU TREASURY CODE FORM NUMBER 69 </td></tr>";

                htmlFormHead =
                    "<tr><td colspan=2 align='center' class='reportheadline2'>[Sub Rule 32(e) Under TR 16]</td></tr>";

                m_objectionReport += "\n\t\t\t\t TAMILNADU TREASURY CODE FORM NUMBER 69 ";

                m_objectionReport += "\n\t\t\t\t [Sub Rule 32(e) Under TR 16] ";

                htmlDistrictName = "<tr><td colspan=2 align='center' class='reportheadline1'>" + Session["gOffice"].ToString() +
                                  "</td></tr>";

                m_objectionReport += "\n\t\t\t\t\t" + Session["gOffice"].ToString();


                string htmlToken = "";

		// The letter is dated with the server's current date in dd-MMM-yyyy, not the transaction
		// date chosen on the page.
		htmlDate = "<tr><td colspan=2 align='right'> <b>Date : </b>";
                htmlDate += DateTime.Now.ToString("dd-MMM-yyyy") + "</td></tr>";
                m_objectionReport += "\n\t\t\t\t\t\t\t\t Date : " + DateTime.Now.ToString("dd-MMM-yyyy");
                
                htmlTo = "<tr><td colspan=2 align='left' class='reportheadline2'>To</td></tr>";
                m_objectionReport += "\n To ";
                strReturn.Append(strAccoutantHeader);

                strReturn.Append(htmlFormHead);
                strReturn.Append(htmlDistrictName);
                if (strToken != null)
                {
                    strReturn.Append(htmlToken);
                }
                strReturn.Append(htmlDate);
                strReturn.Append(htmlTo);
            
           
            //Get drawing and disbursing office


            string bn = null;
            string add1 = null;
            string add2 = null;
            string add3 = null;

            // Looks up the address by the DO code copied from the grid row; columns 0-3 go to bn
            // and add1-add3, and null columns fall back to htmlspace.
            SqlDataReader sqlresponse = check.GetDDOAddress(txtDOCode.Text);
            if (sqlresponse.Read())
            {
                bn = sqlresponse.IsDBNull(0) ? htmlspace : sqlresponse.GetString(0);
                add1 = sqlresponse.IsDBNull(1) ? htmlspace : sqlresponse.GetString(1);
                add2 = sqlresponse.IsDBNull(2) ? htmlspace : sqlresponse.GetString(2);
                add3 = sqlresponse.IsDBNull(3) ? htmlspace : sqlresponse.GetString(3);

                strReturn.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + HttpUtility.HtmlEncode(bn) + "</td></tr>");
                strReturn.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + HttpUtility.HtmlEncode(add1) + "</td></tr>");
                strReturn.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + HttpUtility.HtmlEncode(add2) + "</td></tr>");
                strReturn.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + HttpUtility.HtmlEncode(add3) + "</td></tr>");
                
                // The plain-text copy keeps the same four values unencoded, indented under the To
                // line.
                m_objectionReport += "\n    "+bn+"\n    "+add1+"\n    "+add2;
                m_objectionReport += "\n    "+add3;
            }
            htmlSirmadam = "<tr><td colspan=2 align='left' class='reportheadline3'>Sir/Madam,</td></tr>";
            m_objectionReport += "\nSir/Madam,\n";
            strReturn.Append(htmlSirmadam);
            // The reader is closed here whether or not a row was found.
            sqlresponse.Close();
            strReturn.Append("<tr><td colspan=2 align='left' class='reportheadline3'>Your bill " + HttpUtility.HtmlEncode(txtBillType.Text) + " (Token No:" + txtTokenNo.Text + ") is returned herewith following reasons:</td></tr>");

            m_objectionReport += "\nYour Bill " + txtBillType.Text + " (Token No:" + txtTokenNo.Text + ") is returned herewith following reasons:-  \n";
            }
            return strReturn.ToString();

    }


    #endregion

    /// <summary>
    /// Handles the grid's print command. Only ordinary and alternating data rows count, and the
    /// command name is matched case-insensitively. The row labels lbldTokenNo, lbldBillType and
    /// lbldDOCode supply the text-box values that the letter builders read. A missing label throws
    /// and is reported on the error label.
    /// </summary>
    private void dgrdTokens_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
    {
        try
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                if (e.CommandName.ToLower() == "print")
                {
                    
                    pnlPrint.Visible = true;
                    
                    txtTokenNo.Text = ((Label)e.Item.FindControl("lbldTokenNo")).Text;
                    txtBillType.Text = ((Label)e.Item.FindControl("lbldBillType")).Text;
                    txtDOCode.Text = ((Label)e.Item.FindControl("lbldDOCode")).Text;
                    
                    // The grid is hidden before the letter is built, so only the print panel shows
                    // even if building fails.
                    dgrdTokens.Visible = false;

                    prepareBillObjectionReport();
                    
                }

            }
        }
        catch (Exception ex)
        {
            ErrorLabel1.Visible = true; 
            ErrorLabel1.ErrorText = ex.Message;
        }
    }
    /// <summary>
    /// Screens the typed date before rebinding; failing input leaves the current grid as it is and
    /// shows the error label.
    /// </summary>
    protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        if (!ObjSec.PreventSqlInjection(txtTransDate.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }
        BindDataGrid(txtTransDate.Text);
    }


    
}
}
