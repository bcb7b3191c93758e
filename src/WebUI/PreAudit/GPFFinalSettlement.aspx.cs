/*
 * Code-behind for a web form that records, lists, edits and deletes GPF final settlement entries.
 * Each one is tied to the treasury office code kept in Session["TOCode"]. Data calls go through
 * one shared PreCommonBZ instance: the grid, the search, the inserts, the updates and the deletes.
 * The Save button's caption ("Save" or "Update") is the only state that chooses between insert and
 * update. It is kept across postbacks, set to "Update" when a grid row is loaded for editing and
 * set back by ClearForm. Dates are typed as dd/MM/yyyy and reordered by FormatGivenDate before
 * each call that stores or deletes a record.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Globalization;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules.PreAuditBZ;
using System.Data.SqlClient;

namespace bravoDor.WebUI.PreAudit
{
    public class GPFFinalSettlement : System.Web.UI.Page
   
    {
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected HtmlForm form1;
        protected bravoDor.WebUI.UserControls.TopHeader TopHeader1;
        protected Label lblTapalNo;
        protected TextBox txtTapalNo;
        protected RequiredFieldValidator RequiredFieldValidator6;
        protected Label lblTapalDate;
        protected TextBox txtTapalDate;
        protected RequiredFieldValidator rfvDeductionDate;
        protected Label lblAGAuthNo;
        protected TextBox txtAuthNo;
        protected RequiredFieldValidator RequiredFieldValidator5;
        protected Label lblAGAuthDate;
        protected TextBox txtAuthDate;
        protected RequiredFieldValidator rfvDeductionDate0;
        protected Label lblNameDes;
        protected TextBox txtNameDesignation;
        protected RequiredFieldValidator rfvtxtNameDesignation;
        protected Label lbldept;
        protected AjaxControlToolkit.ComboBox Drpdept;
        protected RequiredFieldValidator rfvDrpdesignaion0;
        protected Label lblNameDes0;
        protected AjaxControlToolkit.ComboBox Drpdesignaion;
        protected RequiredFieldValidator rfvDrpdesignaion;
        protected Label lblGPFNo;
        protected TextBox txtGPFNo;
        protected DropDownList Drpgpfsuffix;
        protected RequiredFieldValidator RequiredFieldValidator7;
        protected RequiredFieldValidator rfvDrpsuffix;
        protected Label lblDOR;
        protected TextBox txtDOR;
        protected RequiredFieldValidator rfvDeductionDate1;
        protected Label lblAmount;
        protected TextBox txtAmount;
        protected RequiredFieldValidator RequiredFieldValidator3;
        protected CompareValidator cv;
        protected Label lblDDOCode;
        protected DropDownList drpDDO;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label lblTokenno;
        protected TextBox txtTokenNo;
        protected Label lblMessage1;
        protected Label lblMessage;
        protected Button btnSave;
        protected Button btnclear;
        protected Button btnSearch;
        protected Button btnDelete;
        protected Button btnView;
        protected HtmlGenericControl I1;
        protected ScriptManager ScriptManager1;
        protected DataGrid dgItems;
        protected bravoDor.WebUI.UserControls.Footer Footer1;
      
        /// <summary>
        /// sec screens the text fields before save and delete, and bz serves all the lists and
        /// record operations; both live only for one request.
        /// </summary>
        Security sec = new Security();
        PreCommonBZ bz = new PreCommonBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            // The drop-down lists and the grid are filled only on the first load, so selections
            // survive postbacks. The message labels are reset on every request, before any click
            // handler runs, so text a handler sets still shows on that response.
            if (!IsPostBack)
            {
                
                BindGpfSuffix(Drpgpfsuffix, "--Select--");
                Bind2DataGrid();
                bindDepartment("--Select--");
                BindDDO(drpDDO, "--Select--");
                
            }
            I1.Visible=false;
            lblMessage.Text = string.Empty;
            lblMessage1.Text = string.Empty;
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgItems.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_ItemCommand);
            this.dgItems.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgItems_PageIndexChanged);
            this.dgItems.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgItems_EditCommand);
            this.dgItems.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgItems_ItemDataBound);

        }
        #endregion

        #region Event

     
     private void dgItems_ItemDataBound(object sender, DataGridItemEventArgs e)
     {


         try
         {

             // Only data rows get the handler; header, footer and pager rows have no delete link.
             if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
             {
                 LinkButton lnkbt = (LinkButton)e.Item.Cells[2].FindControl("lnkDelete");
                 // If the confirmation function returns false, the link's postback is cancelled
                 // and no Delete command reaches the server.
                 lnkbt.Attributes.Add("onclick", "return fnconfirmation('Are you sure to delete this record...');");
             }

         }


         catch (Exception ex)
         {

             ErrorLabel1.Visible = true;
             ErrorLabel1.ErrorText = ex.Message;

         }
     }

        private void dgItems_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try 
	        {	        
                if (e.CommandName == "Delete")
                {
                    
                   // The delete key is read from the row's labels. The row date is assumed to be
                   // dd/MM/yyyy text so FormatGivenDate can reorder it, and the GPF label is
                   // passed whole in its number-suffix form.
                   string TapalNo = ((Label)e.Item.FindControl("TapalNo")).Text;
                   string Tapaldate = ((Label)e.Item.FindControl("TapalDate")).Text;
                   string gpfno = (((Label)e.Item.FindControl("PPOGPFNo")).Text);
                   
                     if (bz.DELETEDCRAFinal_Settlement(TapalNo, FormatGivenDate(Tapaldate),gpfno,"GPF",Session["TOCode"].ToString()) == true)
                     {
                         ShowAlert("Deleted Successfully...");

                     }
                     else
                     {
                         lblMessage.Text = "Deletion failed...";

                     }
                     // The grid is rebound here and again inside ClearForm.
                     Bind2DataGrid();
                     //clear prompt
                     ClearForm();
                     btnSave.Text = "Save";
                   
                }
	        }
	            catch(Exception ex)
	            {
                        lblMessage.Text= ex.Message;

            }
        }

        public void ClearForm()
        {
            txtTapalNo.Text = string.Empty;
            txtTapalDate.Text = string.Empty;
            txtAuthNo.Text = string.Empty;
            txtAuthDate.Text = string.Empty;
            txtAmount.Text = string.Empty;
            txtGPFNo.Text = string.Empty;
            txtNameDesignation.Text = string.Empty;
            txtDOR.Text = string.Empty;

            // The token number stays read-only. The tapal number, tapal date and GPF number are
            // opened again for a new entry, after dgItems_EditCommand locked the first two.
            txtTokenNo.Enabled = false;
            txtTapalNo.Enabled = true;
            txtTapalDate.Enabled = true;
            txtGPFNo.Enabled = true;
            btnSave.Text = "Save";

            BindGpfSuffix(Drpgpfsuffix, "--Select--");
            Bind2DataGrid();
            Drpdept.SelectedIndex = 0;
            // The department goes back to its placeholder, while index -1 leaves no designation
            // selected; the designation list itself is not refilled.
            Drpdesignaion.SelectedIndex = -1;
            BindDDO(drpDDO, "--Select--");

        }

        private void dgItems_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            try
            {
                txtTokenNo.Text = ((Label)e.Item.FindControl("TokenNo")).Text;
                txtDOR.Text = ((Label)e.Item.FindControl("DOR")).Text;
                // Setting SelectedValue to a code that is not in the list throws. The empty catch
                // below then swallows it, leaving the form partly filled and the caption still
                // unchanged.
                drpDDO.SelectedValue = ((Label)e.Item.FindControl("DDOCode")).Text;
                txtTapalNo.Text = ((Label)e.Item.FindControl("TapalNo")).Text;
                txtTapalDate.Text = ((Label)e.Item.FindControl("TapalDate")).Text;
                txtAuthNo.Text = ((Label)e.Item.FindControl("AGAuthNo")).Text;
                txtAuthDate.Text = ((Label)e.Item.FindControl("AGAuthDate")).Text;
                txtAmount.Text = ((Label)e.Item.FindControl("Amount")).Text;

                    string PPOGPFNo = ((Label)e.Item.FindControl("PPOGPFNo")).Text;
                    // The grid stores the GPF number as number-suffix, so "1234-AB" fills the text
                    // box with "1234" and selects suffix "AB". A value with no '-' makes GPFNO[1]
                    // throw.
                    string[] GPFNO = PPOGPFNo.Split('-');

                    txtGPFNo.Text = GPFNO[0].ToString();
                    Drpgpfsuffix.SelectedValue = GPFNO[1].ToString();

                txtNameDesignation.Text = ((Label)e.Item.FindControl("Name")).Text;

                string Designation = ((Label)e.Item.FindControl("Designation")).Text;
                string[] strDesignation = Designation.Split('-');
                // The designation label holds department code and designation code joined by '-',
                // the same shape SaveRecord builds. The department's designations must be bound
                // before the designation can be selected.
                Drpdept.SelectedValue = strDesignation[0].ToString();
                bindDesignation(Drpdept.SelectedValue.ToString(), "--Select--");
                Drpdesignaion.SelectedValue = strDesignation[1].ToString();



                // From here btnSave_Click updates instead of inserting. The tapal number and date
                // are locked so the key sent with the update matches the row that was loaded.
                btnSave.Text = "Update";
                
                txtTokenNo.Enabled = false;
                txtTapalDate.Enabled = false;
                txtTapalNo.Enabled = false;


            }
            catch (Exception)
            {

            }
        }


        public void Bind2DataGrid()
        {
            try
            {
                // Lists every GPF settlement for the current treasury office, replacing any search
                // result shown. A missing session key raises an exception, which ends up in
                // lblMessage.
                dgItems.DataSource = bz.GetDCRAFinal_Settlement("GPF", Session["TOCode"].ToString());
                dgItems.DataBind();
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        private void dgItems_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
        {
            // The grid must be rebound after changing the page index, or it keeps showing the
            // previous page. Paging always reloads the full list, even after a search.
            dgItems.CurrentPageIndex = e.NewPageIndex;
            Bind2DataGrid();
        }



        #region "Utilities"

        private void ShowAlert(string errMessage)
        {
            // Single quotes are turned into double quotes so the message cannot end the JavaScript
            // string literal built below.
            errMessage = errMessage.Replace("'", "\"");

            //to show alert
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // ShowAlert and ErrorAlert register under the same type and key "change", so if both
            // run in one request only the first script is emitted.
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());// we can use the registerstartscript method to write to form.
        }
        #region "Utilities"

        public void bindDepartment(string StartingText)
        {

            ListItem listItem;



            listItem = new ListItem("--Select--", "");

            DataSet ds = bz.GetAllDepartments();
            Drpdept.DataSource = ds;
            Drpdept.DataValueField = "DepartmentCode";
            Drpdept.DataTextField = "DepartmentName";
            Drpdept.DataBind();

            // The placeholder is inserted after binding so it sits at index 0. Its value is then
            // changed from the text to "-1", which is what gets sent if nothing else is chosen.
            Drpdept.Items.Insert(0, StartingText);
            Drpdept.SelectedIndex = 0;
            Drpdept.SelectedItem.Value = "-1";
        }
        #endregion

        /// <summary>
        /// Shows the given message in a client-side alert.
        /// </summary>
        /// <param name="errMessage">Error Message to display</param>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");

            //to show alert
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());// we can use the registerstartscript method to write to form.
        }
        #endregion
        #endregion

        #region Button
        protected void btnSave_Click(object sender, EventArgs e)
       {
            // All text fields are joined and checked in one call. Any failure shows a generic
            // message and stops before the date checks.
            if (!sec.PreventSqlInjection(txtTapalNo.Text + txtTapalDate.Text + txtAuthNo.Text
               + txtAuthDate.Text + txtAmount.Text + txtGPFNo.Text + txtDOR.Text + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            // Checking Tapal Date 
            DateTimeFormatInfo info = new DateTimeFormatInfo(); info.ShortDatePattern = "dd/MM/yyyy";
            // Convert.ToDateTime on a DateTime returns it unchanged, so dtFrom is today's date at
            // midnight.
            DateTime dtFrom = Convert.ToDateTime(DateTime.Today, info);
            // The letter date is parsed as day/month/year and must not be later than today. A
            // blank or unparsable value is reported in an alert and nothing is saved.
            DateTime dtTo;
            if (!DateTime.TryParse(txtTapalDate.Text.Trim(), info, DateTimeStyles.None, out dtTo))
            { ErrorAlert("Enter valid Tapal Date"); return; }
            // A date equal to today passes; only a later date is refused.
            if (dtTo > dtFrom)
            { ErrorAlert("Tapal Date Cannot Be Greater Than ToDay date"); return; }

            // Check Authorisation date
            DateTimeFormatInfo info1 = new DateTimeFormatInfo(); info.ShortDatePattern = "dd/MM/yyyy";
            DateTime dtFrom1 = Convert.ToDateTime(DateTime.Today, info);
            DateTime dtTo1;
            if (!DateTime.TryParse(txtAuthDate.Text.Trim(), info, DateTimeStyles.None, out dtTo1))
            { ErrorAlert("Enter valid Authorization Date"); return; }
            if (dtTo1 > dtFrom1)
            { ErrorAlert("Authorization Date Cannot Be Greater Than ToDay date"); return; }

            lblMessage.Text = null;
            lblMessage1.Text = null;
            try
            {
                // The caption comparison is upper-cased, so any casing of "Save" or "Update" is
                // accepted. A different caption does neither, but the form is still cleared.
                if (btnSave.Text.ToUpper() == "SAVE")
                {
                    //Call SaveRecord method	
                    SaveRecord();
                }
                else if (btnSave.Text.ToUpper() == "UPDATE")
                {
                    //Call UpdateRecord method	
                    UpdateRecord();
                }

                // SaveRecord and UpdateRecord catch their own exceptions, so the form is cleared
                // and the grid reloaded even when saving failed. The grid is bound twice because
                // ClearForm rebinds it too.
                ClearForm();
                Bind2DataGrid();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        protected void btnclear_Click(object sender, EventArgs e)
        {
            ClearForm();
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                // Filters by the typed tapal number within the current office. The result lasts
                // only until the next rebind, such as paging or a save.
                ds = bz.GetDCRAGsearch(txtTapalNo.Text, "GPF", Session["TOCode"].ToString());
                dgItems.DataSource = ds;
                dgItems.DataBind();
   
            }
            catch (Exception ex)
            {

                lblMessage.Text = ex.Message.ToString();
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Unlike btnSave_Click, the departure-date text here is reformatted before the check.
            // Text that is not empty but shorter than 10 characters makes FormatGivenDate throw,
            // with no catch in this handler.
            if (!sec.PreventSqlInjection(txtTapalNo.Text + txtTapalDate.Text + txtAuthNo.Text
                + txtAuthDate.Text + txtAmount.Text + txtGPFNo.Text + FormatGivenDate(txtDOR.Text) + txtTokenNo.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;

            }
            // The key is built from the form, not a grid row: tapal number, tapal date reordered
            // to MM/dd/yyyy, and the GPF number joined to the chosen suffix with '-'.
            if (bz.DELETEDCRAFinal_Settlement(txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtGPFNo.Text + '-' + Drpgpfsuffix.SelectedValue.ToString(), "GPF" , Session["TOCode"].ToString()) == true)
             {
                 ShowAlert("Deleted Successfully...");

             }
             else
             {
                 lblMessage.Text = "Deletion failed...";

             }
             Bind2DataGrid();
             //clear prompt
             ClearForm();
        }
        #endregion

       public void SaveRecord()
       {
           try
           {
               // The stored designation is "department-designation" and the GPF number is
               // "number-suffix", the two shapes dgItems_EditCommand splits back apart.
               // Placeholders that were left selected are sent as "-1".
               if (bz.InsertDCRAFinal_Settlement(drpDDO.SelectedItem.Value, txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtAuthNo.Text, FormatGivenDate(txtAuthDate.Text), txtAmount.Text, txtNameDesignation.Text, Drpdept.SelectedValue + '-' + Drpdesignaion.SelectedValue, txtGPFNo.Text + '-' + Drpgpfsuffix.SelectedValue.ToString(), FormatGivenDate(txtDOR.Text), "GPF", Session["TOCode"].ToString()) == true)
               {
                   // Success goes to lblMessage1 and failure to lblMessage, so the page can style
                   // the two differently.
                   lblMessage1.Text = "Saved successfully.";
               }
               else
               {
                   lblMessage.Text = ("Saving failed...");
               }
           }
           catch (Exception ex)
           {
               ErrorLabel1.Visible = true;
               ErrorLabel1.ErrorText = ex.Message;
           }

       }

        public void UpdateRecord()
        {
            try
            {
                //If Record updated successfully
               if (bz.UPDATEDCRAFinal_Settlement(drpDDO.SelectedValue, txtTapalNo.Text, FormatGivenDate(txtTapalDate.Text), txtAuthNo.Text, FormatGivenDate(txtAuthDate.Text), txtAmount.Text, txtNameDesignation.Text, Drpdept.SelectedValue + '-' + Drpdesignaion.SelectedValue, txtGPFNo.Text + '-' + Drpgpfsuffix.SelectedValue.ToString(), FormatGivenDate(txtDOR.Text), "GPF", Session["TOCode"].ToString()) == true)
                {

                    lblMessage1.Text = "Updated successfully.";
                }
                //If updation failed 
                else
                {
                    lblMessage.Text = "Updation failed...";
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
          #region "Utilities"
        private string FormatGivenDate(string _strDate)
        {

            // Whitespace-only input returns an empty string rather than throwing.
            if (_strDate.Trim().Length > 0)
            {

                // Swaps day and month: "dd/MM/yyyy" text becomes "MM/dd/yyyy" by taking characters
                // 3-4, then 0-1, then 6-9. Input that is not empty but shorter than 10 characters
                // throws ArgumentOutOfRangeException from Substring.
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);

            }
            else
            { return ""; }

        }
        #endregion
        #region BindCombo

        public void BindGpfSuffix(DropDownList ddlList, string StartingText)
        {

            ListItem listItem;



            listItem = new ListItem("--Select--", "");

            // The suffix list is always bound into Drpgpfsuffix, while the placeholder goes into
            // ddlList. Both callers pass Drpgpfsuffix, so the two coincide.
            DataSet ds = bz.GetGpfSuffixMas();
            Drpgpfsuffix.DataSource = ds;
            Drpgpfsuffix.DataValueField = "GpfSuffix";
            Drpgpfsuffix.DataTextField = "GpfSuffix";
            Drpgpfsuffix.DataBind();
            ddlList.Items.Insert(0, StartingText);
            ddlList.SelectedIndex = 0;
            ddlList.SelectedItem.Value = "-1";
        }
        public void bindDesignation(string dept, string StartingText)
        {

            ListItem listItem;



            listItem = new ListItem("--Select--", "");

            // Loads only the designations of the given department; it is called again whenever the
            // department changes or a grid row is loaded.
            DataSet ds = bz.GetDesignationCodeMas(dept);
            Drpdesignaion.DataSource = ds;
            Drpdesignaion.DataValueField = "DesigCode";
            Drpdesignaion.DataTextField = "Designation";
            Drpdesignaion.DataBind();

            Drpdesignaion.Items.Insert(0, StartingText);
            Drpdesignaion.SelectedIndex = 0;
            Drpdesignaion.SelectedItem.Value = "-1";
        }
        public void BindDDO(DropDownList ddlList, string StartingText)
        {

            ListItem listItem;



            listItem = new ListItem("--Select--", "");

            // As with BindGpfSuffix, drpDDO is filled while the placeholder goes into ddlList. The
            // callers pass drpDDO.
            DataSet ds = bz.GetDDOCodeMas();
            drpDDO.DataSource = ds;
            drpDDO.DataValueField = "DOCODE";
            drpDDO.DataTextField = "DODESC";
            drpDDO.DataBind();

            ddlList.Items.Insert(0, StartingText);
            ddlList.SelectedIndex = 0;
            ddlList.SelectedItem.Value = "-1";


        }
        #endregion
        protected void btnView_Click(object sender, EventArgs e)
        {
        }
        protected void Drpdept_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling the list resets the designation to its placeholder, so any earlier choice
            // has to be made again.
            bindDesignation(Drpdept.SelectedValue.ToString(), "--Select--");
        }
       
    }
}
