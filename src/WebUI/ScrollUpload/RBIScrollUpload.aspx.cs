/*
 * Takes an uploaded XML scroll file, saves it under a unique name, records it through CommonBZ,
 * converts its content for one bank or all banks, and deletes the saved file. A second handler
 * shows a remote Reporting Services report for a date range. The first request creates the empty
 * schema tables and fills the bank list, whose leading item carries the value -1 that
 * btnSave_Click reads as all banks. The report server, account and password come from the first
 * row of common.ftpinform and reach the viewer through ReportCredentials.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Text;
using System.Xml;
using bravoDor.BusinessRules;
using System.Net;
using Microsoft.Reporting.WebForms;
using System.Security.Principal;

namespace bravoDor.WebUI.ScrollUpload
{
    public partial class RBIScrollUpload : System.Web.UI.Page
    {
        CommonBZ common = new CommonBZ();
        MercuryBZ mercury = new MercuryBZ();
        MasterBZ bz = new MasterBZ();
        protected bravoDor.BusinessRules.ReportClass.clscounterrptBZ objcounterrep;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// Static, so these four tables are shared by every instance of this page class.
        /// </summary>
        static DataTable dtR1;
        static DataTable dtR2;
        static DataTable dtRn;
        static DataTable dtTemp;
        /// <summary>
        /// Held per page instance, so each request keeps its own result.
        /// </summary>
        int returnvalue;
        string TOCode;
        /// <summary>
        /// Holds the uploaded file's text, built in btnSave_Click and passed to CreateTableFromXML.
        /// </summary>
        StringBuilder msb;

        protected void Page_Load(object sender, EventArgs e)
        {
           
            try
            {
                if (!Page.IsPostBack)
                {
                    dtR1 = loaddataR1();
                    dtR2 = loaddataR2();
                    dtRn = loaddataRn();
                    // Session["TOCode"] must be set before the page opens; a missing value throws
                    // here and the message goes to ErrorLabel1.
                    TOCode = Session["TOCode"].ToString();
                    BindBankName(DropDownList1, "--ALL BANK--");
                }

            }
            catch (Exception ex)
            {
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        /// <summary>
        /// Binds DropDownList1 to BankCode values from GetBankNameFromR1 for the session's TOCode,
        /// then inserts StartingText at the top of ddlList, selects it and sets its value to -1.
        /// </summary>
        public void BindBankName(DropDownList ddlList, string StartingText)
        {
            try
            {
                ListItem ltms = new ListItem("--ALL BANK--", "");
                DataSet dsBankName = new DataSet();
                dsBankName = common.GetBankNameFromR1(Session["TOCode"].ToString());
                DropDownList1.DataSource = dsBankName;
                DropDownList1.DataValueField = "BankCode";
                DropDownList1.DataTextField = "BankCode";
                DropDownList1.DataBind();             
                ddlList.Items.Insert(0, StartingText);
                ddlList.Items[0].Selected = true;
                ddlList.SelectedItem.Value = "-1";
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }                       
        }

        /// <summary>
        /// Returns an empty table with six columns: amnt is float, the other five strings.
        /// </summary>
        public DataTable loaddataR1()
        {
            DataTable dtR1 = new DataTable();
            //Make columns.
            dtR1.Columns.Add(new DataColumn("ddcd", typeof(string)));
            dtR1.Columns.Add(new DataColumn("dpcd", typeof(string)));
            dtR1.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtR1.Columns.Add(new DataColumn("bncd", typeof(string)));
            dtR1.Columns.Add(new DataColumn("deptcd", typeof(string)));
            dtR1.Columns.Add(new DataColumn("amnt", typeof(float)));
            dtR1.Rows.Clear();
            return dtR1;
        }
        /// <summary>
        /// Returns an empty table with string dpcd and scdt and float amnt.
        /// </summary>
        public DataTable loaddataR2()
        {
            DataTable dtR2 = new DataTable();
            dtR2.Columns.Add(new DataColumn("dpcd", typeof(string)));
            dtR2.Columns.Add(new DataColumn("amnt", typeof(float)));
            dtR2.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtR2.Rows.Clear();
            return dtR2;
        }
        /// <summary>
        /// Returns an empty table with two string columns, napt and scdt.
        /// </summary>
        public DataTable loaddataRn()
        {
            DataTable dtRn = new DataTable();
            dtRn.Columns.Add(new DataColumn("napt", typeof(string)));
            dtRn.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtRn.Rows.Clear();
            return dtRn;
        }
        /// <summary>
        /// Saves the upload to its own file under the application root, records it, then converts
        /// it per the selected bank; the record is removed again when conversion fails.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {   
            // GUID format N gives 32 hex digits, so each upload gets its own file name and
            // simultaneous uploads do not share a file.
            string xmlPath = Request.PhysicalApplicationPath + "XMLFile_" + Guid.NewGuid().ToString("N") + ".xml";
            // Clears any file already at this upload's path.
            if (File.Exists(xmlPath))
            {
                File.Delete(xmlPath);
            }
            // Without a chosen file the click does nothing and shows no message.
            if (File1.HasFile)
            {
                // Lower-casing the extension lets .XML pass as well.
                string fileExtension = System.IO.Path.GetExtension(File1.FileName).ToLower();
                if (fileExtension == ".xml")
                {
                    File1.SaveAs(xmlPath);
                    DataSet dsXml = new DataSet();
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // DTDs are ignored and, with no resolver, no external resource is fetched
                    // while the XML is read into the DataSet.
                    xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                    xmlSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(xmlPath, xmlSettings))
                    {
                        dsXml.ReadXml(xmlReader);
                    }
                    string uploadfile = File1.FileName;
                    try
                    {
                        // The file must hold a table named data with cslno and scdt columns; a
                        // missing table or zero rows throws, and the catch below cleans up. With
                        // 120 rows, firstslno comes from row 0 and lastslno from row 119.
                        int total = dsXml.Tables["data"].Rows.Count;
                        string firstslno = dsXml.Tables["data"].Rows[0]["cslno"].ToString();
                        string lastslno = dsXml.Tables["data"].Rows[(dsXml.Tables["data"].Rows.Count) - 1]["cslno"].ToString();
                        string scdt = dsXml.Tables["data"].Rows[0]["scdt"].ToString();
                        // A result of -1 means this file is already recorded; the saved file is
                        // then removed.
                        int result = common.SaveUploadedXMLData(uploadfile, total, firstslno, lastslno, scdt);
                        if (result == -1)
                        {
                            File.Delete(xmlPath);
                            ErrorAlert("File Already Uploaded..");
                            return;
                        }
                        else
                        {                            
                            // Lines are appended without separators, so the XML reaches
                            // CreateTableFromXML as a single line.
                            msb = new StringBuilder();
                            using (StreamReader sr = new StreamReader(xmlPath))
                            {
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    msb.Append(line);
                                }

                            }
                            // -1 is the value BindBankName gives the leading item; it is sent as
                            // "ALL", otherwise the chosen bank code is sent.
                            if (DropDownList1.SelectedValue == "-1")
                            {
                                returnvalue = common.CreateTableFromXML(msb.ToString(), Session["TOCode"].ToString(),"ALL");
                            }
                            else
                            {
                                returnvalue = common.CreateTableFromXML(msb.ToString(), Session["TOCode"].ToString(), DropDownList1.SelectedValue);
                            }  
                            // The saved copy is no longer needed once its text is held in msb.
                            File.Delete(xmlPath);
                            // A positive count is success; zero or less shows no message.
                            if (returnvalue > 0)
                            { 
                            ErrorAlert("File Converted Successfully..");
                                return;
                            }
                            else
                            {
                                common.DELETEScrollFile(uploadfile.ToString());
                                return;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure after the file was saved removes the file, if still there,
                        // and the record named after the upload.
                        ErrorLabel1.ErrorText = ex.Message;
                        if (File.Exists(xmlPath)) File.Delete(xmlPath);
                        common.DELETEScrollFile(uploadfile.ToString());
                        return;
                    }
                }
                else
                {
                    // Files of any other extension are rejected before anything is saved.
                    ErrorAlert("Error: Select A XML File..");
                    return;
                }
            }
        }       

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the message cannot close the single-quoted
            // JavaScript string early.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder strB = new StringBuilder();

            strB.Append("<script language='JavaScript'>\n");
            strB.Append("alert('");
            strB.Append(errMessage);
            strB.Append("');");
            strB.Append("\n </script>");
            this.ClientScript.RegisterStartupScript(this.GetType(), "change", strB.ToString());
        }
        private string convertdate(string dt)
        {
            // Reorders dd/mm/yyyy into mm/dd/yyyy by fixed positions: characters 3-4, then 0-1,
            // then 6-9; the separators in the input are not checked.
            return dt.Substring(3, 2) + "/" + dt.Substring(0, 2) + "/" + dt.Substring(6, 4);


        }

        protected void btnAvailability_Click(object sender, EventArgs e)
        {

            DataTable dt = new DataTable();
            // The first row supplies the report account, its password and the server URL; an empty
            // domain is passed.
            dt = common.ftpinform();
            // Credentials come from ReportCredentials, so the viewer prompts the user for none.
            ReportViewer1.ShowCredentialPrompts = false;
            ReportViewer1.ServerReport.ReportServerCredentials = new ReportCredentials(dt.Rows[0]["ReportUser"].ToString(), dt.Rows[0]["ReportPwd"].ToString(), "");

            ReportViewer1.ProcessingMode = ProcessingMode.Remote;

            ReportViewer1.ServerReport.ReportServerUrl = new System.Uri(dt.Rows[0]["ReportServer"].ToString());
            
            // The report takes two parameters, SCDate1 and SCDate2, from the From and To boxes in
            // month-first form.
            ReportParameter[] param = new ReportParameter[2];
            try
            {
                param[0] = new ReportParameter("SCDate1", convertdate(txtFromDate.Text));
                param[1] = new ReportParameter("SCDate2", convertdate(txtToDate.Text));
            }
            catch (Exception ex)
            {
                // A date shorter than dd/mm/yyyy makes convertdate throw; its message is shown.
                ErrorLabel1.ErrorText = ex.Message;
                return;
            }
            // Path and parameters are set before Refresh, which runs the report with them.
            ReportViewer1.ServerReport.ReportPath = "/treasuryApp/ScrollUpload";
            ReportViewer1.ServerReport.SetParameters(param);
            ReportViewer1.ServerReport.Refresh();
        }
        /// <summary>
        /// Hands the report viewer the stored account: ImpersonationUser returns null, so no
        /// Windows identity is impersonated, and NetworkCredentials builds a new NetworkCredential
        /// from the three stored values on each read.
        /// </summary>
        public class ReportCredentials : IReportServerCredentials
        {
            private string _userName;
            private string _password;
            private string _domain;

            public ReportCredentials(string userName, string password, string domain)
            {
                _userName = userName;
                _password = password;
                _domain = domain;
            }

            public WindowsIdentity ImpersonationUser
            {
                get
                {
                    // Use default identity.
                    return null;
                }
            }

            public ICredentials NetworkCredentials
            {
                get
                {
                    return new NetworkCredential(_userName, _password, _domain);
                }
            }

            /// <summary>
            /// Always returns true, handing back the stored user, password and domain with a newly
            /// built .ASPXAUTH cookie.
            /// </summary>
            public bool GetFormsCredentials(out Cookie authCoki, out string userName, out string password, out string authority)
            {
                userName = _userName;
                password = _password;
                authority = _domain;
                authCoki = new Cookie(".ASPXAUTH", ".ASPXAUTH", "/", "Domain"); ;
                return true;
            }
        }
    }
}
