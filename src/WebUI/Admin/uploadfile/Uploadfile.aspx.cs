/*
 * Serves an admin upload page that shows the session's user id on first load and, on postback,
 * writes an ordered HTML list into the message element, adding an item for any error raised while
 * reading the posted file. Helper methods read a mapped text file into one string and pass it,
 * with a two-character code cut from the file name, to the CommonBZ receipt or payment insert.
 * Another pair builds XML in the shared msb builder: openWriters must run first, closeWriters then
 * finishes the document, saves it and shows the outcome as a browser alert.
 */
using System;
using System.Data;
using System.Web;
using bravoDor.BusinessRules;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using System.Data.SqlClient;
using System.Xml;
using System.Web.UI.HtmlControls;
using System.Text;
using System.Data.OleDb;

namespace bravoDor.WebUI.Admin.uploadfile
{
    public class uploadfile : System.Web.UI.Page
    {
        public CommonBZ CommBZ = new CommonBZ();       
        DataTable Temp;
        DataTable temp1;
        string sql;
        public string Iflag = "F";
        /// <summary>
        /// msb is shared by the import helpers and the writer pair, and each of them replaces it
        /// with a new builder, so an import called between openWriters and closeWriters would
        /// discard the XML being built.
        /// </summary>
        StringBuilder msb;
        System.IO.StringWriter strWriter;
        StringReader strReader;
        XmlTextWriter xmlWriter;
        string sfoldname;    
        protected System.Text.StringBuilder buffer = new System.Text.StringBuilder();
        System.Text.StringBuilder sb=new System.Text.StringBuilder();
        protected HtmlForm UploadEcs;
        protected global::bravoDor.WebUI.UserControls.StripHeader StripHeader1;
        protected Label lblDistrict;
        protected Label lbldist1;
        protected Label Label1;
        protected Label lbltreas;
        protected HtmlInputFile file;
        protected Label lblmsg;
        protected Button btnclear;
        protected Label lblMessage;
        protected HtmlGenericControl message;
        protected global::bravoDor.WebUI.UserControls.Footer Footer1;

        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
        }

        #region CONTROL HANDLER

        protected void Page_Load(object sender, System.EventArgs e)
        {                
            // On postback the list is always closed and written to the message element in the
            // finally block, whether or not reading the file fails.
            if (IsPostBack)
            {
                HttpPostedFile file = this.file.PostedFile;
                
                
                buffer.Append("<br><ol>");
                
                
                
                try
                {                    
                    if (file != null)
                    {                        
                        int _ContentLength = file.ContentLength; 
                        
                    }                  
                }
                catch (Exception fex)
                {
                    buffer.Append("<li>Error Occurred: ").Append(fex.Message).Append("</li>");
                }
                finally
                {
                    buffer.Append("</ol>");                    
                    message.InnerHtml = buffer.ToString();                   
                    // buffer belongs to this page instance, and each request gets a new instance,
                    // so clearing it here affects only the rest of this request.
                    buffer = null;                    
                }               
            }
               else
               {
                   // Session["userid"] must be set before the first visit; if it is missing,
                   // ToString on null throws and the page does not load.
                   lbltreas.Text = Session["userid"].ToString();
                   message.InnerHtml = "<div align=\"left\">Please select file to upload</div>";
               }

        }

        protected void btnclear_Click(object sender, System.EventArgs e)
        {
            ProcClear();
        }
        #endregion

        #region USER DEFINED METHODS

        /// <summary>
        /// Every call uses the key "Message", so only the first alert registered during one request
        /// reaches the browser.
        /// </summary>
        private void MessageAlert(string msg)
        {
          

            string js = "<script>alert('" + msg + "');</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Message", js);
        }

        /// <summary>
        /// ctrl1 goes into getElementById without quotes, so the caller must pass a JavaScript
        /// expression such as a quoted id, for example 'txtName'.
        /// </summary>
        private void LocateCursor(string ctrl1)
        {
            string strScript="<script>document.getElementById(" + ctrl1 + ").focus();</script>";
            ClientScript.RegisterStartupScript(this.GetType(), "Alert", strScript);
        }

        private void ImportReceiptData(string filename)
        {                    
            try
            {
                string schargedesc = "";
                // The charge code is the two characters starting 13 places before the last dot:
                // for "RP00000000000.txt" the dot is at 13, so Substring(0, 2) gives "RP". A name
                // with no dot or fewer than 13 characters before it throws, and the message goes
                // to lblMessage.
                int Pos = filename.LastIndexOf(".");

                schargedesc = filename.Substring(Pos - 13, 2); 
                msb = new System.Text.StringBuilder();
                // The path is resolved with Server.MapPath, and lines are appended with no
                // separator, so line breaks are gone before ReceiptdataIns sees the text.
                using (StreamReader objstreamreader = new StreamReader(Server.MapPath(filename)))
                                {
                                    string varRead;
                                    while ((varRead = objstreamreader.ReadLine()) != null)
                                    {
                                        msb.Append(varRead);
                                    }
                                  
                                    CommBZ.ReceiptdataIns(msb.ToString(), schargedesc);
                                }         
                      

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

        

        private void ProcClear()
        {
              
        }

        

        private void sendmail(string Toname, string frname, string filename)
        {
            System.Web.Mail.MailMessage msg = new System.Web.Mail.MailMessage();
            msg.To = Toname + "@mail.example";
            msg.From = "sender@mail.example";
            msg.Subject = "Pl. upload ECS file";
            msg.Body = "Pl. upload the ECS file - " + filename + ".txt sent by " + frname;
            System.Web.Mail.SmtpMail.SmtpServer = "smtp.mail.example";
            System.Web.Mail.SmtpMail.Send(msg);
        }

        private void ImportPaymentData(string filename)
        {
            try
            {
                string schargedesc = "";
                // Uses the same file-name rule and line joining as ImportReceiptData; only the
                // insert, PaymentdataIns, differs.
                int Pos = filename.LastIndexOf(".");

                schargedesc = filename.Substring(Pos - 13, 2);
                msb = new System.Text.StringBuilder();
                using (StreamReader objstreamreader = new StreamReader(Server.MapPath(filename)))
                {
                    string varRead;
                    while ((varRead = objstreamreader.ReadLine()) != null)
                    {
                        msb.Append(varRead);
                    }

                    CommBZ.PaymentdataIns(msb.ToString(), schargedesc);
                }     

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
            }
        }

      
        /// <summary>
        /// Starts a fresh msb, wraps it in the string and XML writers and opens the root element
        /// that closeWriters later ends.
        /// </summary>
        private void openWriters()
        {
            msb = new System.Text.StringBuilder();
            strWriter = new StringWriter(msb);    
            xmlWriter = new XmlTextWriter(strWriter);      
            xmlWriter.WriteStartElement("root");
        }

        /// <summary>
        /// Builds MM/dd/yyyy from dd/MM/yyyy by fixed positions, so the input needs at least ten
        /// characters; blank or whitespace-only input returns an empty string.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
            {

                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            }
            return "";
        }
        /// <summary>
        /// Ending the root element and closing the writers completes the XML in msb before it is
        /// written to file1 under the fixed upload folder. Any failure, such as a missing folder or
        /// no prior openWriters call, shows as an alert and is not rethrown.
        /// </summary>
        private void closeWriters(string file1, string file2)
        {
            try
            {                
                xmlWriter.WriteEndElement();
                xmlWriter.Close();
                strWriter.Close();

                StreamWriter msw = new StreamWriter(@"c:\upload\" + file1);
                msw.WriteLine(msb.ToString());
                msw.Close();
                MessageAlert("Data has been successfully uploaded");

            }
            catch (Exception ex)
            {
                MessageAlert("Error in DataFile. Please Check the Data " + ex.Message);
               
            }
        }
        #endregion

    }
}
