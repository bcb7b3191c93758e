using System;
using System.Data.SqlClient;


namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for MonthCombo.
	/// </summary>
	public class MonthCombo : System.Web.UI.UserControl
	{

		protected System.Web.UI.WebControls.Label lblMonth;
		protected System.Web.UI.WebControls.DropDownList cboMonth;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if (!IsPostBack)
			{
				BindMonths();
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

		/// <summary>
		/// The setter renames the selected month's label rather than choosing a different month.
		/// </summary>
		public string SelectItemText
		{
			set
			{
				cboMonth.SelectedItem.Text = value;
			}
			get
			{
				return cboMonth.SelectedItem.Text;
			}
		}
		
		/// <summary>
		/// Uses a 0-based month index as a string: "0" is January and "11" is December.
		/// </summary>
		public string SelectItemValue
		{
			get
			{
				return cboMonth.SelectedIndex.ToString();
			}

			set
			{
				// The items must exist before SelectedIndex can be set, which is why BindMonths is
				// called first.
				BindMonths();
				ViewState["month"] = value;
				cboMonth.SelectedIndex =Convert.ToInt16(value);
				
			}
		
		}

		/// <summary>
		/// Adds the twelve months only once. It then selects the ViewState month, or the current
		/// month if none is stored (March, month 3, gives index 2).
		/// </summary>
		private void BindMonths()
		{
			if (cboMonth.Items.Count <=0)
			{
				cboMonth.Items.Add("January");
				cboMonth.Items.Add("February");
				cboMonth.Items.Add("March"); 
				cboMonth.Items.Add("April");
				cboMonth.Items.Add("May");
				cboMonth.Items.Add("June");
				cboMonth.Items.Add("July");
				cboMonth.Items.Add("August");
				cboMonth.Items.Add("September") ;
				cboMonth.Items.Add("October");
				cboMonth.Items.Add("November");
				cboMonth.Items.Add("December");

			}

			if(ViewState["month"] != null)
			{
				int iIndex = Convert.ToInt32(ViewState["month"]);
				cboMonth.SelectedIndex = iIndex;		
			}	
			else
			{
				cboMonth.SelectedIndex = DateTime.Now.Month - 1;
			}
		}

		public bool Enable
		{
			set
			{
				cboMonth.Enabled = value;
			}
			get
			{
				return cboMonth.Enabled;
			}
		}
	}
}
