/*
 * Lets a user upload .txt or .csv files to an FTP server, record each upload in a database, and
 * list the recorded files in a grid. ftpinform loads the FTP user, password, server URL and
 * database connection string into page fields. Page fields start empty on every request, so each
 * handler calls ftpinform before GVinfoload or Goorederupload needs those fields. On upload,
 * btnupload_Click builds a target name for each posted file and asks the getftpfile procedure
 * whether that name exists. If it is new, it sends the file by FTP, saves it with
 * SavefileinControl and reloads the grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Net;
using System.IO;
using System.Data.SqlClient;
using System.Text;

namespace bravoDor.WebUI.Reports
{
    public class Uploadtxt : System.Web.UI.Page
    {
        CounterBZ Counter = new CounterBZ();
        bool chk;
        string s = "N";
        public CommonBZ CommBZ = new CommonBZ();
        int lastPos;
        StringBuilder msb;
        /// <summary>
        /// fileto holds the built upload name that Goorederupload appends to FTPurl; the FTP and
        /// connection fields are filled by ftpinform from the first row that CommBZ.ftpinform()
        /// returns.
        /// </summary>
        string fileName; string filename1; string foldname; string fileto; string User; string Pwd; string FTPurl; string FTPConnection;
        HttpFileCollection hfc;
        /// <summary>
        /// Set to the current posted file inside the btnupload_Click loop; Goorederupload reads its
        /// input stream, so it must be assigned before that call.
        /// </summary>
        HttpPostedFile hpf;

        protected HtmlForm form1;
        protected StripHeader StripHeader1;
        protected Label lblDistrict;
        protected Label lbldist1;
        protected Label Label1;
        protected Label lbltreas;
        protected HtmlGenericControl lblMonth;
        protected DropDownList DDLMonth;
        protected HtmlGenericControl lblyear;
        protected DropDownList DDLYear;
        protected FileUpload fileup;
        protected Label lblmsg;
        protected Button btnupload;
        protected Label lblMessage;
        protected GridView Gvinfo;
        protected HtmlGenericControl message;
        protected Footer Footer1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                try
                {
                    DataTable dt = new DataTable();
                    // Expects a session TOCode and at least one row for it; otherwise an exception
                    // is thrown and its message is shown in lblMessage.
                    dt = Counter.Getstoname(Session["TOCode"].ToString());
                    lbldist1.Text = dt.Rows[0]["StoName"].ToString();
                    lbltreas.Text = Session["TOCode"].ToString();
                    // Must run before GVinfoload, which opens its connection with FTPConnection.
                    ftpinform();
                    yearAdd();

                    GVinfoload();
                }
                catch (Exception ex)
                {
                    lblMessage.Text = ex.Message;
                }
            }

        }
        public void yearAdd()
        {

            int i;
            DateTime a = System.DateTime.Now;

            int thisYear;
            // The loop runs from last year to this year, so DDLYear gets exactly two entries.
            thisYear = Convert.ToInt32(a.Year) - 1;
            for (i = thisYear; i <= Convert.ToInt32(System.DateTime.Now.Year); i++)
            {
                DDLYear.Items.Add(i.ToString());
                DDLYear.DataBind();
            }
        }
        public void ftpinform()
        {
            DataTable dt = new DataTable();
            dt = CommBZ.ftpinform();
            User = dt.Rows[0]["Ftpuser"].ToString();
            Pwd = dt.Rows[0]["Ftppwd"].ToString();
            FTPurl = dt.Rows[0]["Ftpserver"].ToString();
            FTPConnection = dt.Rows[0]["Ftpconnection"].ToString();


        }

        public void GVinfoload()
        {
            DataTable dt1 = new DataTable();
            using (SqlConnection connection = new SqlConnection(FTPConnection))
            {
                SqlCommand command = new SqlCommand("Getfileinfo", connection);
                command.CommandType = CommandType.StoredProcedure;

                // Getfileinfo returns the files recorded for this TOCode; the parameter is
                // declared four characters wide.
                command.Parameters.Add("@TOCode", SqlDbType.NVarChar, 4);

                command.Parameters["@TOCode"].Value = Session["TOCode"].ToString();
                connection.Open();

                IDataReader dr = command.ExecuteReader();
                dt1.Load(dr);
                connection.Close();
            }

            Gvinfo.DataSource = dt1;
            Gvinfo.DataBind();
        }
        public void Goorederupload()
        {
            FtpWebRequest fileuploadobj;
            // The file name is appended directly to FTPurl, so any path separator must already be
            // part of the configured server URL.
            fileuploadobj = (FtpWebRequest)WebRequest.Create(FTPurl + fileto);
            // A value of -1 disables the timeout, so a slow transfer waits without limit.
            fileuploadobj.Timeout = -1;
            fileuploadobj.Method = "STOR";

            fileuploadobj.Credentials = new NetworkCredential(User, Pwd);
            StreamReader sourceStream = new StreamReader(hpf.InputStream);
            // The posted file is read as text and re-encoded as UTF-8, and ContentLength is set to
            // that encoded byte count.
            byte[] fileContents = Encoding.UTF8.GetBytes(sourceStream.ReadToEnd());
            sourceStream.Close();
            fileuploadobj.ContentLength = fileContents.Length;

            Stream requestStream = fileuploadobj.GetRequestStream();
            requestStream.Write(fileContents, 0, fileContents.Length);
            requestStream.Close();

            FtpWebResponse response = (FtpWebResponse)fileuploadobj.GetResponse();

            response.Close();
            // Only a status description that exactly matches this text counts as success; any
            // other text is shown in lblMessage without raising an exception here.
            if (response.StatusDescription != "226 Transfer complete.")
            {
                lblMessage.Text = response.StatusDescription;
            }

        }



        protected void btnupload_Click(object sender, EventArgs e)
        {

            try
            {
                int a, b;
                DateTime dttime = System.DateTime.Now;
                a = dttime.Month;
                b = dttime.Year;
                // Rejects a later month only when the chosen year is the current one; in month 3,
                // month 5 of this year fails while month 5 of last year passes. The month's Value
                // is compared, but its Text goes into the file name.
                if (a < Convert.ToInt32(DDLMonth.SelectedItem.Value) && b == Convert.ToInt32(DDLYear.SelectedItem.Text))
                {
                    lblMessage.Text = "Invalid Month & Year";
                    return;
                }

                hfc = Request.Files;
                for (int i = 0; i < hfc.Count; i++)
                {
                    // The FTP and connection fields are reloaded and a new connection is made for
                    // each posted file.
                    ftpinform();

                    SqlConnection connection = new SqlConnection(FTPConnection);

                    hpf = hfc[i];
                    if (hpf.ContentLength > 0)


                    {

                        string[] t = { Path.GetFileNameWithoutExtension(hpf.FileName), Path.GetExtension(hpf.FileName) };
                        // The upload name is the base name, then TOCode, month text, year text and
                        // extension; report.csv with TOCode AB12 and month text Mar becomes
                        // reportAB12Mar, then the year text and .csv.
                        fileto = t[0] + Session["TOCode"].ToString() +
                                    DDLMonth.SelectedItem.Text + DDLYear.SelectedItem.Text + t[1];

                        fileName = null;
                        foldname = Session["userid"].ToString();
                        lastPos = hpf.FileName.LastIndexOf('\\');
                        // Keeps the text after the last backslash; with no backslash, -1 + 1 gives
                        // 0 and the whole name is kept.
                        fileName = hpf.FileName.Substring(lastPos = lastPos + 1);
                        filename1 = Path.GetFileNameWithoutExtension(fileName);

                        // The extension comes from the fileup control's file name. A rejected file
                        // ends the whole handler, so no later file in Request.Files is processed.
                        string dd = Path.GetExtension(fileup.FileName.ToString());
                        if (dd.ToLower() != ".txt" && dd.ToLower() != ".csv")
                        {
                            lblMessage.Text = "Upload only .txt and .csv file only";
                            return;
                        }
                        else
                        if (hpf.ContentType != "text/plain" && hpf.ContentType != "application/vnd.ms-excel")
                        {
                            lblMessage.Text = "Upload only .txt and .csv file only";
                            return;
                        }

                        {
                            SqlCommand command = new SqlCommand("getftpfile", connection);
                            command.CommandType = CommandType.StoredProcedure;

                            command.Parameters.Add("@dtbatch", SqlDbType.NVarChar, 50);
                            command.Parameters["@dtbatch"].Value = fileto;

                            connection.Open();

                            IDataReader dr = command.ExecuteReader();
                            DataTable tb = new DataTable();

                            tb.Load(dr);
                            connection.Close();
                            // No row from getftpfile means the name is new. The file is sent by
                            // FTP before SavefileinControl runs, so a failed insert leaves an
                            // uploaded file with no record.
                            if (tb.Rows.Count == 0)
                            {
                                Goorederupload();
                                SqlCommand command1 = new SqlCommand("SavefileinControl", connection);
                                command1.CommandType = CommandType.StoredProcedure;

                                command1.Parameters.Add("@TOCode", SqlDbType.NVarChar, 4);
                                command1.Parameters.Add("@dtbatch", SqlDbType.NVarChar, 50);


                                command1.Parameters["@TOCode"].Value = Session["TOCode"].ToString();
                                command1.Parameters["@dtbatch"].Value = fileto;

                                connection.Open();
                                try
                                {
                                    command1.ExecuteNonQuery();
                                }
                                finally
                                {
                                    connection.Close();
                                }
                                GVinfoload();
                            }
                            else
                            {
                                // A duplicate name stops the handler, so files after it in the
                                // same post are skipped.
                                lblMessage.Text = fileup.FileName + " file Already Exist";
                                return;
                            }
                        }
                    }
                }
            }

            catch (Exception ex) { lblMessage.Text = ex.Message; }
        }

        protected void Gvinfo_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            Gvinfo.PageIndex = e.NewPageIndex;
            // FTPConnection is empty on this postback, so it is reloaded before the grid is
            // queried again for the new page.
            ftpinform();
            GVinfoload();
        }

      

    }
}
