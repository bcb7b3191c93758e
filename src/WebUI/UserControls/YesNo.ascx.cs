/*
 * A user control offering a Yes/No drop-down, exposing the choice as a one-letter code and
 * re-raising the list's selection change as its own dropChanged event. The list is filled only on
 * the first request, where BindYesNo selects an item from the value that the SelectedItemValue
 * setter saved in view state. If no value was saved, No is selected.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace bravoDor.WebUI.UserControls
{
    /// <summary>
    /// Signature for dropChanged; receivers get the YesNo control, not the inner list, as sender.
    /// </summary>
    public delegate void drpControlEventHandler(object sender, EventArgs e);
    
    public class YesNo : System.Web.UI.UserControl
    {
        protected DropDownList cboYesNo;

        public event drpControlEventHandler dropChanged;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                this.BindYesNo();
            }
        }
        
        /// <summary>
        /// Swaps in this control as sender, so subscribers see the YesNo instance; with no
        /// subscriber attached nothing is raised.
        /// </summary>
        protected virtual void OndropChanged(object sender, EventArgs e)
        {
            if (dropChanged != null)
            {
                this.dropChanged(this, e);
            }
        }
        
        protected void cboYesNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OndropChanged(sender, e);
        }
        
        /// <summary>
        /// Index 0 is Yes and index 1 is No. A saved value of "y" or "Y" selects Yes; any other
        /// saved value, or none, selects No.
        /// </summary>
        private void BindYesNo()
        {
            this.cboYesNo.Items.Add("Yes");
            this.cboYesNo.Items.Add("No");
            if (this.ViewState["yesval"] != null)
            {
                if ((this.ViewState["yesval"].ToString().ToUpper() == "Y"))
                {
                    this.cboYesNo.SelectedIndex = 0;
                }
                else
                {
                    this.cboYesNo.SelectedIndex = 1;
                }
            }
            else
            {
                this.cboYesNo.SelectedIndex = 1;
            }
        }
        
        /// <summary>
        /// The setter also saves the value in view state so BindYesNo can reapply it when the list
        /// is filled later in the first request. The getter takes the first letter of the item's
        /// value, which equals its text here, giving "Y" or "N".
        /// </summary>
        public string SelectedItemValue
        {
            set
            {
                this.ViewState["yesval"] = value;
                if ((value.ToUpper() == "Y"))
                {
                    this.cboYesNo.SelectedIndex = 0;
                }
                else
                {
                    this.cboYesNo.SelectedIndex = 1;
                }
            }
            get
            {
                return this.cboYesNo.SelectedItem.Value.Substring(0, 1);
            }
        }
        
        public bool Enable
        {
            set
            {
                this.cboYesNo.Enabled = value;
            }
            get
            {
                return this.cboYesNo.Enabled;
            }
        }
        
        protected override void OnInit(System.EventArgs e)
        {
            
            this.InitializeComponent();
            base.OnInit(e);
        }
        
        private void InitializeComponent()
        {
        }
    }
}
