/*
 * Web Forms user control that loads, edits and saves one employee's personal record, keyed by an
 * id number plus a suffix chosen from a list. On first load it binds the lookup dropdowns, then
 * finds the id and suffix for the session's "tokenno" and fills the fields from the record. The
 * binding must come first, because loading selects list items by value and by text. Saving reads
 * the controls back, turns dd/MM/yyyy dates into MM/dd/yyyy and picks one of two save calls by the
 * radType choice. Postback handlers rework fields for dropdown changes, the service choice and the
 * leave button, and several of them copy the id, suffix and post into Session.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using AjaxControlToolkit;
using System.Data.SqlClient;
using bravoDor.BusinessRules.PreAuditBZ;
using bravoDor.BusinessRules;
using System.Data.OleDb;

namespace bravoDor.WebUI.UserControls
{
    /// <summary>
    /// Written for getting personal details of an employee
    /// </summary>
    public class PersonalDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// Supplies the designation and department readers; the other lookups go through
        /// PreCommonBZ.
        /// </summary>
        MasterBZ bz = new MasterBZ();
        #region Declaration Section...
        /// <summary>
        /// Recreated by each fill call and by DoInitialPage, so it carries no state from one call
        /// to the next.
        /// </summary>
        PreCommonBZ _objFill;
        clsPersonal _objpersonal;
        protected clsLeaveBZ _objLeave;
        /// <summary>
        /// Service code "A" or "S" for the current request only. It is set by GetPersonalDetails,
        /// radService_SelectedIndexChanged or btnSave_Click and read by the save call. It starts
        /// empty on each postback because the control is rebuilt per request.
        /// </summary>
        string m_radservice = "";

        /// <summary>
        /// ASP.NET assigns each protected control field the markup control whose ID matches its
        /// name, so renaming one without the markup leaves it null.
        /// </summary>
        protected RegularExpressionValidator RegularExpressionValidator4;
        protected RegularExpressionValidator RegularExpressionValidator5;
        protected RegularExpressionValidator RegularExpressionValidator6;
        protected RegularExpressionValidator RegularExpressionValidator7;
        protected RegularExpressionValidator RegularExpressionValidator8;
        protected ScriptManager ScriptManager1;
        protected Label lblEMPIDNo;
        protected TextBox txtEMPIDNo;
        protected RequiredFieldValidator rfvTokenNo;
        protected Label lblSuffix;
        protected DropDownList drpEMPSuffix;
        protected RequiredFieldValidator RfdSuffix2;
        protected Label lblName;
        protected TextBox txtEMPName;
        protected RegularExpressionValidator NameValidator;
        protected Label lblPayScale;
        protected DropDownList cboPayScale;
        protected Label lblDPCode;
        protected DropDownList ddlDpCode;
        protected Label lblDesignation;
        protected DropDownList cbodesig;
        protected RadioButtonList radType;
        protected Label lblUpto;
        protected TextBox txtUPTo;
        protected RegularExpressionValidator uptodatevalidator;
        protected Label lblDOB;
        protected TextBox txtDOB;
        protected System.Web.UI.WebControls.Image imgDOB;
        protected CalendarExtender CalendarExtender1;
        protected RegularExpressionValidator dobvalidator;
        protected Label lbldept;
        protected DropDownList cbodept;
        protected Label lblHomeTown;
        protected TextBox txtHomeTown;
        protected Label lblService;
        protected RadioButtonList radService;
        protected Label lblDOS;
        protected TextBox txtDOS;
        protected System.Web.UI.WebControls.Image ImgDOS;
        protected CalendarExtender CalendarExtender2;
        protected RegularExpressionValidator docvalidator;
        protected Label lblDOR;
        protected TextBox txtDOR;
        protected System.Web.UI.WebControls.Image ImgDOR;
        protected CalendarExtender CalendarExtender3;
        protected RegularExpressionValidator dorvalidator;
        protected Label lblDOI;
        protected TextBox txtDOI;
        protected System.Web.UI.WebControls.Image ImgDOI;
        protected CalendarExtender CalendarExtender4;
        protected RegularExpressionValidator doivalidator;
        protected Label lblEarnedLeave;
        protected Label lbldate;
        protected TextBox txtEarnedLEave;
        protected RegularExpressionValidator elvalidator;
        protected Label lblUnearnedPrivate;
        protected TextBox txtUnearnedPrivate;
        protected RegularExpressionValidator uneapvalidator;
        protected Label lblUnearnedMedical;
        protected TextBox txtUnearnedMedical;
        protected RegularExpressionValidator unemvalidator;
        protected Label lblExtraordinary;
        protected TextBox txtExtraordinary;
        protected RegularExpressionValidator eolvalidator;
        protected Label lblHalfPay;
        protected TextBox txtHalfPay;
        protected RegularExpressionValidator hplvalidator;
        protected Label lblMassage;
        protected Panel pnlCommand;
        protected Button btnSave;
        protected Button btnCancel;
        protected Button btnAddLeave;
        #endregion

        #region Form Load Event..
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are bound only on the first request. On postbacks, view state keeps their
            // items and selection, and rebinding here would replace the user's choice.
            if (!Page.IsPostBack)
            {
                FillDpcode();
                FillPayScale();
                BindDesig();
                FillEmpIdSuffix();
                BindDept();
                // Must run after the binds above, since it selects the suffix by value and
                // GetPersonalDetails selects designation, pay scale and DP code by text.
                DoInitialPage();
            }
           
        }
        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent is empty, so this only defers to the base class.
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
        #endregion 
 
        /// <summary>
        /// Copies one record's columns into the form by fixed position: 0 name, 1 designation, 2
        /// pay scale, 3 to 6 the four dates, 7 the upto date, 8 DP code, 9 type, 10 home town, 11
        /// service code, 12 to 16 the five leave balances. A null column becomes an empty string. A
        /// null reader clears the form; a reader with no rows leaves it as it is.
        /// </summary>
        private void GetPersonalDetails(string m_idno, string m_idsuffix)
        {
            SqlDataReader personalreader = null;
            try
            {
                _objpersonal = new clsPersonal();
                personalreader = _objpersonal.GetPersonalDetails(m_idno, m_idsuffix);

                if (personalreader == null)
                {
                    ClearDatas();
                }

                else if (personalreader.Read())
                {
                    // Marks the form as editing an existing record.
                    btnSave.Text = "Update";
                    string m_type = "";
                    txtEMPName.Text = personalreader.IsDBNull(0) ? "" : personalreader.GetString(0).ToString();

                    SelectByText(cbodesig, personalreader.IsDBNull(1) ? "" : personalreader.GetString(1).ToString());
                    SelectByText(cboPayScale, personalreader.IsDBNull(2) ? "" : personalreader.GetString(2).ToString());
                    SelectByText(ddlDpCode, personalreader.IsDBNull(8) ? "" : personalreader.GetString(8).ToString());

                    txtDOB.Text = personalreader.IsDBNull(3) ? "" : personalreader.GetString(3).ToString();
                    txtDOS.Text = personalreader.IsDBNull(4) ? "" : personalreader.GetString(4).ToString();
                    txtDOR.Text = personalreader.IsDBNull(5) ? "" : personalreader.GetString(5).ToString();
                    txtDOI.Text = personalreader.IsDBNull(6) ? "" : personalreader.GetString(6).ToString();
                    m_type = personalreader.IsDBNull(9) ? "" : personalreader.GetString(9).ToString();
                    txtHomeTown.Text = personalreader.IsDBNull(10) ? "" : personalreader.GetString(10).ToString();
                    m_radservice = personalreader.IsDBNull(11) ? "" : personalreader.GetString(11).ToString();
                    txtEarnedLEave.Text = personalreader.IsDBNull(12) ? "" : personalreader.GetString(12).ToString();
                    txtUnearnedPrivate.Text = personalreader.IsDBNull(13) ? "" : personalreader.GetString(13).ToString();
                    txtUnearnedMedical.Text = personalreader.IsDBNull(14) ? "" : personalreader.GetString(14).ToString();
                    txtHalfPay.Text = personalreader.IsDBNull(15) ? "" : personalreader.GetString(15).ToString();
                    txtExtraordinary.Text = personalreader.IsDBNull(16) ? "" : personalreader.GetString(16).ToString();
                    // A code other than "A" or "S" leaves the service choice as it was.
                    if (m_radservice == "A")
                        radService.Items[0].Selected = true;
                    else if (m_radservice == "S")
                        radService.Items[1].Selected = true;


                    // Type "1" is the only case that shows and fills the upto date; a type other
                    // than "0" or "1" leaves radType and the upto field untouched.
                    switch (m_type)
                    {
                        case "0":
                            radType.Items[0].Selected = true;
                            txtUPTo.Visible = false;
                            lblUpto.Visible = false;
                            txtUPTo.Text = "";
                            break;
                        case "1":
                            
                            radType.Items[1].Selected = true;
                            txtUPTo.Visible = true;
                            lblUpto.Visible = true;
                            txtUPTo.Text = personalreader.IsDBNull(7) ? "" : personalreader.GetString(7).ToString();
                            break;
                    }

                }
                // Runs whether or not a row was found, so Session gets the id, suffix and post
                // shown on screen after the load.
                Session["EmpId"] = txtEMPIDNo.Text;
                Session["EmpSuffix"] = drpEMPSuffix.SelectedItem.Text;
                Session["post"] = cbodesig.SelectedItem.Text;
                
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
            finally
            {
                // Closes the reader on every path, including after an exception.
                if (personalreader != null)
                    personalreader.Close();
            }
        }

       

        // A stored value that is not in the list is added to it, so that a save keeps it.
        private void SelectByText(DropDownList list, string text)
        {
            // Clearing first matters because a DropDownList rejects more than one selected item.
            list.ClearSelection();
            ListItem item = list.Items.FindByText(text);
            // An empty text from a null column matches no item unless one has empty text, so an
            // empty item is added and selected; the placeholder's text is "--Select--", not empty.
            if (item == null)
            {
                item = new ListItem(text);
                list.Items.Add(item);
            }
            item.Selected = true;
        }

        /// <summary>
        /// Binds the suffix list with the EmpIdSuffix column as both text and value, so a suffix
        /// can be found by either.
        /// </summary>
        private void FillEmpIdSuffix()
        {
            ListItem li = new ListItem("--Select--", "");
            try
            {
                _objFill = new PreCommonBZ();
                drpEMPSuffix.DataSource = _objFill.FillEmpIdSuffix();
                drpEMPSuffix.DataTextField = "EmpIdSuffix";
                drpEMPSuffix.DataValueField = "EmpIdSuffix";
                drpEMPSuffix.DataBind();
                // Inserted after DataBind, which replaces the items; its empty value marks no
                // choice.
                drpEMPSuffix.Items.Insert(0, li);
            }
            catch (Exception ex)
            {
                // On failure, the message goes into the response and the list keeps whatever it
                // held.
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern as FillEmpIdSuffix over DP codes; ClearDatas calls it again, which resets
        /// the choice to the placeholder.
        /// </summary>
        private void FillDpcode()
        {
            ListItem li = new ListItem("--Select--", "");
            try
            {
                _objFill = new PreCommonBZ();
                ddlDpCode.DataSource = _objFill.FillDpcode();
                ddlDpCode.DataTextField = "DPCODE";
                ddlDpCode.DataValueField = "DPCODE";
                ddlDpCode.DataBind();
                ddlDpCode.Items.Insert(0, li);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Same pattern for pay scales.
        /// </summary>
        private void FillPayScale()
        {
            ListItem li = new ListItem("--Select--", "");
            try
            {
                _objFill = new PreCommonBZ();
                cboPayScale.DataSource = _objFill.FillPayScale();
                cboPayScale.DataTextField = "scaletype";
                cboPayScale.DataValueField = "scaletype";
                cboPayScale.DataBind();
                cboPayScale.Items.Insert(0, li);
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        /// <summary>
        /// Binds designation codes as values and names as text with no placeholder, so the first
        /// designation is selected by default. Save sends the text, not the code. Exceptions are
        /// not caught here.
        /// </summary>
        private void BindDesig()
        {
            SqlDataReader dr = bz.GetDesig();
            cbodesig.DataSource = dr;
            cbodesig.DataValueField = "Desig_Code";
            cbodesig.DataTextField = "Desig";
            cbodesig.DataBind();
            // Closed only after DataBind has read every row.
            dr.Close();
        }
        /// <summary>
        /// Same as BindDesig for departments. The record load never sets the department, so save
        /// sends whichever department is selected.
        /// </summary>
        private void BindDept()
        {
            SqlDataReader dr = bz.GetDept();
            cbodept.DataSource = dr;
            cbodept.DataValueField = "DepartmentCode";
            cbodept.DataTextField = "DepartmentName";
            cbodept.DataBind();
            dr.Close();
        }
        /// <summary>
        /// To fill initial values into name textboxes in the page before save..
        /// </summary>
        private void DoInitialPage()
        {
            // Finds the id for Session["tokenno"] through GetGPFNO, falling back to GetGPFDetails,
            // then loads the record and sets the leave button.
            SqlDataReader rd = null;
            try
            {
                _objFill = new PreCommonBZ();
                // Session["tokenno"] must be set; a missing key makes ToString throw, and the
                // catch below reports it.
                rd = _objFill.GetGPFNO(Session["tokenno"].ToString());
                if (rd.Read())
                {
                    txtEMPIDNo.Text = rd["GpfNo"].ToString();
                    // Requires the returned suffix to be a value in the list bound by
                    // FillEmpIdSuffix.
                    drpEMPSuffix.Items.FindByValue(rd["GpfSuffix"].ToString()).Selected = true;
                }
                else
                {
                    // The first reader is closed before the variable is reused, since finally
                    // closes only the last one.
                    rd.Close();
                    rd = _objFill.GetGPFDetails(Session["tokenno"].ToString());
                    if (rd.Read())
                    {
                        txtEMPIDNo.Text = rd["GpfNo"].ToString();
                        string strVal = rd["GpfSuffix"].ToString();
                        ListItem item = this.drpEMPSuffix.Items.FindByValue(strVal);
                        // IndexOf of a missing item gives -1, which clears the selection instead
                        // of throwing.
                        this.drpEMPSuffix.SelectedIndex = this.drpEMPSuffix.Items.IndexOf(item);
                        // An empty id from the second lookup falls back to the GpfNo and GpfSuffix
                        // already in Session.
                        if (txtEMPIDNo.Text == "")
                        {
                            txtEMPIDNo.Text = Session["GpfNo"].ToString();
                            ListItem item1 = this.drpEMPSuffix.Items.FindByValue(Session["GpfSuffix"].ToString());
                            this.drpEMPSuffix.SelectedIndex = this.drpEMPSuffix.Items.IndexOf(item1);
                        }
                    }
                }
                // Runs even when neither lookup found a row, using whatever id and suffix are
                // shown.
                GetPersonalDetails(txtEMPIDNo.Text, drpEMPSuffix.SelectedItem.Text);
                
                lbldate.Text = DateTime.Today.ToShortDateString();
                // The add-leave button is enabled only on the first day of January or July.
                if ((DateTime.Today.Day == 1) && ((DateTime.Today.Month == 1) || (DateTime.Today.Month == 7)))
                {
                    btnAddLeave.Enabled = true;
                }
                else
                {
                    btnAddLeave.Enabled = false;
                }
             }
           
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
            finally
            {
                if (rd != null)
                    rd.Close();
            }
        }
        /// <summary>
        /// Navigates to the other personal details page by a relative path.
        /// </summary>
        private void btnOthers_Click(object sender, EventArgs e)
        {
            Response.Redirect("../preaudit/OtherPersonalDetails.aspx");
        }

# region Save Event..
        /// <summary>
        /// To save personal details..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Reads every field, converts the four dates, maps the service choice to its code and
            // saves through one of two calls chosen by type.
            try
            {
                _objpersonal = new clsPersonal();
                string m_empid, m_empidsuffix, m_dob, m_dos, m_dor, m_doi, m_radtype, m_dptcode, m_upto = "";
                string m_earnedleave, m_unearnedprivate, m_unearnedmedical, m_halfpay, m_extraordi = "";
                string m_hometown;
                string m_name, m_desgn, m_payscale,m_dept;
                string m_servicevalue;

                m_empid = txtEMPIDNo.Text;
                // Suffix, designation, pay scale, department and DP code are sent as display text;
                // for designation and department that is the name, not the bound code.
                m_empidsuffix = drpEMPSuffix.SelectedItem.Text.ToString();
                m_name = txtEMPName.Text;
                m_desgn = cbodesig.SelectedItem.Text;
                m_payscale = cboPayScale.SelectedItem.Text;
                m_dept = cbodept.SelectedItem.Text;
                // Dates typed as dd/MM/yyyy leave as MM/dd/yyyy; blank dates stay blank.
                m_dob = FormatGivenDate(txtDOB.Text);
                m_dos = FormatGivenDate(txtDOS.Text);
                m_dor = FormatGivenDate(txtDOR.Text);
                m_doi = FormatGivenDate(txtDOI.Text);
                m_radtype = radType.SelectedItem.Value.ToString();
                m_dptcode = ddlDpCode.SelectedItem.Text;
                m_hometown = txtHomeTown.Text;
                m_earnedleave = txtEarnedLEave.Text;
                m_unearnedprivate = txtUnearnedPrivate.Text;
                m_unearnedmedical = txtUnearnedMedical.Text;

                m_servicevalue = radService.SelectedItem.Value.ToString();
                m_halfpay = txtHalfPay.Text;
                m_extraordi = txtExtraordinary.Text;
                // Service values "0" and "1" become "A" and "S", the codes GetPersonalDetails
                // reads back. Any other value keeps m_radservice as it stands in this request.
                if (m_servicevalue == "0")
                {
                    m_radservice = "A";
                }
                else if (m_servicevalue == "1")
                {
                    m_radservice = "S";
                }
                // Type "0" saves without an upto date; type "1" also formats and sends txtUPTo.
                // Any other type saves nothing and leaves the message unchanged.
                if (m_radtype == "0")
                {
                    txtUPTo.Visible = false;
                    _objpersonal.AddPersonalDetailsWithoutUpto(m_empid, m_empidsuffix, m_name, m_desgn, m_payscale, m_dob, m_dos, m_dor, m_doi, m_radtype, m_dptcode, m_hometown, m_radservice, m_earnedleave, m_unearnedprivate, m_unearnedmedical, m_halfpay, m_extraordi, m_dept);
                    lblMassage.Text = "Details Saved";
                }
                else if (m_radtype == "1")
                {
                    txtUPTo.Visible = true;
                    m_upto = FormatGivenDate(txtUPTo.Text);
                    _objpersonal.AddPersonalDetails(m_empid, m_empidsuffix, m_name, m_desgn, m_payscale, m_dob, m_dos, m_dor, m_doi, m_radtype, m_upto, m_dptcode, m_hometown, m_radservice, m_earnedleave, m_unearnedprivate, m_unearnedmedical, m_halfpay, m_extraordi, m_dept);
                    lblMassage.Text = "Details Saved";
                }
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }

        #endregion
        #region Cancel Event..
        /// <summary>
        /// To Clear Contents..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Blanking the id does not keep it blank: DoInitialPage reloads the id and suffix for
            // the session token, then ClearDatas empties the other fields.
            txtEMPIDNo.Text = "";
            DoInitialPage();
            ClearDatas();
        }

        /// <summary>
        /// Empties the editable fields and rebinds four lists, which also drops items SelectByText
        /// added. The id, suffix, type choice and Save caption are left as they are.
        /// </summary>
        private void ClearDatas()
        {
            txtEMPName.Text = "";
            FillDpcode();
            FillPayScale();
            BindDept();
            BindDesig();
            txtUPTo.Text = "";
            txtDOB.Text = "";
            txtDOS.Text = "";
            txtDOI.Text = "";
            txtDOR.Text = "";
            txtHomeTown.Text = "";
            // Both service choices are deselected, so neither code is preselected.
            radService.Items[0].Selected = false;
            radService.Items[1].Selected = false;
            txtEarnedLEave.Text = "";
            txtUnearnedMedical.Text = "";
            txtUnearnedPrivate.Text = "";
            txtHalfPay.Text = "";
            txtExtraordinary.Text = "";

        }
        #endregion

        /// <summary>
        /// Shows the upto date only for the second type choice, matching type "1" in load and save.
        /// </summary>
        protected void radType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (radType.Items[1].Selected == true)
            {
                lblUpto.Visible = true;
                txtUPTo.Visible = true;
            }
            else if (radType.Items[0].Selected == true)
            {
                lblUpto.Visible = false;
                txtUPTo.Visible = false;
            }
        }

        #region selected index change function
        /// <summary>
        /// Sets the retirement date from the birth date, adding 60 years for the first service
        /// choice ("A") and 58 for the second ("S"), and keeping day and month. A birth year of
        /// 1970 gives 2030 or 2028.
        /// </summary>
        protected void radService_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Needs at least ten characters, the dd/MM/yyyy length the substrings below read.
            if (txtDOB.Text.Length < 10)
                return;
            if (radService.Items[0].Selected == true)
            {
                m_radservice = "A";
                string strDOB = txtDOB.Text;
                int m_dobyear = Convert.ToInt32(txtDOB.Text.Substring(6, 4));
                int m_doryear = m_dobyear + 60;
                // Rebuilt with "/" separators, whatever separators the birth date used.
                txtDOR.Text = txtDOB.Text.Substring(0, 2) + "/" + txtDOB.Text.Substring(3, 2) + "/" + Convert.ToString(m_doryear);
            }
            else if (radService.Items[1].Selected == true)
            {
                m_radservice = "S";
                string strDOB = txtDOB.Text;
                int m_dobyear = Convert.ToInt32(txtDOB.Text.Substring(6, 4));
                int m_doryear = m_dobyear + 58;
                txtDOR.Text = txtDOB.Text.Substring(0, 2) + "/" + txtDOB.Text.Substring(3, 2) + "/" + Convert.ToString(m_doryear);
            }
        }
        #endregion

        /// <summary>
        /// Copies the typed id, the suffix and the post into Session. The id goes under "EmpIdNo",
        /// while GetPersonalDetails writes "EmpId".
        /// </summary>
        protected void txtEMPIDNo_TextChanged(object sender, EventArgs e)
        {
            Session["EmpIdNo"] = txtEMPIDNo.Text;
            Session["EmpSuffix"] = drpEMPSuffix.SelectedItem.Text;
            Session["post"] = cbodesig.SelectedItem.Text;
        }
        /// <summary>
        /// Swaps day and month, so "31/01/yyyy" becomes "01/31/yyyy". Characters 2 and 5 are
        /// replaced with "/", so any separator works, but non-blank input needs at least ten
        /// characters. Blank or whitespace-only input returns an empty string.
        /// </summary>
        private string FormatGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
            {
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            else
            {
                return "";
            }
        }

        #region Event for add 15 days leave

        /// <summary>
        /// Adds 15 days to the earned-leave balance, saves it and writes a 15-day EL entry dated
        /// today; a balance of 12 becomes 27.
        /// </summary>
        protected void btnAddLeave_Click(object sender, EventArgs e)
        {
            try
            {
                _objpersonal = new clsPersonal();
                _objLeave = new clsLeaveBZ();
                // The balance must parse as a 16-bit integer; an empty or non-numeric box throws
                // before anything is saved.
                int m_elbalance = Convert.ToInt16(txtEarnedLEave.Text);
                m_elbalance = m_elbalance + 15;
                txtEarnedLEave.Text = Convert.ToString(m_elbalance);
                // The balance is written before the leave entry, so if the entry fails the new
                // balance stays stored.
                _objpersonal.Update15Days(txtEMPIDNo.Text, drpEMPSuffix.SelectedItem.Text, m_elbalance);
                DateTime mydate = DateTime.Today;
                string edate, ndate;
                edate = mydate.ToShortDateString();
                // Rebuilds today as dd/MM/yyyy from a short date shaped like M/d/yyyy, the shape
                // these single-character substrings assume. On a day the button is enabled,
                // "7/1/yyyy" gives "01/07/yyyy", which FormatGivenDate turns into "07/01/yyyy".
                ndate  = "0"+edate.Substring(2, 1) + "/" + "0"+edate.Substring(0, 1) + "/" + edate.Substring(4, 4);
                _objLeave.Add15DaysLeave(txtEMPIDNo.Text, drpEMPSuffix.SelectedItem.Text, 0, FormatGivenDate(ndate), "EL", 15, "Added 15 Days");
                lblMassage.Text = "Details Saved";
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        #endregion

        #region selected index change function

        /// <summary>
        /// Reloads the record for the typed id with the newly chosen suffix, then stores the id and
        /// suffix in Session under "EmpIdNo" and "EmpIdSuffix".
        /// </summary>
        protected void drpEMPSuffix_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string m_idno = txtEMPIDNo.Text;
                string m_idsuffix = drpEMPSuffix.SelectedItem.Text;
                GetPersonalDetails(m_idno, m_idsuffix);
                Session["EmpIdNo"] = txtEMPIDNo.Text;
                Session["EmpIdSuffix"] = drpEMPSuffix.SelectedItem.Text;
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message);
            }
        }
        #endregion
    }
}
