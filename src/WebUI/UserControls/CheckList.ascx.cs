/*
 * Shows a bill checklist grid in which each row carries up to three auditor tick columns and an
 * online tick column, and turns the unticked rows into bill objections. The host page sets
 * ListCode and calls BindDataGrid; FillBillObjections then restores earlier choices, and
 * ToHideCheckBox shows, hides or locks columns for the current user type. Continue either shows a
 * preview of the objections or, when none are chosen, passes the bill on. Confirm builds the full
 * objection letter as HTML and as plain text, records the objections through the business object,
 * and transfers to the print page through ObjectionList and GetTokenforPrinting. State is shared
 * through Session keys such as userTypeid, tokenno and gAuditLevel, through ViewState, and through
 * bill fields that SetPrivateVars must fill before any report builder runs.
 */
namespace bravoDor.WebUI.UserControls
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	using bravoDor.BusinessRules;
	using System.Text;
	using bravoDor;
	/// <summary>
	///		This Module displays List of Objection and With C & AG Audit Objections
	/// </summary>
	public class CheckList : System.Web.UI.UserControl
	{
		/// <summary>
		/// Business object behind every database read and write in this control: checklists, stored
		/// objections, remarks, new rules and DDO addresses.
		/// </summary>
		CheckListBZ check = new CheckListBZ();
		/// <summary>
		/// billTypeCode, DOCode, billTypeDesc, mDPCode, mBillAmount and mTokenNo are set only by
		/// SetPrivateVars. Every handler that builds a report calls SetPrivateVars first.
		/// </summary>
		private	string billTypeCode;
		private  string DOCode;
		private  string billTypeDesc;
		private  string mDPCode;
		private  string mBillAmount;
		private  string mTokenNo;
		/// <summary>
		/// Holds the stored objections loaded by FillBillObjections. SelectBillObjections reads it
		/// on the same request.
		/// </summary>
		private DataSet ds;
		private string itemSelection;
		/// <summary>
		/// Set in Page_Load from the session and read by GetSignedBy. Other methods read the
		/// session value directly or declare locals with the same name.
		/// </summary>
		AppGlobal.USER_TYPE userTypeId;
		protected System.Web.UI.WebControls.Button AddRule;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		private AppGlobal.APP_MODE appMode;
		protected System.Web.UI.WebControls.DataGrid dgCheckList;
		protected System.Web.UI.WebControls.Button btnadd;
		protected System.Web.UI.WebControls.Button btnContinue;
		protected System.Web.UI.WebControls.Panel Panel2;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtnewrule;
		protected System.Web.UI.WebControls.Button btnsave;
		protected System.Web.UI.WebControls.Button btncancel;
		protected System.Web.UI.WebControls.Label lblSelections;
		protected System.Web.UI.WebControls.Button btnConfirm;
		protected System.Web.UI.WebControls.Label lblMessage;
		protected System.Web.UI.WebControls.Panel pnlAuditOverrule;
		protected System.Web.UI.WebControls.Label lblAuditorremark;
		protected System.Web.UI.WebControls.TextBox txtOverruleRemark;
		protected System.Web.UI.WebControls.RequiredFieldValidator reqremark;
		protected System.Web.UI.WebControls.Button btnSaveRemark;
		#region Objections Report Header Texts
		private	string htmlspace="";
		/// <summary>
		/// Plain-text copy of the objection letter. GetReportHeader, GetReasons4Rejection and
		/// GetSignedBy each append to it while prepareReport runs. btnConfirm_Click then hands it
		/// to the print page, so it must be read only after prepareReport.
		/// </summary>
		string m_objectionReport="";
		#endregion
		#region CheckList Public Properties
		/// <summary>
		/// Kept in ViewState so it survives postbacks. The getter calls ToString on the stored
		/// value, so it must be set before it is read.
		/// </summary>
		public string ListCode
		{
			get { return ViewState["mListCode"].ToString(); }
			set { ViewState["mListCode"]=value; }
		}
		/// <summary>
		/// Holds "found" after Continue has produced a preview, and "" when nothing was selected.
		/// The key must already be set in ViewState before this getter is called.
		/// </summary>
		public string ItemsDeSelected
		{
			get { return ViewState["items"].ToString(); }
		}
		#endregion
		#region Auditor Checklist Of Given Bill Objections
		/// <summary>
		/// Restores the tick state of a bill that is being updated. The grid must already be bound,
		/// because the helpers only walk the rows already in dgCheckList. Exceptions are written to
		/// the response and are not rethrown.
		/// </summary>
		public void FillBillObjections()
		{
			try
			{ 
				appMode = (AppGlobal.APP_MODE)Session["appmode"];
				int iMode=0;
				if (appMode==AppGlobal.APP_MODE.BILL_UPDATE)
				{
					ds = new DataSet();
					long lTokenNo=Convert.ToInt64(Session["tokenno"]);
					int iUsertype=Convert.ToInt32(Session["userTypeid"]);
					string sUserid = Session["userid"].ToString();
					SetPrivateVars();
					// Earlier objections for this token and bill type. Column 1 of the first row
					// serves as the mode flag, and an empty result gives mode 0.
					ds=check.GivenBillobjectionList(lTokenNo,billTypeCode,sUserid,iUsertype);
					if (ds.Tables[0].Rows.Count == 0)
						iMode=0;
					else
						iMode=Convert.ToInt16(ds.Tables[0].Rows[0][1]);
					 
					// Order matters: SelectAllBillObjections first ticks whole columns, then
					// SelectBillObjections unticks the rows that were saved as objections.
					SelectAllBillObjections(iMode);
					SelectBillObjections();
				}
				// For an online bill seen by anyone but the online user, every online tick is set.
				if(Session["onlinebillflag"].ToString().ToLower()=="t" && Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.OnlineUser.ToString())
				{
					CheckallBillObjections("chkonlineSelection");

				}
				
			}
			catch(Exception ex)
			{
				Response.Write(ex.Message);
			}
		
		}
		/// <summary>
		/// Ticks the checkbox with the given ID in every grid row. A row without that control makes
		/// the cast and assignment fail, and the failure is rethrown as an ApplicationException
		/// with the same message.
		/// </summary>
		private void CheckallBillObjections(string temp)
		{
			try	
			{
				CheckBox chkSelection;
				foreach ( DataGridItem dgItem in dgCheckList.Items)
				{
					chkSelection = (CheckBox) dgItem.FindControl(temp);
					chkSelection.Checked = true;

				}
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}

		}
		/// <summary>
		/// Pre-ticks the columns owned by the current auditor and the levels below it, so that only
		/// deliberate unticks become objections. Session userTypeid holds the enum, so ToString
		/// gives its name here, while Convert.ToInt32 further down gives its numeric value.
		/// </summary>
		private void SelectAllBillObjections(int aflag)
		{
			try
			{
				
				int userTypeId,nAuditLevel;
				CheckBox chkSelection;
				//                 select all objections for forwarding to next level
				if (aflag==0 || aflag > 0)
				{
					switch(Session["userTypeid"].ToString())
					{   
						case "Auditor1":
							// Auditor1 starts with all rows ticked only for bills that are not
							// online.
							if(Session["onlinebillflag"].ToString().ToLower()!="t"){
								CheckallBillObjections("chkSelection");}
							break;
						case "Auditor2":
							CheckallBillObjections("chkSelection");
							break;
						case "Auditor3":
							CheckallBillObjections("chkSelection");
							CheckallBillObjections("chkSelection1");
							break;
						case "Auditor4":
							CheckallBillObjections("chkSelection");
							CheckallBillObjections("chkSelection1");
							CheckallBillObjections("chkSelection2");
							break;
					}
				}
				else 
				{
					switch(aflag)
					{
						case 3:  // special list for return by counter
							CheckallBillObjections("chkSelection");
							break;
						case 4:  // special list for return by Auditor1
							CheckallBillObjections("chkSelection");
							CheckallBillObjections("chkSelection1");
							break;
						case 5:  // special list for return by preaudit cell
							CheckallBillObjections("chkonlineSelection");
							break;
					}
				}

				// Mode 5 also ticks the online column, on top of the per-user ticks above.
				if (aflag==5)
				{
					CheckallBillObjections("chkonlineSelection");
				}
				//	all objections for considering out of the list
				userTypeId = Convert.ToInt32(Session["userTypeid"]);
				// Picks out the final audit level. For example, gAuditLevel "2" gives 3, so only
				// the user type whose numeric value is 3 enters the block below.
				nAuditLevel = Convert.ToInt32(Session["gAuditLevel"])+1;
				if (userTypeId == nAuditLevel)
				{
					switch(Session["userTypeid"].ToString())
					{   
						case "Auditor2":
							CheckallBillObjections("chkSelection1");
							// At the final level Auditor2 has no higher column to fill, so the
							// third column is hidden in every row.
							foreach ( DataGridItem dgItem in dgCheckList.Items)
							{
								chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
								chkSelection.Visible = false;

							}
							break;
						case "Auditor3":
							CheckallBillObjections("chkSelection2");
							break;
						default:
							break;
					}
				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.Message);
			}
		}
		/// <summary>
		/// Re-applies saved objections to the grid, one column per level. Rows in ds with
		/// UserTypeId "2", "3" or "4" hold the objections of the first, second and third column.
		/// For each grid row, the scan ticks the column and then unticks it when a saved Pk matches
		/// the row's PK label.
		/// </summary>
		private void SelectBillObjections()
		{
			try
			{
				
				CheckBox chkSelection;
				Label	lblCheck;
				foreach ( DataGridItem dgItem in dgCheckList.Items)
				{

					// Example: saved type-2 rows with Pk 7 and Pk 9. Grid row 9 is ticked, then
					// matches on the second saved row, so it is unticked, disabled and the scan
					// stops. Grid row 5 never matches and stays ticked. When no type-2 rows exist,
					// the column is left untouched.
					foreach (DataRow dtr in ds.Tables[0].Rows)
					{
						if (dtr["UserTypeId"].ToString() == "2")
						{
							chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
							lblCheck = (Label) dgItem.FindControl("PK");
							chkSelection.Checked = true;
							if (lblCheck.Text.ToString() == dtr["Pk"].ToString())
							{
								chkSelection.Checked = false;
								chkSelection.Enabled = false;
								break;
							}

						}
					}

				}
				// Higher auditors inherit the lower level's choice first, then saved level-3
				// objections untick the second column.
				if (Session["userTypeid"].ToString()=="Auditor2" ||
					Session["userTypeid"].ToString()=="Auditor3" ||
					Session["userTypeid"].ToString()=="Auditor4" )
				{
					CheckBox chkSelectionBillDimension = new CheckBox();	
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{


						chkSelectionBillDimension = new CheckBox();
												
						foreach (DataRow dtr in ds.Tables[0].Rows)
						{
							if (Session["userTypeid"].ToString()=="Auditor2")
							{
								// For Auditor2, the second column copies the first, so objections
								// raised at the lower level carry forward unless this auditor
								// changes them.
								chkSelectionBillDimension = (CheckBox) dgItem.FindControl("chkSelection");
								if (chkSelectionBillDimension.Checked)
								{
									chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
									chkSelection.Checked = true;
								}
								else
								{
									chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
									chkSelection.Checked = false;
								}
								
							}
							if (dtr["UserTypeId"].ToString() == "3")
							{
								chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
								chkSelection.Checked = true;
								lblCheck = (Label) dgItem.FindControl("PK");
								if (lblCheck.Text.ToString() == dtr["Pk"].ToString())
								{
									chkSelection.Checked = false;
									break;
								}

							}
						}
					}
				}

				// Same pattern one level up: the third column copies the second, then saved type-4
				// rows untick the matches.
				if (Session["userTypeid"].ToString()=="Auditor3")
				{
					CheckBox chkSelectionPrinciple = new CheckBox();	
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{


						foreach (DataRow dtr in ds.Tables[0].Rows)
						{
							if (Session["userTypeid"].ToString()=="Auditor3")
							{
								chkSelectionPrinciple = (CheckBox) dgItem.FindControl("chkSelection1");
								if (chkSelectionPrinciple.Checked)
								{
									chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
									chkSelection.Checked = true;
								}
								else
								{
									chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
									chkSelection.Checked = false;
								}
								
							}
							
							if (dtr["UserTypeId"].ToString() == "4")
							{
								chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
								lblCheck = (Label) dgItem.FindControl("PK");
								chkSelection.Checked = true;
								if (lblCheck.Text.ToString() == dtr["Pk"].ToString())
								{
									chkSelection.Checked = false;
									break;
								}

							}
						}
					}
				}
				

				// Auditors overruling check box enabled for updation
				txtOverruleRemark.Text=check.GetAuditorOverruleRemark(Convert.ToInt64(Session["tokenno"]));
				txtnewrule.Text=check.GetNewAuditRule(Convert.ToInt64(Session["tokenno"]));
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}
		}

		/// <summary>
		/// Sets column visibility and editability by user type. Counters and Auditor1 see only the
		/// first column. Auditor2 sees the first column locked and edits the second. Auditor3 edits
		/// only the third. Auditor4 sees all three locked. The online user sees none of them.
		/// </summary>
		public void ToHideCheckBox()
		{

			try
			{
				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.Counter.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Visible = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}
				}

				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.OnLineCounter.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Visible = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}
				}

				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.Auditor1.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Visible = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}
				}
				
				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.Auditor2.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
						chkSelection.Enabled = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Visible = true;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}
				}
				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.Auditor3.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
						chkSelection.Enabled = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Enabled = false;

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = true;
					}
				}
				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.Auditor4.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
						chkSelection.Enabled = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Enabled = false;

						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Enabled = false;

					}
				}
				if (Session["userTypeid"].ToString() == AppGlobal.USER_TYPE.OnlineUser.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
						chkSelection.Visible = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
						chkSelection.Visible = false;
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}
				}
				// For offline submission at audit level 2, the third column is hidden for every
				// user type.
				if ((Session["billsubmitmode"].ToString()).ToLower()!="o" && (Session["gAuditLevel"].ToString()=="2"))
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{
						chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
						chkSelection.Visible = false;
					}

				}

				// Online ticks appear only to the online user. For other users they are hidden on
				// offline bills, and hidden and disabled on online bills.
				if(Session["onlinebillflag"].ToString().ToLower()=="f" && Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.OnlineUser.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{
						chkSelection = (CheckBox) dgItem.FindControl("chkonlineSelection");
						chkSelection.Visible = false;

					}

				}// If the user id not online then the objections won't be visible.

				if(Session["onlinebillflag"].ToString().ToLower()=="t" && Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.OnlineUser.ToString())
				{
					CheckBox chkSelection;
					foreach ( DataGridItem dgItem in dgCheckList.Items)
					{
						chkSelection = (CheckBox) dgItem.FindControl("chkonlineSelection");
						chkSelection.Visible = false;
						chkSelection.Enabled = false;
					}

				}// If the user id not online then the objections won't be visible.

			}
			catch(Exception ex)
			{
				Response.Write(ex.Message);
			}
		
		}
		#endregion
		#region CheckList Page Events
		/// <summary>
		/// Without a session user type, the user is sent to login. Response.Redirect with one
		/// argument ends the response, so the code below runs only for logged-in users.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			
			if(Session["userTypeid"]!=null)
				userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];
			else
				Response.Redirect("../Admin/login.aspx?&msg=Session expired, Please login again");

			string slistCode =  null;
				
			slistCode = (string)ViewState["mListCode"];
			// With no checklist chosen, neither Continue nor Add is offered. With a list, counters
			// still never get the Add button.
			if (slistCode == "" || slistCode == null)
			{
				btnContinue.Visible = false;
				btnadd.Visible =false;
			}
			else
			{
				btnContinue.Visible = true;
				if (Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Counter.ToString()||
					Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnLineCounter.ToString())
					btnadd.Visible =false;
				else
					btnadd.Visible =true;

			}
			// For the online user, the grid is always shown.
			if (Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnlineUser.ToString())
			{
				dgCheckList.Visible=true;
			}

		}
		#endregion
		#region CheckList Public Methods
		#region Method
		/// <summary>
		/// Counter and online-counter users get the "C" variant of the checklist and all others the
		/// "A" variant. ListCode must be set before this is called.
		/// </summary>
		public void BindDataGrid()
		{
			AppGlobal.USER_TYPE userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];
			if(userTypeId== AppGlobal.USER_TYPE.Counter)
			{
				dgCheckList.DataSource = check.GetCheckList(ListCode,"C");	
			}
			else if(userTypeId== AppGlobal.USER_TYPE.OnLineCounter)
			{
				dgCheckList.DataSource = check.GetCheckList(ListCode,"C");	
			}
			else
			{
				dgCheckList.DataSource = check.GetCheckList(ListCode,"A");	
			}
			dgCheckList.DataBind();
			btnContinue.Visible = true;
			if (Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Counter.ToString()||
				Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnLineCounter.ToString())
					btnadd.Visible =false;
			else
					btnadd.Visible =true;

			
		}
		#endregion
		/// <summary>
		/// Returns the PK of every unticked row in the current user's column, each followed by a
		/// comma. For example, rows 4 and 9 unticked give "4,9,". prepareReport depends on that
		/// trailing comma, because it strips the last character. Auditor4 and any unlisted user
		/// type fall back to the first column.
		/// </summary>
		public string GetItemSelections4Confirm()
		{
			lblSelections.Text="";
			CheckBox chkSelection;
			StringBuilder sbList = new StringBuilder();
			Label lblCheck;

			foreach ( DataGridItem dgItem in dgCheckList.Items)
			{
				// Get Auditor wise Check box ID to be used which was stored in Firstday
				if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor1.ToString() ||
					Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Counter.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor2.ToString())             
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor3.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnlineUser.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkonlineSelection");
				else
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
				// Not Checked means we will insert "PK" of the rule in Database
				// Checked Means rule is need not be Audited

				if (!chkSelection.Checked)
				{
					lblCheck = (Label) dgItem.FindControl("pk");
					sbList.Append(lblCheck.Text+",");
				}
			}

			
			// Ids of an extra query are appended only when both the query text and the ids are
			// present in the session.
			if (Session["Querytxt"].ToString().Length>0 && Session["Queryids"].ToString().Length > 0)
			{
				string queryid=Session["Queryids"].ToString();
				sbList.Append(queryid);
			}
			if (sbList.Length<1)
			{
				return "";// no check box is checked for objection
			}
			
			return sbList.ToString();

		}
		/// <summary>
		/// Builds the HTML preview rows for Continue, one per unticked row, plus the session query
		/// text. Session Objection ends up holding the description of the last unticked row only. A
		/// heading row is put in front when anything was listed.
		/// </summary>
		public string GetItemSelections4Continue()
		{
			lblSelections.Text="";
			Session["Objection"]="";
			CheckBox chkSelection;
			StringBuilder sbList = new StringBuilder();
			Label lblDescription;

			foreach ( DataGridItem dgItem in dgCheckList.Items)
			{
				// Get Auditor wise Check box ID to be used which was stored in Firstday
				if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor1.ToString() ||
					Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Counter.ToString()||
					Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnLineCounter.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor2.ToString())             
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection1");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Auditor3.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection2");
				else if(Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.OnlineUser.ToString())
					chkSelection = (CheckBox) dgItem.FindControl("chkonlineSelection");
				else
					chkSelection = (CheckBox) dgItem.FindControl("chkSelection");
				// Not Checked means we will insert "PK" of the rule in Database
				// Checked Means rule is need not be Audited
				if (!chkSelection.Checked)
				{
					lblDescription = (Label) dgItem.FindControl("lblDescription");
					Session["Objection"]=lblDescription.Text;
					sbList.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + lblDescription.Text+ "</td></tr>");
				}
			}

			if (Session["Querytxt"].ToString().Length>0 && Session["Queryids"].ToString().Length > 0)
			{
				
					sbList.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + Session["Querytxt"].ToString() + "</td></tr>");
				
			
			}
			//Prepare Header rows
			if (sbList.ToString().Length>0)
				sbList.Insert(0,"<tr><td colspan=2 align='left' class='reportheadline2'>Following items are selected for Bill Objection:</td></tr>");
			return sbList.ToString();
		}
		/// <summary>
		/// Returns null when the bill passes: for a PAO online user, or when nothing is unticked
		/// and no new rule was typed. In that second case the stored objections for this bill are
		/// deleted first. With confirm false it returns only the preview table. With confirm true
		/// it builds the full letter and, through GetReasons4Rejection, rewrites the stored
		/// objections.
		/// </summary>
		private string prepareReport(bool confirm)
		{
			itemSelection = null;
			StringBuilder txtRule = new StringBuilder(); 


			int userTypeId = Convert.ToInt32(Session["userTypeid"]);
			string sUserid = Session["userid"].ToString();
			long lTokenNo=0;
			if ((string)Session["gPaoSto"].ToString().ToUpper().Trim()=="PAO" && userTypeId==Convert.ToInt32(AppGlobal.USER_TYPE.OnlineUser))
			{
				return null;
			}
			// An empty session token leaves lTokenNo at 0.
			if (Session["tokenno"].ToString().Length>0)
			{
				lTokenNo=Convert.ToInt64(Session["tokenno"]);
			}

			string sTableTag="<table class='tableleftbgcolor' border='0' width='100%'> ";
			if (confirm)
			{
			itemSelection =	GetItemSelections4Confirm();
				
			}
			else
			{
			itemSelection =	GetItemSelections4Continue();
			}
			// Nothing was objected, so objections saved on an earlier pass are removed and the
			// caller treats the bill as passed.
			if (itemSelection.Length<1 && txtnewrule.Text.Length==0)
			{
			check.DeleteBillObjections(lTokenNo,billTypeCode,sUserid,userTypeId);
				return null;
			}
			if (itemSelection.Length>0 || txtnewrule.Text.Length>0)
			{
			if (!confirm)
			{
				txtRule.Append(sTableTag);
				if (itemSelection.Length>0)
				{
				txtRule.Append(itemSelection);
				}
				if (txtnewrule.Text.Length>0)
				{
					// The user's free text is HTML-encoded before it goes into the markup.
					txtRule.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + HttpUtility.HtmlEncode(txtnewrule.Text) + "</td></tr>");					
				}
				txtRule.Append("</table>");
				return txtRule.ToString();
			}
			}

			txtRule.Append(sTableTag);
			txtRule.Append(GetReportHeader());
			StringBuilder objReason=new StringBuilder();
			objReason.Append(itemSelection);
			if (objReason.Length>0)
			{
				// Drops the trailing comma, so "4,9," becomes "4,9", which is the list used in the
				// SQL "in" clause.
				string querystring=objReason.ToString(0,objReason.Length-1);
				txtRule.Append(GetReasons4Rejection(querystring));
			}
			if (txtnewrule.Text.Length>0)
			{
				txtRule.Append("<tr><td colspan=2 align='left' >" + HttpUtility.HtmlEncode(txtnewrule.Text)+ "</td></tr>");
			}
						
			txtRule.Append(GetSignedBy());
			return txtRule.ToString();
		}
		
		#endregion
		#region Code Generated By Microsoft Web Form Designer
		/// <summary>
		/// InitializeComponent wires the grid's ItemCreated handler before the base class runs its
		/// own init.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dgCheckList.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgCheckList_ItemCreated);

		}
		#endregion
		#region Button Events
		/// <summary>
		/// First step of the two-step flow. A non-null report is shown as a preview and reveals
		/// Confirm. A null report means no objection, and the bill is routed by mode and user type.
		/// SetPrivateVars must run before prepareReport, because the delete and the reports use the
		/// bill fields.
		/// </summary>
		protected void btnContinue_Click(object sender, System.EventArgs e)
		{
			string strReport;	// html format of the objection
			long lTokenno = 0L;
			Session["Objection"]=null;
			try
			{
				SetPrivateVars();
				strReport = prepareReport(false);
				Session["billpassflag"]="t";
				if (strReport != null)
				{
					btnConfirm.Visible = true;
					lblSelections.Text = strReport;
					ViewState["items"] = "found";
				}
				else
				{
					if ((int)Session["appmode"]==(int)AppGlobal.APP_MODE.BILL_PROCESS ||
						(AppGlobal.APP_MODE)Session["appmode"]==AppGlobal.APP_MODE.BILL_UPDATE)
					{
						AppGlobal.USER_TYPE userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];
						switch(userTypeId)
						{
							case AppGlobal.USER_TYPE.Auditor1:
							case AppGlobal.USER_TYPE.Auditor2:
							case AppGlobal.USER_TYPE.Auditor3:
							case AppGlobal.USER_TYPE.Auditor4:
								// All four auditor levels go through the same overrule check.
								AuditorOverruleCheck();
								break;
							case AppGlobal.USER_TYPE.Counter:
								// Counters print the token slip only when session BillFrom is
								// unset.
								if (Session["BillFrom"]==null)
								{
								// ObjectionList and GetTokenforPrinting are set in ViewState just
								// before Server.Transfer to the print page.
								ObjectionList = GetTokenReport();
								GetTokenforPrinting=GetCounterReport();
								Server.Transfer("../PrintObjections.aspx");
								}
								break;
						}

					}
					else if ((AppGlobal.APP_MODE)Session["appmode"]==AppGlobal.APP_MODE.ONLINE_BILL_SUBMISSION)
					{
						// Online submission with no objection: builds the acknowledgement, updates
						// the audit flag for the token, then transfers to printing.
						ObjectionList = GetOnlineTokenReport();
						GetTokenforPrinting=GetOnlineAcknowledgementSlip();
						lTokenno=Convert.ToInt64(Session["tokenno"]);
						check.UpdateAuditFlag4Onlinebill(lTokenno);

						Server.Transfer("../PrintObjections.aspx");
					}
					else 
					{
						btnConfirm.Visible = false;
						ViewState["items"] = "";
					}
				}
			}
			catch(Exception ex)
			{
				Response.Write(ex.Message);
			}
		}

		/// <summary>
		/// Shows the overrule panel only to the final audit level (user type value equals
		/// gAuditLevel plus 1), and only when auditor objections exist for the token. Everyone else
		/// is redirected to the audit home page.
		/// </summary>
		private void AuditorOverruleCheck()
		{
			try
			{ 
				long lTokenNo=Convert.ToInt64(Session["tokenno"]);
				int userTypeId = Convert.ToInt32(Session["userTypeid"]);
				int nAuditLevel=Convert.ToInt32(Session["gAuditLevel"])+1;
				if (userTypeId ==nAuditLevel && check.GetAuditorObjectioncount(lTokenNo)>0)
					pnlAuditOverrule.Visible=true;
				else
					Response.Redirect("../Audit/AuditDefault.aspx");
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}
 		
		}

		/// <summary>
		/// Second step: builds the full letter, keeps its HTML in ObjectionList and the plain-text
		/// copy in GetTokenforPrinting, then routes by user type. GetTokenforPrinting is read from
		/// m_objectionReport only after prepareReport has filled it.
		/// </summary>
		protected void btnConfirm_Click(object sender, System.EventArgs e)
		{
			long lTokenno = 0L;
			try 
			{
				string itemSelection=null;
				Session["billpassflag"]="t";
				if (Session["tokenno"].ToString().Length > 0)
				{
					lTokenno=Convert.ToInt64(Session["tokenno"]);
				}
				int userTypeId = Convert.ToInt32(Session["userTypeid"]);
				string sUserid = Session["userid"].ToString();
				SetPrivateVars();
				itemSelection= prepareReport(true);
	
				ObjectionList = itemSelection;
				GetTokenforPrinting = m_objectionReport;
				// Set to "0" after prepareReport, so this request's budget-mode query has already
				// run. The value applies to later requests.
				Session["budgetflag"]="0";
				if (userTypeId==Convert.ToInt32(AppGlobal.USER_TYPE.Counter))
				{
					Server.Transfer("../PrintObjections.aspx");
				}
				else if((AppGlobal.APP_MODE)Session["appmode"]==AppGlobal.APP_MODE.ONLINE_BILL_SUBMISSION)
				{
					check.UpdateOnlineBillRejectStatus(lTokenno);
					Server.Transfer("../PrintObjections.aspx");
				}
				else if(userTypeId==Convert.ToInt32(AppGlobal.USER_TYPE.Auditor3))// Principal Accountant General
				{
					check.UpdateAuditorIDforBillReject(lTokenno);
					Server.Transfer("../PrintObjections.aspx");
				}
				else if((Session["gAuditLevel"].ToString())=="2" && userTypeId==Convert.ToInt32(AppGlobal.USER_TYPE.Auditor2))// AccountantGeneral
				{
					check.UpdateAuditorIDforBillReject(lTokenno);
					Server.Transfer("../PrintObjections.aspx");
				}
				else
				{
				lblMessage.Text = "Bill Updated Successfully...";
				Server.Transfer("../Audit/AuditDefault.aspx");
				}
				btnConfirm.Enabled = false;

			}
			catch(Exception ex)
			{
				lblMessage.Text = ex.Message;
			}


		}
		#endregion
		/// <summary>
		/// Fills the bill fields from the host page. It prefers a BillInfo1 control and otherwise
		/// reads the individual controls. Controls that are not found leave their field unchanged.
		/// </summary>
		private void SetPrivateVars()
		{
			
			BillInfo billInfo = (BillInfo) this.Page.FindControl("BillInfo1");
			if (billInfo == null)
			{
				DropDownList cbo = (DropDownList) this.Page.FindControl("cboBillType");
				if (cbo != null)
					billTypeCode = cbo.SelectedItem.Value;
				cbo = null;
				cbo = (DropDownList) this.Page.FindControl("cboDrawingOfficer");
				if (cbo != null)
					DOCode = cbo.SelectedItem.Value;

				cbo = null;
				cbo = (DropDownList) this.Page.FindControl("cboBillType");
				if (cbo != null)
					billTypeDesc = cbo.SelectedItem.Text;

				TextBox txt = null;
				txt = (TextBox) this.Page.FindControl("txtDPCode");
				if (txt != null)
					mDPCode = txt.Text;

				txt = null;
				txt = (TextBox) this.Page.FindControl("txtBillAmount");
				if (txt != null)
					mBillAmount =txt.Text;

				// The token comes from the page's lblMessage label when it has text, and otherwise
				// from session NewTokenNo. This local variable hides the field of the same name.
				Label lblMessage = (Label) this.Page.FindControl("lblMessage");
				if (lblMessage != null && lblMessage.Text != "" )
				{
					mTokenNo = lblMessage.Text;
				}
				else if (Session["NewTokenNo"]!=null)
				{
					mTokenNo  = Session["NewTokenNo"].ToString();
				}
			}
			else
			{
				billTypeCode = billInfo.BillTypeCode;
				// A selected bill sub-type overrides the main bill type code.
				if (billInfo.BillSub1SelectedValue!=null)
					billTypeCode = billInfo.BillSub1SelectedValue;
				DOCode = billInfo.DOCode;
				billTypeDesc = billInfo.BillTypeDesc;
				mDPCode = billInfo.DPCode;

				mBillAmount = billInfo.billAmount.ToString();
				mTokenNo  = billInfo.TokenNo.ToString();
			}
		}

		/// <summary>
		/// Builds the letter heading for non-counter users and returns an empty string for
		/// counters. Each HTML row has a matching plain-text line appended to m_objectionReport, in
		/// the same order.
		/// </summary>
		private string GetReportHeader()
		{
			string temp = "MAS";
			string htmlspace="";
			AppGlobal.USER_TYPE userTypeId = (AppGlobal.USER_TYPE)Session["userTypeid"];
			string reportTitle = "";
			string subrule = "";

			StringBuilder sb = new StringBuilder();

			if (userTypeId !=  AppGlobal.USER_TYPE.Counter)
			{
				reportTitle= "<tr><td colspan=2 align='center' class='reportheadline1'>WELROFEN TREASURY CODE FORM NUMBER 69 </td></tr>";
				subrule =  "<tr><td colspan=2 align='center' class='reportheadline2'>[Sub Rule 32(e) Under TR 16]</td></tr>";
				m_objectionReport += "\n\t\t\t\t WELROFEN TREASURY CODE FORM NUMBER 69 ";
				m_objectionReport += "\n\t\t\t\t [Sub Rule 32(e) Under TR 16] ";
			
				string h1 = "<tr><td colspan=2 align='center' class='reportheadline1'>" + Session["gOffice"].ToString() + "</td></tr>";
				m_objectionReport = m_objectionReport + "\n\t\t\t\t\t" + Session["gOffice"].ToString();
				// h2 stays empty, so the token check below adds nothing to the output.
				string h2 = "";

				string headline1 = "<tr><td colspan=2 align='right'> <b>Date : </b>";
				
				string dateReportHead =headline1 + System.DateTime.Now.ToString("dd-MMM-yyyy") + "</td></tr>";
			
				m_objectionReport = m_objectionReport +
					"\n\t\t\t\t\t\t\t\t Date : " + System.DateTime.Now.ToString("dd-MMM-yyyy");

				temp = "<tr><td colspan=2 align='left' class='reportheadline2'>To</td></tr>";
				m_objectionReport += "\n To ";

				sb.Append(reportTitle);
				sb.Append(subrule);
				sb.Append(h1);
				if (mTokenNo != null) 
				{
					sb.Append(h2);
				}
				sb.Append(dateReportHead);
				sb.Append(temp);
					
				string DDOName = "";
				string DDOAddress1 = "";
				string DDOAddress2 = "";
				string DDOAddress3 = "";
				SqlDataReader dtAddress = check.GetDDOAddress(DOCode);
				// The four address rows are added only when the DDO lookup returns a row. Null
				// columns fall back to htmlspace.
				if (dtAddress.Read())
				{
					DDOName = dtAddress.IsDBNull(0) ? htmlspace : dtAddress.GetString(0);
					DDOAddress1 = dtAddress.IsDBNull(1) ? htmlspace : dtAddress.GetString(1);
					DDOAddress2 = dtAddress.IsDBNull(2) ? htmlspace : dtAddress.GetString(2);
					DDOAddress3 = dtAddress.IsDBNull(3) ? htmlspace : dtAddress.GetString(3);
					sb.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + DDOName + "</td></tr>");
					sb.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + DDOAddress1 + "</td></tr>");
					sb.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + DDOAddress2 + "</td></tr>");
					sb.Append("<tr><td colspan=2 align='left' class='reportheadline3'>" + DDOAddress3 + "</td></tr>");

					m_objectionReport = m_objectionReport + "\n    " + DDOName + "\n    " + DDOAddress1 + "\n    " + DDOAddress2 +"\n    "+DDOAddress3;
				}
				
				temp = "<tr><td colspan=2 align='left' class='reportheadline3'>Sir/Madam,</td></tr>";
				m_objectionReport += "\nSir/Madam,\n";
				sb.Append(temp);
			
				dtAddress.Close();
				// The session token number is used here, not mTokenNo.
				sb.Append("<tr><td colspan=2 align='left' class='reportheadline3'>Your bill " + billTypeDesc
					+ " (Token No:" + Session["tokenno"].ToString() + ") is returned herewith following reasons:</td></tr>");
				m_objectionReport +=   "\nYour Bill "+ billTypeDesc + " (Token No:" + Session["tokenno"].ToString() +
					") is returned herewith following reasons:-  \n";
			}


			return sb.ToString();
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted SQL literal. For example,
		/// "O'K" becomes "O''K". Null is returned as null.
		/// </summary>
		private static string SqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Keeps only digits, commas and spaces, so the result fits an SQL "in" list. For example,
		/// "4,9;x" becomes "4,9". Null is returned as null.
		/// </summary>
		private static string SqlNumberList(string value)
		{
			if (value == null)
				return null;
			StringBuilder sbNumbers = new StringBuilder();
			foreach (char ch in value)
			{
				if ((ch >= '0' && ch <= '9') || ch == ',' || ch == ' ')
					sbNumbers.Append(ch);
			}
			return sbNumbers.ToString();
		}

		/// <summary>
		/// Looks up the reason texts for the given order numbers and returns them as HTML rows,
		/// also numbering them into m_objectionReport. For auditors it then replaces the stored
		/// objections of this token with the rows found.
		/// </summary>
		private string GetReasons4Rejection(string temps)
		{
			SqlDataReader dtBill;
			string stemp=null;
			int iorders=0;
			long lTokenno=0L;
			string nBilltype=null;
			if (Session["tokenno"].ToString().Length>0)
			{
				lTokenno=Convert.ToInt64(Session["tokenno"]);
			}
			int userTypeId = Convert.ToInt32(Session["userTypeid"]);
			string sUserid = Session["userid"].ToString();
			StringBuilder sb1 = new StringBuilder();
			string sqlBillType=SqlText(billTypeCode);
			string sqlOrders=SqlNumberList(temps);
			string strQuery="";
			// Budget mode adds a fixed "budget not available" row with orders '0', so it sorts
			// ahead of the selected reasons.
			if(Session["budgetflag"].ToString()=="1")
			{
				strQuery="SELECT Descr, Descr1, Descr2, Descr3, Rules,Orders FROM Query WHERE (BillType = '" + sqlBillType +"'";  
				// Matches the exact bill type or its group code. For example, "120345" also
				// matches "120000", the first two characters plus "0000". The normal query further
				// down also matches the common type "00".
				strQuery=strQuery + " or BillType = substring('"+sqlBillType+"',1,2)+ '0000')";
				strQuery=strQuery+" and orders in (" + sqlOrders + ")  Union ";

				strQuery=strQuery+" Select 'Sufficient Budget Allotment Not Available' as Descr, ''as Descr1, '' as Descr2, ";
				strQuery=strQuery+" '' as Descr3, '' as Rules,'0' as orders from query ";

				strQuery=strQuery+" ORDER BY Orders";

			}
			else
			{
				strQuery="SELECT Descr, Descr1, Descr2, Descr3, Rules FROM Query WHERE ((BillType = '" + sqlBillType +"'";  
				strQuery=strQuery + " or BillType = substring('"+sqlBillType+"',1,2)+ '0000')";
				strQuery=strQuery + " or BillType='00')";
				strQuery=strQuery+" and orders in (" + sqlOrders + ")" +
					"  ORDER BY Orders";
			}
			dtBill = check.GetQueryReason4BillType(strQuery);
			while (dtBill.Read())
			{
				iorders=iorders+1;
				string sBillType	= dtBill.IsDBNull(0) ? "" : dtBill.GetString(0);
				string sInvalidCode = dtBill.IsDBNull(1) ? "" : dtBill.GetString(1);
				// Column 3 (Descr3) is the text shown and printed. Null falls back to htmlspace.
				stemp				= dtBill.IsDBNull(3) ? htmlspace : dtBill.GetString(3);
				string sRules		= dtBill.IsDBNull(4) ? "" : dtBill.GetString(4);
				sb1.Append("<tr><td>" + htmlspace + stemp + "</td>");
				// Non-counter users get numbered lines such as "1. text". Counters get the text
				// padded to 25 characters.
				if (Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.Counter.ToString() && stemp.Length>0)
				{
					m_objectionReport = m_objectionReport + "\n" + iorders.ToString() + ". " + stemp;
				}

				if (Session["userTypeid"].ToString()==AppGlobal.USER_TYPE.Counter.ToString() && stemp.Length>0)
				{
					m_objectionReport = m_objectionReport + "\n" + string.Format("{0,-25}",stemp);
				}
			}
			dtBill.Close();
			// Only auditor-type users store objections. Existing ones are deleted, then each
			// matching row is inserted with its bill type, its integer Orders value and the
			// session audit level.
			if (Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.Counter.ToString() && 
				Session["userTypeid"].ToString()!=AppGlobal.USER_TYPE.OnlineUser.ToString())
			{

				strQuery="SELECT BillType,Orders,Descr, Descr1, Descr2, Descr3, Rules FROM Query WHERE ((BillType = '" + sqlBillType +"'";  
				strQuery=strQuery + " or BillType = substring('"+sqlBillType+"',1,2)+ '0000')";
				strQuery=strQuery + " or BillType='00')";
				strQuery=strQuery+" and orders in (" + sqlOrders + ")" + 
					"  ORDER BY Orders";
				dtBill = check.GetQueryReason4BillType(strQuery);
				stemp=null;
				int auditlevel=Convert.ToInt32(Session["gAuditLevel"]);
				check.DeleteBillObjections(lTokenno,billTypeCode,sUserid,userTypeId);
				while (dtBill.Read())
				{
					stemp= dtBill.IsDBNull(0) ? htmlspace : dtBill.GetString(0);
					iorders=dtBill.GetInt32(1);
					check.BillObjectionIns(lTokenno,nBilltype,stemp,sUserid,userTypeId,iorders,auditlevel);
				}
				dtBill.Close();
			}
			
			return sb1.ToString();
		}
		/// <summary>
		/// Adds the officer name and a blank row for non-counter users, and the name to the
		/// plain-text copy. Counters get an empty string.
		/// </summary>
		private string GetSignedBy()
		{
			string tempreport = "";
			if (userTypeId != AppGlobal.USER_TYPE.Counter)
			{
				string temp2 = "<tr><td colspan=2 align='right' class='reportheadline3'>" + Session["gOfficer1"].ToString() + "</td></tr>";
				m_objectionReport = m_objectionReport + "\n\n\n\n\t\t\t\t\t\t " + Session["gOfficer1"].ToString();

				string post = "<tr><td colspan=2 align='right' class='reportheadline3'> &nbsp;</td></tr>";

				tempreport=temp2+post;
			}
			return tempreport;
		}
		#region Public Lists
		/// <summary>
		/// ViewState-backed values handed to the print page. Both getters need a prior set.
		/// </summary>
		public string ObjectionList
		{
			get{ return ViewState["objections"].ToString(); }
			set{ ViewState["objections"] = value;}
		}
		public string GetTokenforPrinting
		{
			get{ return ViewState["sPrintToken"].ToString(); }
			set{ ViewState["sPrintToken"] = value;}
		}
		#endregion
		/// <summary>
		/// Plain-text counter slip repeated four times. The first copy opens with one line break
		/// and later copies with four. mTokenNo must be at least 15 characters, since characters 4
		/// to 14 are printed. Each field is left-aligned in 25 columns.
		/// </summary>
		private string GetCounterReport()
		{
			StringBuilder sbid=new StringBuilder();
			string temp1,temp2,temp3,temp4,ECSAmount;
			string ECS = Session["ecs"].ToString();
			temp1=((string)Session["gOffice"]).Trim();
			temp2="Token :"+	mTokenNo.Substring(4,11);
			temp3=DateTime.Now.ToString("dd-MMM-yyyy")+"("+ECS+")";
			temp4="Rs."+Session["billamt"];
			ECSAmount = Session["gDOCode"].ToString().ToUpper().Trim();
			int loop;
			for(loop=0;loop<4;loop++)
			{
				if(loop==0)
				{
					sbid.Append(string.Format("\r\n\t{0,-25}",temp1));
				}
				else  
				{
					sbid.Append(string.Format("\r\n\r\n\r\n\r\n\t{0,-25}",temp1));
				}
				sbid.Append(string.Format("\r\n\t{0,-25}",temp2+"*"));
				sbid.Append(string.Format("\r\n\t{0,-25}",temp3));
				sbid.Append(string.Format("\r\n\t{0,-25}",temp4+"/-"));
				sbid.Append(string.Format("\r\n\t{0,-25}",ECSAmount+ "*"));
					
			}
			sbid.Append("\r\n\r\n\r\n");
			return sbid.ToString();
		}
		/// <summary>
		/// HTML acknowledgement for online submission. The detail table is added only when the DDO
		/// lookup finds a row, and the reader is closed either way.
		/// </summary>
		private string GetOnlineTokenReport()
		{
			string htmlspace="";
			StringBuilder sbReport=new StringBuilder();
			string temp = "MAS";
			string strDOname=(string)Session["gOffice"];
			temp = "<tr><td colspan=2 align='center' class='reportheadline2'>" + strDOname + "</td></tr>";
			sbReport.Append(temp);
				
			string DDOName = "";
			SqlDataReader dtAddress = check.GetDDOAddress(DOCode);
			if (dtAddress.Read())
			{
				DDOName = dtAddress.IsDBNull(0) ? htmlspace : dtAddress.GetString(0);

				sbReport.Append("<tr><td colspan=2 align='center'>");
				sbReport.Append("<table border='0' cellpadding='1' cellspacing='2' width='60%'>");
				sbReport.Append("<tr><td colspan=2 align='center' class='reportheadline2'><u>Acknowledgement Slip</u></td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> Bill Submitted Date</td><td class='normal'>" + System.DateTime.Now.ToString("dd-MMM-yyyy") + "</td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> Token Number</td><td class='normal'>  " + mTokenNo.Substring(4,11) + "</td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> DO Code</td><td class='normal'> " + DOCode + " - " + DDOName + "</td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> DP Code</td><td class='normal'>  " + mDPCode + "</td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> Bill Type</td><td class='normal'>  " + billTypeDesc + "</td></tr>");
				sbReport.Append("<tr><td align='right' class='reportheadline3'> Bill Amount</td><td class='normal'>  " + mBillAmount + "</td></tr>");
				sbReport.Append("</table></td></tr>");
			}
			dtAddress.Close();


			return sbReport.ToString();
		}
		/// <summary>
		/// Plain-text version of the acknowledgement: a title, a 25-dash rule, the office, the
		/// token slice and the date.
		/// </summary>
		private string GetOnlineAcknowledgementSlip()
		{
			StringBuilder sbid=new StringBuilder();
			string temp1,temp2,temp3,temp4;
			temp1=((string)Session["gOffice"]).Trim();
			temp2="TokenNo:-"+	mTokenNo.Substring(4,11);
			temp3="Bill Submitted Date:-"+System.DateTime.Now.ToString("dd-MMM-yyyy");
			temp4="Rs."+Session["billamt"];
			sbid.Append(string.Format("\n{0,-25}","Acknowledgement Slip"));
			sbid.Append(string.Format("\n{0,-25}","".PadRight(25,'-')));
			sbid.Append(string.Format("\n{0,-25}",temp1));
			sbid.Append(string.Format("\n{0,-25}",temp2+"**"));
			sbid.Append(string.Format("\n{0,-25}",temp3));
			return sbid.ToString();
		}
		/// <summary>
		/// HTML token report with two side-by-side copies in four-column rows. The detail rows
		/// appear only when the DDO address is found. Failures are rethrown as
		/// ApplicationException.
		/// </summary>
		private string GetTokenReport()
		{
			StringBuilder sbReport=new StringBuilder();
			try
			{
				string sDOname;
				string DDOName = "";
				string ECS = Session["ecs"].ToString();
				sDOname=(string)Session["gOffice"];
				string temp = "MAS";

				temp = "<tr><td colspan=2 align='center' class='reportheadline2'>" + sDOname +
					"</td><td colspan=2 align='center' class='reportheadline2'>" + sDOname + 
					"</td></tr>"; 
				sbReport.Append(temp);
				
				SqlDataReader dtAddress = check.GetDDOAddress(DOCode);
				if (dtAddress.Read())
				{
					DDOName = dtAddress.IsDBNull(0) ? htmlspace : dtAddress.GetString(0);

					sbReport.Append("<tr><td align='right' class='reportheadline3'> Date    :</td><td class='normal'>" + System.DateTime.Now.ToString("dd-MMM-yyyy")+"("+ECS.Trim()+")" + "</td><td align='right' class='reportheadline3'> Date  :</td><td class='normal'>" + System.DateTime.Now.ToString("dd-MMM-yyyy")+"("+ECS.Trim()+")" + "</td></tr>");
					sbReport.Append("<tr><td align='right' class='reportheadline3'> Token No:</td><td class='normal'>  " + mTokenNo + "</td><td align='right' class='reportheadline3'> Token Number :</td><td class='normal'>  " + mTokenNo + "</td></tr>");
					sbReport.Append("<tr><td align='right' class='reportheadline3'> DO Code :</td><td class='normal'> " + DOCode + " - " + DDOName + "</td><td align='right' class='reportheadline3'> DO Code :</td><td class='normal'> " + DOCode + " - " + DDOName + "</td></tr>");
					sbReport.Append("<tr><td align='right' class='reportheadline3'> DP Code\t :</td><td class='normal'>  " + mDPCode + "</td><td align='right' class='reportheadline3'> DP Code\t :</td><td class='normal'>  " + mDPCode + "</td></tr>");
					sbReport.Append("<tr><td align='right' class='reportheadline3'> Amount  :</td><td class='normal'>  " + mBillAmount + "</td><td align='right' class='reportheadline3'> Bill Amount :</td><td class='normal'>  " + mBillAmount + "</td></tr>");
					sbReport.Append("<tr><td align='right' class='reportheadline3'> &nbsp;</td><td class='normal'>  " + (string)Session["gOfficer1"] + "</td><td align='right' class='reportheadline3'>&nbsp;</td><td class='normal'>  " + (string)Session["gOfficer1"] + "</td></tr>");
				}
				dtAddress.Close();
			
			
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
			return sbReport.ToString();
		}
		
		private void dgCheckList_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
		
		}
		/// <summary>
		/// Saves the overrule remark for the token, then returns to the audit home page. The
		/// redirect runs only if the save did not throw.
		/// </summary>
		protected void btnSaveRemark_Click(object sender, System.EventArgs e)
		{
			try
			{
				long lTokenno      =Convert.ToInt64(Session["tokenno"]);
				
				check.SaveAuditorOverruleRemark(lTokenno,txtOverruleRemark.Text);
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}
			Response.Redirect("../Audit/AuditDefault.aspx");
		}

		/// <summary>
		/// Opens the new-rule panel. SetPrivateVars refreshes the bill fields on this postback.
		/// </summary>
		protected void btnadd_Click(object sender, System.EventArgs e)
		{
			SetPrivateVars();
			this.Panel2.Visible=true;
		}

		/// <summary>
		/// Stores the typed rule against the token and closes the panel. prepareReport later adds
		/// txtnewrule to the preview and the letter.
		/// </summary>
		protected void btnsave_Click(object sender, System.EventArgs e)
		{
			try
			{
				long lTokenno      =Convert.ToInt64(Session["tokenno"]);
				
				check.SaveNewAuditRule(lTokenno,txtnewrule.Text);
			}
			catch(Exception ex)
			{
				throw(new ApplicationException(ex.Message));
			}
			this.Panel2.Visible=false;
		}

		protected void btncancel_Click(object sender, System.EventArgs e)
		{
			this.Panel2.Visible=false;
		}
	}
}
