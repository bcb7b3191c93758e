/*
 * Serves a counter page where a bill is entered by hand or loaded from an uploaded encrypted ECS
 * salary file, and where a saved bill receives a token number. On upload, a shell command decrypts
 * the file to a text file. That file is read line by line into an in-memory DataSet holding a
 * header table, an employee table and four tables P1–P4. Each rule breach is appended as an HTML
 * table row to a shared builder, and a shared success flag is cleared. The parsed DataSet is kept
 * in Session so a later postback can reuse it: Save validates the form and shows a checklist, and
 * once the checklist returns an empty selection string, Page_Load calls SaveBill, which
 * bulk-copies the header and employee rows, gets a token and then bulk-copies P1–P4 stamped with
 * that token. The Sync and Populate helpers keep the DO code, DP code and bill type controls in
 * step, and Session keys such as gDOCode, gDPCode, gBillTypeCode, SFlag and flag carry selections
 * and validity between steps.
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
using System.Xml;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.SystemFrameworks;
using System.Diagnostics;
using System.IO;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Globalization;

namespace bravoDor.WebUI.Counter
{
    /// <summary>
    /// A new page instance is created for each request, so every private field below starts fresh
    /// on each postback; anything that must survive from the upload postback to the save postback
    /// is put in Session instead.
    /// </summary>
    public class EcsNewCounterMain : System.Web.UI.Page
    {
        /// <summary>
        /// Business object behind every lookup this page makes (bill types, DO and DP codes, units,
        /// budget checks) and behind every staging or rollback call.
        /// </summary>
        private CounterBZ counter = new CounterBZ();
        /// <summary>
        /// Counter identifier passed unchanged to CounterStageIns as the staging counter for each
        /// bill saved here.
        /// </summary>
        int gCounterID = 10;                 //For NewCounter
        /// <summary>
        /// Supplies the input check run before saving and the string encryption used for the evalue
        /// column and the encrypted employee columns.
        /// </summary>
        Security sec = new Security();
        CheckListBZ check = new CheckListBZ();
        /// <summary>
        /// Collects one HTML table row per problem found while reading an uploaded file; when
        /// success ends false, the upload handler wraps these rows in a table and writes them to
        /// the error page. ErrorAlert and SetFocus1 declare a local builder of the same name, so
        /// they do not touch this one.
        /// </summary>
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Shared pass/fail flag for an upload: every parser or validator that appends an error row
        /// sets it false, and nothing sets it back to true within the request. SaveBill declares a
        /// local flag of the same name, so its failures are tracked separately.
        /// </summary>
        bool success = true;
        SqlConnection connection = new SqlConnection();
        /// <summary>
        /// Message from the last failed step in SaveBill; Page_Load shows it after lblmsg has been
        /// set to the saving-error text.
        /// </summary>
        string errmsg = "";
        /// <summary>
        /// Token number from a successful save in this request, shown by DisplayTokenNo; zero means
        /// nothing was saved.
        /// </summary>
        private long mTokenNo;
        /// <summary>
        /// System checklist rows loaded in btnSave_Click; FormSystemQuery matches a query id
        /// against the first column and collects the second column's text.
        /// </summary>
        protected System.Data.DataTable dtsyschecklist;
        private string sdochead;
        StringBuilder msb;
        StringWriter strWriter;
        XmlTextWriter xmlWriter;
        /// <summary>
        /// Unit id sent to CounterStageIns; SaveBill sets it from cboUnit when that list is shown
        /// and its value parses, otherwise to zero.
        /// </summary>
        int Unit;
        long tbnet;
        long tnsdtotal;
        long tptax;
        long tecsnet;
        long secs;
        long tnsdchq;
        long tnsdecs;
        /// <summary>
        /// Link code built during upload from the TO code, DO code, bill serial number, two-digit
        /// month and year, then copied into txtLinkCode.
        /// </summary>
        public string lnkcd;
        string bc,billnum;
        /// <summary>
        /// Bill type code, DO code and DP code taken from the first parsed record by
        /// SynchronizeFormValueWithHeader; FillAllFields later copies the DO and DP codes into the
        /// form.
        /// </summary>
        public string billcode;
        public string edocode, edpcode;
        public string xmlDoc;
        public string Errorstatus;
        /// <summary>
        /// Holds the six tables filled from an uploaded file. It is stored in
        /// Session["DSofCounter"] so the later save postback, handled by a fresh page instance,
        /// reads the same data.
        /// </summary>
        DataSet DSofCounter = new DataSet();
        string connectionString;
        /// <summary>
        /// Comma-terminated lists of the DP codes seen by P2XML, P3XML and P4XML; for example, two
        /// P2 records give "code1,code2,".
        /// </summary>
        string P2DP = "";
        string P3DP = "";
        string P4DP = "";

        /// <summary>
        /// XML documents for the employee records and for P1–P4. StartAllxml creates each one with
        /// an empty root element, the XML writer methods append child elements, and the Save
        /// methods write them to per-user files under c:\temp1.
        /// </summary>
        XmlDocument XDoc;
        XmlElement XElemRoot;

        XmlDocument XDocP1;
        XmlElement XElemRootP1;

        XmlDocument XDocP2;
        XmlElement XElemRootP2;

        XmlDocument XDocP3;
        XmlElement XElemRootP3;

        XmlDocument XDocP4;
        XmlElement XElemRootP4;

        protected HtmlForm ECSNeWCounterMain;
        protected bravoDor.WebUI.UserControls.CounterMenus CounterMenus1;
        protected Label lblEcs;
        protected DropDownList CboEcs;
        protected Panel PanelUpload;
        protected Label Label2;
        protected bravoDor.WebUI.UserControls.MonthCombo MonthCombo1;
        protected bravoDor.WebUI.UserControls.YearCombo YearCombo1;
        protected Panel fileerrorpnl;
        protected HyperLink Errorlink;
        protected Label lblUpload;
        protected HtmlInputFile File1;
        protected Button btnUploadFile;
        protected Label lblBillType;
        protected DropDownList cboBillType;
        protected Label Label1;
        protected TextBox txtLinkCode;
        protected Label lblDrawingOfficer;
        protected TextBox txtDOCode;
        protected RequiredFieldValidator rfvDOCode;
        protected DropDownList cboDrawingOfficer;
        protected Label Label3;
        protected DropDownList cboSerialNo;
        protected DropDownList cboUnit;
        protected Label lblDPCode;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected TextBox txtDPCode;
        protected DropDownList cbodpcode;
        protected DropDownList drpsubdpcode;
        protected Label lblDPDescription;
        protected Label lblBillAmount;
        protected RequiredFieldValidator rfvBillAmount;
        protected TextBox txtBillAmount;
        protected RangeValidator rvdBillAmount;
        protected Label Label5;
        protected Label lblecsamt;
        protected Label Label4;
        protected Label lblnsdamt;
        protected Label Label6;
        protected Label lblptaxamt;
        protected HyperLink lnkEmployeeDetails;
        protected Label Label7;
        protected Label lblNoOfEmployees;
        protected HyperLink lnkMISError;
        protected HyperLink lnkBudgetDetails;
        protected Label lblbillmonthyear;
        protected Label lblmonth;
        protected Label lblslash;
        protected Label lblyear;
        protected Label lblBillmessage;
        protected Label lblMessage;
        protected Label lblmsg;
        protected Button btnSave;
        protected Label lblBudgetlabel;
        protected Button btnClear;
        protected bravoDor.WebUI.UserControls.CheckList CheckList1;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        protected bravoDor.WebUI.UserControls.Footer Footer1;


        #region event handling
        /// <summary>
        /// Runs before any control event on every request. It first hides the upload-result labels
        /// and panels and resets the Session flags, so event handlers that run afterwards in the
        /// same request can show them again or mark input invalid. On a first visit it fills the
        /// lists; on a postback while the checklist is shown, it may perform the save.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            connectionString = SqlHelper.GetConnectionString;
            lblBillmessage.Visible = false;
            lblbillmonthyear.Visible = false;
            lblyear.Visible = false;
            lblmonth.Visible = false;
            lblslash.Visible = false;
            ErrorLabel1.Visible = false;
            fileerrorpnl.Visible = false;
            PanelUpload.Visible = false;
            lblmsg.Visible = false;
            // Both flags start as "T" on every request. SyncDOCodeAndDOCombo and
            // SyncDPCodeAndDPCombo set SFlag to "F", and DragDpcodeinDPCombo sets flag to "F",
            // when a code is not found; later steps in the same request read them.
            Session["flag"] = "T";
            Session["SFlag"] = "T";
            try
            {
                // Session["gBudgetCheckflg"] must already be set; if it is missing, ToString
                // throws and the catch below shows the exception text instead of loading the page.
                // The value "n" (any case, trimmed) only changes this note here, while
                // ValidateForm uses the same flag to skip budget checks.
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    lblBudgetlabel.Text = "Note:- Budget Check is Disabled in the Current Setup";
                }

                // Order matters on first load. Bill types are bound first because PopulateDPCode
                // and PopulateSubDPCode read cboBillType's selection. The DO text is then synced
                // with its list before DP codes are fetched for that DO, and SelectDPCodes builds
                // txtDPCode from the two DP lists.
                if (!Page.IsPostBack)
                {
                    BindBillTypes();
                    BindDDOCodes(Session["TOCode"].ToString());
                    txtDOCode.Text = (Session["gDOCode"] != null ? Session["gDOCode"].ToString() : "");
                    txtDPCode.Text = (Session["gDPCode"] != null ? Session["gDPCode"].ToString() : "");
                    SyncDOCodeAndDOCombo();
                    PopulateDPCode();
                    PopulateSubDPCode();
                    SelectDPCodes();
                    btnSave.Enabled = true;
                    txtLinkCode.Text = "";

                    // When the DO's row in the DDO master has Multiple = "Y", the unit list is
                    // shown and bound from the unit query. If that query returns no rows, or the
                    // DO is not found, the list stays hidden and SaveBill sends unit zero.
                    DataTable DDODataTable = counter.GetDOCodeFromDDOMas(Session["TOCode"].ToString(), txtDOCode.Text);
                    if (DDODataTable.Rows.Count != 0)
                    {
                        if (DDODataTable.Rows[0]["Multiple"].ToString() == "Y")
                        {
                            cboUnit.Visible = true;
                            ListItem blank = new ListItem("--Select--", "");
                            DataTable unitFromTNTC70ADataTable = counter.GetUNITFromTNTC70A(txtDOCode.Text, Session["TOCode"].ToString());
                            cboUnit.DataSource = unitFromTNTC70ADataTable;
                            if (unitFromTNTC70ADataTable.Rows.Count != 0)
                            {
                                cboUnit.DataValueField = "ID";
                                cboUnit.DataTextField = "Descrpt";
                                cboUnit.DataBind();
                            }
                            else
                            {
                                cboUnit.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        cboUnit.Visible = false;
                    }
                }
                // Second half of a save: btnSave_Click shows CheckList1 after validation, and the
                // following postback arrives here with the checklist still visible.
                if (CheckList1.Visible)
                {
                    // postEventSourceID names the page's __EVENTTARGET form field. The save path
                    // runs only when that value is empty, so postbacks raised by script for a
                    // named control do not start a save; a form without the field gives null and
                    // also skips it.
                    if (Request.Form[postEventSourceID] == "")
                    {
                        // The save goes ahead only when the checklist reports an empty selection
                        // string. The form is validated again first because the DP code, amount or
                        // budget may have changed since Save was clicked.
                        string s = CheckList1.GetItemSelections4Continue();
                        if (s.Length < 1)
                        {
                            if (ValidateForm())
                            {
                                SaveBill();
                            }
                        }
                    }
                }
                // lblmsg holds "Error In Saving" only when SaveBill failed in this request;
                // otherwise the token number, if any, is shown.
                if (lblmsg.Text != "Error In Saving")
                {
                    DisplayTokenNo();
                }
                else
                {
                    lblMessage.Text = "Error in Data.." + errmsg;
                }
            }
            catch (Exception exp)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        #endregion

        #region functions ****************

        /// <summary>
        /// Binds the bill type list from a data reader, closes the reader once bound, and then
        /// restores the bill type stored in Session["gBillTypeCode"]. Any failure is rethrown as an
        /// ApplicationException that carries only the original message, and Page_Load's catch then
        /// displays it.
        /// </summary>
        private void BindBillTypes()
        {
            try
            {
                // Set cbBillType
                SqlDataReader reader = counter.GetBillType();
                this.cboBillType.DataSource = reader;
                this.cboBillType.DataValueField = "BillType";
                this.cboBillType.DataTextField = "BillDesc";
                this.cboBillType.DataBind();
                reader.Close();
                SelectItem();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Fills the drawing officer list for the given TO code; values are DO codes and texts are
        /// descriptions, and SyncDOCodeAndDOCombo searches the list by value.
        /// </summary>
        private void BindDDOCodes(string TOCode)
        {
            try
            {
                SqlDataReader reader = counter.GetAllDOCodesforCounter(TOCode);
                this.cboDrawingOfficer.DataSource = reader;
                this.cboDrawingOfficer.DataValueField = "DOCode";
                this.cboDrawingOfficer.DataTextField = "DODesc";
                this.cboDrawingOfficer.DataBind();
                reader.Close();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Handles an ECS file upload end to end. It stores the posted file beside the page,
        /// decrypts it to a text file, parses each line into DSofCounter by its two-letter record
        /// type and runs the cross-checks. It then either fills the form and enables Save or writes
        /// an HTML error page. Both finally blocks try to delete the uploaded and decrypted files.
        /// </summary>
        protected void btnUploadFile_Click(object sender, EventArgs e)
        {
            try
            {
                ErrorLabel1.ErrorText = "";
                // Clears earlier DP and bill type selections so that values from the file, applied
                // later through SynchronizeFormValueWithHeader, are not mixed with earlier
                // choices.
                this.cbodpcode.ClearSelection();
                cboBillType.ClearSelection();
                this.drpsubdpcode.ClearSelection();
                String filename = null;
                lblMessage.Text = "";
                String textfile = "";
                int pos = 0;

                lblbillmonthyear.Visible = true;
                lblyear.Visible = true;
                lblmonth.Visible = true;
                lblBillmessage.Visible = true;
                lblslash.Visible = true;

                // Before attempting to perform operations
                // check that the file is available
                if (File1.PostedFile != null)
                {
                    // Keeps only the part after the last backslash, since a client may send a full
                    // path. The name must then contain only letters, digits, underscore, hyphen,
                    // dot or space, or the upload stops here.
                    filename = File1.PostedFile.FileName.Substring(File1.PostedFile.FileName.LastIndexOf("\\") + 1);
                    if (!Regex.IsMatch(filename, @"^[A-Za-z0-9_\-\. ]+$"))
                    {
                        lblMessage.Text = " <font color='Red'>Invalid file name</font>";
                        return;
                    }
                    Session["filename"] = filename.ToString();
                    // The bill number is the text from the sixth character up to the last dot: for
                    // "ABCDE123.SES", pos is 8 and billnum is Substring(5, 3) = "123". A name with
                    // fewer than five characters before the dot makes Substring throw, and the
                    // outer catch reports it.
                    pos = filename.LastIndexOf(".");
                    billnum = filename.Substring(5, pos - 5);
                    Session["billnum"] = billnum;
                    // get the files properties and save in the db
                    String contentType = File1.PostedFile.ContentType;
                    int fileSize = File1.PostedFile.ContentLength;
                    // An empty file, or any content type other than application/octet-stream, is
                    // refused with a message and nothing is saved.
                    if (fileSize <= 0 || contentType != "application/octet-stream")
                    {
                        lblMessage.Text = " <font color='Red'>Uploading of file " + filename + " failed, " + "Content Length : " + fileSize + ", Content Type : " + contentType +
                         " </font>";
                        return;
                    }
                    // Submit the File to the Dir
                    if (System.IO.File.Exists(Server.MapPath(filename)))
                    {
                        System.IO.File.Delete(Server.MapPath(filename));
                    }

                    File1.PostedFile.SaveAs(Server.MapPath(filename));
                    lblMessage.Text = "<font color='green'>Your file " + filename + " of type " + contentType + " and size " + fileSize.ToString() + " was uploaded successfully</font>";
                }
                lblMessage.Text = "";

                //Check the file is in encrypted format
                if (filename.Substring(pos + 1, 3).ToUpper() == "SES" || filename.Substring(pos + 1, 3).ToUpper() == "NES")
                {
                    // Starts a command shell with redirected standard input and output, so the
                    // decrypt command can be written to it as text.
                    ProcessStartInfo start = new ProcessStartInfo("cmd.exe");
                    start.UseShellExecute = false;
                    start.RedirectStandardOutput = true;
                    start.RedirectStandardInput = true;
                    start.RedirectStandardError = true;
                    Process proc = Process.Start(start);

                    StreamWriter sw = proc.StandardInput;
                    StreamReader sr = proc.StandardOutput;
                    string sourcefile;
                    // The decrypted output goes to a file with the same base name and a .txt
                    // extension in the same folder; for "ABCDE123.SES" that is "ABCDE123.txt". An
                    // older copy is deleted so a stale file is never parsed, and the name is kept
                    // in Session["Textfile"] for the cleanup in the finally blocks.
                    sourcefile = (Server.MapPath(filename) == null) ? "" : Server.MapPath(filename); textfile = filename.Substring(0, pos) + ".txt";
                    if (System.IO.File.Exists(Server.MapPath(textfile)))
                    {
                        System.IO.File.Delete(Server.MapPath(textfile));
                    }
                    Session["Textfile"] = textfile.ToString();
                    string destfile;

                    destfile = (Server.MapPath(textfile) == null) ? "" : Server.MapPath(textfile);
                    // The command line puts the encrypted source path and the text destination
                    // path in quotes, so paths containing spaces reach the decrypt tool as single
                    // arguments.
                    String decryptCMD = " ecslock /D ", filecmd = "", destcmd = "", key = " /P YOUR_ECSLOCK_PASSWORD /S";
                    filecmd = decryptCMD + "\"" + sourcefile + "\" \"" + destfile + "\"" + key;

                    // The command is followed by exit so the shell ends after running it; the
                    // shell runs the lines it reads in the order written.
                    sw.WriteLine(filecmd);
                    proc.WaitForExit(100);

                    sw.WriteLine("exit");
                    proc.Close();

                    // The output can be read like this:
                    string results = sr.ReadToEnd().Trim();

                    sw.Close();
                    sr.Close();

                }
                else
                {
                    ErrorAlert("Select Encrypted File only");
                    lblMessage.Text = "File is not in Encrypted Format";
                    Disablefields(false);
                    drpsubdpcode.Enabled = false;
                    return;
                }
                // Open the Text File
                StreamReader SR;
                // The decrypted text file is opened by name; if decryption produced no file,
                // OpenText throws and the outer catch shows the message.
                SR = System.IO.File.OpenText(Server.MapPath(textfile));
                //Declare a String to Read Each Line of the Text File When Reading
                String S = null;
                int ecscount = 0;
                // Adds the six tables and their columns to this request's DSofCounter. It must run
                // before any record is parsed, since the parsers look the tables up by name.
                Initialize_DataSet();


                while ((S = SR.ReadLine()) != null)
                {
                    // A line starting with character 26 (the ASCII SUB end-of-file marker) ends
                    // reading, and anything after it is ignored. An empty line makes Substring
                    // throw here, outside the per-record try blocks, so the whole upload is
                    // reported through the outer catch.
                    if (Convert.ToChar(S.Substring(0, 1)) == Convert.ToChar(26))
                    {
                        break;
                    }

                    // The first two characters pick the record type: HD is the header, P1–P4 are
                    // the four account parts, and any other prefix is treated as an employee
                    // record. Each case logs its own error row and clears success instead of
                    // stopping, so one bad line does not hide later errors.
                    switch (S.Substring(0, 2).ToUpper())
                    {
                        case "HD":
                            try
                            {
                                // The header is accepted at a trimmed length of 110 (without the
                                // one-character flag at offset 110) or 111 (with it);
                                // EcsHeaderTable chooses its layout by the same length.
                                if (S.Trim().Length == 111 || S.Trim().Length == 110)
                                {
                                    EcsHeaderTable(DSofCounter.Tables["EcsHeader"], S.Trim());
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in Header</td><td> Not Well Formated (" + S.Length + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in Header</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }

                        case "P1":
                            try
                            {
                                // The minimum lengths match the end of each layout's last field:
                                // P1 ends at 70 + 15 = 85, P2 and P4 at 33 + 15 = 48, and P3 at 50
                                // + 15 = 65. Unlike the header, these lines are not trimmed before
                                // the check.
                                if (S.Length >= 85)
                                {
                                    P1DataTable(DSofCounter.Tables["P1"], S);
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in P1</td><td> Not Well Formated (" + S.Length + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in P1</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }
                        case "P2":
                            try
                            {
                                if (S.Length >= 48)
                                {
                                    P2DataTable(DSofCounter.Tables["P2"], S);
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in P2</td><td> Not Well Formated (" + S.Length + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in P2</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }
                        case "P3":
                            try
                            {
                                if (S.Length >= 65)
                                {
                                    P3DataTable(DSofCounter.Tables["P3"], S);
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in P3</td><td> Not Well Formated (" + S.Length + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in P3</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }
                        case "P4":
                            try
                            {
                                if (S.Length >= 48)
                                {
                                    P4DataTable(DSofCounter.Tables["P4"], S);
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in P4</td><td> Not Well Formated (" + S.Length + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in P4</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }
                        default:
                            try
                            {
                                // An employee line must reach 239 characters, the end of the GONo
                                // field (236 + 3). Only lines that parse are counted in ecscount.
                                if (S.Length >= 239)
                                {
                                    EcsDataTable(DSofCounter.Tables["EcsData"], S);
                                    ecscount++;
                                    // After the first good employee line, the form is filled from
                                    // the file. In mode "2" it comes from the header row, which
                                    // therefore must appear before the first employee line. In
                                    // other modes it comes from that employee row, whose DataTable
                                    // columns are found by name regardless of case.
                                    if (ecscount == 1)
                                    {
                                        if (CboEcs.SelectedItem.Value == "2")
                                        {
                                            SynchronizeFormValueWithHeader(DSofCounter.Tables["EcsHeader"]);
                                        }
                                        else
                                        {
                                            SynchronizeFormValueWithHeader(DSofCounter.Tables["EcsData"]);
                                        }
                                    }
                                }
                                else
                                {
                                    sb.Append("<tr><td>Error in Employee Record</td><td> Not Well Formated (" + HttpUtility.HtmlEncode(S) + "  Record Number " + ecscount + ")</td></tr>");
                                    success = false;
                                }
                                break;
                            }
                            catch (Exception ex)
                            {
                                sb.Append("<tr><td>Error in Employee Record</td><td>" + HttpUtility.HtmlEncode(ex.Message) + "</td></tr>");
                                success = false;
                                break;
                            }
                    }
                }
                // The cross-file checks run only when every line parsed; each appends its own
                // rows, so all findings reach the error page together.
                if (success)
                {
                    if (CboEcs.SelectedItem.Value == "2")
                    {
                        // Mode "2" files carry a header, whose counts and totals are compared
                        // against the employee rows.
                        HeaderValidationWithEmployeeData(DSofCounter.Tables["EcsHeader"], DSofCounter.Tables["EcsData"]);
                    }
                    // EcsDataAmountValidation also writes the totals into the labels and bill
                    // amount and, through UpdateDataSetWithExtraFileds, into the header row; in
                    // mode "1" that is where the header row is created.
                    EcsDataAmountValidation(DSofCounter.Tables["EcsData"], "EcsData");
                    EcsDataEmployeeValidation(DSofCounter.Tables["EcsData"], "EcsData", DSofCounter.Tables["EcsHeader"]);
                    ValidationDPCodeP234(DSofCounter);
                    ValidateAmountInP1234(DSofCounter);
                    if (CboEcs.SelectedItem.Value == "2")
                    {
                        // Uses the nature field of the first header row, which in mode "2" comes
                        // from the HD line.
                        ValidationP2WithNature(DSofCounter.Tables["P2"], DSofCounter.Tables["EcsHeader"].Rows[0]["nature"].ToString());

                    }
                    if (CboEcs.SelectedItem.Value == "2")
                    {
                        // The bill month is read back from Session["Month"], which
                        // UpdateDataSetWithExtraFileds set to a month name. ParseExact with the
                        // invariant culture needs that name in its English form; for example,
                        // "March" gives 3.
                        int cMonth = System.DateTime.Now.Month;
                        int cYear = System.DateTime.Now.Year;
                        int hmonth = DateTime.ParseExact(Session["Month"].ToString(), "MMMM", CultureInfo.InvariantCulture).Month;
                        int hyear = Int32.Parse(Session["year"].ToString());
                        // Flag W limits the period to the current month of the current year,
                        // except that in April the previous month is also allowed. For example, in
                        // April a header month of 3 or 4 in the current year passes; in June only
                        // 6 passes.
                        if (DSofCounter.Tables["EcsHeader"].Rows[0]["repflg"].ToString().ToUpper() == "W")
                        {
                            if (cMonth == 4)
                            {
                                if (hyear > cYear || hyear < cYear || hmonth > cMonth || hmonth < (cMonth - 1))
                                {
                                    sb.Append("<tr><td>" + hyear + " - " + hmonth + " </td><td>Error in Year - Month</td></tr>");
                                    success = false;
                                }
                            }
                            else
                            {
                                if (hyear > cYear || hyear < cYear || hmonth > cMonth || hmonth < cMonth)
                                {
                                    sb.Append("<tr><td>" + hyear + " - " + hmonth + " </td><td>Error in Year - Month</td></tr>");
                                    success = false;
                                }
                            }
                        }
                        else if (DSofCounter.Tables["EcsHeader"].Rows[0]["repflg"].ToString().ToUpper() == "A")
                        {
                            // Flag A rejects any later year, and any later month within the
                            // current year, since && binds before ||. For example, in June month 7
                            // of the current year fails, while month 12 of the previous year
                            // passes.
                            if (hyear > cYear || hmonth > cMonth && hyear >= cYear)
                            {
                                sb.Append("<tr><td>" + hyear + " - " + hmonth + " </td><td>Error in Year - Month</td></tr>");
                                success = false;
                            }

                        }
                        else
                        {
                            // Any other flag value, including a header without the flag character,
                            // is reported as a bill type error.
                            sb.Append("<tr><td>" + HttpUtility.HtmlEncode(DSofCounter.Tables["EcsHeader"].Rows[0]["repflg"].ToString().ToUpper()) + "</td><td>Error in  Bill Type</td></tr>");
                            success = false;
                        }
                    }
                }
                // The DataSet is kept in Session even when checks failed; SaveBill reads it on a
                // later postback only after validation and the checklist have passed.
                Session["DSofCounter"] = DSofCounter;
                try
                {
                    ecscount.ToString();
                    // bc is the file name from the sixth character with the last four characters
                    // dropped: for "ABCDE123.SES" (length 12), rest is 3 and bc is "123". This
                    // relies on a three-letter extension.
                    int rest = filename.ToString().Length - 9;

                    bc = filename.ToString().Substring(5, rest);
                    // The link code joins the TO code, the DO code and bill serial number of the
                    // first employee row, the month as two digits, and the year. The month combo
                    // value is zero-based, so value 2 becomes "03". With no employee rows, Rows[0]
                    // throws and the catch shows the message.
                    lnkcd = Session["TOCode"].ToString() + DSofCounter.Tables["EcsData"].Rows[0]["DOCode"].ToString() + DSofCounter.Tables["EcsData"].Rows[0]["BillSlNo"].ToString() + string.Format("{0:00}", Convert.ToInt32(MonthCombo1.SelectItemValue) + 1) + Convert.ToString(YearCombo1.SelectItemValue);
                    txtLinkCode.Text = lnkcd;
                    if (success)
                    {
                        // FillAllFields copies the file's DO and DP codes into the form and syncs
                        // the lists; those syncs may set SFlag to "F", which keeps Save disabled.
                        FillAllFields("");
                        Disablefields(false);
                        if (Session["SFlag"].ToString() != "F")
                        {
                            btnSave.Enabled = true;
                        }
                        else
                        {
                            btnSave.Enabled = false;
                        }
                    }
                    else
                    {
                        lblMessage.Text = "File is not in Correct Format. Please check the file";
                        btnSave.Enabled = false;
                        cbodpcode.Enabled = false;
                        drpsubdpcode.Enabled = false;
                    }
                }
                catch (Exception ex)
                {
                    lblMessage.Text = ex.Message;
                }
                finally
                {
                    // Runs whether or not the form was filled, so the text file is closed before
                    // it is deleted below.
                    SR.Close();
                    if (!success)
                    {
                        // The error page is named "er" plus the first five characters of the
                        // uploaded name plus ".htm" and is written beside the page; for
                        // "ABCDE123.SES" it is "erABCDE.htm", and the link points to the same
                        // relative name.
                        StreamWriter Error_File = new System.IO.StreamWriter(Server.MapPath("er" + filename.ToString().Substring(0, 5) + ".htm"));
                        Error_File.WriteLine("<html><body><table border=1>" + sb.ToString() + "</table></body></html>");
                        Error_File.Close();
                        PanelUpload.Visible = true;
                        fileerrorpnl.Visible = true;
                        Errorlink.NavigateUrl = "er" + filename.ToString().Substring(0, 5) + ".htm";
                        lblMessage.Text = "Error in Text File click on the link to see the error";
                        btnSave.Enabled = false;
                    }
                    // Both the uploaded file and the decrypted text are removed here. The outer
                    // finally repeats this inside a catch-all, so cleanup is still attempted after
                    // a failure earlier in the handler.
                    System.IO.File.Delete(Server.MapPath(Session["filename"].ToString()));

                    System.IO.File.Delete(Server.MapPath(Session["Textfile"].ToString()));
                }
                // DragDpcodeinDPCombo sets flag to "F" when the file's DP code is not found; the
                // flag is put back to "T" once the upload has been handled.
                if (Session["flag"].ToString() == "F")
                {
                    Session["flag"] = "T";
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // Deletion errors are swallowed here, for example when the file was already
                // removed above or was never created because the upload stopped early.
                try
                {
                    System.IO.File.Delete(Server.MapPath(Session["filename"].ToString()));

                    System.IO.File.Delete(Server.MapPath(Session["Textfile"].ToString()));
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Clearing the DO text first makes SyncDOCodeAndDOCombo take the DO code from the newly
        /// selected list item; the DP lists and the unit list are then rebuilt for that DO.
        /// </summary>
        protected void cboDrawingOfficer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                txtDOCode.Text = "";
                SyncDOCodeAndDOCombo();


                PopulateDPCode();
                PopulateSubDPCode();
                SelectDPCodes();
                MultipleDDODisplay();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Stores the typed DO code in Session, clears the ECS mode choice and syncs the list. If
        /// the code was found, the DP lists are rebuilt and Save is enabled; otherwise Save is
        /// disabled and a message is shown.
        /// </summary>
        protected void txtDOCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                CboEcs.ClearSelection();
                Session["gDOCode"] = txtDOCode.Text;
                SyncDOCodeAndDOCombo();
                if (Session["SFlag"] != "F")
                {
                    PopulateDPCode();
                    PopulateSubDPCode();
                    SelectDPCodes();
                    btnSave.Enabled = true;
                }
                else
                {
                    lblMessage.Text = (txtDOCode.Text + " is not valid.");
                    btnSave.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Upper-cases the typed DP code, selects the matching base code and sub code in the two DP
        /// lists, keeps the code in Session, and looks up its description, which CheckDPCode writes
        /// to lblDPDescription.
        /// </summary>
        protected void txtDPCode_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.lblDPDescription.Text = null;
                this.lblMessage.Text = null;
                txtDPCode.Text = txtDPCode.Text.ToUpper();
                SyncDPCodeAndDPCombo();

                Session["gDPCode"] = txtDPCode.Text;
                this.CheckDPCode();
                txtBillAmount.Focus();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Fills the form from an existing ECS bill found by its link code; the reader's first four
        /// columns are taken, in order, as bill type, DO code, DP code and an integer amount. The
        /// text must parse as a 32-bit integer: zero, a negative value or an empty box is refused,
        /// and non-numeric text throws into the catch.
        /// </summary>
        protected void btnLinkCodeGet_Click(object sender, System.EventArgs e)
        {
            SqlDataReader reader = null;
            try
            {
                this.lblMessage.Text = "";
                int iLinkCode;
                if (txtLinkCode.Text != null && txtLinkCode.Text != "")
                {
                    iLinkCode = System.Convert.ToInt32(txtLinkCode.Text);
                }
                else
                {
                    iLinkCode = 0;
                }

                if (iLinkCode < 1)
                {
                    lblMessage.Text = ("Enter a valid Link Code.");
                    return;
                }
                reader = counter.GetECSBill(iLinkCode);
                if (reader.Read())
                {
                    // Bill Type - DropDown
                    ListItem item = this.cboBillType.Items.FindByValue(reader.GetString(0));
                    // IndexOf returns -1 when the bill type is not in the list, which clears the
                    // selection.
                    this.cboBillType.SelectedIndex = this.cboBillType.Items.IndexOf(item);
                    // DO Code - Text
                    this.txtDOCode.Text = reader.GetString(1);
                    this.SyncDOCodeAndDOCombo();
                    // Dp Code - Text
                    this.txtDPCode.Text = reader.GetString(2);
                    Session["gDPCode"] = txtDPCode.Text;
                    // Amount 
                    this.txtBillAmount.Text = reader.GetInt32(3).ToString();
                    reader.Close();
                }
                else
                {
                    lblMessage.Text = ("Code " + txtLinkCode.Text + " not found.");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                // The reader is disposed whether or not a row was found; when a row was found, it
                // has already been closed above.
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }


        protected void txtBillAmount_TextChanged(object sender, System.EventArgs e)
        {
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Rebuilds the sub code list for the chosen base code, then sets the DP text to the base
        /// code text followed by the selected sub code text before checking and syncing it.
        /// </summary>
        protected void cbodpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateSubDPCode();
            txtDPCode.Text = this.cbodpcode.SelectedItem.Text.Trim() + this.drpsubdpcode.SelectedItem.Text.Trim();
            this.CheckDPCode();
            SyncDPCodeAndDPCombo();
        }

        /// <summary>
        /// A sub code choice is accepted only when the DP text has 15 characters, its first 11
        /// characters equal the selected base code, and a real item rather than the blank first
        /// entry is chosen. For example, text "123456789012345" with base "12345678901" and sub
        /// "2345" passes, while choosing the blank entry disables Save.
        /// </summary>
        protected void drpsubdpcode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (txtDPCode.Text.Trim().Length == 15)
            {
                string mDP11 = this.cbodpcode.SelectedItem.Text.Trim();
                if (mDP11.Substring(0, 11) == txtDPCode.Text.Trim().Substring(0, 11))
                {
                    if (this.drpsubdpcode.SelectedIndex != 0)
                    {
                        txtDPCode.Text = this.cbodpcode.SelectedItem.Text.Trim() + this.drpsubdpcode.SelectedItem.Text.Trim();
                        this.CheckDPCode();
                        Session["SFlag"] = "T";
                        btnSave.Enabled = true;
                    }
                    else
                    {
                        ErrorAlert("Invalid 11 digit Dpcode");
                        btnSave.Enabled = false;
                    }
                }
                else
                {
                    ErrorAlert("Invalid 11 digit Dpcode");
                    btnSave.Enabled = false;
                }
            }
            else
            {
                ErrorAlert("Invalid Dpcode");

                btnSave.Enabled = false;
            }
        }

        /// <summary>
        /// Stores the bill type in Session, where SelectItem and SyncDPCodeAndDPCombo read it, and
        /// rebuilds both DP lists because they are filtered by bill type.
        /// </summary>
        protected void cboBillType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                Session["gBillTypeCode"] = this.cboBillType.SelectedItem.Value;
                PopulateDPCode();

                PopulateSubDPCode();
                SelectDPCodes();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        /// <summary>
        /// Value "0" is manual entry, so Save and the amount box are enabled. Any positive value is
        /// an upload mode: both are disabled until a file has been processed, and the upload panel
        /// is shown. Values must parse as integers.
        /// </summary>
        protected void CboEcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = "";
            if (CboEcs.SelectedItem.Value.ToString() == "0")
            {
                btnSave.Enabled = true;
                txtBillAmount.Enabled = true;
            }
            if (Convert.ToInt16(CboEcs.SelectedItem.Value) > 0)
            {
                btnSave.Enabled = false;
                txtBillAmount.Enabled = false;
            }
            if (Convert.ToInt32(CboEcs.SelectedItem.Value) > 0)
            {
                PanelUpload.Visible = true;
            }
        }

        /// <summary>
        /// Rebuilds the DP text from the two DP lists' values, then resets the rest of the form,
        /// hides the upload result panels and links, and re-enables every entry field.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e)
        {
            try
            {
                txtDPCode.Text = cbodpcode.SelectedItem.Value + drpsubdpcode.SelectedItem.Value;

                ErrorLabel1.Visible = false;
                fileerrorpnl.Visible = false;
                PanelUpload.Visible = false;
                btnSave.Enabled = true;
                CboEcs.SelectedIndex = -1;

                this.lblMessage.Text = "";
                txtBillAmount.Text = "0";
                cboBillType.SelectedIndex = -1;
                this.cboDrawingOfficer.SelectedIndex = -1;
                this.txtLinkCode.Text = "";
                Disablefields(true);
                Session["SFlag"] = true;
                lblecsamt.Text = "";
                lblnsdamt.Text = "";
                lblptaxamt.Text = "";
                lblNoOfEmployees.Visible = false;
                Label7.Visible = false;
                lnkEmployeeDetails.Visible = false;

                lnkBudgetDetails.Visible = false;
                lnkMISError.Visible = false;
            }
            catch (Exception ee)
            {
                ErrorLabel1.ErrorText = ee.Message.ToString();
            }
        }

        /// <summary>
        /// First step of saving. It records in Session["ecs"] whether the bill is ECS ("N" for
        /// value "0", "E" for "1" or "2"), validates the form and, if the budget allows, shows the
        /// checklist; the actual save happens in Page_Load on the next postback. Save is disabled
        /// at once so it is not pressed again while the checklist is open.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)
        {

            // All four text inputs are checked as one joined string; a false result stops here
            // with a generic message.
            if (!sec.PreventSqlInjection(txtBillAmount.Text + txtDOCode.Text + txtDPCode.Text + txtLinkCode.Text) == true)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            btnSave.Enabled = false;
            try
            {
                lblMessage.Text = null;
                Session["budgetflag"] = "0";
                string ecs = CboEcs.SelectedItem.Value;
                if (ecs == "0")
                {
                    Session["ecs"] = "N";
                }
                else if (ecs == "1" || ecs == "2")
                {
                    Session["ecs"] = "E";
                }
                // Loads the system checklist rows that FormSystemQuery searches when ValidateForm
                // fails with an exception.
                dtsyschecklist = check.GetSystemCheckList("99", "S");
                // A zero amount only raises an alert; it does not stop the save.
                if (txtBillAmount.Text.Trim() == "0")
                {
                    ErrorAlert("Please check the Bill Amount(Nil Bill)? ");
                }
                // A sub code must be chosen; the blank first entry carries the "--Select--" text.
                if (this.drpsubdpcode.SelectedItem.Text != "--Select--")
                {
                    if (ValidateForm())
                    {
                        // m_budgetflg is read from the business object after ValidateForm's budget
                        // calls; the value "1" shows the budget details link instead of the
                        // checklist.
                        string budget = counter.m_budgetflg;
                        if (budget == "1")
                        {
                            lnkBudgetDetails.Visible = true;
                            lnkBudgetDetails.NavigateUrl = "~/Counter/EmployeeDetails.aspx?msg=bud&docode=" + this.txtDOCode.Text + "&dpcode=" + this.txtDPCode.Text;
                            lblMessage.Text = "Bill amount Exceeds the quarter Amount";
                            this.CheckList1.Visible = false;
                        }
                        else
                        {
                            this.CheckList1.ListCode = this.cboBillType.SelectedItem.Value;
                            this.CheckList1.Visible = true;
                            this.Session["billamt"] = this.txtBillAmount.Text;
                            this.CheckList1.BindDataGrid();
                            this.CheckList1.ToHideCheckBox();
                        }
                        // In upload modes, a bill already in ECSMas under this link code hides the
                        // checklist again and disables Save.
                        if (CboEcs.SelectedItem.Value == "1" || CboEcs.SelectedItem.Value == "2")
                        {
                            CheckECSData();
                        }
                    }

                }
                else
                {
                    ErrorAlert("Please Select Serial Number / SubDpCode");
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }

        }

        #endregion
        #region Implement Functions
        /// <summary>
        /// Selects the drop down that has the session value equal to the click value
        /// </summary>
        private void SelectItem()
        {
            // Clears the bill type selection, then selects the item whose value equals
            // Session["gBillTypeCode"]; if no item matches, IndexOf gives -1 and the list stays
            // without a selection.
            this.cboBillType.SelectedIndex = -1;
            if (this.cboBillType.Items.Count > 0 && Session["gBillTypeCode"] != null)
            {
                ListItem item = this.cboBillType.Items.FindByValue((string)Session["gBillTypeCode"]);
                this.cboBillType.SelectedIndex = this.cboBillType.Items.IndexOf(item);
            }

        }

        /// <summary>
        /// Returns true only when GetDPCode gives a non-empty description for the upper-cased DP
        /// code; it then shows that description and clears the message. An unknown code leaves a
        /// message and returns false; a thrown exception is shown in ErrorLabel1 and also gives
        /// false.
        /// </summary>
        private bool CheckDPCode()
        {
            try
            {


                string dporgName = null;
                string DPCode = txtDPCode.Text.ToUpper();
                dporgName = counter.GetDPCode(DPCode);
                if (dporgName == null || dporgName == "")
                {
                    lblMessage.Text = ("DP Code " + txtDPCode.Text + " is not valid.");
                    txtDPCode.Focus();
                    return false;
                }
                if (dporgName != null)
                {
                    lblDPDescription.Text = dporgName;
                    lblMessage.Text = "";
                    txtBillAmount.Focus();
                    return true;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            return false;

        }
        /// <summary>
        /// Registers a start-up script that focuses the element with the given client id. It uses
        /// the same type and key "change" as ErrorAlert, and the page emits only the first script
        /// registered under one type and key in a request.
        /// </summary>
        private void SetFocus1(string strClientID)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("document.getElementById(\"");
            sb.Append(strClientID);
            sb.Append("\").focus();");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        /// <summary>
        /// Validate
        /// </summary>
        /// <returns></returns>
        private bool ValidateForm()
        {
            // validate link codes / Dp Codes
            try
            {
                // Checks the current form in a fixed order, stops at the first failure and writes
                // the reason to lblMessage. The DP code must exist, a detailed head of "013" is
                // allowed only with bill type value 60000, the bill type letter must pair with the
                // head code, and then the budget is checked. The detailed head is characters 11–13
                // of the DP code; for "123456789012345" it is "234". The Session query strings are
                // reset first, so only failures from this run are collected.
                Session["Queryids"] = "";
                Session["Querytxt"] = "";
                //InputValidation
                if (CheckDPCode() == false)
                {
                    return false;
                }
                string x = txtDPCode.Text.Substring(11, 3);

                string m_P2 = null;
                string BillTypeCode = cboBillType.SelectedItem.Text;
                string chkInv = txtDPCode.Text.Substring(11, 3);
                // The bill type value must parse as a 64-bit integer, or the catch below reports
                // it.
                Int64 BillCode = Convert.ToInt64(cboBillType.SelectedItem.Value);
                if (BillCode != 60000 && chkInv == "013")
                {
                    lblMessage.Text = BillTypeCode + " not allowed with Detailed Head code " + x;
                    return false;
                }
                string smDP = txtDPCode.Text.Substring(11, 3);

                // The bill type letter is the single character after the first "[" in the list
                // text; for "Salary [S]" it is "S". Without a "[", IndexOf gives -1 and the first
                // character is used.
                m_P2 = BillTypeCode.Substring(BillTypeCode.IndexOf("[") + 1, 1);

                //refrence from TNBM70

                bool dbTNBM70 = counter.doRefp2Check(m_P2, x);


                if (dbTNBM70 == false)
                {
                    lblMessage.Text = BillTypeCode + " not allowed with Detailed Head code " + smDP;
                    return false;
                }




                // With the global budget flag "n", any bill that passed the code checks is valid
                // without a budget lookup. Otherwise the DO budget check runs first, and the bill
                // type's budget setting decides the rest.
                string budgetdtl = counter.CheckBillBudgeted(cboBillType.SelectedItem.Value);
                bool bBalanceFlg = false;
                bool gBudgetfg = false;
                if (Session["gBudgetCheckflg"].ToString().Trim().ToLower() == "n")
                {
                    return true;
                }
                else
                {
                    gBudgetfg = counter.DOBudgetCheck(txtDOCode.Text, txtDPCode.Text , Session["TOCode"].ToString());
                }
                // For a budgeted type, a zero amount passes. A non-zero amount passes only when
                // the DO budget check returned true and CheckBudgetAmount confirms the balance for
                // today's date. If the DO budget check returned false, bBalanceFlg stays false and
                // the bill is refused.
                if (budgetdtl == "Y")
                {
                    if (txtBillAmount.Text != "0")
                    {
                        if (gBudgetfg)
                        {
                            bBalanceFlg = counter.CheckBudgetAmount(txtDOCode.Text, txtDPCode.Text, System.DateTime.Now, Convert.ToDouble(txtBillAmount.Text),Session["TOCode"].ToString());
                        }
                    }
                    else
                    {
                        bBalanceFlg = true;
                    }
                    if (bBalanceFlg)
                    {
                        return true;
                    }
                    else
                    {
                        // On refusal, the budget details link is shown and the DO text is cleared,
                        // so the form must be synced again before another attempt.
                        this.lnkBudgetDetails.Visible = true;
                        lnkBudgetDetails.NavigateUrl = "~/Counter/EmployeeDetails.aspx?msg=bud&docode=" + this.txtDOCode.Text + "&dpcode=" + this.txtDPCode.Text;
                        this.lblMessage.Text = ("Bill amount Exceeds the Budget allotment");
                        this.txtDOCode.Text = "";

                        return false;
                    }

                }
                else if (budgetdtl == "N")
                {
                    return true;
                }
                else
                {
                    // Any budget setting other than Y or N is reported as a configuration error.
                    lblMessage.Text = "Budget type value should be [Y/N]";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // An exception shows its message and records checklist item "101" through
                // FormSystemQuery.
                lblMessage.Text = ex.Message;
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
                this.FormSystemQuery("101");
                return false;

            }

        }


        /// <summary>
        /// Save Bill
        /// </summary>
        private void SaveBill()
        {
            // Second step of saving, called from Page_Load once the checklist is done. In upload
            // modes it first removes earlier rows for the link code, stamps the stored DataSet
            // with the chosen DP code and link code, and bulk-copies the header and employee rows.
            // Only if that worked is the bill staged to get a token. P1–P4 are then stamped with
            // the token and copied; a failure at any step rolls back the bulk insertion for the
            // link code and marks the save as failed.
            bool success = true;
            long mTokenNo = 0;
            // The DataSet comes from the upload request through Session; in manual mode it is not
            // used.
            DataSet DssaveECS = (DataSet)Session["DSofCounter"];

            try
            {
                if (CboEcs.SelectedItem.Value != "0")
                {
                    try
                    {
                        counter.RollBackEcsData(txtLinkCode.Text);
                        UpdateDataSetAfterDPCodeSelection(DssaveECS);
                        ECSMasIns(DssaveECS);
                        ECSDataIns(DssaveECS);
                    }
                    catch (Exception error)
                    {
                        success = false;
                        errmsg = error.Message;
                    }
                }
                else
                {
                    // Manual bills store "Nonecs" in Session as the link code marker.
                    Session["linkcd"] = "Nonecs";
                }
                if (cboUnit.Visible)
                {
                    string CheckNull;
                    CheckNull = cboUnit.SelectedValue;
                    int TestP;
                    // The unit value is used only when it parses as an integer; the blank entry or
                    // any text gives unit zero.
                    if (int.TryParse(CheckNull, out TestP))
                    {
                        Unit = Convert.ToInt32(CheckNull);
                    }
                    else
                    {
                        Unit = 0;
                    }
                }
                else
                {
                    Unit = 0;
                }
                if (success)
                {
                    // A token is requested only when the ECS rows were stored; otherwise mTokenNo
                    // stays zero and the failure branch below runs.
                    mTokenNo = counter.CounterStageIns(txtDPCode.Text.ToUpper(), txtDOCode.Text, cboBillType.SelectedItem.Value, Convert.ToInt64(txtBillAmount.Text), gCounterID, Session["userid"].ToString(), "", CboEcs.SelectedItem.Value, txtLinkCode.Text, Unit,Session["TOCode"].ToString());
                }
                FillSerialNo();
                if (mTokenNo > 0)
                {
                    if (CboEcs.SelectedItem.Value != "0")
                    {
                        try
                        {
                            // The token must exist before P1–P4 are written, because every row of
                            // those tables carries it. The columns are added by this call, so it
                            // can run only once per stored DataSet.
                            UpdateTokenNoInP1234(DssaveECS, mTokenNo);
                            P1Ins(DssaveECS);
                            P2Ins(DssaveECS);
                            P3Ins(DssaveECS);
                            P4Ins(DssaveECS);
                        }
                        catch (Exception error)
                        {
                            success = false;
                            errmsg = error.Message;
                        }
                    }
                    // Copies the token into the field, so DisplayTokenNo, called later in
                    // Page_Load, shows it.
                    this.mTokenNo = mTokenNo;

                    this.lblMessage.Text = (mTokenNo.ToString());

                    Session["NewTokenNo"] = mTokenNo.ToString();
                }
                else
                {
                    lblMessage.Text = "Bill saving failed.  [" + errmsg + "]";
                    // When the ECS rows were stored but no token came back, those rows are removed
                    // by link code.
                    if (success && CboEcs.SelectedItem.Value != "0")
                    {
                        counter.RollBackBulkInsertion(txtLinkCode.Text.Trim());
                    }
                }

                // Any earlier failure, including one in P1–P4, removes the bulk rows and sets the
                // text that Page_Load checks, so errmsg is shown instead of the token.
                if (success == false)
                {
                    counter.RollBackBulkInsertion(txtLinkCode.Text.Trim());
                    lblmsg.Text = "Error In Saving";
                }


            }

            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Displays the Token No.
        /// </summary>
        private void DisplayTokenNo()
        {
            // Shows the token only when SaveBill stored a positive one in this request.
            if (this.mTokenNo > 0)
            {
                this.lblMessage.Text = (mTokenNo.ToString());
            }
        }

        /// <summary>
        /// Applies the same unit-list rule as the first page load, but after binding it also
        /// selects the unit whose value equals the DO's SactionID from DdoGet. DdoGet must return
        /// at least one row, or Rows[0] throws.
        /// </summary>
        private void MultipleDDODisplay()
        {
            DataTable DDODataTable = counter.GetDOCodeFromDDOMas(Session["TOCode"].ToString(), txtDOCode.Text);
            if (DDODataTable.Rows.Count != 0)
            {
                if (DDODataTable.Rows[0]["Multiple"].ToString() == "Y")
                {
                    cboUnit.Visible = true;
                    ListItem blank = new ListItem("--Select--", "");
                    DataTable unitFromTNTC70ADataTable = counter.GetUNITFromTNTC70A(txtDOCode.Text, Session["TOCode"].ToString());
                    cboUnit.DataSource = unitFromTNTC70ADataTable;
                    cboUnit.DataValueField = "ID";
                    cboUnit.DataTextField = "Descrpt";
                    cboUnit.DataBind();
                    DataTable DDOInfo = counter.DdoGet(txtDOCode.Text,Session["TOCode"].ToString());
                    string SancID = DDOInfo.Rows[0]["SactionID"].ToString();
                    ListItem item = cboUnit.Items.FindByValue(SancID);
                    cboUnit.SelectedIndex = cboUnit.Items.IndexOf(item);
                }
                else
                {
                    cboUnit.Visible = false;
                }
            }
            else
            {
                cboUnit.Visible = false;
            }
        }

        /// <summary>
        /// Binds the sub code list for the selected bill type, base code and DO, then inserts a
        /// blank "--Select--" item at the top. When no base code is selected, an empty base value
        /// is passed.
        /// </summary>
        private void PopulateSubDPCode()
        {
            SqlDataReader reader = null;
            const string PLEASE = "--Select--";
            ListItem blank = new ListItem(PLEASE, "");
            try
            {
                reader = counter.GetSubDPCode(cboBillType.SelectedItem.Value,
                    cbodpcode.SelectedIndex.ToString() != "-1" ? cbodpcode.SelectedItem.Value : "",
                     txtDOCode.Text, Session["TOCode"].ToString());
                drpsubdpcode.DataSource = reader;
                drpsubdpcode.DataValueField = "DPCode";
                drpsubdpcode.DataTextField = "DPCode";
                drpsubdpcode.DataBind();
                drpsubdpcode.SelectedIndex = 0;
                // Index 0 of the sub list is this blank item, which
                // drpsubdpcode_SelectedIndexChanged refuses.
                drpsubdpcode.Items.Insert(0, blank);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Binds the base code list for the selected bill type, DO and TO code. Values and texts
        /// are both the DP code, so lookups by value in SyncDPCodeAndDPCombo and
        /// DragDpcodeinDPCombo compare against the code itself. The reader is disposed in finally
        /// even when binding fails.
        /// </summary>
        private void PopulateDPCode()
        {
            SqlDataReader reader = null;
            const string PLEASE = "--Select--";
            ListItem blank = new ListItem(PLEASE, "");
            try
            {
                reader = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text , Session["TOCode"].ToString());
                cbodpcode.DataSource = reader;
                cbodpcode.DataValueField = "DPCode";
                cbodpcode.DataTextField = "DPCode";
                cbodpcode.DataBind();
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the base code query again only to see whether any row exists. If one does and the
        /// sub list has items, the DP text becomes the upper-cased selected base followed by the
        /// selected sub code, and CheckDPCode looks up its description. With no row, the
        /// description is cleared and a message says no DP master entry exists for the DO.
        /// </summary>
        private void SelectDPCodes()
        {
            SqlDataReader reader = null;
            try
            {
                reader = counter.GetDOCode_DPCode(cboBillType.SelectedItem.Value, txtDOCode.Text , Session["TOCode"].ToString());
                if (reader.Read() && drpsubdpcode.Items.Count > 0)
                {
                    txtDPCode.Text = (cbodpcode.SelectedItem.Text.Trim().ToUpper() + drpsubdpcode.SelectedItem.Text.Trim().ToUpper());
                    this.CheckDPCode();
                }
                else
                {
                    string DOCode = txtDOCode.Text;
                    this.lblDPDescription.Text = "";
                    this.lblMessage.Text = "DPCode Master Entry for " + DOCode + " not entered";
                    return;
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }
        /// <summary>
        /// A Private Method for Syncing the DO Code and DO Combo.
        /// </summary>
        private void SyncDOCodeAndDOCombo()
        {
            // Keeps txtDOCode and cboDrawingOfficer in step in either direction. An empty text box
            // takes the list's selected value; typed text selects the list item whose value equals
            // it upper-cased and also refreshes the unit list. An unknown code sets SFlag to "F",
            // which callers read to disable Save.
            this.lblMessage.Text = "";
            if (txtDOCode.Text == "" || txtDOCode.Text == null)
            {
                // When no DO was stored in Session on first load, this takes the first DO in the
                // list, because a drop-down list with items reports its first item as selected
                // when none is chosen.
                txtDOCode.Text = this.cboDrawingOfficer.SelectedItem.Value;
                Session["gDOCode"] = this.txtDOCode.Text;
            }
            else
            {
                this.cboDrawingOfficer.SelectedIndex = -1;

                ListItem item = this.cboDrawingOfficer.Items.FindByValue(txtDOCode.Text.ToUpper());
                int iIndex = this.cboDrawingOfficer.Items.IndexOf(item);
                if (iIndex >= 0)
                {
                    this.cboDrawingOfficer.SelectedIndex = iIndex;
                    MultipleDDODisplay();
                }
                else
                {
                    this.lblMessage.Text = (txtDOCode.Text + " is not valid.");
                    this.cboDrawingOfficer.SelectedIndex = -1;
                    this.Session["SFlag"] = "F";
                }
            }
            // The DO code is always upper-cased. A script function ShowDOSignature is then
            // registered, which opens the signature view page with this DO code in its query
            // string.
            txtDOCode.Text = txtDOCode.Text.ToUpper();

            StringBuilder scriptString = new StringBuilder();
            string newLine = System.Environment.NewLine;

            scriptString.Append("<script language='JavaScript'>" + newLine);
            scriptString.Append("function ShowDOSignature()" + newLine);
            scriptString.Append("{" + newLine);
            scriptString.Append("window.open('../DOSignatureView.aspx?&DOC=" + this.txtDOCode.Text + "', 'DOSignview','width=600,height=180,toolbar=false' );" + newLine);
            scriptString.Append("}" + newLine);
            scriptString.Append("</script>" + newLine);

            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "sign", scriptString.ToString());
        }

        /// <summary>
        /// A Private Method for Syncing the DP Code and DP Combo.
        /// </summary>
        private void SyncDPCodeAndDPCombo()
        {
            // Splits a 15-character DP code into an 11-character base and a 4-character sub code
            // and selects each in its list by value; for "123456789012345" the base is
            // "12345678901" and the sub code is "2345". Any other length, or a base or sub code
            // not in its list, sets SFlag to "F" with a message. An empty text box instead takes
            // its code from the two lists.
            this.cbodpcode.SelectedIndex = -1;
            this.drpsubdpcode.SelectedIndex = -1;
            string DP15 = "";
            string DP11 = "";
            string DP4 = "";

            try
            {
                if (txtDPCode.Text == "" || txtDPCode.Text == null)
                {
                    txtDPCode.Text = this.cbodpcode.SelectedItem.Text.Trim().ToUpper() + this.drpsubdpcode.SelectedItem.Text.Trim().ToUpper();
                    Session["gDPCode"] = this.txtDPCode.Text;
                }
                else if (txtDPCode.Text.Length == 15)
                {
                    DP15 = txtDPCode.Text.Trim().ToUpper();
                    DP11 = DP15.Substring(0, 11);
                    DP4 = DP15.Substring(11, 4);
                    ListItem Item = this.cbodpcode.Items.FindByValue(DP11.ToUpper());
                    int iIndex = this.cbodpcode.Items.IndexOf(Item);
                    if (iIndex >= 0)
                    {
                        this.cbodpcode.SelectedIndex = iIndex;
                        // Only bill type value 160000 reloads the sub code list for the newly
                        // selected base before the sub code is searched; for other types the
                        // existing list is searched. Session["gBillTypeCode"] must be set here, or
                        // the exception message is shown.
                        if (Session["gBillTypeCode"].ToString() == "160000")
                        {
                            PopulateSubDPCode();
                        }

                        ListItem DItem = this.drpsubdpcode.Items.FindByValue(DP4);
                        int DiIndex = this.drpsubdpcode.Items.IndexOf(DItem);
                        if (DiIndex >= 0)
                        {
                            this.drpsubdpcode.SelectedIndex = DiIndex;
                        }
                        else
                        {
                            this.lblMessage.Text = (txtDPCode.Text + " is not valid.");
                            this.Session["SFlag"] = "F";
                        }
                    }
                    else
                    {
                        this.lblMessage.Text = (txtDPCode.Text + " is not valid.");
                        this.cbodpcode.SelectedIndex = -1;
                        this.Session["SFlag"] = "F";
                    }
                }
                else
                {
                    this.lblMessage.Text = (txtDPCode.Text + " - Incorrect DP Code");
                    this.Session["SFlag"] = "F";
                }
                txtDPCode.Text = txtDPCode.Text.ToUpper();
            }

            catch (Exception ex)
            {
                lblMessage.Text = "Incorrect DP Code" + ex.Message;
            }
        }

        /// <summary>
        /// Appends every checklist row whose first column equals the given id to two Session
        /// strings: ids joined with commas and texts joined with &lt;br&gt;. For id "101" matching
        /// one row, the strings grow by "101," and by the row's text plus "&lt;br&gt;".
        /// </summary>
        private void FormSystemQuery(string orders)
        {
            try
            {
                if (dtsyschecklist.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtsyschecklist.Rows)
                    {
                        if (dr[0].ToString() == orders)
                        {
                            Session["Queryids"] = Session["Queryids"] + dr[0].ToString() + ",";
                            Session["Querytxt"] = Session["Querytxt"] + dr[1].ToString() + "<br>";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Builds the opening tag of a root element that holds the given bill values as
        /// single-quoted attributes; it appends to the page-wide builder sb and returns that
        /// builder's full contents.
        /// </summary>
        private string GetDocHead(string docode, string billno, int bmonth, string byear, string bnet, string nsdtotal, string bptax, string ecsnet, string noe, string dpcode, string paosto, string lcode, string nsdecs, string nsdchq)
        {
            sb.Append("<root docode='" + docode + "' ");
            sb.Append("billno='" + billno + "' ");
            sb.Append("billmonth='" + bmonth + "' ");
            sb.Append("billyear='" + byear + "' ");
            sb.Append("billnet='" + bnet + "' ");
            sb.Append("nsdtotal='" + nsdtotal + "' ");
            sb.Append("billptax='" + bptax + "' ");
            sb.Append("ecsnet='" + ecsnet + "' ");
            sb.Append("noofemployees='" + noe + "' ");
            sb.Append("dpcode='" + dpcode + "' ");
            sb.Append("paosto='" + paosto + "' ");
            sb.Append("linkcode='" + lcode + "' ");
            sb.Append("nsdecs='" + nsdecs + "' ");
            sb.Append("nsdchq='" + nsdchq + "'>");
            return sb.ToString();
        }

        /// <summary>
        /// Copies the DO and DP codes read from the file into the form and syncs both pairs of
        /// controls. edocode and edpcode must already be set by SynchronizeFormValueWithHeader, or
        /// ToString throws.
        /// </summary>
        private void FillAllFields(string net)
        {
            this.txtDOCode.Text = this.edocode.ToString();
            this.txtDPCode.Text = this.edpcode.ToString();
            this.Session["gDOCode"] = this.txtDOCode.Text;
            this.SyncDOCodeAndDOCombo();
            this.txtDPCode.Text = this.edpcode.ToString();
            this.SyncDPCodeAndDPCombo();
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Sets the Enabled state of the bill type, DO and DP inputs and the amount box together;
        /// false locks them after an upload so the values taken from the file are not edited.
        /// </summary>
        private void Disablefields(bool flag)
        {
            this.cboBillType.Enabled = flag;
            this.txtDOCode.Enabled = flag;
            this.txtDPCode.Enabled = flag;
            this.cbodpcode.Enabled = flag;
            this.cboDrawingOfficer.Enabled = flag;
            this.txtDPCode.Enabled = flag;
            this.txtBillAmount.Enabled = flag;
        }
        /// <summary>
        /// Looks up ECSMas rows for the link code and stores the code in Session["linkcd"]. If any
        /// rows exist, the token of the last row read is reported, the checklist is hidden and Save
        /// is disabled, so the same link code is not saved twice.
        /// </summary>
        private void CheckECSData()
        {
            SqlDataReader reader = counter.GetEcsMasRec(txtLinkCode.Text);
            Session["linkcd"] = txtLinkCode.Text;
            if (reader.HasRows)
            {
                string tokenNo = "";
                while (reader.Read())
                {
                    tokenNo = reader["Tokenno"].ToString();
                }
                lblMessage.Text = "Bill already Exists " + txtLinkCode.Text + " with TokenNo " + tokenNo;
                ErrorAlert("Bill already Exists " + txtLinkCode.Text + " with TokenNo " + tokenNo);
                CheckList1.Visible = false;
                btnSave.Enabled = false;
            }
        }
        /// <summary>
        /// Upload-time counterpart of SyncDPCodeAndDPCombo. It always reloads the sub list after
        /// choosing the base code, marks failures in Session["flag"] rather than SFlag, and
        /// disables Save. On an unknown base code or a wrong length it deletes the uploaded and
        /// decrypted files at once; an unknown sub code returns without deleting them.
        /// </summary>
        private void DragDpcodeinDPCombo()
        {
            this.cbodpcode.SelectedIndex = -1;
            this.drpsubdpcode.SelectedIndex = -1;
            string DP15 = "";
            string DP11 = "";
            string DP4 = "";
            try
            {
                if (txtDPCode.Text.Length == 15)
                {
                    DP15 = txtDPCode.Text.Trim();
                    DP11 = DP15.Substring(0, 11);
                    DP4 = DP15.Substring(11, 4);

                    ListItem Item = this.cbodpcode.Items.FindByValue(DP11.ToUpper());
                    int iIndex = this.cbodpcode.Items.IndexOf(Item);
                    if (iIndex >= 0)
                    {
                        this.cbodpcode.SelectedIndex = iIndex;
                        PopulateSubDPCode();
                        ListItem DItem = this.drpsubdpcode.Items.FindByValue(DP4);
                        int DiIndex = this.drpsubdpcode.Items.IndexOf(DItem);
                        if (DiIndex >= 0)
                        {
                            this.drpsubdpcode.SelectedIndex = DiIndex;
                        }
                        else
                        {
                            lblMessage.Text = (txtDPCode.Text + " is not valid.");
                            this.Session["flag"] = "F";
                            btnSave.Enabled = false;
                            return;
                        }
                    }
                    else
                    {
                        this.lblMessage.Text = (txtDPCode.Text + " is not valid.");
                        this.cbodpcode.SelectedIndex = -1;
                        this.Session["flag"] = "F";
                        btnSave.Enabled = false;
                        System.IO.File.Delete(Server.MapPath(Session["filename"].ToString()));
                        System.IO.File.Delete(Server.MapPath(Session["Textfile"].ToString()));
                        return;
                    }
                }
                else
                {
                    this.lblMessage.Text = (txtDPCode.Text + " - Incorrect DP Code");
                    System.IO.File.Delete(Server.MapPath(Session["filename"].ToString()));
                    System.IO.File.Delete(Server.MapPath(Session["Textfile"].ToString()));
                    return;
                }
            }
            catch (Exception ex)
            {
                lblMessage.Text = "Incorrect DP Code" + ex.Message;
            }
        }

        /// <summary>
        /// Reads the per-user employee XML file from c:\temp1 line by line into one string and
        /// passes it, with the link code, to ECSDataIns1. A positive result raises a success alert,
        /// re-enables Save and deletes the upload files.
        /// </summary>
        private void SaveECSDataWithToken()
        {
            int success = -1;
            msb = new StringBuilder();
            using (StreamReader sr = new StreamReader("c:\\temp1\\" + Session["userid"].ToString() + ".xml"))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    msb.Append(str);
                }
            }
            success = counter.ECSDataIns1(msb.ToString(), txtLinkCode.Text);

            if (success > 0)
            {
                ErrorAlert("Bill Saved succesfully");
                btnSave.Enabled = true;
                System.IO.File.Delete(Server.MapPath(Session["filename"].ToString()));
                System.IO.File.Delete(Server.MapPath(Session["Textfile"].ToString()));
            }
            else
            {
                lblMessage.Text = "Bill Saving failed.";
            }
        }

        /// <summary>
        /// Binds serial numbers for the DO when one is entered, and always puts a blank prompt item
        /// on top, so the list holds that item even for an empty DO. Exceptions are shown in
        /// ErrorLabel1 instead of thrown.
        /// </summary>
        private void FillSerialNo()
        {
            ListItem ddl1 = new ListItem("-- Select SerialNo --", "");
            try
            {
                if (txtDOCode.Text.Trim().Length > 0)
                {
                    DataTable dtserno = counter.FillSerialNo(txtDOCode.Text);
                    this.cboSerialNo.DataSource = dtserno;
                    this.cboSerialNo.DataValueField = "SerialNo";
                    this.cboSerialNo.DataTextField = "SerialNo";
                    this.cboSerialNo.DataBind();
                }
                cboSerialNo.Items.Insert(0, ddl1);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }

        /// <summary>
        /// Clears the DO inputs, the DP description and the amount, and hides the checklist.
        /// </summary>
        private void ClearForm()
        {
            this.txtDOCode.Text = "";
            this.cboDrawingOfficer.SelectedIndex = -1;
            lblDPDescription.Text = "";
            txtBillAmount.Text = "";
            this.CheckList1.Visible = false;
        }

        /// <summary>
        /// Creates the six tables with their columns in the exact order the parsers fill them
        /// through ItemArray, so adding or moving a column here shifts every value after it. Amount
        /// and count columns are typed Int64 or Int32, so non-numeric text in those positions
        /// throws when the row is filled, and the reading loop reports it as a record error.
        /// Calling this twice on the same DataSet throws, because the table names would repeat.
        /// </summary>
        private void Initialize_DataSet()
        {
            DSofCounter.Tables.Add("EcsHeader");

            DSofCounter.Tables.Add("EcsData");

            DSofCounter.Tables.Add("P1");
            DSofCounter.Tables.Add("P2");
            DSofCounter.Tables.Add("P3");
            DSofCounter.Tables.Add("P4");

            DSofCounter.Tables["EcsHeader"].Columns.Add("OfficeCode");
            DSofCounter.Tables["EcsHeader"].Columns.Add("TanNo");
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillYear");
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillMonth");
            DSofCounter.Tables["EcsHeader"].Columns.Add("NoOfEmployees");
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillNet", typeof(Int64));
            DSofCounter.Tables["EcsHeader"].Columns.Add("Nsdtotal", typeof(Int64));
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillPtax", typeof(Int64));
            DSofCounter.Tables["EcsHeader"].Columns.Add("EcsNet", typeof(Int64));
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillNo");
            DSofCounter.Tables["EcsHeader"].Columns.Add("Docode", typeof(string));
            DSofCounter.Tables["EcsHeader"].Columns.Add("Dpcode", typeof(string));
            DSofCounter.Tables["EcsHeader"].Columns.Add("Nature", typeof(string));
            DSofCounter.Tables["EcsHeader"].Columns.Add("BillType");
            DSofCounter.Tables["EcsHeader"].Columns.Add("repflg", typeof(string));
            DSofCounter.Tables["EcsHeader"].Columns.Add("PaoSto");
            DSofCounter.Tables["EcsHeader"].Columns.Add("linkcode");
            DSofCounter.Tables["EcsHeader"].Columns.Add("Nsdecs", typeof(Int64));
            DSofCounter.Tables["EcsHeader"].Columns.Add("Nsdchq", typeof(Int64));
            // noe holds the total number of employee rows, while NoOfEmployees holds only the
            // paying rows (ECS S or O); UpdateDataSetWithExtraFileds sets both.
            DSofCounter.Tables["EcsHeader"].Columns.Add("noe", typeof(Int32));

            DSofCounter.Tables["EcsData"].Columns.Add("SlNo");
            DSofCounter.Tables["EcsData"].Columns.Add("EmployeeName");
            DSofCounter.Tables["EcsData"].Columns.Add("EmpCode");
            DSofCounter.Tables["EcsData"].Columns.Add("BillNet", typeof(Int64));
            DSofCounter.Tables["EcsData"].Columns.Add("NSDTotal", typeof(Int64));
            DSofCounter.Tables["EcsData"].Columns.Add("PTax", typeof(Int64));
            DSofCounter.Tables["EcsData"].Columns.Add("ECSNet", typeof(Int64));
            DSofCounter.Tables["EcsData"].Columns.Add("BankBranchCode");
            DSofCounter.Tables["EcsData"].Columns.Add("AccountNo");
            DSofCounter.Tables["EcsData"].Columns.Add("DOCode");
            DSofCounter.Tables["EcsData"].Columns.Add("BillSlNo");
            DSofCounter.Tables["EcsData"].Columns.Add("ECS", typeof(string));
            DSofCounter.Tables["EcsData"].Columns.Add("accttype");
            DSofCounter.Tables["EcsData"].Columns.Add("ledgno");
            DSofCounter.Tables["EcsData"].Columns.Add("DPCode");
            DSofCounter.Tables["EcsData"].Columns.Add("nature");
            DSofCounter.Tables["EcsData"].Columns.Add("billtype");
            DSofCounter.Tables["EcsData"].Columns.Add("pftype");
            DSofCounter.Tables["EcsData"].Columns.Add("pfsubs");
            DSofCounter.Tables["EcsData"].Columns.Add("pfrefund");
            DSofCounter.Tables["EcsData"].Columns.Add("pfno");
            DSofCounter.Tables["EcsData"].Columns.Add("suffix");
            DSofCounter.Tables["EcsData"].Columns.Add("DepartCode");
            DSofCounter.Tables["EcsData"].Columns.Add("DesigCode");
            DSofCounter.Tables["EcsData"].Columns.Add("ScaleCode");
            DSofCounter.Tables["EcsData"].Columns.Add("GrossSalary", typeof(Int64));
            DSofCounter.Tables["EcsData"].Columns.Add("GONo");

            DSofCounter.Tables["P1"].Columns.Add("Nature");
            DSofCounter.Tables["P1"].Columns.Add("PaymentType");
            DSofCounter.Tables["P1"].Columns.Add("DOType");
            DSofCounter.Tables["P1"].Columns.Add("DOCode");
            DSofCounter.Tables["P1"].Columns.Add("DPCode");
            DSofCounter.Tables["P1"].Columns.Add("GPay", typeof(Int64));
            DSofCounter.Tables["P1"].Columns.Add("Deduction", typeof(Int64));
            DSofCounter.Tables["P1"].Columns.Add("NPay", typeof(Int64));
            DSofCounter.Tables["P1"].Columns.Add("NOP", typeof(Int32));
            DSofCounter.Tables["P1"].Columns.Add("NOD", typeof(Int32));
            DSofCounter.Tables["P1"].Columns.Add("NOC", typeof(Int32));
            DSofCounter.Tables["P1"].Columns.Add("LCode");

            DSofCounter.Tables["P2"].Columns.Add("DPCode", typeof(string));
            DSofCounter.Tables["P2"].Columns.Add("Amt", typeof(Int64));
            DSofCounter.Tables["P2"].Columns.Add("Part");
            DSofCounter.Tables["P2"].Columns.Add("Order");
            DSofCounter.Tables["P2"].Columns.Add("LCode");

            DSofCounter.Tables["P3"].Columns.Add("MHCode");
            DSofCounter.Tables["P3"].Columns.Add("DPCode", typeof(string));
            DSofCounter.Tables["P3"].Columns.Add("Amt", typeof(Int64));
            DSofCounter.Tables["P3"].Columns.Add("RSANo");
            DSofCounter.Tables["P3"].Columns.Add("Order");
            DSofCounter.Tables["P3"].Columns.Add("LCode");

            DSofCounter.Tables["P4"].Columns.Add("Nature");
            DSofCounter.Tables["P4"].Columns.Add("DPCode", typeof(string));
            DSofCounter.Tables["P4"].Columns.Add("Amt", typeof(Int64));
            DSofCounter.Tables["P4"].Columns.Add("Order");
            DSofCounter.Tables["P4"].Columns.Add("LCode");
        }

        /// <summary>
        /// Cuts a trimmed header line into fixed-width fields at the offsets noted on each line. A
        /// 110-character line fills the first 14 columns and leaves repflg null; a longer one also
        /// reads the one-character flag at offset 110. The caller passes only lengths 110 or 111.
        /// </summary>
        private void EcsHeaderTable(DataTable EcsHddt, string s)
        {
            if (s.Trim().Length < 111)
            {
                string[] EcsHeaderInsRow = new string[14];
                EcsHeaderInsRow[0] = s.Substring(2, 10).Trim();        //OfficeCode char(10)
                EcsHeaderInsRow[1] = s.Substring(12, 15).Trim();       //TanNo char(15)
                EcsHeaderInsRow[2] = s.Substring(27, 4).Trim();        //BillYear char(4)
                EcsHeaderInsRow[3] = s.Substring(31, 2).Trim();        //BillMonth char(2)
                EcsHeaderInsRow[4] = s.Substring(33, 5).Trim();        //NoOfEmployees char(5)
                EcsHeaderInsRow[5] = s.Substring(38, 13).Trim();       //BillNet char(13)
                EcsHeaderInsRow[6] = s.Substring(51, 10).Trim();       //Nsdtotal char(10)
                EcsHeaderInsRow[7] = s.Substring(61, 10).Trim();       //BillPtax char(10)
                EcsHeaderInsRow[8] = s.Substring(71, 13).Trim();       //EcsNet char(13)
                EcsHeaderInsRow[9] = s.Substring(84, 3).Trim();        //BillNo char(3)
                EcsHeaderInsRow[10] = s.Substring(87, 5).Trim();       //Docode char(5)
                EcsHeaderInsRow[11] = s.Substring(92, 15).Trim();      //dpcode char(15)
                EcsHeaderInsRow[12] = s.Substring(107, 1).Trim();      //nature char(1)
                EcsHeaderInsRow[13] = s.Substring(108, 2).Trim();      //billtype char(2)
                if (EcsHeaderInsRow.Length > 0)
                {
                    DataRow newRow1 = EcsHddt.NewRow();
                    newRow1.ItemArray = EcsHeaderInsRow;
                    EcsHddt.Rows.Add(newRow1);
                }
            }
            else
            {
                string[] EcsHeaderInsRow = new string[15];
                EcsHeaderInsRow[0] = s.Substring(2, 10).Trim();        //OfficeCode char(10)
                EcsHeaderInsRow[1] = s.Substring(12, 15).Trim();       //TanNo char(15)
                EcsHeaderInsRow[2] = s.Substring(27, 4).Trim();        //BillYear char(4)
                EcsHeaderInsRow[3] = s.Substring(31, 2).Trim();        //BillMonth char(2)
                EcsHeaderInsRow[4] = s.Substring(33, 5).Trim();        //NoOfEmployees char(5)
                EcsHeaderInsRow[5] = s.Substring(38, 13).Trim();       //BillNet char(13)
                EcsHeaderInsRow[6] = s.Substring(51, 10).Trim();       //Nsdtotal char(10)
                EcsHeaderInsRow[7] = s.Substring(61, 10).Trim();       //BillPtax char(10)
                EcsHeaderInsRow[8] = s.Substring(71, 13).Trim();       //EcsNet char(13)
                EcsHeaderInsRow[9] = s.Substring(84, 3).Trim();        //BillNo char(3)
                EcsHeaderInsRow[10] = s.Substring(87, 5).Trim();       //Docode char(5)
                EcsHeaderInsRow[11] = s.Substring(92, 15).Trim();      //dpcode char(15)
                EcsHeaderInsRow[12] = s.Substring(107, 1).Trim();      //nature char(1)
                EcsHeaderInsRow[13] = s.Substring(108, 2).Trim();      //billtype char(2)
                EcsHeaderInsRow[14] = s.Substring(110, 1).Trim();      //REPFLG char(1)
                if (EcsHeaderInsRow.Length > 0)
                {
                    DataRow newRow1 = EcsHddt.NewRow();
                    newRow1.ItemArray = EcsHeaderInsRow;
                    EcsHddt.Rows.Add(newRow1);
                }
            }
        }
        /// <summary>
        /// Cuts an employee line of at least 239 characters into the 27 EcsData columns in column
        /// order. ECSNet is parsed to a long and back, so leading zeros are dropped and non-numeric
        /// text throws; "0000000012345" is stored as "12345". A zero or negative ECSNet is logged
        /// as an error, but the row is still added.
        /// </summary>
        private void EcsDataTable(DataTable EcsDatadt, string s)
        {
            string[] EcsDataRow = new string[27];
            EcsDataRow[0] = s.Substring(0, 3).Trim();                      //SlNo char(3)
            EcsDataRow[1] = s.Substring(3, 40).Trim();                     //EmployeeName char(40)
            EcsDataRow[2] = s.Substring(43, 12).Trim();                    //EmpCode char(12)
            EcsDataRow[3] = s.Substring(55, 13).Trim();                    //BillNet char(13)
            EcsDataRow[4] = s.Substring(68, 6).Trim();                     //NSDTotal char(6)
            EcsDataRow[5] = s.Substring(74, 6).Trim();                     //PTax char(6)
            EcsDataRow[6] = Convert.ToInt64(s.Substring(80, 13).Trim()).ToString();   //ECSNet char(13)
            if (Convert.ToInt64(EcsDataRow[6]) <= 0)
            {
                sb.Append("<tr><td>" + EcsDataRow[6] + "</td><td>Amount Incorrect Format</td></tr>");
                success = false;
            }
            EcsDataRow[7] = s.Substring(93, 11).Trim();                    //BankBranchCode char(11)
            EcsDataRow[8] = s.Substring(104, 35).Trim();                //AccountNo char(35)
            EcsDataRow[9] = s.Substring(139, 5).Trim();                    //DOCode char(5)
            EcsDataRow[10] = s.Substring(144, 3).Trim();                    //BillSlNo char(3)
            EcsDataRow[11] = s.Substring(147, 1).Trim();                    //ECS char(1)
            EcsDataRow[12] = s.Substring(148, 2).Trim();                 //accttype char(2)
            EcsDataRow[13] = s.Substring(150, 3).Trim();                 //ledgno char(3)
            EcsDataRow[14] = s.Substring(153, 15).Trim();                 //DPCode char(15)
            EcsDataRow[15] = s.Substring(168, 1).Trim();                 //nature char(1)
            EcsDataRow[16] = s.Substring(169, 2).Trim();                 //billtype char(2)
            EcsDataRow[17] = s.Substring(171, 1).Trim();                 //pftype char(1)
            // Blank PF amounts become "0". A blank GrossSalary also becomes "0", which its Int64
            // column needs.
            EcsDataRow[18] = s.Substring(172, 10).Trim() != "" ? s.Substring(172, 10).Trim() : "0";//pfsubs char(10)
            EcsDataRow[19] = s.Substring(182, 10).Trim() != "" ? s.Substring(182, 10).Trim() : "0";//pfrefund char(10)
            EcsDataRow[20] = s.Substring(192, 10).Trim();                 //pfno char(10)
            EcsDataRow[21] = s.Substring(202, 10).Trim();                 //suffix char(10)
            EcsDataRow[22] = s.Substring(212, 4).Trim();                 //DepartCode char(4)
            EcsDataRow[23] = s.Substring(216, 4).Trim();                 //DesigCode char(4)
            EcsDataRow[24] = s.Substring(220, 3).Trim();                 //ScaleCode char(3)
            EcsDataRow[25] = s.Substring(223, 13).Trim() != "" ? s.Substring(223, 13).Trim() : "0";   //GrossSalary char(13)
            EcsDataRow[26] = s.Substring(236, 3).Trim();                //GONo char(3)

            if (EcsDataRow.Length > 0)
            {
                DataRow newRow1 = EcsDatadt.NewRow();
                newRow1.ItemArray = EcsDataRow;
                EcsDatadt.Rows.Add(newRow1);
            }
        }
        /// <summary>
        /// Fills the 12 P1 columns from fixed offsets that start after the two-character record
        /// type; the caller has already checked that the line reaches 85 characters.
        /// </summary>
        private void P1DataTable(DataTable P1dt, string s)
        {
            string[] P1Row = new string[12];
            P1Row[0] = s.Substring(2, 1).Trim();                 //Nature char(1)
            P1Row[1] = s.Substring(3, 1).Trim();                 //PaymentType char(1)
            P1Row[2] = s.Substring(4, 1).Trim();                 //DOType char(1)
            P1Row[3] = s.Substring(5, 5).Trim();                 //DOCode char(5)
            P1Row[4] = s.Substring(10, 15).Trim();                 //DPCode char(15)
            P1Row[5] = s.Substring(25, 13).Trim();                 //GPay char(13)
            P1Row[6] = s.Substring(38, 13).Trim();                 //Deduction char(13)
            P1Row[7] = s.Substring(51, 13).Trim();                 //NPay char(13)
            P1Row[8] = s.Substring(64, 2).Trim();                 //NOP char(2)
            P1Row[9] = s.Substring(66, 2).Trim();                 //NOD char(2)
            P1Row[10] = s.Substring(68, 2).Trim();                 //NOC char(2)
            P1Row[11] = s.Substring(70, 15).Trim();                 //LCode char(15)


            if (P1Row.Length > 0)
            {
                DataRow newRow1 = P1dt.NewRow();
                newRow1.ItemArray = P1Row;
                P1dt.Rows.Add(newRow1);
            }
        }
        /// <summary>
        /// Reads the DP code, amount, part, order and link code; the 15-character DP code starts
        /// right after the record type, at offset 2.
        /// </summary>
        private void P2DataTable(DataTable P2dt, string s)
        {
            string[] P2Row = new string[5];
            P2Row[0] = s.Substring(2, 15).Trim();                 //DPCode char(15)
            P2Row[1] = s.Substring(17, 13).Trim();                 //Amount char(13)
            P2Row[2] = s.Substring(30, 1).Trim();                 //Part char(1)
            P2Row[3] = s.Substring(31, 2).Trim();                 //Order char(2)
            P2Row[4] = s.Substring(33, 15).Trim();                 //LCode char(15)


            if (P2Row.Length > 0)
            {
                DataRow newRow1 = P2dt.NewRow();
                newRow1.ItemArray = P2Row;
                P2dt.Rows.Add(newRow1);
            }
        }
        /// <summary>
        /// Reads an MH code and a DP code of 15 characters each, then the amount, RSA number, order
        /// and link code.
        /// </summary>
        private void P3DataTable(DataTable P3dt, string s)
        {
            string[] P3Row = new string[6];
            P3Row[0] = s.Substring(2, 15).Trim();                 //MHCode char(15)
            P3Row[1] = s.Substring(17, 15).Trim();                 //DPCode char(15)
            P3Row[2] = s.Substring(32, 13).Trim();                 //Amt char(13)
            P3Row[3] = s.Substring(45, 3).Trim();                 //RSANo char(3)
            P3Row[4] = s.Substring(48, 2).Trim();                 //Order char(2)
            P3Row[5] = s.Substring(50, 15).Trim();                 //LCode char(15)


            if (P3Row.Length > 0)
            {
                DataRow newRow1 = P3dt.NewRow();
                newRow1.ItemArray = P3Row;
                P3dt.Rows.Add(newRow1);
            }
        }
        /// <summary>
        /// Reads a one-character nature before the DP code, so the P4 DP code starts at offset 3.
        /// </summary>
        private void P4DataTable(DataTable P4dt, string s)
        {
            string[] P4Row = new string[5];
            P4Row[0] = s.Substring(2, 1).Trim();                 //Nature char(1)
            P4Row[1] = s.Substring(3, 15).Trim();                 //DPCode char(15)
            P4Row[2] = s.Substring(18, 13).Trim();                 //Amt char(13)
            P4Row[3] = s.Substring(31, 2).Trim();                 //Order char(2)
            P4Row[4] = s.Substring(33, 15).Trim();                 //LCode char(15)

            if (P4Row.Length > 0)
            {
                DataRow newRow1 = P4dt.NewRow();
                newRow1.ItemArray = P4Row;
                P4dt.Rows.Add(newRow1);
            }
        }

        /// <summary>
        /// Sums the employee rows by ECS type and checks three balances. The ECS net of S and O
        /// rows must equal the bill total less the N and G amounts and PTax. The N and G totals,
        /// when non-zero, must equal the NSD total. The bill total must equal the payable ECS net
        /// plus NSD plus PTax. The bill total is the BillNet of S rows plus the ECSNet of O rows;
        /// the results fill the labels and bill amount and are passed on to the header row.
        /// </summary>
        private void EcsDataAmountValidation(DataTable EcsDataTable, string TableName)
        {
            Object sumofBillNet = EcsDataTable.Compute("Sum(BillNet)", "ECS = 'S'");
            Object sumofECSNet_Exclude_Employee = EcsDataTable.Compute("Sum(ECSNet)", "ECS = 'O'");

            Object sumofNSD = EcsDataTable.Compute("Sum(NSDTotal)", "ECS = 'S' OR ECS = 'O'");
            Object sumofPTAX = EcsDataTable.Compute("Sum(PTax)", "ECS = 'S' OR ECS = 'O'");

            Object sumofECSNet = EcsDataTable.Compute("Sum(ECSNet)", "(ECS = 'O') OR (ECS = 'S' AND BillNet > 0)");
            Object sumofECSNet_BillTable = EcsDataTable.Compute("Sum(ECSNet)", "ECS = 'S' OR ECS = 'O'");
            Object sumofNonEmployeeNeg = EcsDataTable.Compute("Sum(ECSNet)", "ECS = 'N' AND BillNet = 0 AND NSDTotal = 0");
            Object sumofNonEmployeeGnA = EcsDataTable.Compute("Sum(ECSNet)", "ECS = 'G' AND BillNet = 0 AND NSDTotal = 0");

            Object sumofEmployeeCount = EcsDataTable.Compute("Count(EmpCode)", "1 = 1");
            Object sumofNoOfPaymentEmployees = EcsDataTable.Compute("Count(EmpCode)", "ECS = 'S' OR ECS = 'O'");


            // Compute returns DBNull when no row matches the filter, so each missing sum or count
            // is taken as zero.
            if (sumofBillNet == System.DBNull.Value) sumofBillNet = 0;
            if (sumofECSNet_Exclude_Employee == System.DBNull.Value) sumofECSNet_Exclude_Employee = 0;
            if (sumofNSD == System.DBNull.Value) sumofNSD = 0;
            if (sumofPTAX == System.DBNull.Value) sumofPTAX = 0;
            if (sumofECSNet == System.DBNull.Value) sumofECSNet = 0;
            if (sumofECSNet_BillTable == System.DBNull.Value) sumofECSNet_BillTable = 0;
            if (sumofNonEmployeeNeg == System.DBNull.Value) sumofNonEmployeeNeg = 0;
            if (sumofNonEmployeeGnA == System.DBNull.Value) sumofNonEmployeeGnA = 0;
            if (sumofEmployeeCount == System.DBNull.Value) sumofEmployeeCount = 0;
            if (sumofNoOfPaymentEmployees == System.DBNull.Value) sumofNoOfPaymentEmployees = 0;


            // Example: one S row with BillNet 1000, NSDTotal 100, PTax 50 and ECSNet 850, plus one
            // N row with ECSNet 100 and zero BillNet and NSD. The bill total is 1000. The S/O ECS
            // net of 850 equals 1000 - (0 + 100 + 50); N plus G is 100, equal to the NSD of 100;
            // and 850 + 100 + 50 = 1000, so all three checks pass.
            Object sumoftemp = Convert.ToInt64(sumofBillNet) + Convert.ToInt64(sumofECSNet_Exclude_Employee);

            if (Convert.ToInt64(sumofECSNet_BillTable) != Convert.ToInt64(sumoftemp) - (Convert.ToInt64(sumofNonEmployeeGnA) + Convert.ToInt64(sumofNonEmployeeNeg) + Convert.ToInt64(sumofPTAX)))
            {
                sb.Append("<tr><td></td><td>billnet and ecsnet not tallied</td></tr>");
                success = false;
            }
            if ((Convert.ToInt64(sumofNonEmployeeGnA) + Convert.ToInt64(sumofNonEmployeeNeg)) != 0 && Convert.ToInt64(sumofNSD) != (Convert.ToInt64(sumofNonEmployeeGnA) + Convert.ToInt64(sumofNonEmployeeNeg)))
            {
                sb.Append("<tr><td>" + sumofNSD + "</td><td>Error in NSD</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(sumoftemp) != Convert.ToInt64(sumofECSNet) + Convert.ToInt64(sumofNSD) + Convert.ToInt64(sumofPTAX))
            {
                sb.Append("<tr><td></td><td>ECS net and Bill Amount not tallied</td></tr>");
                success = false;
            }

            lblnsdamt.Text = Convert.ToInt64(sumofNSD).ToString();
            lblecsamt.Text = Convert.ToInt64(sumofECSNet).ToString();
            lblptaxamt.Text = Convert.ToInt64(sumofPTAX).ToString();
            txtBillAmount.Text = Convert.ToInt64(sumoftemp).ToString();
            txtBillAmount.Enabled = false;
            lblNoOfEmployees.Text = Convert.ToInt32(sumofNoOfPaymentEmployees).ToString();
            lblNoOfEmployees.Visible = true;
            Label7.Visible = true;
            lnkEmployeeDetails.Visible = true;

            // nsdecs receives the G total and nsdchq the N total; the count of paying rows and the
            // full row count go to separate header columns.
            UpdateDataSetWithExtraFileds(DSofCounter, Convert.ToInt64(sumofNonEmployeeGnA), Convert.ToInt64(sumofNonEmployeeNeg), Convert.ToInt64(sumoftemp),
                Convert.ToInt64(sumofNSD), Convert.ToInt64(sumofPTAX), Convert.ToInt64(sumofECSNet), Convert.ToInt32(sumofNoOfPaymentEmployees), Convert.ToInt32(sumofEmployeeCount));
        }
        /// <summary>
        /// Reports each employee row that breaks a field rule: a missing code or name, a blank
        /// account number or one shorter than five characters, zero BillNet on an S row, zero
        /// ECSNet, non-zero BillNet or NSD on N and G rows, an ECS type other than N, S, G or O, or
        /// an account type other than 10, 11 or 13. Mode "2" also requires each row's DO code to
        /// equal the header's.
        /// </summary>
        private void EcsDataEmployeeValidation(DataTable EcsDataTable, string TableName, DataTable EcsHeader)
        {
            foreach (DataRow dr1 in EcsDataTable.Select("EmpCode = NULL OR EmpCode = ''"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Invalid EmployeeCode</td></tr>");
                success = false;
            }

            foreach (DataRow dr1 in EcsDataTable.Select("TRIM(AccountNo) = NULL OR TRIM(AccountNo) = '' OR len(AccountNo) < 5 "))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Error in Account Number </td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in EcsDataTable.Select("EmployeeName = NULL OR EmployeeName = ''"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmpCode"].ToString()) + "</td><td>Employee Name Blank </td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in EcsDataTable.Select("ECS = 'S' AND BillNet = 0"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Bill net should not be zero</td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in EcsDataTable.Select("ECSNet = 0 OR ECSNet = NULL"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td> Error in ECSNet value </td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in EcsDataTable.Select("(ECS = 'N' OR ECS = 'G') AND (BillNet <> 0 OR NSDTotal <> 0)"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Error in Bill net or NSD Total</td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in EcsDataTable.Select("ECS NOT IN ('N', 'S', 'G', 'O')"))
            {
                sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>ECS Type Incorrect </td></tr>");
                success = false;
            }


            foreach (DataRow dr1 in EcsDataTable.Select("accttype NOT IN (10, 11, 13)"))
            {
                sb.Append("<tr><td>Employee Name - " + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Empcode - " + HttpUtility.HtmlEncode(dr1["EmpCode"].ToString()) + "</td><td>Bank Code - " + HttpUtility.HtmlEncode(dr1["BankBranchCode"].ToString()) + "</td><td>Account Type Incorrect </td></tr>");
                success = false;
            }
            if (CboEcs.SelectedItem.Value == "2")
            {
                // The header DO code is placed inside the filter text in quotes, so each row's
                // DOCode is compared with it as a string.
                foreach (DataRow dr1 in EcsDataTable.Select("DOCode <> '" + EcsHeader.Rows[0]["Docode"].ToString() + "'"))
                {
                    sb.Append("<tr><td>" + HttpUtility.HtmlEncode(dr1["DOCode"].ToString()) + "-" + HttpUtility.HtmlEncode(EcsHeader.Rows[0]["Docode"].ToString()) + "</td><td>Header DOCode & Employee DOCode Not Matching </td></tr>");
                    success = false;
                }
            }
            DataSet BankCodeData = counter.GetBranchCodes4FileUpload("AAAA");
            DataTable BankCodeFromDB = BankCodeData.Tables[0];

            // A row is reported when its trimmed branch code equals no trimmed RBI_CODE value in
            // the list fetched for the upload check.
            var EmployeeData = from c in EcsDataTable.AsEnumerable()
                               where !((from p in BankCodeFromDB.AsEnumerable()
                                        where p.Field<string>("RBI_CODE").Trim() == c.Field<string>("BankBranchCode").Trim()
                                        select new { BranchCode = p.Field<string>("RBI_CODE"), BranchAddress = p.Field<string>("Branch_Address") }).Any())
                               select c;
            if (EmployeeData.Count() > 0)
            {
                DataTable EmployeeDataTable = new DataTable();
                EmployeeDataTable = EmployeeData.CopyToDataTable();
                foreach (DataRow dr1 in EmployeeDataTable.Rows)
                {
                    sb.Append("<tr><td>Employee Name - " + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + "</td><td>Empcode - " + HttpUtility.HtmlEncode(dr1["EmpCode"].ToString()) + "</td><td>Bank Code - " + HttpUtility.HtmlEncode(dr1["BankBranchCode"].ToString()) + "</td><td>Error in Bank Code </td></tr>");
                    success = false;
                }
            }

            // The MIS field checks run last; they only build the details link and do not clear
            // success.
            ValidateMISData(EcsDataTable);
        }
        /// <summary>
        /// Loads the full nature reference and reports a P2 row with a 15-character DP code only
        /// when both tests fail: its detailed head (characters 11–13) matches no CODE value, and
        /// the header nature matches no NATR value. The two are tested separately, not as a pair
        /// within one reference row.
        /// </summary>
        private void ValidationP2WithNature(DataTable P2dt, string HDNature)
        {
            DataTable DtNatureRefP2 = new DataTable();
            SqlDataReader readref = null;
            readref = counter.GetNatureRefP2("", "");
            DtNatureRefP2.Load(readref);

            var P2natureNotReference = from b in P2dt.AsEnumerable()
                                       where (!((from p in DtNatureRefP2.AsEnumerable()
                                                 where p.Field<string>("CODE") == b.Field<string>("DPCode").Substring(11, 3)
                                                 select p.Field<string>("CODE")).Any()))
                                       && ((!((from p in DtNatureRefP2.AsEnumerable()
                                               where p.Field<string>("NATR") == HDNature
                                               select p.Field<string>("NATR")).Any())))
                                       && b.Field<string>("DPCode").Length == 15
                                       select b;
            if (P2natureNotReference.Count() > 0)
            {
                DataTable P2Nature = new DataTable();
                P2Nature = P2natureNotReference.CopyToDataTable();

                foreach (DataRow dr1 in P2Nature.Rows)
                {
                    sb.Append("<tr><td>P2 Error in 3 bit Code</td><td>" + HttpUtility.HtmlEncode(dr1["DPCode"].ToString().Substring(11, 3)) + " & Nature " + HttpUtility.HtmlEncode(HDNature) + "</td></tr>");
                    success = false;
                }
            }
        }
        /// <summary>
        /// Compares the mode "2" header with the employee rows. The count is of S and O rows, while
        /// the BillNet, NSD, PTax and ECSNet sums are of S rows only. The header NSD total must
        /// also equal the ECS net of N and G rows that have zero BillNet and NSD. Each employee
        /// row's bill serial number must equal the header bill number, and each mismatch gets its
        /// own error row.
        /// </summary>
        private void HeaderValidationWithEmployeeData(DataTable HDTable, DataTable EcsDataTable)
        {
            Object NoofEmployee = EcsDataTable.Compute("Count(EmpCode)", "ECS = 'S' OR ECS = 'O'");
            Object BillNet = EcsDataTable.Compute("Sum(BillNet)", "ECS = 'S'");
            Object NSD = EcsDataTable.Compute("Sum(NSDTotal)", "ECS = 'S'");
            Object PaxTax = EcsDataTable.Compute("Sum(PTax)", "ECS = 'S'");
            Object ECSNet = EcsDataTable.Compute("Sum(ECSNet)", "ECS = 'S'");
            Object Negative = EcsDataTable.Compute("Sum(ECSNet)", "(ECS = 'N' OR ECS = 'G') AND BillNet = 0 AND NSDTotal = 0");

            if (NoofEmployee == System.DBNull.Value) NoofEmployee = 0;
            if (BillNet == System.DBNull.Value) BillNet = 0;
            if (NSD == System.DBNull.Value) NSD = 0;
            if (PaxTax == System.DBNull.Value) PaxTax = 0;
            if (ECSNet == System.DBNull.Value) ECSNet = 0;
            if (Negative == System.DBNull.Value) Negative = 0;


            if (Convert.ToInt64(HDTable.Rows[0]["NoOfEmployees"]) != Convert.ToInt64(NoofEmployee))
            {
                sb.Append("<tr><td>Error No of Record not Matching</td><td>Header = " + HttpUtility.HtmlEncode(HDTable.Rows[0]["NoOfEmployees"].ToString()) + " & employee  = " + NoofEmployee + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(HDTable.Rows[0]["BillNet"]) != Convert.ToInt64(BillNet))
            {
                sb.Append("<tr><td>Error Bill Net not Matching</td><td>Header = " + HDTable.Rows[0]["BillNet"] + " & employee  = " + BillNet + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(HDTable.Rows[0]["EcsNet"]) != Convert.ToInt64(ECSNet))
            {
                sb.Append("<tr><td>Error ECS Net not Match</td><td>Header = " + HDTable.Rows[0]["EcsNet"] + " & employee = " + ECSNet + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(HDTable.Rows[0]["Nsdtotal"]) != Convert.ToInt64(NSD))
            {
                sb.Append("<tr><td>Error NSD not Match</td><td>Header = " + HDTable.Rows[0]["Nsdtotal"] + " & employee  = " + NSD + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(HDTable.Rows[0]["BillPtax"]) != Convert.ToInt64(PaxTax))
            {
                sb.Append("<tr><td>Error P Tax not Match</td><td>Header = " + HDTable.Rows[0]["BillPtax"] + " & employee = " + PaxTax + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(HDTable.Rows[0]["Nsdtotal"]) != Convert.ToInt64(Negative))
            {
                sb.Append("<tr><td>Error NSD not Match with deduction</td><td>Header = " + HDTable.Rows[0]["Nsdtotal"] + " & deduction  = " + Negative + "</td></tr>");
                success = false;
            }

            foreach (DataRow dr1 in EcsDataTable.Rows)
            {
                if (dr1["BillSlNo"].ToString() != HDTable.Rows[0]["BillNo"].ToString())
                {
                    sb.Append("<tr><td>Error BillNo Not Maching </td><td>Header = " + HttpUtility.HtmlEncode(HDTable.Rows[0]["BillNo"].ToString()) + " & Employee  = " + HttpUtility.HtmlEncode(dr1["BillSlNo"].ToString()) + " ( Employe Name " + HttpUtility.HtmlEncode(dr1["EmployeeName"].ToString()) + " )</td></tr>");
                    success = false;
                }
            }
        }
        /// <summary>
        /// Checks the P2, P3 and P4 DP codes: each must have 15 characters, and no code may appear
        /// twice within one table. Where a P4 code shares its first 11 characters with the P1 code,
        /// its characters 11–13 must be 492 or 772. P1 must have a row whenever P4 has one, or
        /// Rows[0] throws.
        /// </summary>
        private void ValidationDPCodeP234(DataSet DS)
        {
            foreach (DataRow dr1 in DS.Tables["P2"].Select("len(DPCode) <> 15"))
            {
                sb.Append("<tr><td>P2 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(dr1["DPCode"].ToString()) + "</td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in DS.Tables["P3"].Select("len(DPCode) <> 15"))
            {
                sb.Append("<tr><td>P3 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(dr1["DPCode"].ToString()) + "</td></tr>");
                success = false;
            }
            foreach (DataRow dr1 in DS.Tables["P4"].Select("len(DPCode) <> 15"))
            {
                sb.Append("<tr><td>P4 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(dr1["DPCode"].ToString()) + "</td></tr>");
                success = false;
            }

            // Grouping by DP code yields each repeated code once, however many times it occurs.
            var repeatedDPCode2 = from b in DS.Tables["P2"].AsEnumerable()
                                  group b by b.Field<string>("DPCode") into grp // using Linq       
                                  where grp.Count() > 1
                                  select grp.Key;
            if (repeatedDPCode2.Count() > 0)
            {
                string[] repeatedDPCode = new string[repeatedDPCode2.Count()];
                repeatedDPCode = repeatedDPCode2.ToArray();
                foreach (string s in repeatedDPCode)
                {
                    sb.Append("<tr><td>DPCode Repeted in P2</td><td>" + HttpUtility.HtmlEncode(s) + "</td></tr>");
                    success = false;
                }
            }

            var repeatedDPCode3 = from p3 in DS.Tables["P3"].AsEnumerable()
                                  group p3 by p3.Field<string>("DPCode") into grp // using Linq       
                                  where grp.Count() > 1
                                  select grp.Key;
            if (repeatedDPCode3.Count() > 0)
            {
                string[] repeatedDPCode = new string[repeatedDPCode3.Count()];
                repeatedDPCode = repeatedDPCode3.ToArray();
                foreach (string s in repeatedDPCode)
                {
                    sb.Append("<tr><td>DPCode Repeted in P3</td><td>" + HttpUtility.HtmlEncode(s) + "</td></tr>");
                    success = false;
                }
            }

            var repeatedDPCode4 = from p4 in DS.Tables["P4"].AsEnumerable()
                                  group p4 by p4.Field<string>("DPCode") into grp // using Linq       
                                  where grp.Count() > 1
                                  select grp.Key;
            if (repeatedDPCode4.Count() > 0)
            {
                string[] repeatedDPCode = new string[repeatedDPCode4.Count()];
                repeatedDPCode = repeatedDPCode4.ToArray();
                foreach (string s in repeatedDPCode)
                {
                    sb.Append("<tr><td>DPCode Repeted in P4</td><td>" + HttpUtility.HtmlEncode(s) + "</td></tr>");
                    success = false;
                }
            }

            //P1 DPCode and P4 DPCode are equal
            if (DS.Tables["P4"].Rows.Count >= 1)
            {
                // substring in a DataTable filter counts from 1, so substring(DPCode, 1, 11) takes
                // the same characters as Substring(0, 11) in C#.
                foreach (DataRow dr1 in DS.Tables["P4"].Select("substring(DPCode, 1, 11) = '" + DS.Tables["P1"].Rows[0]["DPCode"].ToString().Substring(0, 11) + "'"))
                {
                    if (dr1["DPCode"].ToString().Substring(11, 3) != "492" && dr1["DPCode"].ToString().Substring(11, 3) != "772")
                    {
                        sb.Append("<tr><td>P4 DPCODE Not Valid (492, 772) </td><td>" + HttpUtility.HtmlEncode(dr1["DPCode"].ToString()) + "</td></tr>");
                        success = false;
                    }
                }
            }
        }
        /// <summary>
        /// Checks the first P1 row against the part totals: gross and net must be positive, gross
        /// must equal the P2 sum, the deduction must equal the P3 sum plus the P4 sum, and gross
        /// minus deduction must equal net. For example, gross 1000 with P2 rows of 600 and 400,
        /// deduction 150 with P3 100 and P4 50, and net 850 passes every test. Without a P1 row,
        /// Rows[0] throws.
        /// </summary>
        private void ValidateAmountInP1234(DataSet DS)
        {
            Object gpay = DS.Tables["P1"].Rows[0]["GPay"];
            Object npay = DS.Tables["P1"].Rows[0]["NPay"];
            Object deduction = DS.Tables["P1"].Rows[0]["Deduction"];

            Object sumofP2pay = DS.Tables["P2"].Compute("Sum(Amt)", "1 = 1");
            Object sumofP3pay = DS.Tables["P3"].Compute("Sum(Amt)", "1 = 1");
            Object sumofP4pay = DS.Tables["P4"].Compute("Sum(Amt)", "1 = 1");

            if (gpay == System.DBNull.Value) gpay = 0;
            if (npay == System.DBNull.Value) npay = 0;
            if (deduction == System.DBNull.Value) deduction = 0;
            if (sumofP2pay == System.DBNull.Value) sumofP2pay = 0;
            if (sumofP3pay == System.DBNull.Value) sumofP3pay = 0;
            if (sumofP4pay == System.DBNull.Value) sumofP4pay = 0;

            if (Convert.ToInt64(gpay) <= 0 || Convert.ToInt64(npay) <= 0)
            {
                sb.Append("<tr><td>Gross & Net Value Not Valid in P1</td><td>P1 Gross = " + gpay + " & P1 Net = " + npay + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(gpay) != Convert.ToInt64(sumofP2pay))
            {
                sb.Append("<tr><td>Gross Pay Not Total Not Matching in P1 & P2</td><td>Gross Pay P1 = " + gpay + " & P2  = " + sumofP2pay + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(deduction) != (Convert.ToInt64(sumofP3pay) + Convert.ToInt64(sumofP4pay)))
            {
                sb.Append("<tr><td>Deduction Total Not Matching in P1 & P3+P4</td><td>Deduction Pay P1 = " + deduction + " & P3+P4  = " + (Convert.ToInt64(sumofP3pay) + Convert.ToInt64(sumofP4pay)) + "</td></tr>");
                success = false;
            }
            if (Convert.ToInt64(gpay) - Convert.ToInt64(deduction) != Convert.ToInt64(npay))
            {
                sb.Append("<tr><td>Amount Calculation Wrong in P1 Gross, Deduction & NetPay</td><td>P1 (G-D) = " + (Convert.ToInt64(gpay) - Convert.ToInt64(deduction)) + " & P1 (N) = " + Convert.ToInt64(npay) + "</td></tr>");
                success = false;
            }
        }
        /// <summary>
        /// A department, designation, scale or GO number of "-NA-" or blank adds that field's
        /// message once, because each loop breaks after the first matching row. The messages are
        /// joined with "||" and put into the MIS details link address, together with the DO code
        /// and bill type text.
        /// </summary>
        private void ValidateMISData(DataTable EcsDataTable)
        {
            string sMISError = "";

            DataRow[] drDepart;
            drDepart = EcsDataTable.Select("DepartCode = '-NA-' OR DepartCode = ''");
            for (int i = 0; i < drDepart.Length; i++)
            {
                sMISError = sMISError + "Depart Code Should not be empty ||";
                break;
            }
            DataRow[] drDesig;
            drDesig = EcsDataTable.Select("DesigCode = '-NA-' OR DesigCode = ''");
            for (int i = 0; i < drDesig.Length; i++)
            {
                sMISError = sMISError + "Desig Code Should not be empty ||";
                break;
            }
            DataRow[] drSalary;
            drSalary = EcsDataTable.Select("ScaleCode = '-NA-' OR ScaleCode = ''");
            for (int i = 0; i < drSalary.Length; i++)
            {
                sMISError = sMISError + "Scale Code Should not be empty ||";
                break;
            }
            DataRow[] drGONo;
            drGONo = EcsDataTable.Select("GONo = '-NA-' OR GONo = ''");
            for (int i = 0; i < drGONo.Length; i++)
            {
                sMISError = sMISError + "GONo Should not be empty";
                break;
            }
            if (sMISError != "")
            {
                lnkMISError.Visible = false;
                lnkMISError.NavigateUrl = "~/Counter/EmployeeDetails.aspx?msg=mis&error=" + sMISError + "&docode=" + txtDOCode.Text + "&billtype=" + cboBillType.SelectedItem.Text;
            }
        }
        /// <summary>
        /// Takes the bill type, DP code and DO code from the first row of the given table and
        /// applies them to the form. The bill type is padded to two characters: blank becomes "01"
        /// and "5" becomes "05". If GetBillcode finds it, the bill type list, DP lists and serial
        /// list are set from the file, and the serial list is locked.
        /// </summary>
        private void SynchronizeFormValueWithHeader(DataTable EcsHeader)
        {
            string m_table = "";
            if (EcsHeader.Rows[0]["BillType"].ToString().Trim() == "")
            {
                m_table = "01";
            }
            else if (EcsHeader.Rows[0]["BillType"].ToString().Trim().Length == 1)
            {
                m_table = "0" + EcsHeader.Rows[0]["BillType"].ToString().Trim();
            }
            else
            {
                m_table = EcsHeader.Rows[0]["BillType"].ToString().Trim();
            }
            billcode = m_table;
            edpcode = EcsHeader.Rows[0]["Dpcode"].ToString().Trim();
            edocode = EcsHeader.Rows[0]["Docode"].ToString().Trim();
            SqlDataReader rd = counter.GetBillcode(billcode);
            txtDOCode.Text = edocode.ToString();
            if (rd.HasRows)
            {
                if (rd.Read())
                {
                    Session["gBillTypeCode"] = rd["billtype"].ToString();
                    SelectItem();
                    PopulateDPCode();
                    txtDPCode.Text = edpcode.ToString().ToUpper();
                    Session["gDPCode"] = edpcode.ToString().ToUpper();
                    // DragDpcodeinDPCombo selects the file's DP code in the lists; if the code is
                    // not there, it sets flag to "F", disables Save and may delete the upload
                    // files.
                    DragDpcodeinDPCombo();
                    cboSerialNo.ClearSelection();
                    FillSerialNo();
                    cboSerialNo.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Completes the header rows with totals and period data. In mode "1" the file has no
        /// header, so an empty row is added and filled from the employee totals, the form's DO code
        /// and the bill type. Rows that carry a month and year from the file set the month and year
        /// combos and labels; other rows take the month and year from the combos.
        /// </summary>
        private void UpdateDataSetWithExtraFileds(DataSet DS, Int64 nsdecs, Int64 nsdchq, Int64 BillNet, Int64 NsdTotal, Int64 BillPtax, Int64 EcsNet, int NoOfEmp, int noe)
        {
            if (CboEcs.SelectedItem.Value == "1")
            {
                DS.Tables["EcsHeader"].Rows.Add();

                foreach (DataRow dr1 in DS.Tables["EcsHeader"].Rows)
                {
                    dr1["NoOfEmployees"] = NoOfEmp;
                    dr1["BillNet"] = BillNet;
                    dr1["Nsdtotal"] = NsdTotal;
                    dr1["BillPtax"] = BillPtax;
                    dr1["EcsNet"] = EcsNet;
                    dr1["BillNo"] = DS.Tables["EcsData"].Rows[0]["BillSlNo"].ToString();
                    dr1["Docode"] = txtDOCode.Text.Trim();
                    dr1["BillType"] = cboBillType.SelectedValue;
                }
            }

            foreach (DataRow dr1 in DS.Tables["EcsHeader"].Rows)
            {
                if (dr1["BillMonth"] != System.DBNull.Value && dr1["BillYear"] != System.DBNull.Value)
                {
                    // Columns 3 and 2 of the first row are BillMonth and BillYear. The month combo
                    // index is the month minus one, so month "04" selects index 3 and shows the
                    // current UI culture's name for April.
                    dr1["BillMonth"] = DS.Tables["EcsHeader"].Rows[0][3].ToString();
                    dr1["BillYear"] = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    MonthCombo1.SelectItemText = CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(Convert.ToInt32(DS.Tables["EcsHeader"].Rows[0][3].ToString()));
                    ((DropDownList)MonthCombo1.FindControl("cboMonth")).SelectedIndex = Convert.ToInt16(DS.Tables["EcsHeader"].Rows[0][3].ToString()) - 1;
                    YearCombo1.SelectItemText = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    YearCombo1.SelectItemValue = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    dr1["noe"] = noe;
                    dr1["PaoSto"] = Session["TOCode"].ToString();
                    dr1["Nsdecs"] = nsdecs;
                    dr1["Nsdchq"] = nsdchq;
                    lblmonth.Text = CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(Convert.ToInt32(DS.Tables["EcsHeader"].Rows[0][3].ToString()));
                    // The month name and year are kept in Session for the period check after
                    // parsing and for UpdateDataSetAfterDPCodeSelection at save time.
                    Session["Month"] = lblmonth.Text;
                    lblyear.Text = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    Session["Year"] = lblyear.Text;
                    lblBillmessage.Visible = true;
                }
                else
                {
                    // The month combo value is zero-based, so value 0 is stored as month 1.
                    dr1["BillMonth"] = Convert.ToInt32(MonthCombo1.SelectItemValue) + 1;
                    dr1["BillYear"] = YearCombo1.SelectItemValue;
                    dr1["noe"] = noe;
                    dr1["PaoSto"] = Session["TOCode"].ToString();
                    dr1["Nsdecs"] = nsdecs;
                    dr1["Nsdchq"] = nsdchq;

                    lblmonth.Text = CultureInfo.CurrentUICulture.DateTimeFormat.GetMonthName(Convert.ToInt32(MonthCombo1.SelectItemValue) + 1);
                    lblyear.Text = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    lblBillmessage.Visible = true;
                }
            }
        }
        /// <summary>
        /// Runs at save time on the DataSet kept in Session. It writes the chosen DP code and link
        /// code into the header and adds period, bill number, link code and evalue columns to the
        /// employee table. It numbers the rows from 1 in BillSlNo and stores an encrypted string of
        /// ECSNet, account number and branch code joined by hyphens. Because the columns are added
        /// here, the same DataSet cannot pass through this method twice.
        /// </summary>
        private void UpdateDataSetAfterDPCodeSelection(DataSet DS)
        {
            foreach (DataRow dr1 in DS.Tables["EcsHeader"].Rows)
            {
                dr1["Dpcode"] = txtDPCode.Text;
                dr1["linkcode"] = txtLinkCode.Text;
            }

            DS.Tables["EcsData"].Columns.Add("BillMonth");
            DS.Tables["EcsData"].Columns.Add("BillYear");
            DS.Tables["EcsData"].Columns.Add("BillNo");
            DS.Tables["EcsData"].Columns.Add("linkcode");
            DS.Tables["EcsData"].Columns.Add("evalue");

            int count = 1;
            foreach (DataRow dr1 in DS.Tables["EcsData"].Rows)
            {
                if (dr1["BillMonth"] != System.DBNull.Value && dr1["BillYear"] != System.DBNull.Value)
                {
                    dr1["BillMonth"] = DS.Tables["EcsHeader"].Rows[0][3].ToString();
                    dr1["BillYear"] = DS.Tables["EcsHeader"].Rows[0][2].ToString();
                    dr1["BillNo"] = DS.Tables["EcsHeader"].Rows[0]["BillNo"].ToString();

                    dr1["linkcode"] = txtLinkCode.Text;
                    dr1["BillSlNo"] = (count++).ToString();
                    dr1["evalue"] = sec.EncryptSring(dr1["ECSNet"].ToString() + "-" + dr1["AccountNo"].ToString() + "-" + dr1["BankBranchCode"].ToString());
                }
                else
                {
                    // In mode "2" the period comes from the month name and year in Session;
                    // otherwise it comes from the combos, with the zero-based month plus one.
                    if (CboEcs.SelectedItem.Value == "2")
                    {
                        dr1["BillMonth"] = DateTime.ParseExact(Session["Month"].ToString(), "MMMM", CultureInfo.InvariantCulture).Month;
                        dr1["BillYear"] = Session["Year"];
                    }
                    else
                    {
                        dr1["BillMonth"] = Convert.ToInt32(MonthCombo1.SelectItemValue) + 1;
                        dr1["BillYear"] = YearCombo1.SelectItemValue;
                    }
                    dr1["BillNo"] = DS.Tables["EcsHeader"].Rows[0]["BillNo"].ToString();

                    dr1["linkcode"] = txtLinkCode.Text;
                    dr1["BillSlNo"] = (count++).ToString();
                    // For ECSNet 850, account 1234567 and branch ABC0001, the text passed for
                    // encryption is "850-1234567-ABC0001".
                    dr1["evalue"] = sec.EncryptSring(dr1["ECSNet"].ToString() + "-" + dr1["AccountNo"].ToString() + "-" + dr1["BankBranchCode"].ToString());
                }
            }
        }
        /// <summary>
        /// Adds a TokenNo column to each of P1–P4 and sets it on every row, so the bulk copies can
        /// write the token. Like the other column additions, this can run only once per DataSet.
        /// </summary>
        private void UpdateTokenNoInP1234(DataSet DS, long TokenNo)
        {
            DS.Tables["P1"].Columns.Add("TokenNo", typeof(Int64));
            DS.Tables["P2"].Columns.Add("TokenNo", typeof(Int64));
            DS.Tables["P3"].Columns.Add("TokenNo", typeof(Int64));
            DS.Tables["P4"].Columns.Add("TokenNo", typeof(Int64));


            foreach (DataRow dr1 in DS.Tables["P1"].Rows)
            {
                dr1["TokenNo"] = TokenNo;
            }
            foreach (DataRow dr1 in DS.Tables["P2"].Rows)
            {
                dr1["TokenNo"] = TokenNo;
            }
            foreach (DataRow dr1 in DS.Tables["P3"].Rows)
            {
                dr1["TokenNo"] = TokenNo;
            }
            foreach (DataRow dr1 in DS.Tables["P4"].Rows)
            {
                dr1["TokenNo"] = TokenNo;
            }
        }
        /// <summary>
        /// Adds three string columns that hold encrypted copies of the branch code, ECS net and
        /// account number, and renumbers BillSlNo from 1 in row order.
        /// </summary>
        private void EncryptEmployeeData(DataTable EcsData)
        {
            EcsData.Columns.Add("ECSNetNew", typeof(string));
            EcsData.Columns.Add("BankBranchCodeNew", typeof(string));
            EcsData.Columns.Add("AccountNoNew", typeof(string));

            int count = 1;

            foreach (DataRow dr1 in EcsData.Rows)
            {
                dr1["BankBranchCodeNew"] = sec.EncryptSring(dr1["BankBranchCode"].ToString());
                dr1["ECSNetNew"] = sec.EncryptSring(dr1["ECSNet"].ToString());
                dr1["AccountNoNew"] = sec.EncryptSring(dr1["AccountNo"].ToString());
                dr1["BillSlNo"] = (count++).ToString();
            }
        }


        /// <summary>
        /// Bulk-copies the header rows into ECSMas on a new connection, mapping each DataSet column
        /// by name to its table column; only mapped columns are sent. It throws on failure, and
        /// SaveBill catches that and rolls back by link code.
        /// </summary>
        public void ECSMasIns(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("Docode", "DOCode");       
                    sbCopy.ColumnMappings.Add("BillNo", "BillNo");       
                    sbCopy.ColumnMappings.Add("BillMonth", "BillMonth");       
                    sbCopy.ColumnMappings.Add("BillYear", "BillYear");       
                    sbCopy.ColumnMappings.Add("linkcode", "LinkCode");       
                    sbCopy.ColumnMappings.Add("BillNet", "BillNet");       
                    sbCopy.ColumnMappings.Add("BillPtax", "PTax");       
                    sbCopy.ColumnMappings.Add("Nsdtotal", "NSDeduction");       
                    sbCopy.ColumnMappings.Add("EcsNet", "ECSNet");       
                    sbCopy.ColumnMappings.Add("NoOfEmployees", "NOEmployee");       
                    sbCopy.ColumnMappings.Add("Dpcode", "DPCode");       
                    sbCopy.ColumnMappings.Add("PaoSto", "PAOSTOCode");       
                    sbCopy.ColumnMappings.Add("BillType", "BillType");       
                    sbCopy.ColumnMappings.Add("Nsdecs", "nsdecs");       
                    sbCopy.ColumnMappings.Add("Nsdchq", "nsdchq");       
                    sbCopy.ColumnMappings.Add("noe", "noe");       
                    sbCopy.ColumnMappings.Add("repflg", "repflg");       
                    sbCopy.ColumnMappings.Add("OfficeCode", "offcode");       
                    sbCopy.ColumnMappings.Add("TanNo", "tanno");       
                    
                    sbCopy.DestinationTableName = "ECSMas";
                    sbCopy.WriteToServer(ds.Tables["EcsHeader"]);
                }
            }
        }
        /// <summary>
        /// Bulk-copies the employee rows into ECSData. The evalue, period, bill number and link
        /// code columns mapped here exist only after UpdateDataSetAfterDPCodeSelection. The table
        /// is looked up as "ECSData", and the DataSet resolves that to EcsData because table names
        /// are matched regardless of case when no exact match exists.
        /// </summary>
        public void ECSDataIns(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("linkcode", "LinkCode");
                    sbCopy.ColumnMappings.Add("EmpCode", "ECODE");
                    sbCopy.ColumnMappings.Add("BillSlNo", "BILLSLNO");
                    sbCopy.ColumnMappings.Add("EmployeeName", "NAME");
                    sbCopy.ColumnMappings.Add("BillNet", "BNET");
                    sbCopy.ColumnMappings.Add("NSDTotal", "NSDTOTAL");
                    sbCopy.ColumnMappings.Add("PTax", "PTAX");
                    sbCopy.ColumnMappings.Add("ECSNet", "ECSNET");
                    sbCopy.ColumnMappings.Add("BankBranchCode", "BANKCODE");
                    sbCopy.ColumnMappings.Add("AccountNo", "ACCTNO");
                    sbCopy.ColumnMappings.Add("BillNo", "BILLNO");
                    sbCopy.ColumnMappings.Add("DOCode", "docode");
                    sbCopy.ColumnMappings.Add("ledgno", "ledgno");
                    sbCopy.ColumnMappings.Add("ECS", "ecs");
                    sbCopy.ColumnMappings.Add("DPCode", "dpcode");
                    sbCopy.ColumnMappings.Add("accttype", "accttype");
                    sbCopy.ColumnMappings.Add("nature", "nature");
                    sbCopy.ColumnMappings.Add("billtype", "billtype");
                    sbCopy.ColumnMappings.Add("BillMonth", "billmonth");
                    sbCopy.ColumnMappings.Add("BillYear", "billyear");
                    sbCopy.ColumnMappings.Add("pftype", "pftype");
                    sbCopy.ColumnMappings.Add("pfsubs", "pfsubs");
                    sbCopy.ColumnMappings.Add("pfrefund", "pfrefund");
                    sbCopy.ColumnMappings.Add("pfno", "pfno");
                    sbCopy.ColumnMappings.Add("suffix", "suffix");
                    sbCopy.ColumnMappings.Add("DepartCode", "DepartCode");
                    sbCopy.ColumnMappings.Add("DesigCode", "DesigCode");
                    sbCopy.ColumnMappings.Add("ScaleCode", "ScaleCode");
                    sbCopy.ColumnMappings.Add("GrossSalary", "GrossSalary");
                    sbCopy.ColumnMappings.Add("GONo", "GONo");
                    sbCopy.ColumnMappings.Add("evalue", "evalue");
                    sbCopy.DestinationTableName = "ECSData";
                    sbCopy.WriteToServer(ds.Tables["ECSData"]);
                }
            }
        }
        /// <summary>
        /// Each of the four P-table copies opens its own connection and maps the TokenNo column
        /// added by UpdateTokenNoInP1234, so they must run after it. A later failure does not by
        /// itself undo earlier copies, so SaveBill removes partial writes through
        /// RollBackBulkInsertion.
        /// </summary>
        public void P1Ins(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("TokenNo", "TokenNo");
                    sbCopy.ColumnMappings.Add("Nature", "Nature");
                    sbCopy.ColumnMappings.Add("PaymentType", "PaymentType");
                    sbCopy.ColumnMappings.Add("DOType", "DOType");
                    sbCopy.ColumnMappings.Add("DOCode", "DOCode");
                    sbCopy.ColumnMappings.Add("DPCode", "DPCode");
                    sbCopy.ColumnMappings.Add("GPay", "GPay");
                    sbCopy.ColumnMappings.Add("Deduction", "Deduction");
                    sbCopy.ColumnMappings.Add("NPay", "NPay");
                    sbCopy.ColumnMappings.Add("NOP", "NOP");
                    sbCopy.ColumnMappings.Add("NOD", "NOD");
                    sbCopy.ColumnMappings.Add("NOC", "NOC");
                    sbCopy.ColumnMappings.Add("LCode", "LCode");
                    sbCopy.DestinationTableName = "P1";
                    sbCopy.WriteToServer(ds.Tables["P1"]);
                }
            }
        }
        public void P2Ins(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("TokenNo", "TokenNo");
                    sbCopy.ColumnMappings.Add("DPCode", "DPCode");
                    sbCopy.ColumnMappings.Add("Amt", "Amt");
                    sbCopy.ColumnMappings.Add("Part", "Part");
                    // The DataSet column is named Order, while the table column is OrderNo.
                    sbCopy.ColumnMappings.Add("Order", "OrderNo");
                    sbCopy.ColumnMappings.Add("LCode", "LCode");
                    sbCopy.DestinationTableName = "P2";
                    sbCopy.WriteToServer(ds.Tables["P2"]);
                }
            }
        }
        public void P3Ins(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("TokenNo", "TokenNo");
                    sbCopy.ColumnMappings.Add("MHCode", "MHCode");
                    sbCopy.ColumnMappings.Add("DPCode", "DPCode");
                    sbCopy.ColumnMappings.Add("Amt", "Amt");
                    sbCopy.ColumnMappings.Add("RSANo", "RSANo");
                    sbCopy.ColumnMappings.Add("Order", "OrderNo");
                    sbCopy.ColumnMappings.Add("LCode", "LCode");
                    sbCopy.DestinationTableName = "P3";
                    sbCopy.WriteToServer(ds.Tables["P3"]);
                }
            }
        }
        public void P4Ins(DataSet ds)
        {
            {
                string csAlloc = SqlHelper.GetConnectionString;
                using (SqlBulkCopy sbCopy = new SqlBulkCopy(csAlloc))
                {
                    sbCopy.ColumnMappings.Add("TokenNo", "TokenNo");
                    sbCopy.ColumnMappings.Add("Nature", "Nature");
                    sbCopy.ColumnMappings.Add("DPCode", "DPCode");
                    sbCopy.ColumnMappings.Add("Amt", "Amt");
                    sbCopy.ColumnMappings.Add("Order", "OrderNo");
                    sbCopy.ColumnMappings.Add("LCode", "LCode");
                    sbCopy.DestinationTableName = "P4";
                    sbCopy.WriteToServer(ds.Tables["P4"]);
                }
            }
        }
        #endregion

        /// <summary>
        /// Shows a browser alert when the page starts. Single quotes in the text become double
        /// quotes, so the message cannot end the script's single-quoted string. The script is
        /// registered under key "change", so only the first alert or focus script registered in a
        /// request is emitted.
        /// </summary>
        private void ErrorAlert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
        }
        #region Web Form Designer generated code

        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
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
        }
        #endregion

        /// <summary>
        /// Creates the five XML documents, each with one empty root element; EcsDataXML,
        /// P1XML–P4XML and WriteRootAttribute then fill them, and the Save methods write them under
        /// c:\temp1 with the user id in the file name.
        /// </summary>
        private void StartAllxml()
        {
            if (!System.IO.Directory.Exists("C:\\temp1)"))
                System.IO.Directory.CreateDirectory("C:\\temp1");

            XDoc = new XmlDocument();
            XElemRoot = XDoc.CreateElement("root");
            XDoc.AppendChild(XElemRoot);

            XDocP1 = new XmlDocument();
            XElemRootP1 = XDocP1.CreateElement("root");
            XDocP1.AppendChild(XElemRootP1);

            XDocP2 = new XmlDocument();
            XElemRootP2 = XDocP2.CreateElement("root");
            XDocP2.AppendChild(XElemRootP2);

            XDocP3 = new XmlDocument();
            XElemRootP3 = XDocP3.CreateElement("root");
            XDocP3.AppendChild(XElemRootP3);

            XDocP4 = new XmlDocument();
            XElemRootP4 = XDocP4.CreateElement("root");
            XDocP4.AppendChild(XElemRootP4);
        }
        /// <summary>
        /// Writes the employee XML to c:\temp1\&lt;userid&gt;.xml, the file that
        /// SaveEcsDataXmlWithDPCode and SaveECSDataWithToken read back.
        /// </summary>
        private void SaveEcsDataXml()
        {
            XDoc.Save("c:\\temp1\\" + Session["userid"].ToString() + ".xml");
        }
        /// <summary>
        /// Reloads the saved employee XML, adds or replaces a dpcode attribute on its root, and
        /// saves it back to the same path.
        /// </summary>
        private void SaveEcsDataXmlWithDPCode(string dpcode)
        {
            XDoc = new XmlDocument();
            XDoc.Load("c:\\temp1\\" + Session["userid"].ToString() + ".xml");
            XmlAttribute attr = XDoc.CreateAttribute("dpcode");
            attr.Value = dpcode;
            XDoc.DocumentElement.SetAttributeNode(attr);

            XDoc.Save("c:\\temp1\\" + Session["userid"].ToString() + ".xml");
        }
        /// <summary>
        /// Each P document goes to its own file, named by user id with a suffix from -P1 to -P4.
        /// </summary>
        private void SaveP1P2P3P4()
        {
            XDocP1.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P1.xml");
            XDocP2.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P2.xml");
            XDocP3.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P3.xml");
            XDocP4.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P4.xml");
        }
        /// <summary>
        /// Reloads each P file, sets a TokenNo attribute on its root and saves all four back; the
        /// files must already exist from SaveP1P2P3P4.
        /// </summary>
        private void SaveP1P2P3P4WithToken(string TokenNo)
        {
            XDocP1 = new XmlDocument();
            XDocP1.Load("c:\\temp1\\" + Session["userid"].ToString() + "-P1.xml");
            XmlAttribute attr = XDocP1.CreateAttribute("TokenNo");
            attr.Value = TokenNo;
            XDocP1.DocumentElement.SetAttributeNode(attr);

            XDocP2 = new XmlDocument();
            XDocP2.Load("c:\\temp1\\" + Session["userid"].ToString() + "-P2.xml");
            attr = XDocP2.CreateAttribute("TokenNo");
            attr.Value = TokenNo;
            XDocP2.DocumentElement.SetAttributeNode(attr);

            XDocP3 = new XmlDocument();
            XDocP3.Load("c:\\temp1\\" + Session["userid"].ToString() + "-P3.xml");
            attr = XDocP3.CreateAttribute("TokenNo");
            attr.Value = TokenNo;
            XDocP3.DocumentElement.SetAttributeNode(attr);

            XDocP4 = new XmlDocument();
            XDocP4.Load("c:\\temp1\\" + Session["userid"].ToString() + "-P4.xml");
            attr = XDocP4.CreateAttribute("TokenNo");
            attr.Value = TokenNo;
            XDocP4.DocumentElement.SetAttributeNode(attr);

            XDocP1.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P1.xml");
            XDocP2.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P2.xml");
            XDocP3.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P3.xml");
            XDocP4.Save("c:\\temp1\\" + Session["userid"].ToString() + "-P4.xml");
        }
        /// <summary>
        /// Reads each of the four P files line by line, joining the lines without separators,
        /// passes the four strings to PayBillInputInsTemp and returns its result.
        /// </summary>
        private bool SaveDataBaseP1P2P3P4()
        {
            StringBuilder P1sb = new StringBuilder();
            StringBuilder P2sb = new StringBuilder();
            StringBuilder P3sb = new StringBuilder();
            StringBuilder P4sb = new StringBuilder();

            using (StreamReader sr = new StreamReader("c:\\temp1\\" + Session["userid"].ToString() + "-P1.xml"))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    P1sb.Append(str);
                }
            }
            using (StreamReader sr = new StreamReader("c:\\temp1\\" + Session["userid"].ToString() + "-P2.xml"))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    P2sb.Append(str);
                }
            }
            using (StreamReader sr = new StreamReader("c:\\temp1\\" + Session["userid"].ToString() + "-P3.xml"))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    P3sb.Append(str);
                }
            }
            using (StreamReader sr = new StreamReader("c:\\temp1\\" + Session["userid"].ToString() + "-P4.xml"))
            {
                string str;
                while ((str = sr.ReadLine()) != null)
                {
                    P4sb.Append(str);
                }
            }

            bravoDor.BusinessRules.PayInputBZ P1Insert = new PayInputBZ();
            {
                Boolean success;
                success = P1Insert.PayBillInputInsTemp(P1sb.ToString(), P2sb.ToString(), P3sb.ToString(), P4sb.ToString());
                return success;
            }

        }

        /// <summary>
        /// Sets the bill-level values as attributes on the employee XML root; SetAttribute replaces
        /// an attribute of the same name when called again.
        /// </summary>
        private void WriteRootAttribute(string docode, string billno, int bmonth, string byear, string bnet, string nsdtotal, string bptax, string ecsnet, string noe, string dpcode, string paosto, string lcode, string nsdecs, string nsdchq)
        {

            XElemRoot.SetAttribute("docode", docode);
            XElemRoot.SetAttribute("billno", billno);
            XElemRoot.SetAttribute("billmonth", bmonth.ToString());
            XElemRoot.SetAttribute("billyear", byear);
            XElemRoot.SetAttribute("billnet", bnet);
            XElemRoot.SetAttribute("nsdtotal", nsdtotal);
            XElemRoot.SetAttribute("billptax", bptax);
            XElemRoot.SetAttribute("ecsnet", ecsnet);
            XElemRoot.SetAttribute("noofemployees", noe);
            XElemRoot.SetAttribute("paosto", paosto);
            XElemRoot.SetAttribute("linkcode", lcode);
            XElemRoot.SetAttribute("nsdecs", nsdecs);
            XElemRoot.SetAttribute("nsdchq", nsdchq);
        }
        /// <summary>
        /// Appends one EcsData element to the employee XML, with a child per field cut from fixed
        /// offsets: the branch code is 9 characters at 93, the account number 15 characters at 102,
        /// the bill serial number at 122, and the MIS fields from 190 on. slno is taken untrimmed.
        /// The line must reach 217 characters (214 + 3), or Substring throws.
        /// </summary>
        private void EcsDataXML(string s)
        {
            XmlElement xEcsData = XDoc.CreateElement("EcsData");
            XElemRoot.AppendChild(xEcsData);

            XmlElement x1 = XDoc.CreateElement("slno");
            x1.InnerText = s.Substring(0, 3);             //slno
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("EmployeeName");
            x1.InnerText = s.Substring(3, 40).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("EmpCode");
            x1.InnerText = s.Substring(43, 12).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("BillNet");
            x1.InnerText = s.Substring(55, 13).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("NSDTotal");
            x1.InnerText = s.Substring(68, 6).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("PTax");
            x1.InnerText = s.Substring(74, 6).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("ECSNet");
            x1.InnerText = s.Substring(80, 13).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("BankBranchCode");
            x1.InnerText = s.Substring(93, 9).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("AccountNo");
            x1.InnerText = s.Substring(102, 15).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("BillSlNo");
            x1.InnerText = s.Substring(122, 3).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("Ecs");
            x1.InnerText = s.Substring(125, 1).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("accttype");
            x1.InnerText = s.Substring(126, 2).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("ledgno");
            x1.InnerText = s.Substring(128, 3).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("nature");
            x1.InnerText = s.Substring(146, 1).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("billtype");
            x1.InnerText = s.Substring(147, 2).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("pftype");
            x1.InnerText = s.Substring(149, 1).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("pfsubs");
            x1.InnerText = s.Substring(150, 10).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("pfrefund");
            x1.InnerText = s.Substring(160, 10).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("pfno");
            x1.InnerText = s.Substring(170, 10).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("suffix");
            x1.InnerText = s.Substring(180, 10).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("DepartCode");
            x1.InnerText = s.Substring(190, 4).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("DesigCode");
            x1.InnerText = s.Substring(194, 4).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("ScaleCode");
            x1.InnerText = s.Substring(198, 3).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("GrossSalary");
            x1.InnerText = s.Substring(201, 13).Trim();
            xEcsData.AppendChild(x1);

            x1 = XDoc.CreateElement("GONo");
            x1.InnerText = s.Substring(214, 3).Trim();
            xEcsData.AppendChild(x1);
        }

        /// <summary>
        /// Appends one P1 element with a child per field, at the same offsets P1DataTable uses;
        /// Nature is stored untrimmed.
        /// </summary>
        private void P1XML(string s)
        {
            XmlElement xP1 = XDocP1.CreateElement("P1");
            XElemRootP1.AppendChild(xP1);

            XmlElement x2 = XDocP1.CreateElement("Nature");
            x2.InnerText = s.Substring(2, 1);
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("PaymentType");
            x2.InnerText = s.Substring(3, 1).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("DOType");
            x2.InnerText = s.Substring(4, 1).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("DOCode");
            x2.InnerText = s.Substring(5, 5).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("DPCode");
            x2.InnerText = s.Substring(10, 15).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("GPay");
            x2.InnerText = s.Substring(25, 13).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("Deduction");
            x2.InnerText = s.Substring(38, 13).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("NPay");
            x2.InnerText = s.Substring(51, 13).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("NOP");
            x2.InnerText = s.Substring(64, 2).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("NOD");
            x2.InnerText = s.Substring(66, 2).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("NOC");
            x2.InnerText = s.Substring(68, 2).Trim();
            xP1.AppendChild(x2);

            x2 = XDocP1.CreateElement("LCode");
            x2.InnerText = s.Substring(70, 15).Trim();
            xP1.AppendChild(x2);
        }
        /// <summary>
        /// Appends one P2 element and adds its DP code to P2DP. In mode "2", the three characters
        /// at offset 13, which are characters 11–13 of the DP code starting at offset 2, must pair
        /// with the given nature in the reference lookup, or an error row is added. A DP code
        /// shorter than 15 characters after trimming is also reported.
        /// </summary>
        private void P2XML(string s, string NatureP2)
        {
            XmlElement xP2 = XDocP2.CreateElement("P2");
            XElemRootP2.AppendChild(xP2);

            XmlElement x3 = XDocP2.CreateElement("DPCode");
            x3.InnerText = s.Substring(2, 15);
            xP2.AppendChild(x3);

            P2DP = P2DP + s.Substring(2, 15) + ",";

            if (CboEcs.SelectedValue == "2")
            {
                SqlDataReader readref = null;
                readref = counter.GetNatureRefP2(s.Substring(13, 3), NatureP2);
                if (!readref.Read())
                {
                    sb.Append("<tr><td>P2 Error in 3 bit Code</td><td>" + HttpUtility.HtmlEncode(s.Substring(13, 3).Trim()) + " & Nature " + HttpUtility.HtmlEncode(NatureP2) + "</td></tr>");
                    lblMessage.Text = "P2 Error in 3 bit Code";
                    success = false;
                }
            }
            if (s.Substring(2, 15).Trim().Length != 15)
            {
                sb.Append("<tr><td>P2 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(s.Substring(2, 15).Trim()) + "</td></tr>");
                lblMessage.Text = "DPCODE";
                success = false;
            }
            x3 = XDocP2.CreateElement("Amt");
            x3.InnerText = s.Substring(17, 13).Trim();
            xP2.AppendChild(x3);

            x3 = XDocP2.CreateElement("Part");
            x3.InnerText = s.Substring(30, 1).Trim();
            xP2.AppendChild(x3);

            x3 = XDocP2.CreateElement("Order");
            x3.InnerText = s.Substring(31, 2).Trim();
            xP2.AppendChild(x3);

            x3 = XDocP2.CreateElement("LCode");
            x3.InnerText = s.Substring(33, 15).Trim();
            xP2.AppendChild(x3);

        }
        /// <summary>
        /// Same pattern for P3: the DP code sits at offset 17 after the 15-character MH code, is
        /// added to P3DP, and must have 15 characters after trimming.
        /// </summary>
        private void P3XML(string s)
        {
            XmlElement xP3 = XDocP3.CreateElement("P3");
            XElemRootP3.AppendChild(xP3);

            XmlElement x4 = XDocP3.CreateElement("MHCode");
            x4.InnerText = s.Substring(2, 15);
            xP3.AppendChild(x4);

            x4 = XDocP3.CreateElement("DPCode");
            x4.InnerText = s.Substring(17, 15);
            xP3.AppendChild(x4);

            P3DP = P3DP + s.Substring(17, 15) + ",";

            if (s.Substring(17, 15).Trim().Length != 15)
            {
                sb.Append("<tr><td>P3 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(s.Substring(17, 15).Trim()) + "</td></tr>");
                lblMessage.Text = "DPCODE";
                success = false;
            }

            x4 = XDocP3.CreateElement("Amt");
            x4.InnerText = s.Substring(32, 13).Trim();
            xP3.AppendChild(x4);

            x4 = XDocP3.CreateElement("RSANo");
            x4.InnerText = s.Substring(45, 3).Trim();
            xP3.AppendChild(x4);

            x4 = XDocP3.CreateElement("Order");
            x4.InnerText = s.Substring(48, 2).Trim();
            xP3.AppendChild(x4);

            x4 = XDocP3.CreateElement("LCode");
            x4.InnerText = s.Substring(50, 15).Trim();
            xP3.AppendChild(x4);

        }
        /// <summary>
        /// The P4 DP code sits at offset 3 after its nature character; it is added to P4DP and must
        /// have 15 characters after trimming.
        /// </summary>
        private void P4XML(string s)
        {
            XmlElement xP4 = XDocP4.CreateElement("P4");
            XElemRootP4.AppendChild(xP4);

            XmlElement x5 = XDocP4.CreateElement("Nature");
            x5.InnerText = s.Substring(2, 1);
            xP4.AppendChild(x5);

            x5 = XDocP4.CreateElement("DPCode");
            x5.InnerText = s.Substring(3, 15).Trim();
            xP4.AppendChild(x5);

            P4DP = P4DP + s.Substring(3, 15) + ",";

            if (s.Substring(3, 15).Trim().Length != 15)
            {
                sb.Append("<tr><td>P4 DPCODE Length Error</td><td>" + HttpUtility.HtmlEncode(s.Substring(3, 15).Trim()) + "</td></tr>");
                lblMessage.Text = "DPCODE";
                success = false;
            }
            x5 = XDocP4.CreateElement("Amt");
            x5.InnerText = s.Substring(18, 13).Trim();
            xP4.AppendChild(x5);

            x5 = XDocP4.CreateElement("Order");
            x5.InnerText = s.Substring(31, 2).Trim();
            xP4.AppendChild(x5);

            x5 = XDocP4.CreateElement("LCode");
            x5.InnerText = s.Substring(33, 15).Trim();
            xP4.AppendChild(x5);

        }
    }
}
