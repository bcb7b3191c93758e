/*
 * Shows a drop-down of years from 1980 to 2049 that starts on the current year and lets the host
 * page read or set the selection by text or value. The list is filled once, either on first load
 * or when a value is assigned before the list exists. A value set through SelectItemValue is kept
 * in ViewState and then applied by selectYear.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	///Returns selected year in the Combo
	/// </summary>
	public partial class YearCombo : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.Label lblYear;
		protected System.Web.UI.WebControls.DropDownList cboYear;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				BindYears();
			}
		}

        public string SelectItemText
        {
            get
            {
                return  cboYear.SelectedItem.Text;
            }
            set
            {
               // Renames the selected item rather than choosing a different one.
               cboYear.SelectedItem.Text = value;
            }
        }

        public string SelectItemValue
        {
            get
            {
                    return cboYear.SelectedItem.Value.ToString();
            }
            set
            {
                // Non-numeric text throws from Convert.ToInt32 and negative numbers are ignored. A
                // year missing from the list makes IndexOf return -1.
                if (Convert.ToInt32(value) >= 0)
                {
                    if (cboYear.Items.Count <= 0)
                    {
                        BindYears();
                    }

                    ViewState["year"] = value;

                    selectYear();

                }

            }
        }
		/// <summary>
		///	Loads the Years
		/// </summary>
		public void BindYears()
		{
			// The count check keeps a second call from adding the years twice.
			if (cboYear.Items.Count <= 0)
			{
				int ndr;

				// The upper bound is exclusive, giving 70 entries from 1980 through 2049.
				for ( ndr = 1980 ; ndr < 2050; ndr ++)
				{
					cboYear.Items.Add( ndr.ToString());
				}
				ListItem li;
				li = cboYear.Items.FindByValue(System.DateTime.Now.Year.ToString());
				cboYear.SelectedIndex = cboYear.Items.IndexOf (li);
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    

		}
	
		#endregion

         public bool Enable1
    {    get{    return cboYear.Enabled;}        
         set{   cboYear.Enabled=value;}
    }

		private void selectYear()
		{
			if (ViewState["year"] != null)
			{   
                ListItem li;
                // Matches on the item value, which equals the year text because items are added
                // from a single string.
                li = cboYear.Items.FindByValue((string)ViewState["year"]);
                cboYear.SelectedIndex = cboYear.Items.IndexOf(li);
			}
		}

		
	}
}
