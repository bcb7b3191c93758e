/*
 * Shows one bill's header data, looked up by token number, and lets the user pick two levels of
 * bill sub category for it. On first load, PopulateBillInfoControl reads the token from Session.
 * GetBillDetailsByTokenNo copies the found row into ViewState, PopulateBillInfo copies ViewState
 * into the text boxes, and BindBillSub1 then BindBillSub2 fill the two drop-down lists, the second
 * built from the first list's selected value. ViewState holds the bill fields and the chosen sub
 * categories across postbacks, while the Session key tempbillsub1 can override the stored first
 * sub category. Pages read the result through the properties and GetBillTypeCode4Query.
 */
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
    public class ObjectBillInfo : System.Web.UI.UserControl
    {
        CommonBZ commonBz = new CommonBZ();
        protected CheckList CheckList1;
        private string TOCode;
        protected Label lblFormTitle;
        protected Label lblSpace;
        protected Label lblFormDetailedTitle;
        protected Label lblTokenNo;
        protected TextBox txtTokenNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected DropDownList cboBillSubCategory1;
        protected DropDownList cboBillSubCategory2;
        protected Label lblBillType;
        protected TextBox txtBillType;
        protected Label lblBillTypeDesc;
        protected Label lblDrawingOfficer;
        protected TextBox txtDrawingOfficer;
        protected Label lblDODesc;
        protected Label lblDPCode;
        protected TextBox txtDPCode;
        protected Label lblDPDesc;
        protected Label lblBillAmount;
        protected TextBox txtBillAmount;
        protected Label lblMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Data is loaded only on the first request; on postbacks the text boxes and lists keep
            // their posted values and ViewState.
            if (!Page.IsPostBack)
            {
                PopulateBillInfoControl();
            }
            TOCode = Session["TOCode"].ToString();
            object APP_Mode = Session["appmode"];

            // The lists are locked in the bill passing and bill update modes and unlocked in other
            // modes, but only when billsubmitmode is not "o" (any case) and appmode is set;
            // otherwise Enabled keeps whatever it already had.
            if (Session["billsubmitmode"].ToString().ToLower() != "o" &&  APP_Mode!=null)
            {
                if ((AppGlobal.APP_MODE)APP_Mode == AppGlobal.APP_MODE.BILL_PASSING || (AppGlobal.APP_MODE)APP_Mode == AppGlobal.APP_MODE.BILL_UPDATE)
                {
                    cboBillSubCategory1.Enabled=false;
                    cboBillSubCategory2.Enabled=false;
                }
                else
                {
                    cboBillSubCategory1.Enabled=true;
                    cboBillSubCategory2.Enabled=true;
                }
            }
        }
        /// <summary>
        /// Returns the drawing officer code as it is currently typed in the box, trimmed, not the
        /// ViewState copy.
        /// </summary>
        public string GetDOCode
        {
            get
            {
                return txtDrawingOfficer.Text.Trim();
            }
        }
        protected override void OnInit(EventArgs e)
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


        /// <summary>
        /// Looks up a bill and, if it is found, stores its fields in ViewState and registers the
        /// signature pop-up script; returns false when the query yields no row. Only the first row
        /// is read, by column position 0 to 9, so the query's column order must match these
        /// ordinals. Any failure is rethrown as an ApplicationException carrying the original
        /// message, and the reader is disposed on every path, including both returns.
        /// </summary>
        public bool GetBillDetailsByTokenNo(long tokenNo)
        {
            SqlDataReader dr = null;
            try
            {
                dr = commonBz.GetBillDetailsByTokenNo(tokenNo);
                if (dr.Read()) //tokenNo found
                {
                    //save copies in session variables for further use
                    ViewState["mTokenNo"] = dr.IsDBNull(0) ? 0 : dr.GetInt64(0);
                    // NULL codes are stored as null, while NULL descriptions further down are
                    // stored as empty strings.
                    ViewState["mDPCode"] = dr.IsDBNull(1) ? null : dr.GetString(1);
                    ViewState["mDOCode"] = dr.IsDBNull(2) ? null : dr.GetString(2);
                    ViewState["mBillTypeCode"] = dr.IsDBNull(3) ? null : dr.GetString(3);
                    // The conditional's type is double, so a NULL amount is stored as a boxed 0.0
                    // and the (double) unboxing cast in billAmount holds either way.
                    ViewState["mBillAmount"] = dr.IsDBNull(4) ? 0 : Convert.ToDouble(dr.GetValue(4));
                    ViewState["mDODesc"] = dr.IsDBNull(5) ? "" : dr.GetString(5);
                    ViewState["mDPDesc"] = dr.IsDBNull(6) ? "" : dr.GetString(6);
                    ViewState["mBillTypeDesc"] = dr.IsDBNull(7) ? "" : dr.GetString(7);
                    // The title shows the bill type description from its seventh character on; a
                    // six-character description gives an empty title.
                    lblFormTitle.Text = ViewState["mBillTypeDesc"].ToString().Substring(6);
                    ViewState["mBillSub1"] = dr.IsDBNull(8) ? "" : dr.GetString(8);
                    ViewState["mBillSub2"] = dr.IsDBNull(9) ? "" : dr.GetString(9);

                    /*
                     * The following code registers the JavaScript function ShowDOSignature()
                     * to pop up the Drawing Officer's Signature.
                     */
                    StringBuilder sbJSText = new StringBuilder();
                    string nl = Environment.NewLine;
                    sbJSText.Append("<script language='JavaScript'>" + nl);
                    sbJSText.Append("function ShowDOSignature()" + nl);
                    sbJSText.Append("{" + nl);
                    // The drawing officer code read above becomes the DOC query value of the
                    // pop-up URL.
                    sbJSText.Append("window.open('../DOSignatureView.aspx?&DOC=" + ViewState["mDOCode"] + "', 'DOSignview','width=600,height=180,toolbar=false' );" + nl);
                    sbJSText.Append("}" + nl);
                    sbJSText.Append("</script>" + nl);
                    // Registered under the key "sign" for this control's type; a later
                    // registration with the same type and key in the same request is not added
                    // again.
                    Page.ClientScript.RegisterStartupScript(GetType(), "sign", sbJSText.ToString());


                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (dr != null) dr.Dispose();
            }

        }

        /// <summary>
        /// Copies the ViewState fields into the text boxes and description labels, so
        /// GetBillDetailsByTokenNo must have succeeded first, in this request or an earlier
        /// postback of the same page.
        /// </summary>
        public void PopulateBillInfo()
        {
            txtTokenNo.Text = TokenNo.ToString();
            txtBillType.Text = BillTypeCode;
            txtDPCode.Text = DPCode;
            txtDrawingOfficer.Text = DOCode;
            txtBillAmount.Text = billAmount.ToString();

            lblDODesc.Text = this.DODesc;
            lblDPDesc.Text = this.DPDesc;
            lblBillTypeDesc.Text = this.billTypeDesc;

        }

        /// <summary>
        /// Blanks the detail boxes and labels but leaves the token number box and both drop-down
        /// lists as they are.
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

        public string BillSub1SelectedValue
        {
            get
            {
                // Index 0 is the placeholder inserted by BindBillSub1, so only an index of 1 or
                // more counts as a real choice; otherwise null is returned.
                if (cboBillSubCategory1.Items.Count > 0 && cboBillSubCategory1.SelectedIndex >= 1)
                    return cboBillSubCategory1.SelectedItem.Value;
                else
                    return null;
            }
            set
            {
                // The value is kept in ViewState first, where SetSelectItem4BillSub1 reads it when
                // BindBillSub2 runs.
                ViewState["billsub1"] = value;
                if ((value != null) || (value != ""))
                {
                    // More than one item means the list holds real entries beside the placeholder.
                    if (cboBillSubCategory1.Items.Count > 1)
                    {
                        ListItem li = cboBillSubCategory1.Items.FindByValue(ViewState["billsub1"].ToString());
                        // If no item has this value, IndexOf gives -1, and setting SelectedIndex
                        // to -1 clears the selection.
                        cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(li);
                    }
                }
            }
        }

        public string BillSub2SelectedText
        {
            get
            {
                // A text stored through the setter wins over the list; with no stored text and no
                // real selection, the result is the string "0", the placeholder's value.
                if (ViewState["billsub2txt"] != null)
                    return ViewState["billsub2txt"].ToString();
                else
                {
                    if (cboBillSubCategory2.Items.Count > 1 && cboBillSubCategory2.SelectedIndex >= 1)
                        return cboBillSubCategory2.SelectedItem.Text;
                    else
                        return "0";
                }
            }
            set
            {
                ViewState["billsub2txt"] = value;
                if ((value != null) || (value != ""))
                {
                    if (cboBillSubCategory2.Items.Count > 1)
                    {
                        // A ListItem built from one string has that string as both its text and
                        // value, and IndexOf matches on both, so only an entry whose value equals
                        // its text is found; otherwise -1 clears the selection.
                        ListItem li = new ListItem(ViewState["billsub2txt"].ToString());
                        cboBillSubCategory2.SelectedIndex = cboBillSubCategory2.Items.IndexOf(li);
                    }
                }

            }
        }

        public string BillSub2SelectedValue
        {
            get
            {
                // As with the text property, a value stored through the setter is returned ahead
                // of the list's own selection.
                if (ViewState["billsub2"] != null)
                    return ViewState["billsub2"].ToString();
                else
                {
                    if (cboBillSubCategory2.Items.Count > 1 && cboBillSubCategory2.SelectedIndex >= 1)
                        return cboBillSubCategory2.SelectedItem.Value;
                    else
                        return null;
                }
            }
            set
            {
                ViewState["billsub2"] = value;
                if ((value != null) || (value != ""))
                {
                    if (cboBillSubCategory2.Items.Count > 1)
                    {
                        // Clears the current selection first, because a DropDownList throws when
                        // more than one item is marked Selected at render. When FindByValue finds
                        // no item, none is marked.
                        cboBillSubCategory2.SelectedItem.Selected = false;
                        ListItem li = cboBillSubCategory2.Items.FindByValue(ViewState["billsub2"].ToString());
                        if (li != null) li.Selected = true;
                    }
                }

            }
        }

        /// <summary>
        /// Fills the first sub category list for the current bill and puts the placeholder at index
        /// 0. It reads txtDPCode and txtBillType, so PopulateBillInfo must run before it.
        /// </summary>
        public void BindBillSub1()
        {
            ListItem li;
            Boolean CF_BillType = false;
            // Reset on every bind; it is set again only when a stored selection is restored below.
            Session["Adjbudget"] = "";
            SqlDataReader drSub1 = null;

            //Checks to see if the bill type is 70K. If it is, then fetch only the BillSubCatg1 which is mapped with the DP of the bill.
            try
            {
                // Only DP codes whose first four characters parse below 6000 (for example 1234)
                // are checked for a DP-specific mapping. Those codes need at least 14 characters,
                // because characters 12 to 14 form the lookup key together with the first two
                // characters of the bill type.
                if (Convert.ToInt64(txtDPCode.Text.Substring(0, 4)) < 6000)
                {
                    // This first reader only tests whether any mapped row exists; it is disposed
                    // at once, and the same query runs again below for binding.
                    SqlDataReader dr = commonBz.GetBillSub1ByCode(txtDPCode.Text.Substring(11, 3), txtBillType.Text.Substring(0, 2));
                    if (dr.Read())
                    { CF_BillType = true; }
                    dr.Dispose();
                }
                else
                    CF_BillType = false;
                if (CF_BillType)
                {
                    drSub1 = commonBz.GetBillSub1ByCode(txtDPCode.Text.Substring(11, 3), txtBillType.Text.Substring(0, 2));
                    cboBillSubCategory1.DataSource = drSub1;
                }
                else
                {
                    // Without a mapping, the list comes from the first two characters of the
                    // ViewState bill type code, with level argument 2.
                    cboBillSubCategory1.DataSource = commonBz.GetBillSub1(BillTypeCode.Substring(0, 2), 2);
                }
                cboBillSubCategory1.DataTextField = "BillDesc";
                cboBillSubCategory1.DataValueField = "BillType";
                // DataBind replaces all items, which is why the placeholder is inserted only
                // afterwards.
                cboBillSubCategory1.DataBind();
                // Restores a stored selection after binding: the value from Session tempbillsub1
                // is selected, copied to ViewState, and used to load Session Adjbudget.
                if (cboBillSubCategory1.SelectedIndex > 1)
                {
                    string sField = (ViewState["billsub1"] != null) ? ViewState["billsub1"].ToString() : null;
                     sField = (Session["tempbillsub1"] != null) ? Session["tempbillsub1"].ToString() : null;
                    li = cboBillSubCategory1.Items.FindByValue(sField);
                    cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(li);
                    ViewState["billsub1"] = cboBillSubCategory1.SelectedItem.Value;
                    Session["Adjbudget"] = commonBz.GetAdjbudget(cboBillSubCategory1.SelectedItem.Value);
                    // Set to an empty string rather than removed, so later reads of this key see a
                    // non-null value.
                    Session["tempbillsub1"] = "";
                }
                li = new ListItem("<<Bill Sub Category-1>>", "0");
                cboBillSubCategory1.Items.Insert(0, li);
                // after inserting default, now do removal of junk codes
                if (Session["gHillStation"].ToString().ToLower() != "y")
                {
                    // The entry is removed only when it is present; when gHillStation is "y" (any
                    // case), it stays.
                    li = cboBillSubCategory1.Items.FindByValue("040701");
                    if (li != null)
                    {
                        int idx = cboBillSubCategory1.Items.IndexOf(li);
                        cboBillSubCategory1.Items.RemoveAt(idx);
                    }
                }
            }
            catch (Exception err)
            {
                // The message gets a suffix naming this list before it is rethrown.
                throw new ApplicationException(err.Message + " - from BillSub1");
            }
            finally
            {
                if (drSub1 != null) drSub1.Dispose();
            }

        }

        /// <summary>
        /// A Session value under tempbillsub1 takes priority over ViewState billsub1; the matching
        /// item is then selected, and its text becomes the detailed form title.
        /// </summary>
        private void SetSelectItem4BillSub1()
        {
            var sField = "";
            if (Session["tempbillsub1"] != null) //Comes HERE If user clicks BACK button in the browser
            {
                sField = (Session["tempbillsub1"] != null) ? Session["tempbillsub1"].ToString() : null;
            }
            else
            {
                sField = (ViewState["billsub1"] != null) ? ViewState["billsub1"].ToString() : null;
            }
            ListItem li = cboBillSubCategory1.Items.FindByValue(sField);
            cboBillSubCategory1.SelectedIndex = cboBillSubCategory1.Items.IndexOf(li);
            lblFormDetailedTitle.Text = cboBillSubCategory1.SelectedItem.Text;
        }

        /// <summary>
        /// Fills the second list from the first list's selection, so the first list must be bound
        /// and selected before this call.
        /// </summary>
        public void BindBillSub2()
        {
            // sets the selected item based on the session variae or viewstate.
            SetSelectItem4BillSub1();

            // SetSelectItem4BillSub1 runs before this try, so its exceptions reach the caller
            // without the BillSub2 suffix.
            try
            {
                ListItem li;
                // With no real first-level choice, the list is not bound; only the placeholder is
                // added.
                if (cboBillSubCategory1.SelectedIndex < 1)
                {
                    li = new ListItem("<<Bill Sub Category-2>>", "0");
                    cboBillSubCategory2.Items.Insert(0, li);
                    return;
                }

                string shierarchy = null;
                // Always read MH code from BillSub1 (Since 1.1.9 rel., 21 Oct 08)
                shierarchy = cboBillSubCategory1.SelectedItem.Value.Substring(0, 4);

                // The query key is the first four characters of the first list's value, with level
                // argument 3; for example, a value of "123456" gives "1234".
                cboBillSubCategory2.DataSource = commonBz.GetBillSub2(shierarchy, 3);
                    
                cboBillSubCategory2.DataTextField = "BillDesc";
                cboBillSubCategory2.DataValueField = "BillType";
                cboBillSubCategory2.DataBind();
                // If the bound list has a selection past the first item, it is re-pointed at the
                // value held in ViewState billsub2, and that value is stored back.
                if (cboBillSubCategory2.SelectedIndex > 0)
                {
                    // select the entry by value
                    li = cboBillSubCategory2.Items.FindByValue(ViewState["billsub2"].ToString());
                    cboBillSubCategory2.SelectedIndex = cboBillSubCategory2.Items.IndexOf(li);
                    ViewState["billsub2"] = cboBillSubCategory2.SelectedItem.Value;

                }
                li = new ListItem("<<Bill Sub Category-2>>", "0");
                cboBillSubCategory2.Items.Insert(0, li);
            }
            catch (Exception err)
            {
                throw new ApplicationException(err.Message + "- from BillSub2");
            }
        }

        /// <summary>
        /// With no item marked selected, a DropDownList reports index 0, which after binding is the
        /// placeholder.
        /// </summary>
        public void ClearBillSub1Value()
        {
            cboBillSubCategory1.SelectedItem.Selected = false;
        }

        protected void txtTokenNo_TextChanged(object sender, EventArgs e)
        {
            long tokenNo;
            // TryParse short-circuits the lookup, so text that is not a whole number is reported
            // as not found without a database call.
            if (long.TryParse(txtTokenNo.Text, out tokenNo) && GetBillDetailsByTokenNo(tokenNo))
            { PopulateBillInfo(); lblMessage.Text = ""; }
            else
            {
                // Only the four text boxes are blanked here; the description labels keep their
                // earlier text.
                txtBillType.Text = ""; txtDrawingOfficer.Text = ""; txtDPCode.Text = ""; txtBillAmount.Text = ""; lblMessage.Text = "Tokan Number not found.";
            }
        }

        /// <summary>
        /// Runs the whole load chain for the token in Session tokenno. Order matters: details, then
        /// text boxes, then the first list and its selection, then the second list built from that
        /// selection, and last the second selection.
        /// </summary>
        public void PopulateBillInfoControl()
        {
            var tokenno = "";
            
            tokenno = (Session["tokenno"] != null) ? Session["tokenno"].ToString() : "";
          

            // A missing or empty Session token only clears the shown details.
            if ((tokenno != "") && (tokenno != null))
            {
                txtTokenNo.Text = tokenno;
                // A token that is not found clears the shown details and stops here.
                if (!GetBillDetailsByTokenNo(Convert.ToInt64(tokenno)))
                {
                    this.ClearBillInfo();
                    return;
                }
                this.PopulateBillInfo();
                this.BindBillSub1();
                // billSub1 prefers Session tempbillsub1 over the ViewState copy taken from the
                // database row.
                BillSub1SelectedValue = this.billSub1;
                this.BindBillSub2();
                // An empty stored second sub category leaves the list as BindBillSub2 set it.
                if (this.billSub2.Trim().Length > 0)
                {
                    BillSub2SelectedValue = this.billSub2;
                }
            }
            else
            {
                this.ClearBillInfo();
            }

        }

        #region Get and Set Props

        /// <summary>
        /// These properties are backed by the ViewState keys that GetBillDetailsByTokenNo fills, so
        /// they hold values only after a successful lookup.
        /// </summary>
        public long TokenNo
        {
            get
            {
                return Convert.ToInt64(ViewState["mTokenNo"]);
            }
            set
            {
                ViewState["mTokenNo"] = value;
            }
        }

        public string BillTypeCode
        {
            get
            {
                return ViewState["mBillTypeCode"].ToString();
            }
            set
            {
                ViewState["mBillTypeCode"] = value;
            }
        }

        /// <summary>
        /// Shares its ViewState key with BillTypeDesc, so both names read and write the same value.
        /// </summary>
        public string billTypeDesc
        {
            get
            {
                return ViewState["mBillTypeDesc"].ToString();
            }
            set
            {
                ViewState["mBillTypeDesc"] = value;
            }
        }

        public string DOCode
        {
            get
            {
                return ViewState["mDOCode"].ToString();
            }
            set
            {
                ViewState["mDOCode"] = value;
            }
        }

        public string DODesc
        {
            get
            {
                return ViewState["mDODesc"].ToString();
            }
            set
            {
                ViewState["mDODesc"] = value;
            }
        }

        public string DPCode
        {
            get
            {
                return ViewState["mDPCode"].ToString();
            }
            set
            {
                ViewState["mDPCode"] = value;
            }
        }

        public string DPDesc
        {
            get
            {
                return ViewState["mDPDesc"].ToString();
            }
            set
            {
                ViewState["mDPDesc"] = value;
            }
        }

        public double billAmount
        {
            get
            {
                return (double)ViewState["mBillAmount"];
            }
            set
            {
                ViewState["mBillAmount"] = value;
            }
        }

        public string BillTypeDesc
        {
            get
            {
                return ViewState["mBillTypeDesc"].ToString();
            }
            set
            {
                ViewState["mBillTypeDesc"] = value;

            }
        }

        /// <summary>
        /// Session tempbillsub1, when present, overrides the value loaded from the database,
        /// including the empty string BindBillSub1 leaves there.
        /// </summary>
        public string billSub1
        {
            get
            {
                Object objbillSub1 = null;
                objbillSub1 = Session["tempbillsub1"];
              
                if (objbillSub1!= null)           
                    return objbillSub1.ToString();
                else
                {

                    objbillSub1 = ViewState["mBillSub1"];
                    return objbillSub1.ToString();
                }
            }
            set
            {
                ViewState["mBillSub1"] = value;

            }
        }

        public string billSub2
        {
            get
            {
                return ViewState["mBillSub2"].ToString();
            }
            set
            {
                ViewState["mBillSub2"] = value;

            }
        }

        public string billSub2Text
        {
            get
            {
                return ViewState["BillSub2txt"].ToString();
            }
            set
            {
                ViewState["BillSub2txt"] = value;

            }
        }
        #endregion


        //called by various pages to get correct bill type value
        public string GetBillTypeCode4Query()
        {
            // Returns the most specific code chosen: a real second-level choice, else a real
            // first-level one, else the bill type text; index 0 is the placeholder in both lists.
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

        /// <summary>
        /// Hands the current query code to CheckList1 and reruns its binding steps in this order;
        /// any exception is shown in lblMessage instead of reaching the page.
        /// </summary>
        protected void cboBillSubCategory1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               
                CheckList1.ListCode = GetBillTypeCode4Query();
                CheckList1.BindDataGrid();
                CheckList1.ToHideCheckBox();
                CheckList1.FillBillObjections();
            }
            catch (Exception ex) { lblMessage.Text = "Invalid Selection - " + ex.Message; }

        }
    }
}
