/*
 * Provides a bank drop-down and a dependent branch drop-down. On the first request it binds banks
 * from PensionBZ.GetAllBanks, then binds the branches of the selected bank using the first six
 * characters of its value. The BankCode setter pads the code to nine characters with zeros before
 * selecting it. The BankBranchCode setter stores the branch in ViewState, so the selection
 * survives later rebinds when the bank changes.
 */
namespace bravoDor.WebUI.UserControls
{
    using bravoDor.SystemFrameworks;
    using bravoDor.BusinessRules;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public partial class Bank : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Label lblBank;
        protected System.Web.UI.WebControls.DropDownList cboBank;
        protected System.Web.UI.WebControls.Label lblBranch;
        protected System.Web.UI.WebControls.DropDownList cboBranch;

        PensionBZ pension = new PensionBZ();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Binding only on first load lets postbacks keep the user's selections from view
            // state; banks must bind before branches, which depend on the selected bank.
            if (!this.Page.IsPostBack)
            {                    
                BindBanks();
                BindBankBranches();
            }
        }

        public string BankCode
        {
            get
            {
                // Throws NullReferenceException when the list is empty and nothing is selected.
                return this.cboBank.SelectedItem.Value;
            }
            set
            {
                if (this.cboBank.Items.Count <= 0)
                    BindBanks();

                // Pads to nine characters: "123456" becomes "123456000". No match makes IndexOf
                // return -1, which clears the selection.
                ListItem tmpLIST = this.cboBank.Items.FindByValue(value.PadRight(9, '0'));

                cboBank.SelectedIndex = this.cboBank.Items.IndexOf(tmpLIST);
            }
        }

        public string BankBranchCode
        {
            get
            {
                return this.cboBranch.SelectedItem.Value;
            }
            set
            {
                if (this.cboBranch.Items.Count <= 0)
                    BindBankBranches();

                ListItem tmpLIST = this.cboBranch.Items.FindByValue(value);
                // Remembered so BindBankBranches can reselect this branch after the list is
                // rebound for another bank.
                this.ViewState["branch"] = value;
                this.cboBranch.SelectedIndex = this.cboBranch.Items.IndexOf(tmpLIST);
            }
        }

        private void BindBanks()
        {
            // Binds only when the list is empty, so repeated calls keep the current selection.
            if (this.cboBank.Items.Count <= 0)
            {
                cboBank.DataSource = pension.GetAllBanks();
                cboBank.DataValueField = "RBICODE";
                cboBank.DataTextField = "BAN_NAME";
                cboBank.DataBind();
            }
        }

        private void BindBankBranches()
        {
            // The branch query takes the first six characters of the bank value; a value shorter
            // than six characters makes Substring throw.
            cboBranch.DataSource = pension.GetBankBranchesByRBICode(cboBank.SelectedItem.Value.Substring(0, 6));
            cboBranch.DataValueField = "RBI_CODE";
            cboBranch.DataTextField = "BR_NAME";
            cboBranch.DataBind();
            if (this.ViewState["branch"] != null)
            {
                // A stored branch missing from the new list gives index -1, which clears the
                // selection.
                ListItem tmpLIST = cboBranch.Items.FindByValue(this.ViewState["branch"].ToString());
                cboBranch.SelectedIndex = this.cboBranch.Items.IndexOf(tmpLIST);
            }
        }

        public bool BankEnable
        {
            get { return this.cboBank.Enabled; }
            set { this.cboBank.Enabled = value; }
        }
        public bool BranchEnable
        {
            get { return this.cboBranch.Enabled; }
            set { this.cboBranch.Enabled = value; }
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Changing the bank rebinds the branch list for the new bank.
        /// </summary>
        protected void cmbBank_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            BindBankBranches();
        }

        protected void cboBranch_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Kept under the key "br"; BindBankBranches reselects from "branch", which only the
            // BankBranchCode setter writes.
            this.ViewState["br"] = this.cboBranch.SelectedItem.Value;        
        }
    }
}
