/*
 * Sets a new password for a user chosen from a drop-down list that is filled once on first load.
 * On submit, the password is screened and checked against ValidatePassword's rules. Users whose
 * UserTypeID is "31" are refused. The rest have the password passed through Security.hashMD5 and
 * stored with the TO code taken from session. The same UserTypeID check runs when the selection
 * changes, so the warning appears before submitting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Admin
{
public class ResetPassword : System.Web.UI.Page
{

    protected LoginBZ login = new LoginBZ();
    Security ObjSec = new Security();
    RevertEcsBZ revertEcs = new RevertEcsBZ();

    protected HtmlForm frmResetPassword;
    protected StripHeader StripHeader1;
    protected Label lblFormTitle;
    protected Label lblUserName;
    protected DropDownList drpUserId;
    protected RequiredFieldValidator reqUserId;
    protected CheckBox chkEnableSecPassword;
    protected Label Label1;
    protected TextBox txtPassword;
    protected RequiredFieldValidator reqUserpwd;
    protected Label lblTocode;
    protected TextBox txtTOCode;
    protected Button btnSubmit;
    protected Button btnClear;
    protected Label lblMessage;
    protected ErrorLabel ErrorLabel1;
    protected Footer Footer1;

    #region Page Events

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Both message controls are hidden at the start of each request, so only this request's
        // outcome shows.
        ErrorLabel1.Visible = false;
        lblMessage.Visible = false;
        if (!this.Page.IsPostBack)
        {
            BindUsers();
        }
        // Reloaded from session on every request, before click handlers run, so the stored TO code
        // always comes from session rather than from edits in the box. A missing value gives an
        // empty string.
        txtTOCode.Text = Convert.ToString(Session["TOCode"]);
 

    }

    protected override void OnInit(EventArgs e)
    {
        // CODEGEN: This call is required by the ASP.NET Web Form Designer.
        InitializeComponent();
        base.OnInit(e);
    }

    private void InitializeComponent()
    {
    }

    #endregion
    #region Window Event Handlers
    protected void btnSubmit_Click(object sender, System.EventArgs e)
    {
        string Msg = string.Empty;
        bool Validity = true;
        
        if (!ObjSec.PreventSqlInjection(txtPassword.Text))
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
        }

        // ValidatePassword returns false with its reason in Msg, which is shown unchanged.
        Validity = revertEcs.ValidatePassword(txtPassword.Text, out Msg);

        if (Validity == false)
        {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = Msg;
            return;
        }
        

        try
        {
            // A missing session value throws here and the catch reports it, so no reset happens
            // without a user type in session.
            string getUserLevel = Session["userTypeid"].ToString();

            DataTable dtUser = login.LoginCtaUser(drpUserId.SelectedItem.Value);
            // The selected user is checked again here because the button can be pressed whatever
            // the selection-change handler showed.
            if (dtUser.Rows.Count > 0 && dtUser.Rows[0]["UserTypeID"].ToString() == "31")
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Cannot Reset Password for this User...";
                return;
            }
            
            // Only the hashed value is passed on to ResetUserPassword.
            string encPassword = Security.hashMD5(txtPassword.Text);

            login.ResetUserPassword(drpUserId.SelectedItem.Value, encPassword, txtTOCode.Text);

            lblMessage.Text = "Password is Changed Successfully...";
            lblMessage.Visible = true; 
            ClearFields();

        }
        catch (Exception ex)
        {
            ErrorLabel1.Visible = true ;
            ErrorLabel1.ErrorText = ex.Message;
        }

    }
    #endregion

    #region UserDefined functions

        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            ClearFields();
        }

        private void BindUsers()
        {
            // The placeholder is inserted after DataBind because binding replaces the list's
            // items; its empty value means no user is chosen.
            ListItem lItem = new ListItem("-- Select UserId --", "");
            try
            {
                    drpUserId.DataSource = login.ListAllUsers();
                    drpUserId.DataTextField = "UserName";
                    drpUserId.DataValueField = "UserId";
                    drpUserId.DataBind();
                    drpUserId.Items.Insert(0, lItem);
            }

            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
           

    

    private void ClearFields()
    {
            // Deselecting the chosen item makes the list fall back to its first entry, the
            // placeholder.
            drpUserId.SelectedItem.Selected = false;
            txtPassword.Text = "";
        
    }

    /// <summary>
    /// Warns as soon as a user is picked. Type "31" gets a red refusal and the form is cleared; no
    /// row for the user shows a disabled-user message.
    /// </summary>
    protected void drpUserId_SelectedIndexChanged(object sender, EventArgs e)
    {
        DataTable dr = login.LoginCtaUser(drpUserId.SelectedValue);
        if (dr.Rows.Count > 0)
        {
            if (dr.Rows[0]["UserTypeID"].ToString() == "31")
            {
                lblMessage.Text = "Cannot Reset Password for this User...";
                lblMessage.ForeColor = System.Drawing.Color.Red; ;
                lblMessage.Visible = true;
                ClearFields();
                return;
            }
            else
            {
                lblMessage.Visible = false;
            }
        }
        else
        {
            lblMessage.Visible = true;
            lblMessage.Text = "Disabled User...";
        }
    }

    #endregion
}
}
