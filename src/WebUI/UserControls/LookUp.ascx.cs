using System;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for LookUp.
	/// </summary>
	public class LookUp : System.Web.UI.UserControl
	{
		private string _procName;
		private object [] _spValues;
		CommonBZ common = new CommonBZ();


		protected System.Web.UI.WebControls.Label lblLookUpHeader;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		/// <summary>
		/// The stored procedure name and its parameter values must both be set before BindDataGrid
		/// is called.
		/// </summary>
		public string procedureName
		{
			set{_procName = value;}
			get{return _procName;}
		}

		public object[] paramValues
		{
			set {_spValues = value;}
			get {return _spValues;}
		}

		/// <summary>
		/// Rebinds the grid each time it is called. Nothing is bound automatically on load.
		/// </summary>
		public void BindDataGrid()
		{
			DataGrid1.DataSource = common.GetRecords4LookUp(procedureName,_spValues);
			DataGrid1.DataBind();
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


	}
}
