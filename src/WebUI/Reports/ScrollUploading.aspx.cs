/*
 * Accepts an uploaded XML scroll file, records a summary of it through CommonBZ and, unless that
 * summary is refused as a repeat, hands the file's full text to CommonBZ.CreateTableFromXML for
 * the session's TOCode and either one bank or all banks. On first load the bank list is bound, and
 * its leading entry gets the value "-1", which the save handler reads as every bank. The saved
 * copy gets a GUID name so each request has its own file. A second button points an iframe at a
 * report-server viewer for a date range.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
using System.Data.OleDb;
using System.Text;
using System.Xml;
using bravoDor.BusinessRules;
using bravoDor.DataAccess;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    public class ScrollUploading : System.Web.UI.Page
    {
        CommonBZ common = new CommonBZ();
        MercuryBZ mercury = new MercuryBZ();
        MasterBZ bz = new MasterBZ();
        protected bravoDor.BusinessRules.ReportClass.clscounterrptBZ objcounterrep;
        protected global::bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// These schema tables are static, so one copy is shared by every request to this page, and
        /// each first load replaces them.
        /// </summary>
        private static DataTable dtR1;
        private static DataTable dtR2;
        private static DataTable dtRn;
        private static DataTable dtTemp;
        /// <summary>
        /// Holds the result of CreateTableFromXML; btnSave_Click treats any value above zero as
        /// success.
        /// </summary>
        private int returnvalue;
        private string TOCode;
        private System.Text.StringBuilder msb;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected System.Web.UI.WebControls.Label lblFromDate;
        protected System.Web.UI.WebControls.TextBox txtFromDate;
        protected System.Web.UI.WebControls.Label lblToDate;
        protected System.Web.UI.WebControls.TextBox txtToDate;
        protected System.Web.UI.WebControls.Label lblUploadfile;
        protected System.Web.UI.WebControls.FileUpload File1;
        protected System.Web.UI.WebControls.Label lblBank;
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnAvailability;
        protected System.Web.UI.HtmlControls.HtmlGenericControl iframe1;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.ErrorText = "";
            if (!this.Page.IsPostBack)
            {
                dtR1 = loaddataR1();
                dtR2 = loaddataR2();
                dtRn = loaddataRn();
                // TOCode is an instance field, so it holds the code only during this first
                // request; the other handlers read Session["TOCode"] again.
                TOCode = Session["TOCode"].ToString();
                BindBankName(DropDownList1, "--ALL BANK--");
            }
        }

        /// <summary>
        /// Binds bank codes as both text and value, then inserts StartingText at index 0 and
        /// selects it. Items.Insert with a string gives the item a value equal to its text, so the
        /// explicit "-1" is what btnSave_Click later matches to mean all banks. Errors go to
        /// ErrorLabel1.
        /// </summary>
        public void BindBankName(DropDownList ddlList, string StartingText)
        {
            try
            {
                ListItem lstItem = new ListItem("--ALL BANK--", "");
                System.Data.DataSet ds = common.GetBankNameFromR1(Session["TOCode"].ToString());
                DropDownList1.DataSource = ds;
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

        public DataTable loaddataR1()
        {

            DataTable dtstage = new DataTable();
            dtstage.Columns.Add(new DataColumn("ddcd", typeof(string)));
            dtstage.Columns.Add(new DataColumn("dpcd", typeof(string)));
            dtstage.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtstage.Columns.Add(new DataColumn("bncd", typeof(string)));
            dtstage.Columns.Add(new DataColumn("dtcd", typeof(string)));
            dtstage.Columns.Add(new DataColumn("amt", typeof(float)));
            dtstage.Rows.Clear();
            return dtstage;
        }

        public DataTable loaddataR2()
        {
            DataTable dtstage = new DataTable();
            dtstage.Columns.Add(new DataColumn("dpcd", typeof(string)));
            dtstage.Columns.Add(new DataColumn("amt", typeof(float)));            
            dtstage.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtstage.Rows.Clear();
            return dtstage;
        }

        public DataTable loaddataRn()
        {
            DataTable dtstage = new DataTable();
            dtstage.Columns.Add(new DataColumn("nrmt", typeof(string)));
            dtstage.Columns.Add(new DataColumn("scdt", typeof(string)));
            dtstage.Rows.Clear();
            return dtstage;
        }
       

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // The GUID in the name keeps concurrent uploads from writing to the same file under
            // the application root; the exists check matters only on a name collision.
            string xmlPath = Request.PhysicalApplicationPath + "XMLFile_" + Guid.NewGuid().ToString("N") + ".xml";
            if (File.Exists(xmlPath))
            {
                File.Delete(xmlPath);
            }
            if (File1.HasFile)
            {
                // The extension is lower-cased, so ".XML" and ".Xml" are accepted too.
                string varExtension = Path.GetExtension(File1.FileName).ToLower();                
                if (varExtension == ".xml")
                {
                    File1.SaveAs(xmlPath);
                    DataSet ds = new DataSet();
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    // DTDs are ignored and no resolver is set, so no external documents are
                    // fetched while parsing.
                    xmlSettings.DtdProcessing = DtdProcessing.Ignore;
                    xmlSettings.XmlResolver = null;
                    using (XmlReader xmlReader = XmlReader.Create(xmlPath, xmlSettings))
                    {
                        // InferSchema builds tables from the element structure; Tables[0] must
                        // hold the rows carrying csno and scdt.
                        ds.ReadXml(xmlReader, XmlReadMode.InferSchema);
                    }
                    string val = File1.FileName;               
                    try
                    {
                        // The summary sent to SaveUploadedXMLData is the file name, row count,
                        // first and last csno and the first row's scdt. An empty table or a
                        // missing column throws here, and the catch then shows the error and calls
                        // DELETEScrollFile for this file name.
                        int val1 = ds.Tables[0].Rows.Count;
                        String val2 = ds.Tables[0].Rows[0]["csno"].ToString();
                        String val3 = ds.Tables[0].Rows[ds.Tables[0].Rows.Count - 1]["csno"].ToString();
                        String val4 = ds.Tables[0].Rows[0]["scdt"].ToString();
                         int val5 = common.SaveUploadedXMLData(val,val1,val2,val3,val4);                        
                        // A result of -1 is handled as a repeat upload, and conversion is skipped.
                        if (val5 == -1)
                        {
                            ErrorAlert("File Already Uploaded..");
                        }
                        else
                        {
                            // The file is read again as raw text with lines joined without
                            // separators, and that single string is what CreateTableFromXML
                            // receives.
                            msb = new System.Text.StringBuilder();
                            using (StreamReader objstreamreader = new StreamReader(xmlPath))
                            {
                                string varRead;
                                while ((varRead = objstreamreader.ReadLine()) != null)
                                {
                                    msb.Append(varRead);
                                }
                            }
                             // The "-1" value set in BindBankName is passed on as "ALL"; any other
                             // selection passes its bank code.
                             if (DropDownList1.SelectedValue == "-1")
                            {
                                returnvalue = common.CreateTableFromXML(msb.ToString(), Session["TOCode"].ToString(), "ALL");                                
                            }
                            else
                            {
                                returnvalue = common.CreateTableFromXML(msb.ToString(), Session["TOCode"].ToString(), DropDownList1.SelectedValue);    
                            }
                            File.Delete(xmlPath);
                            if (returnvalue > 0)
                            {
                                ErrorAlert("File Converted Successfully..");
                            }
                            else
                            {                                      
                                // When conversion returns zero or less, the summary recorded for
                                // this file name is removed through DELETEScrollFile.
                                common.DELETEScrollFile(val.ToString());
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        ErrorLabel1.ErrorText = ex.Message;                        
                        common.DELETEScrollFile(val.ToString());
                    }
                    finally
                    {
                        // Handles the paths where the file was not already deleted above, such as
                        // an exception or a repeat upload.
                        if (File.Exists(xmlPath))
                        {
                            File.Delete(xmlPath);
                        }
                    }
                }
                else
                {
                    ErrorAlert("Error: Select A XML File..");
                }
            }
        }

        private void ErrorAlert(string errMessage)
        {
            // Single quotes become double quotes so the text cannot end the alert's single-quoted
            // string early; the fixed key "change" lets only the first alert per request through.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder script = new StringBuilder();
            script.Append("<script language='JavaScript'>\n");
            script.Append("alert('");
            script.Append(errMessage);
            script.Append("');");
            script.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", script.ToString());
        }

        protected void btnAvailability_Click(object sender, EventArgs e)
        {
            System.Globalization.DateTimeFormatInfo dtinfo = new System.Globalization.DateTimeFormatInfo();
            dtinfo.ShortDatePattern = "dd/MM/yyyy";
            // Both dates are parsed as dd/MM/yyyy; an empty or unparsable from date throws
            // FormatException, which this handler does not catch.
            DateTime fromdt = Convert.ToDateTime(this.txtFromDate.Text.Trim(), dtinfo);
            // With no to date, the from date fills both parameters, giving a one-day report.
            if (this.txtToDate.Text.Trim() != "")
            {
                DateTime todt = Convert.ToDateTime(this.txtToDate.Text.Trim(), dtinfo);
                // The DateTime values are concatenated using the server culture's default format,
                // not the dd/MM/yyyy form that was typed.
                iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fScrollUpload&rs:Command=Render&SCDate1=" + fromdt + "&SCDate2=" + todt + "";
            }
            else
            {
                iframe1.Attributes["src"] = SqlHelper.GetReportServer + "/Pages/ReportViewer.aspx?%2ftreasuryApp%2fScrollUpload&rs:Command=Render&SCDate1=" + fromdt + "&SCDate2=" + fromdt + "";
            }
        }
    }
}
