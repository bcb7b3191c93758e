using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
    public partial class BillInfo : System.Web.UI.UserControl    
    {
        /// <summary>
        /// Business-rules object behind every query in this control: bill lookup, sub-category
        /// lists, form URLs, objections and all CPS reads and writes.
        /// </summary>
        private CommonBZ commonBz =new CommonBZ();
        /// <summary>
        /// Assigned only in Page_Load when the session mode is BILL_PASSING or BILL_UPDATE; in any
        /// other mode it keeps its default value.
        /// </summary>
        private AppGlobal.APP_MODE appMode;
        private DataTable _dttable;
        /// <summary>
        /// Used only by BindGpfSuffix to load the suffix drop-down.
        /// </summary>
        private VenusBZ venus = new VenusBZ();
        /// <summary>
        /// Filled by cpsamountcheck and compared against lblamt in btnclosed_Click; as an instance
        /// field it survives only the current request, so both must run in the same postback.
        /// </summary>
        string amt;
        long amt_Pfsubs= 0;
        /// <summary>
        /// Type argument passed to Cps_Ecsdata when an ECS salary bill is reconciled.
        /// </summary>
        private string Pftype = "C";
        /// <summary>
        /// Code passed to Cps_P3 alongside the token number during ECS salary reconciliation.
        /// </summary>
        private string Dpcode_P3 = "8342";
       

        #region Form Events

        /// <summary>
        /// On the first request it loads the bill for the session token, hides the CPS entry panel
        /// and fills the suffix list; on every request it applies the sub-category enabling rule
        /// and republishes the query bill type.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           

            // Only on first load, because postbacks restore text boxes and list items from view
            // state and rebinding would discard the user's current selections.
            if (!Page.IsPostBack)
            {
                PopulateBillInfoControl();
                Panl1.Visible = false;
                BindGpfSuffix();
                
            }

            // Holds the raw session value so it can be null-checked before the cast to APP_MODE.
            object o;

            // Disable the BillSubCategory values if the screen is opened for editing.
            if (Session["billsubmitmode"].ToString().ToLower() != "o")
            {
                // Session["billsubmitmode"] must exist before this control loads: a missing value
                // makes ToString throw, and this block is outside any try.
                o = Session["appmode"];
                if (o != null)
                {
                    // Passing and update modes lock both sub-category lists and remember the mode;
                    // other modes re-enable them. If "appmode" is absent, the lists keep whatever
                    // Enabled state the markup or view state gives them.
                    if ((AppGlobal.APP_MODE)o == AppGlobal.APP_MODE.BILL_PASSING || (AppGlobal.APP_MODE)o == AppGlobal.APP_MODE.BILL_UPDATE)
                    {
                        cboBillSubCategory1.Enabled = false;
                        cboBillSubCategory2.Enabled = false;
                        appMode = (AppGlobal.APP_MODE)o;
                    }
                    else
                    {
                        cboBillSubCategory1.Enabled = true;
                        cboBillSubCategory2.Enabled = true;
                    }   
                }
            }

            try
            {
                // Publishes the most specific bill type the user has picked; any failure is
                // swallowed so that page loading continues.
                Session["BillTypeForVolume"] = GetBillTypeCode4Query();                
            }
            catch{}            
        }
        public string GetDOCode
        {
            // Trimmed text of the drawing-officer box, so it reflects either what PopulateBillInfo
            // wrote or a later user edit.
            get {return txtDrawingOfficer.Text.Trim(); }
        }
        #endregion 

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // The designer hook runs before the base class raises Init, so any wiring it adds is
            // in place for Init handlers.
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

        #region Bill Default Info "get" Methods
        /// <summary>
        /// Reads the first row for the token and stores its columns, by ordinal, under the
        /// view-state keys that the Bill Default Properties read. It returns true when a row exists
        /// and false otherwise. Columns 10 and 11 are not read. Any exception is rethrown as an
        /// ApplicationException carrying only the message, and the reader is disposed on every
        /// path.
        /// </summary>
        public bool GetBillDetailsByTokenNo(long tokenNo)
        {          
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.GetBillDetailsByTokenNo(tokenNo);
                // Recorded before the read, so the token is kept in session even when no bill row
                // is found.
                Session["Tokenno"] = tokenNo;
                if(dr.Read())
                {

                    // A null token column is stored as 0, which TokenNo then returns.
                    ViewState["mTokenNo"] = (dr.IsDBNull(0))? 0 : dr.GetInt64(0);

                    ViewState["mDPCode"] = (dr.IsDBNull(1)) ? null : dr.GetString(1);
                    ViewState["mDOCode"] = (dr.IsDBNull(2)) ? null : dr.GetString(2);
                    // Runs before the remaining columns are stored. It only shows the objection
                    // label when a row exists, but its exceptions abort the whole lookup.
                    Billobjection(Convert.ToInt64(tokenNo));
                    try
                    {
                        // ToString throws when the DO code column was null; the empty catch then
                        // leaves any earlier Session["mDOCode"] in place.
                        Session["mDOCode"] = ViewState["mDOCode"].ToString();
                    }
                    catch { }
                    ViewState["mBillTypeCode"] = (dr.IsDBNull(3)) ? null : dr.GetString(3);
                    ViewState["mBillAmount"] = (dr.IsDBNull(4)) ? 0 : Convert.ToDouble(dr.GetValue(4));
                    ViewState["mDODesc"] = (dr.IsDBNull(5)) ? "" : dr.GetString(5);
                    ViewState["mDPDesc"] = (dr.IsDBNull(6)) ? "" : dr.GetString(6);
                    ViewState["mBillTypeDesc"] = (dr.IsDBNull(7)) ? "" : dr.GetString(7);
                    // Drops the first six characters of the description, for example
                    // "012345Salary" becomes "Salary". A description shorter than six characters
                    // throws, and the catch below rethrows it.
                    lblFormTitle.Text = ViewState["mBillTypeDesc"].ToString().Substring(6);
                    ViewState["mBillSub1"] = (dr.IsDBNull(8)) ? "" : dr.GetString(8);
                    ViewState["mBillSub2"] = (dr.IsDBNull(9)) ? "" : dr.GetString(9);

                    // Column 12 chooses the ECS mode: "0" and "1" are matched exactly, and any
                    // other value, including "" for a null column, is treated as ECS salary.
                    EcsNonEcs((dr.IsDBNull(12)) ? "" : dr.GetString(12));

                    StringBuilder strBuilder = new StringBuilder();
                    string sNewLine = System.Environment.NewLine;
                    strBuilder.Append("<script language='JavaScript'>" + sNewLine);
                    strBuilder.Append("function ShowDOSignature()" + sNewLine);
                    strBuilder.Append("{" + sNewLine);
                    strBuilder.Append("window.open('../DOSignatureView.aspx?&DOC=" + (string)ViewState["mDOCode"] + "', 'DOSignview','width=600,height=180,toolbar=false' );" + sNewLine);
                    strBuilder.Append("}" + sNewLine);
                    strBuilder.Append("</script>" + sNewLine);

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }  
        }
        /// <summary>
        /// Labels the bill by its ECS flag. Both ECS kinds load the bill month and year and show
        /// the employee link and month/year labels. The salary kind additionally reconciles the CPS
        /// subscription total against the P3 total.
        /// </summary>
        private void EcsNonEcs(string type)
        {
            if (type == "0")
            {
                lblBillTypeEcsNonEcs.Text = "Non ECS";            
            }
            else if (type == "1")
            {
                lblBillTypeEcsNonEcs.Text = "ECS Non Salary";
                BillmonthandYear();
                lnkEmployee.Visible = true;
                lblmonth.Visible = true;
                lblyear.Visible = true;
                lblmth.Visible = true;
                lblyr.Visible = true;              
                
            }
            else
            {
                lblBillTypeEcsNonEcs.Text = "ECS Salary";
                BillmonthandYear();
                lnkEmployee.Visible = true;
                lblmonth.Visible = true;
                lblyear.Visible = true;
                lblmth.Visible = true;
                lblyr.Visible = true;
                // Stale totals from an earlier bill are removed first, so a query that returns no
                // row shows as an error instead of reusing old amounts.
                Session.Remove("Pfsubs");
                Session.Remove("P3Amt");
                // Both helpers write their session totals only when the query returns a non-null
                // first column. TokenNo works here because GetBillDetailsByTokenNo stored mTokenNo
                // before calling this method.
                Cps_Ecsdata(Convert.ToInt64(TokenNo), Pftype);
                Cps_P3(Convert.ToInt64(TokenNo), Dpcode_P3);
                long ecs_Amt=0;
                long p3_Amt = 0;

                if (Session["Pfsubs"] != null)
                {
                    // Converted through Int32 and then widened to long, so a total outside Int32
                    // range throws OverflowException, which surfaces as an ApplicationException
                    // from the lookup.
                    ecs_Amt = Convert.ToInt32(Session["Pfsubs"].ToString());
                    Session["Ecsdata_Amt"] = ecs_Amt;
                }
                else
                {
                    // A missing total is recorded as 0, and the comparison below then treats it as
                    // 0.
                    lblCpsError.Visible = true;
                    lblCpsError.Text = "Error  Cps Amount not tallied";
                    Session["Ecsdata_Amt"] = ecs_Amt;
                }

                if (Session["P3Amt"] != null)
                {
                    p3_Amt = Convert.ToInt32(Session["P3Amt"].ToString());
                    Session["P3_Amount"] = p3_Amt;
                }
                else
                {
                    lblCpsError.Visible = true;
                    lblCpsError.Text = "Error  Cps Amount not tallied";
                    Session["P3_Amount"] = p3_Amt;
                }
          
                

                    // Example: a total of 15000 on both sides clears the error text; 15000 against
                    // a missing P3 row (0) shows both figures and the error. The displayed values
                    // are read back from the session entries set above.
                    if(ecs_Amt != p3_Amt)
                    {
                    
                

                    lblCpsError.Visible = true;
                    lblp3_amt.Visible = true;
                    lblecs_At.Visible = true;
                    lblecsdata.Visible = true;
                    lblP3.Visible = true;
                    lblCpsError.Text = "Error Cps Amount not tallied";
                    lblecs_At.Text = Session["Ecsdata_Amt"].ToString();
                    lblp3_amt.Text = Session["P3_Amount"].ToString();
                

                }
                else
                {
                // Only the text is cleared; a Visible flag set by a missing-total branch above
                // stays set.
                lblCpsError.Text = "";
                }
      
            }
        }
        /// <summary>
        /// Copies the view-state bill values into the text boxes and labels and publishes bill
        /// type, amount and DP code to session for other pages. It must follow a successful
        /// GetBillDetailsByTokenNo, because the string getters call ToString on the stored values
        /// and throw when a key is null, for example a null DP code.
        /// </summary>
        public void PopulateBillInfo()
        {
            txtTokenNo.Text = TokenNo.ToString();
            txtBillType.Text = BillTypeCode;
            txtDPCode.Text = DPCode;
            txtDrawingOfficer.Text = DOCode;
            // billAmount is a double, 0 when the amount column was null.
            txtBillAmount.Text = billAmount.ToString();
            lblDODesc.Text = DODesc;
            lblDPDesc.Text = DPDesc;
            lblBillTypeDesc.Text = billTypeDesc;
            Session["billtype"] = txtBillType.Text;
			Session["BillAmt"]  = txtBillAmount.Text;
            Session["DPCode"] = txtDPCode.Text;
        }
        /// <summary>
        /// Blanks the bill fields and descriptions but leaves the token box, sub-category lists and
        /// session values untouched.
        /// </summary>
        public void ClearBillInfo()
        {
            txtBillType.Text = "";
            txtDPCode.Text = "";
            txtDrawingOfficer.Text = "";
            txtBillAmount.Text = "";
            lblDODesc.Text = "";
            lblDPDesc.Text = "";
            lblBillTypeDesc.Text = "";
        }
        #endregion		

        #region Bill SubCategory "set" Methods
        /// <summary>
        /// The getter returns null while the placeholder at index 0, or nothing, is selected. The
        /// setter stores the value in view state, selects the matching item, and shows btncps only
        /// for "010200", the same value btncps_Click requires.
        /// </summary>
        public string BillSub1SelectedValue
        {
            get 
            {
                if (cboBillSubCategory1.Items.Count > 0 && cboBillSubCategory1.SelectedIndex >=1)
                {
                    return this.cboBillSubCategory1.SelectedItem.Value ;
                }
                else
                {
                    return null;
                }
            }
            set  
            {
                this.ViewState["billsub1"] = value;
                if (value != null || value != "")
                {
                    // The count check skips a list holding only the placeholder. When FindByValue
                    // finds no match, IndexOf gives -1 and the list selection is cleared.
                    if (cboBillSubCategory1.Items.Count > 1)
                    {
                        System.Web.UI.WebControls.ListItem oLst = cboBillSubCategory1.Items.FindByValue(this.ViewState["billsub1"].ToString()); 
                        cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(oLst);
                    }
                }
                if (value == "010200")
                {
                    btncps.Visible = true;
                }
                else
                {
                    btncps.Visible = false;
                }
            }        
        }
        public string BillSub2SelectedText
        {
            get 
            {
                // A text stored in view state through the setter overrides the live list;
                // otherwise the selected text is used, or "0" when only the placeholder is
                // selected.
                if (this.ViewState["billsub2txt"] == null)
                {
                    if (cboBillSubCategory2.Items.Count > 1 && cboBillSubCategory2.SelectedIndex >=1)
                    {
                        return this.cboBillSubCategory2.SelectedItem.Text ;
                    }
                    else
                    {
                        return "0";
                    }
                }
                else
                {
                    return this.ViewState["billsub2txt"].ToString();
                }
            }
            set  
            {
                this.ViewState["billsub2txt"] = value;
                if (value != null || value != "")
                {
                    if (cboBillSubCategory2.Items.Count > 1)
                    {
                        // ListItem equality compares both Value and Text, and this item has both
                        // set to the given text, so only an item whose value and text both equal
                        // it is found. With no match, IndexOf gives -1 and the selection is
                        // cleared.
                        System.Web.UI.WebControls.ListItem oLst = new ListItem(this.ViewState["billsub2txt"].ToString());  
                        cboBillSubCategory2.SelectedIndex = cboBillSubCategory2.Items.IndexOf(oLst);
                    }
                }
            }        
        }
        public string BillSub2SelectedValue
        {
            get 
            {
                // Like the text property, a value stored through the setter takes precedence over
                // the live drop-down selection.
                if (this.ViewState["billsub2"] == null)
                {
                    if (cboBillSubCategory2.Items.Count > 1 && cboBillSubCategory2.SelectedIndex >=1)
                    {
                        return this.cboBillSubCategory2.SelectedItem.Value ;
                    }
                    else 
                    {
                        return null;
                    }
                }
                else
                {
                    return this.ViewState["billsub2"].ToString();
                }
            }
            set  
            {
                this.ViewState["billsub2"] = value;
                if ( value != null ||  value != "")
                {
                    if (cboBillSubCategory2.Items.Count > 1)
                    {
                        // Deselecting first keeps a single selection, since a DropDownList refuses
                        // to render with more than one selected item.
                        cboBillSubCategory2.SelectedItem.Selected = false;
                        cboBillSubCategory2.Items.FindByValue(this.ViewState["billsub2"].ToString()).Selected = true;
 
                    }
                }
            }        
        }
        #endregion 

        #region BillSubCategory methods
        /// <summary>
        /// Chooses the data source for the first sub-category list from the DP code, binds it,
        /// optionally restores a selection, then adds the placeholder and may hide one item. It
        /// needs txtDPCode to hold at least 14 characters and txtBillType at least 2; otherwise
        /// Substring throws and the catch rewraps the error.
        /// </summary>
        public void BindBillSub1() 
        {
            ListItem li;
            bool bAdjbudget = false;
            SqlDataReader drSub1 = null;
            Session["Adjbudget"] = "";
            try
            {
                // The first four DP code characters are parsed as a number: "5123…" (5123 < 6000)
                // probes for a specific list, while "6001…" skips the probe. A non-numeric prefix
                // throws FormatException.
                if (Convert.ToInt64(txtDPCode.Text.Substring(0, 4)) < 6000)
                {
                    // The query is run once here just to test for a row and again below for
                    // binding, because reading a row consumes it from the reader.
                    SqlDataReader dr1 = commonBz.GetBillSub1ByCode(txtDPCode.Text.Substring(11, 3), txtBillType.Text.Substring(0, 2));   
                    if(dr1.Read())
                    {
                        bAdjbudget = true;
                    }
                    if(dr1!=null)
                       dr1.Dispose();
                }
                else
                {
                    bAdjbudget = false;
                }
                // Checking Adjustable budget Account or not, for getting subcategory
                if (bAdjbudget)
                {
                    drSub1 = commonBz.GetBillSub1ByCode(txtDPCode.Text.Substring(11, 3), txtBillType.Text.Substring(0, 2));
                    cboBillSubCategory1.DataSource = drSub1;
                }
                else
                {
                    // Falls back to the general list for the first two characters of BillTypeCode,
                    // taken from view state rather than the text box.
                    cboBillSubCategory1.DataSource = commonBz.GetBillSub1(BillTypeCode.Substring(0, 2), 2);
                }
                cboBillSubCategory1.DataTextField = "BillDesc";
                cboBillSubCategory1.DataValueField = "BillType";
                cboBillSubCategory1.DataBind();
                if (drSub1 != null)
                    drSub1.Dispose();
                // With a selection past index 1, the selection is replaced by the session's
                // tempbillsub1 value (the view-state value read first is overwritten). The chosen
                // value is saved, its adjustable-budget result goes to session, and tempbillsub1
                // is reset to "".
                if (cboBillSubCategory1.SelectedIndex > 1)
                {
                    string strbillsub1 = (this.ViewState["billsub1"] != null) ? this.ViewState["billsub1"].ToString() : null;
                    strbillsub1 = (Session["tempbillsub1"] != null)? Session["tempbillsub1"].ToString() : null;
                    li = cboBillSubCategory1.Items.FindByValue(strbillsub1);
                    cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(li);
                    this.ViewState["billsub1"] = cboBillSubCategory1.SelectedItem.Value;
                    Session["Adjbudget"] = commonBz.GetAdjbudget(cboBillSubCategory1.SelectedItem.Value);
                    Session["tempbillsub1"] = "";
                }
                // The placeholder is inserted after binding so it sits at index 0 and shifts real
                // items by one; that is why the getters treat index 0 as no selection and test
                // SelectedIndex >= 1.
                li = new ListItem("<<Bill Sub Category-1>>", "0");
                cboBillSubCategory1.Items.Insert(0, li);
                // Unless Session["gHillStation"] is "y" in any case, the "040701" item is removed
                // from the list. The session value must exist or ToString throws.
                if (Session["gHillStation"].ToString().ToLower() != "y")
                {
                    li = cboBillSubCategory1.Items.FindByValue("040701");
                    if (li != null)
                    {
                        int ithillst = cboBillSubCategory1.Items.IndexOf(li);
                        cboBillSubCategory1.Items.RemoveAt(ithillst);
                    }    
                }
                
            }
            catch (Exception ex)
            {
                // The original message is kept with a suffix naming this list; the original
                // exception object is not attached.
                throw new ApplicationException(ex.Message + " - from BillSub1");
            }
        }
        /// <summary>
        /// Reselects the first sub-category from the session's tempbillsub1 if present, otherwise
        /// from view state, then copies the selected text into the detailed title. A value not in
        /// the list gives IndexOf -1, which clears the selection.
        /// </summary>
        private void SetSelectItem4BillSub1()
        {            
            string sbillsub1= null;
            if (Session["tempbillsub1"] != null)
            {
                sbillsub1 = (Session["tempbillsub1"] != null)? Session["tempbillsub1"].ToString(): null;
            }
            else
            {
                sbillsub1 = (this.ViewState["billsub1"] != null)? this.ViewState["billsub1"].ToString(): null;
            }
            System.Web.UI.WebControls.ListItem li = cboBillSubCategory1.Items.FindByValue(sbillsub1);  
            cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(li);
        
        lblFormDetailedTitle.Text = cboBillSubCategory1.SelectedItem.Text;        
    }  
        /// <summary>
        /// Synchronises the first list's selection, then loads the second list from it. With only
        /// the placeholder selected in the first list, it inserts just the second placeholder and
        /// stops.
        /// </summary>
        public void BindBillSub2() 
        {
            SetSelectItem4BillSub1();            
            try
            {
                ListItem li;
                if (cboBillSubCategory1.SelectedIndex < 1)
                {
                    li = new ListItem("<<Bill Sub Category-2>>", "0");
                    cboBillSubCategory2.Items.Insert(0, li);
                
                    return;
                }

                string sBillSubStart =null;             
                // The first four characters of the first sub-category select the second list, for
                // example "010200" gives "0102".
                sBillSubStart = cboBillSubCategory1.SelectedItem.Value.Substring(0, 4);        
                cboBillSubCategory2.DataSource = commonBz.GetBillSub2(sBillSubStart,3);
                cboBillSubCategory2.DataTextField = "BillDesc";
                cboBillSubCategory2.DataValueField = "BillType";
                cboBillSubCategory2.DataBind();

                if (cboBillSubCategory2.SelectedIndex > 0)
                {
                    // ViewState["billsub2"] must be set on this path or ToString throws, which the
                    // catch below rewraps.
                    li = cboBillSubCategory2.Items.FindByValue(this.ViewState["billsub2"].ToString());
                    cboBillSubCategory2.SelectedIndex = cboBillSubCategory2.Items.IndexOf(li);
                    this.ViewState["billsub2"] = cboBillSubCategory2.SelectedItem.Value;
                }
                li = new ListItem("<<Bill Sub Category-2>>", "0");
                cboBillSubCategory2.Items.Insert(0, li);               
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message  + "- from BillSub2");
            }
        }
        public void ClearBillSub1Value()
        {
            // Deselects whatever item is current; it does not pick the placeholder explicitly.
            cboBillSubCategory1.SelectedItem.Selected = false;
        }

        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            // Empty or non-numeric token text throws FormatException here, before the lookup and
            // outside any catch in this handler.
            if(GetBillDetailsByTokenNo(Convert.ToInt64(txtTokenNo.Text)))
            {                
                PopulateBillInfo();
            }
            else
            {
                // Only the four bill text boxes are blanked; description labels keep their
                // previous values.
                this.txtBillType.Text ="";
                this.txtDrawingOfficer.Text="";
                this.txtDPCode.Text="";
                this.txtBillAmount.Text="";
                lblMessage.Text = "Tokan Number not found.";
            }
        }
        #endregion 

        #region Bill Info - Populate & Search Method

        /// <summary>
        /// Loads the bill for Session["tokenno"] and rebuilds both sub-category lists in a fixed
        /// order. BindBillSub2 reads the first list's selection, so BindBillSub1 and the
        /// BillSub1SelectedValue assignment must come first. An empty token or a failed lookup
        /// clears the fields instead.
        /// </summary>
        public void PopulateBillInfoControl()
        {
            string strtokenno =null;
            strtokenno = (Session["tokenno"]!= null)?Session["tokenno"].ToString() :"";
            if(strtokenno != "" && strtokenno!=null)
            {
                this.txtTokenNo.Text =strtokenno;
                if(!GetBillDetailsByTokenNo(Convert.ToInt64(strtokenno)))
                {
                    ClearBillInfo();
                    return;
                }
                PopulateBillInfo();                
                BindBillSub1();
                // billSub1 prefers the session's tempbillsub1 over the stored column value.
                this.BillSub1SelectedValue = this.billSub1;
                BindBillSub2();
                // mBillSub2 holds "" for a null column, so Trim is safe whenever the lookup
                // succeeded.
                if(this.billSub2.Trim().Length > 0)
                    this.BillSub2SelectedValue =this.billSub2;

            }
            else
                ClearBillInfo();
        }        

        #endregion             

        #region Form Selection Event
        /// <summary>
        /// Records the chosen first sub-category in several session keys, then redirects to the
        /// form URL returned for it. Response.Redirect ends the current response, so every session
        /// value must be written before it. An empty URL shows "Invalid Selection" and keeps the
        /// user on this page.
        /// </summary>
        protected void cboBillSubCategory1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                //Code to check Adjbudget Account is exist
                Session["Adjbudget"] = commonBz.GetAdjbudget(cboBillSubCategory1.SelectedItem.Value);
                Session["tempbillsub1"] = cboBillSubCategory1.SelectedItem.Value;
                    //For Adjusted Budget Account Search
                lblFormDetailedTitle.Text = cboBillSubCategory1.SelectedItem.Text;
                Session["DPCode"] =txtDPCode.Text ;
                string sPageName = commonBz.GetFormUrl(cboBillSubCategory1.SelectedItem.Value);
                Session["pgAuditUrl"] = sPageName;
                Session["subbilltype1"] = cboBillSubCategory1.SelectedItem.Value;
                if (sPageName == "")
                {
                    lblMessage.Text = "Invalid Selection";
                }
                else
                {
                    Response.Redirect(sPageName);
                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = "Invalid Selection - " + ex.Message;
            }
            
        }


        #endregion 

        #region Bill Default Properties

        public long TokenNo
        {
            // Convert.ToInt64 returns 0 for a null view-state entry, so TokenNo reads 0 before any
            // lookup.
            get { return Convert.ToInt64(ViewState["mTokenNo"]); }
            set { ViewState["mTokenNo"] = value; }
        }

        public string BillTypeCode
        {
            // Like the other string getters here, this throws NullReferenceException when its key
            // is unset or was stored as null.
            get { return ViewState["mBillTypeCode"].ToString(); }
            set { ViewState["mBillTypeCode"] = value; }
        }
        public string billTypeDesc
        {
            // Shares the mBillTypeDesc key with BillTypeDesc below, so both read and write the
            // same value.
            get { return ViewState["mBillTypeDesc"].ToString(); }
            set { ViewState["mBillTypeDesc"] = value; }
        }

        public string DOCode
        {
            get { return ViewState["mDOCode"].ToString(); }
            set { ViewState["mDOCode"] = value; }
        }
        public string DODesc
        {
            get { return ViewState["mDODesc"].ToString(); }
            set { ViewState["mDODesc"] = value; }
        }
        public string DPCode
        {
            get { return  ViewState["mDPCode"].ToString(); }
            set { ViewState["mDPCode"] = value; }
        }
        public string DPDesc
        {
            get { return ViewState["mDPDesc"].ToString(); }
            set { ViewState["mDPDesc"] = value; }
        }
        public double billAmount
        {
            // Unboxing needs a stored double. The lookup always stores one, since its conditional
            // widens the 0 case to 0.0, but reading before any lookup throws on the null entry.
            get { return (double)ViewState["mBillAmount"]; }
            set { ViewState["mBillAmount"] = value; }
        }   
        public string BillTypeDesc
        {
            get { return ViewState["mBillTypeDesc"].ToString(); }
            set { ViewState["mBillTypeDesc"] = value; }
        }
        public string billSub1
        {
            get
            { 
                object o =null;
                // BindBillSub1 resets tempbillsub1 to "", which is non-null, so after that reset
                // this getter returns "" rather than the view-state value.
                o = Session["tempbillsub1"];
                if (o == null)
                {
                    o = ViewState["mBillSub1"];
                    return o.ToString();
                }
                else
                {
                    return o.ToString();
                }
            }
            set { ViewState["mBillSub1"] = value; }
        }
        public string billSub2
        {
            get { return ViewState["mBillSub2"].ToString(); }
            set { ViewState["mBillSub2"] = value; }
        }
        public string billSub2Text
        {
            get { return ViewState["BillSub2txt"].ToString(); }
            set { ViewState["BillSub2txt"] = value; }
        }
        /// <summary>
        /// Returns the most specific selection: a real second sub-category, else a real first one,
        /// else the raw bill type text. For example, with no second choice and "010200" first, the
        /// result is "010200".
        /// </summary>
        public string GetBillTypeCode4Query()
        {
            if (cboBillSubCategory2.SelectedIndex >= 1)
            {
                return cboBillSubCategory2.SelectedItem.Value;
            }
            else if (cboBillSubCategory1.SelectedIndex >= 1)
            {
                return cboBillSubCategory1.SelectedItem.Value;
            }
            else
            {
                return txtBillType.Text;
            }
        }

        #endregion 

        #region API_CPS

        /// <summary>
        /// The button text acts as the mode switch: "add" in any case inserts, and anything else,
        /// such as the "Update" set by the grid's Edit command, updates. Parsing or saving errors
        /// are shown in lblcpsdata instead of being thrown.
        /// </summary>
        protected void CmdAdd_Click(object sender, EventArgs e)
        {
            lblmsg.Text = "";
            try
            {
                if (CmdAdd.Text.ToLower() == "add")
                {
                    
                    // Month and year come both from the entry boxes and from the bill-period
                    // labels that btncps_Click filled from session. Every numeric box must parse
                    // or the insert is never attempted.
                    string s = commonBz.cpsdatains(Convert.ToInt64(txttoken.Text), txtcpsno.Text, ddlsuffix.SelectedItem.Value.ToString(), Convert.ToInt32(txtmonth.Text), Convert.ToInt32(txtyear.Text), Convert.ToInt32(lblcpsbillmonth.Text), Convert.ToInt32(lblcpsbillyear.Text), Convert.ToInt64(txtamount.Text));
                    lblcpsdata.Text = s;
                    BindCpsdata();
                    btnclosed.Visible = true ;
                    // Clearing runs after rebinding the grid, so the entry boxes are blanked only
                    // once the insert has returned.
                    Clear();
                }
                else
                {
                    UpdateRecord();   
                }
            }
            catch (Exception ex)
            {
                lblcpsdata.Text = "Saving failed - " + ex.Message;
            }
        }

        /// <summary>
        /// Saves the row whose id the grid's Edit command put in lblCid, then returns the form to
        /// insert mode.
        /// </summary>
        private void UpdateRecord()
        {
            try
            {

                string s = commonBz.Cpsdataupdate(Convert.ToInt64(lblCid.Text), Convert.ToInt64(txttoken.Text), txtcpsno.Text, ddlsuffix.SelectedItem.Value.ToString(), Convert.ToInt32(txtmonth.Text), Convert.ToInt32(txtyear.Text), Convert.ToInt64(txtamount.Text));
                lblcpsdata.Text = s;
                btnclosed.Visible = true;
                BindCpsdata();
                Clear();
                CmdAdd.Text = "add";
            }
            catch (Exception ex)
            {
                lblcpsdata.Text = "Saving failed - " + ex.Message;
            }
        }

        /// <summary>
        /// Reads the bill month and year by column name into session keys Mth and Yr and into the
        /// labels. btncps_Click later reads those session keys. With no row, nothing changes;
        /// exceptions propagate, but the reader is always disposed.
        /// </summary>
        public void BillmonthandYear()
        {
           SqlDataReader dr =null;
            try
            {
                dr = commonBz.GetBillmonthandYear(Session["tokenno"].ToString());
                if(dr.Read())
                {
                    Session["Mth"] = dr["Billmonth"].ToString();
                    lblmonth.Text = dr["Billmonth"].ToString();
                    Session["Yr"] = dr["BillYear"].ToString();
                    lblyear.Text = dr["BillYear"].ToString();
                }
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
       
        private void BindCpsdata()
        {
            // Binds the first table returned for the session token; the whole grid is refreshed
            // after every add, update or delete.
            DataGrid1.DataSource = commonBz.Getcpsdata(Convert.ToInt64(Session["tokenno"])).Tables[0];
            DataGrid1.DataBind();
        }

        /// <summary>
        /// Blanks the entry boxes and deselects the suffix; the token box and lblCid are left as
        /// they are.
        /// </summary>
        private void Clear()
        {
            txtcpsno.Text = "";
            txtmonth.Text = "";
            txtyear.Text = "";
            txtamount.Text = "";
            ddlsuffix.SelectedItem.Selected = false;
        }
        /// <summary>
        /// Opens the CPS entry panel only when cpsdatadpcodechk finds a row, which also loads the
        /// reference amount into lblamt, and the first sub-category is "010200". Session Mth and Yr
        /// must already be set by an ECS bill lookup or ToString throws.
        /// </summary>
        protected void btncps_Click(object sender, EventArgs e)
        {
           
            lblselect.Text = "";
            lblcpsdata.Text = "";
            if (cpsdatadpcodechk(Convert.ToInt64(txtTokenNo.Text)))
            {
                if (cboBillSubCategory1.SelectedItem.Value == "010200")
                {
                    txttoken.Text = Session["tokenno"].ToString();
                    lblcpsbillmonth.Text = Session["Mth"].ToString();
                    lblcpsbillyear.Text = Session["Yr"].ToString();
                    BindCpsdata();
                    Panl1.Visible = true;
                }
                else
                {
                    lblselect.Visible = true;
                    lblselect.Text = "Select Pay Arrear";
                }
            }
            else
            {
                lblselect.Visible = true;
                lblselect.Text = "No Data Found";
            }
        }
        protected void ddlsuffix_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        private void BindGpfSuffix()
        {
            // A "--Select--" entry with an empty value is inserted at index 0 after binding; text
            // and value are both the GpfSuffix column.
            ListItem li = new ListItem("--Select--", "");
            try
            {


                DataSet ds = venus.GetGpfSuffix();
                ddlsuffix.DataSource = ds.Tables[0].DefaultView;
                ddlsuffix.DataTextField = "GpfSuffix";
                ddlsuffix.DataValueField = "GpfSuffix";
                ddlsuffix.DataBind();
                ddlsuffix.Items.Insert(0, li);
            }
            catch (Exception)
            {
                
                
            }
        }
        protected void Btnclose_Click(object sender, EventArgs e)
        {
            // Returns the entry form to insert mode without touching the grid.
            Clear();
            CmdAdd.Text = "Add";
        }
        /// <summary>
        /// Returns whether a row exists and puts its first column, or "" when null, into lblamt;
        /// that label becomes the reference total checked in btnclosed_Click.
        /// </summary>
        public bool cpsdatadpcodechk(long tokenno)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.cpsdatadpcodecheck(tokenno);
                if (dr.Read())
                {
                    lblamt.Text = (dr.IsDBNull(0)) ? "" : dr.GetValue(0).ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        /// <summary>
        /// Shows the objection label when any row exists; with no row the label is left as it was
        /// and false is returned.
        /// </summary>
        public bool Billobjection(long tokenno)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.Billobjection(tokenno);
                if (dr.Read())
                {
                    lblBillObjection.Visible = true;
                    lblBillObjection.Text = "Objection Raised";
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        protected void btnclear_Click(object sender, EventArgs e)
        {
            txtcpsno.Text = "";
        }
        
     
      
        protected void gvcpsdata_SelectedIndexChanged(object sender, EventArgs e)
        {
         
        }
        /// <summary>
        /// Edit copies the row's labels into the entry fields and switches the button to Update;
        /// Delete removes the row by the id in its first cell, rebinds and returns to insert mode.
        /// Every exception is ignored, so a failure partway through leaves the fields already
        /// assigned in place.
        /// </summary>
        protected void DataGrid1_ItemCommand(object source, DataGridCommandEventArgs e)
        {
             lblcpsdata.Text = "";
            try
            {
                switch (e.CommandName)
                {
                    case "Edit":
                        lblCid.Text = ((Label)e.Item.FindControl("lblCid")).Text;
                        txttoken.Text = ((Label)e.Item.FindControl("lbltokenno")).Text;
                        txtcpsno.Text = ((Label)e.Item.FindControl("lblCpsNo")).Text;
                        txtmonth.Text = ((Label)e.Item.FindControl("lblMonth")).Text;
                        txtyear.Text = ((Label)e.Item.FindControl("lblYear")).Text;
                        txtamount.Text = ((Label)e.Item.FindControl("lblAmount")).Text;
                        ddlsuffix.SelectedItem.Selected = false;
                        // The current suffix is deselected before the row's suffix is selected,
                        // keeping a single selection in the drop-down.
                        ddlsuffix.Items.FindByValue(((Label)e.Item.FindControl("Label2Suffix")).Text).Selected = true;
                        Label lblSuffix = (Label)e.Item.FindControl("Label2Suffix");
                        ViewState["Label2Suffix"] = lblSuffix.Text;
                        CmdAdd.Text = "Update";
                        this.ViewState["rowIndex"] = e.Item.ItemIndex;
                        break;
                    case "Delete":
                        string sid = ((Label)e.Item.Cells[0].FindControl("lblCid")).Text;                       
                        if (commonBz.Cpsdatadel(Convert.ToInt64(sid)) )
                        {
                            lblcpsdata.Text = "Deleted Successfully...";
                        }
                        else
                        {
                            lblcpsdata.Text = "Deletion failed...";
                        }
                        BindCpsdata();
                        Clear();
                        CmdAdd.Text = "Add";
                        break;
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Returns whether a row exists and stores its first column, or "" when null, in the amt
        /// field and in session.
        /// </summary>
        public bool cpsamountcheck(long tokenno)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.cpsamountcheck(tokenno);
                if (dr.Read())
                {
                    amt = (dr.IsDBNull(0)) ? "" : dr.GetValue(0).ToString();
                    Session["amt"] = amt;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }

        /// <summary>
        /// Compares the entered total with the reference total as strings: lblamt keeps its text
        /// across postbacks through view state, while amt is loaded in this same request. For
        /// example, "15000" against "15000" hides the panel in green, and any textual difference,
        /// such as a different number format, shows red.
        /// </summary>
        protected void btnclosed_Click(object sender, EventArgs e)
        {
            lblmsg.Visible = true;
            lblmsg.Text = "";
            if (cpsamountcheck(Convert.ToInt64(txtTokenNo.Text)))
            {
                if (lblamt.Text == amt)
                {
                    Panl1.Visible = false;
                    lblmsg.ForeColor = System.Drawing.Color.Green;
                    // The amount is prefixed directly to the message, with no separator.
                    lblmsg.Text = amt + "Sum of Total Amount is  equal to PayArrear";
                }
                else
                {
                    lblmsg.ForeColor = System.Drawing.Color.Red;
                    lblmsg.Text = amt + "Sum of Total Amount is not equal to PayArrear";
                }
            }
            else
            {
                lblmsg.Text = "No Data Found";
            }
        }

        /// <summary>
        /// Stores the first column as a long in Session["Pfsubs"] only when a row exists and the
        /// column is non-null. Its string form must be an integer: "15000" parses, while a
        /// fractional form throws and is rewrapped.
        /// </summary>
        public bool Cps_Ecsdata(long tokenno, string Pftype)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.Cps_Ecsdata(tokenno, Pftype);
                if (dr.Read() && !dr.IsDBNull(0))
                {
                    long Pfsubs = Convert.ToInt64((dr.IsDBNull(0)) ? "" : dr.GetValue(0).ToString());
                    Session["Pfsubs"] = Pfsubs;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        /// <summary>
        /// Same shape as Cps_Ecsdata, but stores the total in Session["P3Amt"] for the given token
        /// and code.
        /// </summary>
        public bool Cps_P3(long tokenno, string DPCode_P3)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.Cps_P3(tokenno, DPCode_P3);
                if (dr.Read() && !dr.IsDBNull(0))
                {
                    long P3Amout = Convert.ToInt64((dr.IsDBNull(0)) ? "" : dr.GetValue(0).ToString());
                    Session["P3Amt"] = P3Amout;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null)
                    dr.Dispose();
            }
        }
        #endregion
    }
}
