using System;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.IO;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;

namespace bravoDor.WebUI.Reports
{
    public class AGReportMenus : System.Web.UI.Page
    {
        protected ErrorLabel ErrorLabel1;
        protected HtmlForm frmAGReportMenus;
        protected StripHeader StripHeader1;
        /// <summary>
        /// Office code typed by the user. The upload handler appends it to each file prefix, and
        /// the import methods cut four characters back off, so a four-character code is expected.
        /// </summary>
        protected TextBox txtToCode;
        /// <summary>
        /// Shown or hidden by Page_Load on every request, from the session office's control record.
        /// </summary>
        protected LinkButton lnkupload;
        protected LinkButton lnkcompiledata;
        protected Label lblMessage;
        protected Footer Footer1;

        /// <summary>
        /// Business layer that receives every insert: both upload methods and both close methods
        /// send their text through it.
        /// </summary>
        public CommonBZ CommBZ = new CommonBZ();
        /// <summary>
        /// Used only in Page_Load, to read the control record for the session office code.
        /// </summary>
        public MasterBZ masBZ = new MasterBZ();
        StringBuilder sb = new StringBuilder();
        #region PageLoad

        /// <summary>
        /// Runs on every request, postbacks included, so the upload link's visibility is recomputed
        /// each time. Session["TOCode"] must be set; if it is missing, ToString on null throws
        /// before the reader is opened.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            ErrorLabel1.Visible = false;
            // The using statement disposes the reader after the loop. When no rows come back, the
            // link keeps its current visibility.
            using (SqlDataReader drlmas = masBZ.ControlMasGet(Session["TOCode"].ToString()))
            if (drlmas.HasRows)
            {
                while (drlmas.Read())
                {
                    // Characters at positions 2 and 3 of stocode decide visibility: "TN01X" gives
                    // "01" and shows the link, while "TN02X" hides it. Each row overwrites the
                    // setting, so the last row read wins, and a stocode shorter than four
                    // characters throws.
                    if (drlmas["stocode"].ToString().Substring(2, 2) == "01")
                    {
                        lnkupload.Visible = true;
                    }
                    else
                    {
                        lnkupload.Visible = false;
                    }

                }
            }
        }

        #endregion

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent is empty, so this only passes on to the base Page initialisation.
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
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }
        #endregion

        /// <summary>
        /// Imports five payment files, five receipt files and then the counter stage file. Each
        /// file name is a prefix, the office code and ".txt"; for code "AB12" the first is
        /// "p1AB12.txt".
        /// </summary>
        protected void lnkupload_Click(object sender, EventArgs e)
        {
            try
            {
                ImportPaymentData("p1" + txtToCode.Text + ".txt");
                ImportPaymentData("p2" + txtToCode.Text + ".txt");
                ImportPaymentData("p3" + txtToCode.Text + ".txt");
                ImportPaymentData("p4" + txtToCode.Text + ".txt");
                ImportPaymentData("cn" + txtToCode.Text + ".txt");
                ImportReceiptData("r1" + txtToCode.Text + ".txt");
                ImportReceiptData("r2" + txtToCode.Text + ".txt");
                ImportReceiptData("r3" + txtToCode.Text + ".txt");
                ImportReceiptData("r4" + txtToCode.Text + ".txt");
                ImportReceiptData("rn" + txtToCode.Text + ".txt");
                // The counter stage file goes through the payment import, so its table name
                // ("counterstage" for a four-character code) is passed to PaymentdataIns.
                ImportPaymentData("counterstage" + txtToCode.Text + ".txt");
                // Each import method catches its own errors and alerts per file. This message is
                // therefore registered after any per-file messages, even when some files failed;
                // the catch below is reached only if something escapes those handlers.
                Messagealert("Data has been exported to main server");
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
            }
        }
        /// <summary>
        /// Reads one file from the upload folder, joins its lines and passes the text with a table
        /// name to CommBZ.PaymentdataIns. It reuses the shared msb field, so it must not run while
        /// the compile path is building XML in that buffer.
        /// </summary>
        private void ImportPaymentData(string filename)
        {
            try
            {
                #region Print to text
                string Tablename = "";
                int pos = filename.LastIndexOf(".");
                // The table name is the file name minus its extension and last four characters.
                // For "p1AB12.txt", pos is 6 and the name is "p1". A longer code leaves its extra
                // characters in the name, code "AB" leaves an empty name, and a part before the
                // dot shorter than four characters makes the length negative and throws.
                Tablename = filename.Substring(0, pos - 4);
                msb = new StringBuilder();
                using (StreamReader Reader = new StreamReader(GetUploadFilePath(filename)))
                {
                    string line;
                    while ((line = Reader.ReadLine()) != null)
                    {
                        // ReadLine strips line endings and nothing is put back, so the text handed
                        // on is all lines run together with no separator.
                        msb.Append(line);
                    }
                    CommBZ.PaymentdataIns(msb.ToString(), Tablename);
                }
                #endregion
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                // Both alerts get separate script keys, so the exception text is shown first and
                // this fixed message second.
                Messagealert("P1/P2/P3/P4/Counterstage data has not been uploaded due to Primary key");
            }

        }
        /// <summary>
        /// Same steps as ImportPaymentData, including the four-character table-name cut and the
        /// shared msb buffer, but ends in CommBZ.ReceiptdataIns; used for the r1–r4 and rn files.
        /// </summary>
        private void ImportReceiptData(string filename)
        {
            try
            {
                #region Print to text
                string Tablename = "";
                int pos = filename.LastIndexOf(".");
                Tablename = filename.Substring(0, pos - 4);
                msb = new StringBuilder();
                using (StreamReader Reader = new StreamReader(GetUploadFilePath(filename)))
                {
                    string line;
                    while ((line = Reader.ReadLine()) != null)
                    {
                        msb.Append(line);
                    }
                    CommBZ.ReceiptdataIns(msb.ToString(), Tablename);
                }
                #endregion
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("R1/R2/R3/R4/ data has not been uploaded due to Primary key");
            }
        }
        private static string GetUploadFilePath(string filename)
        {
            string baseDir = Path.GetFullPath("c:/upload/");
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, filename));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Invalid office code");
            return fullPath;
        }
        /// <summary>
        /// Starts at zero for each request, because a new page object handles every request.
        /// </summary>
        int alertCount;
        /// <summary>
        /// Builds an inline script block that calls alert with the message. Single quotes are first
        /// turned into double quotes, and JavaScriptStringEncode then escapes those and other
        /// special characters so the text stays inside the quoted argument. For example, It's fails
        /// becomes It"s fails and is written as It\"s fails.
        /// </summary>
        private void Messagealert(string errMessage)
        {
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder errstring = new StringBuilder();
            errstring.Append("<script language='JavaScript'>\n");
            errstring.Append("alert('");
            errstring.Append(HttpUtility.JavaScriptStringEncode(errMessage));
            errstring.Append("');");
            errstring.Append("\n </script>");
            // Each alert gets its own key within the request, so when several alerts run in one
            // postback, every message is shown in the order registered.
            ClientScript.RegisterStartupScript(this.GetType(), "change" + alertCount++, errstring.ToString());
        }

        /// <summary>
        /// Shared buffer: the import methods fill it with file text, and openWriters replaces it
        /// with the StringBuilder behind the XML writers, which closeWriters then reads.
        /// </summary>
        StringBuilder msb;
        StringWriter strWriter;
        /// <summary>
        /// Open only between a file's first data row and closeWriters; the reader methods write
        /// their records straight into it.
        /// </summary>
        XmlTextWriter xmlWriter;
        /// <summary>
        /// Rows read from the current compile file. It numbers the slno element, triggers
        /// openWriters when it reaches 1 and tells closeWriters whether any row was seen. Each
        /// reader resets it to zero, so slno restarts at 1 for every table.
        /// </summary>
        int cn;
        /// <summary>
        /// Compiles 21 tables in a fixed order: p1–p4, cn, r1–r4 and rn, then the same ten with an
        /// am suffix, then cs. Each reader catches its own errors, so a missing or malformed file
        /// only skips that table and the rest still run. The closing "Data has been uploaded" alert
        /// is registered in any case.
        /// </summary>
        protected void lnkcompiledata_Click(object sender, EventArgs e)
        {
            try
            {
                #region P1
                GetFromP1("p1");
                #endregion
                #region P2
                GetFromP2("p2");
                #endregion
                #region P3
                GetFromP3("p3");
                #endregion
                #region P4
                GetFromP4("p4");
                #endregion
                #region CN
                GetFromCN("cn");
                #endregion
                #region R1
                GetFromR1("r1");
                #endregion
                #region R2
                GetFromR2("r2");
                #endregion
                #region R3
                GetFromR3("r3");
                #endregion
                #region R4
                GetFromR4("r4");
                #endregion
                #region R5
                GetFromRN("rn");
                #endregion
                #region P1AM
                // Same readers as above. The four-character name switches GetFromP1 and GetFromR1
                // to their amendment fields, while the other readers only change the file and
                // table name.
                GetFromP1("p1am");
                #endregion
                #region P2AM
                GetFromP2("p2am");
                #endregion
                #region P3AM
                GetFromP3("p3am");
                #endregion
                #region P4AM
                GetFromP4("p4am");
                #endregion
                #region CNAM
                GetFromCN("cnam");
                #endregion
                #region R1AM
                GetFromR1("r1am");
                #endregion
                #region R2AM
                GetFromR2("r2am");
                #endregion
                #region R3AM
                GetFromR3("r3am");
                #endregion
                #region R4AM
                GetFromR4("r4am");
                #endregion
                #region R5AM
                GetFromRN("rnam");
                #endregion
                #region cs
                // Counter stage rows go to the payment insert through closeWriters.
                GetFromCounterStage("cs");
                #endregion
                Messagealert("Data has been uploaded");
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
            }
        }
        private void GetFromP1(string tablename)
        {
            try
            {
                // A missing file throws here, is caught below, and the compile run moves on to the
                // next table.
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    // The first line is read and dropped, so data starts on the second line. A
                    // file holding only that line leaves cn at 0, and closeWriters then produces
                    // an empty root.
                    line = sr.ReadLine();

                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        // The writers open on the first data row, which gives each table a fresh
                        // buffer with an open root element.
                        if (cn == 1)
                            openWriters();

                        // Every row gets its own NewDataSet wrapper holding one Table element, so
                        // the finished text is a root containing one NewDataSet/Table pair per
                        // row, with slno numbering rows from 1 in file order.
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                        xmlWriter.WriteElementString("voucherno", sdata[1].ToString());
                        xmlWriter.WriteElementString("nature", sdata[2].ToString());
                        xmlWriter.WriteElementString("paymentType", sdata[3].ToString());
                        xmlWriter.WriteElementString("Lcode", sdata[4].ToString());
                        xmlWriter.WriteElementString("dotype", sdata[5].ToString());
                        xmlWriter.WriteElementString("docode", sdata[6].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[7].ToString());
                        // getFormatDate rewrites the dd?mm?yyyy text; a date that cannot be parsed
                        // throws and abandons the whole file.
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[8].ToString()));
                        xmlWriter.WriteElementString("cvno", sdata[9].ToString());
                        xmlWriter.WriteElementString("gpf_ppo", sdata[10].ToString());
                        xmlWriter.WriteElementString("gpfsuffix", sdata[11].ToString());
                        xmlWriter.WriteElementString("remarks", sdata[12].ToString());
                        xmlWriter.WriteElementString("gpay", sdata[13].ToString());
                        xmlWriter.WriteElementString("deduction", sdata[14].ToString());
                        xmlWriter.WriteElementString("npay", sdata[15].ToString());
                        xmlWriter.WriteElementString("nop", sdata[16].ToString());
                        xmlWriter.WriteElementString("nod", sdata[17].ToString());
                        xmlWriter.WriteElementString("noc", sdata[18].ToString());
                        xmlWriter.WriteElementString("sano", sdata[19].ToString());
                        xmlWriter.WriteElementString("srsano", sdata[20].ToString());
                        xmlWriter.WriteElementString("part", sdata[21].ToString());

                        // Of the names passed in here, only "p1am" has four characters, so only
                        // that file adds amdate from field 23 and amsign from field 24.
                        if (tablename.ToString().Length == 4)
                        {
                            xmlWriter.WriteElementString("amdate", getFormatDate(sdata[23].ToString()));
                            xmlWriter.WriteElementString("amsign", sdata[24].ToString());

                        }


                        // These two calls close Table and then NewDataSet; the root stays open
                        // until closeWriters.
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    // Reached only when every row converted without error; cn still holds the row
                    // count here.
                    closeWriters(tablename + ".txt", tablename);

                }


            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
            }
        }
        /// <summary>
        /// Rearranges dd?mm?yyyy into mm/dd/yyyy before parsing. For example, "25-12-2023" becomes
        /// "12/25/2023". Parsing follows the server's current culture; the text is returned as
        /// MM/dd/yyyy, the form the amendment date column keeps. Input shorter than 10 characters throws.
        /// </summary>
        private string getFormatDate(string sDate)
        {
            if (sDate != null)
                return Convert.ToDateTime(sDate.Substring(3, 2) + "/" + sDate.Substring(0, 2) + "/" + sDate.Substring(6, 4)).ToString("MM/dd/yyyy");
            else
                return null;
        }
        /// <summary>
        /// Starts a fresh buffer and XML writer and opens the root element. Any previous msb
        /// contents are discarded, so this must run once per table, before its first record.
        /// </summary>
        private void openWriters()
        {
            msb = new StringBuilder();
            strWriter = new StringWriter(msb);
            xmlWriter = new XmlTextWriter(strWriter);
            xmlWriter.WriteStartElement("root");

        }
        private void closeWriters(string filename, string tablename)
        {
            try
            {
                // With no data rows the writers were never opened for this table. Opening them
                // here gives an empty root element instead of the previous table's XML.
                if (cn == 0)
                    openWriters();
                xmlWriter.WriteEndElement();
                // Closing the writers does not clear msb, so its text is still readable below.
                xmlWriter.Close();
                strWriter.Close();

                // An error while writing this file or during the insert is caught below and only
                // alerted; the calling reader still treats the table as done.
                StreamWriter swwrite = new StreamWriter("c:\\upload\\" + filename);
                swwrite.WriteLine(msb.ToString());
                swwrite.Close();

                int Resultcnt = CommBZ.PaymentdataInsnew(msb.ToString(), tablename);
                // The returned count decides the alert: 2 or more gives the success message, and 0
                // or 1 gives "Please check the data".
                if (Resultcnt > 1)
                    Messagealert("Data has been uploaded");
                else
                    Messagealert("Please check the data");
            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
            }

        }
        /// <summary>
        /// Same as closeWriters, but inserts through CommBZ.ReceiptdataInsnew. It is used by the
        /// r1–r4 and rn readers and their am variants. Its catch alerts the message twice and
        /// leaves lblMessage unchanged.
        /// </summary>
        private void closeWriters1(string filename, string tablename)
        {
            try
            {
                if (cn == 0)
                    openWriters();
                xmlWriter.WriteEndElement();
                xmlWriter.Close();
                strWriter.Close();

                StreamWriter swwrite = new StreamWriter("c:\\upload\\" + filename);
                swwrite.WriteLine(msb.ToString());
                swwrite.Close();

                int Resultcnt = CommBZ.ReceiptdataInsnew(msb.ToString(), tablename);
                if (Resultcnt > 1)
                    Messagealert("Data has been uploaded");
                else
                    Messagealert("Please check the data");
            }
            catch (Exception ex)
            {
                Messagealert(ex.Message);
                Messagealert(ex.Message);
            }
        }
        /// <summary>
        /// Same read-and-convert flow as GetFromP1, for p2 and p2am, with no amendment fields. Rows
        /// need eight fields, the XML goes to the payment insert, and a short row discards the
        /// whole file.
        /// </summary>
        public void GetFromP2(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("sano", sdata[2].ToString());
                        xmlWriter.WriteElementString("amt", sdata[3].ToString());
                        xmlWriter.WriteElementString("part", sdata[4].ToString());
                        xmlWriter.WriteElementString("adhd", sdata[5].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[6].ToString()));
                        xmlWriter.WriteElementString("Lcode", sdata[7].ToString());

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("P2 file has not been uploaded");
            }
        }
        /// <summary>
        /// Reader for p3 and p3am with the same flow. Rows need seven fields; with fewer, the
        /// caught exception discards the file.
        /// </summary>
        public void GetFromP3(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                        xmlWriter.WriteElementString("mhcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[2].ToString());
                        xmlWriter.WriteElementString("sano", sdata[3].ToString());
                        xmlWriter.WriteElementString("amt", sdata[4].ToString());
                        xmlWriter.WriteElementString("rsano", sdata[5].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[6].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters(tablename + ".txt", tablename);


                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("P3 file has not been uploaded");
            }
        }
        /// <summary>
        /// Like GetFromP3, with field 4 written as srsano and field 5 as rsano; rows need seven
        /// fields.
        /// </summary>
        public void GetFromP4(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("sano", sdata[2].ToString());
                        xmlWriter.WriteElementString("amt", sdata[3].ToString());
                        xmlWriter.WriteElementString("srsano", sdata[4].ToString());
                        xmlWriter.WriteElementString("rsano", sdata[5].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[6].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("P4 file has not been uploaded");
            }
        }
        /// <summary>
        /// Receipt counterpart of GetFromP1. Rows need 19 fields, or 21 for r1am, and the XML goes
        /// through closeWriters1 to the receipt insert.
        /// </summary>
        public void GetFromR1(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", sdata[0].ToString());
                        xmlWriter.WriteElementString("type", sdata[1].ToString());
                        xmlWriter.WriteElementString("nature", sdata[2].ToString());
                        xmlWriter.WriteElementString("tocode", sdata[3].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[4].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[5].ToString()));
                        xmlWriter.WriteElementString("docode", sdata[6].ToString());
                        xmlWriter.WriteElementString("dotype", sdata[7].ToString());
                        xmlWriter.WriteElementString("cvno", sdata[8].ToString());
                        xmlWriter.WriteElementString("remitter", sdata[9].ToString());
                        xmlWriter.WriteElementString("remarks", sdata[10].ToString());
                        xmlWriter.WriteElementString("gpay", sdata[11].ToString());
                        xmlWriter.WriteElementString("deduction", sdata[12].ToString());
                        xmlWriter.WriteElementString("npay", sdata[13].ToString());
                        xmlWriter.WriteElementString("nor", sdata[14].ToString());
                        xmlWriter.WriteElementString("noc", sdata[15].ToString());
                        xmlWriter.WriteElementString("mvno", sdata[16].ToString());
                        xmlWriter.WriteElementString("sano", sdata[17].ToString());
                        xmlWriter.WriteElementString("srsano", sdata[18].ToString());

                        // Of the names passed in here, only "r1am" has four characters, so only
                        // that file adds amdate from field 19 and amsign from field 20.
                        if (tablename.ToString().Length == 4)
                        {
                            xmlWriter.WriteElementString("amdate", getFormatDate(sdata[19].ToString()));
                            xmlWriter.WriteElementString("amsign", sdata[20].ToString());

                        }


                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    // closeWriters1 is used instead of closeWriters so that this file reaches the
                    // receipt insert.
                    closeWriters1(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("R1 file has not been uploaded");
            }
        }
        /// <summary>
        /// Receipt reader for r2 and r2am. Rows need seven fields, and the XML is saved and
        /// inserted through closeWriters1.
        /// </summary>
        public void GetFromR2(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", sdata[0].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("sano", sdata[2].ToString());
                        xmlWriter.WriteElementString("amt", sdata[3].ToString());
                        xmlWriter.WriteElementString("remarks", sdata[4].ToString());
                        xmlWriter.WriteElementString("adhd", sdata[5].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[6].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters1(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("R2 file has not been uploaded");
            }
        }
        /// <summary>
        /// Receipt reader for r3 and r3am. Rows need six fields, with the date last.
        /// </summary>
        public void GetFromR3(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", sdata[0].ToString());
                        xmlWriter.WriteElementString("mhcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[2].ToString());
                        xmlWriter.WriteElementString("amt", sdata[3].ToString());
                        xmlWriter.WriteElementString("sano", sdata[4].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[5].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters1(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("R3 file has not been uploaded");
            }
        }
        /// <summary>
        /// Receipt reader for r4 and r4am. Rows need nine fields, with the date in field 8.
        /// </summary>
        public void GetFromR4(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", sdata[0].ToString());
                        xmlWriter.WriteElementString("nature", sdata[1].ToString());
                        xmlWriter.WriteElementString("dpcode", sdata[2].ToString());
                        xmlWriter.WriteElementString("sano", sdata[3].ToString());
                        xmlWriter.WriteElementString("amt", sdata[4].ToString());
                        xmlWriter.WriteElementString("remarks", sdata[5].ToString());
                        xmlWriter.WriteElementString("srsano", sdata[6].ToString());
                        xmlWriter.WriteElementString("rsano", sdata[7].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[8].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters1(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("R4 file has not been uploaded");
            }
        }
        /// <summary>
        /// Receipt reader for rn and rnam. Rows need six fields, and the XML is sent through
        /// closeWriters1.
        /// </summary>
        public void GetFromRN(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", sdata[0].ToString());
                        xmlWriter.WriteElementString("nature", sdata[1].ToString());
                        xmlWriter.WriteElementString("name", sdata[2].ToString());
                        xmlWriter.WriteElementString("sano", sdata[3].ToString());
                        xmlWriter.WriteElementString("srcode", sdata[4].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[5].ToString()));

                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters1(tablename + ".txt", tablename);

                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("Rn file has not been uploaded");
            }
        }
        /// <summary>
        /// Payment-side reader for cn and cnam, sent through closeWriters. Rows need seven fields,
        /// with the date in field 3 rather than last.
        /// </summary>
        public void GetFromCN(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                {
                    cn = 0;
                    line = sr.ReadLine();
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] sdata = line.Split('|');
                        cn += 1;
                        if (cn == 1)
                            openWriters();

                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                        // The element is named lcode in lower case here but Lcode in GetFromP1.
                        // XML names are case-sensitive, so each reader's exact spelling is what
                        // the insert receives.
                        xmlWriter.WriteElementString("lcode", sdata[1].ToString());
                        xmlWriter.WriteElementString("name", sdata[2].ToString());
                        xmlWriter.WriteElementString("date1", getFormatDate(sdata[3].ToString()));
                        xmlWriter.WriteElementString("srcode", sdata[4].ToString());
                        xmlWriter.WriteElementString("code", sdata[5].ToString());
                        xmlWriter.WriteElementString("sano", sdata[6].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();

                    }
                    closeWriters(tablename + ".txt", tablename);


                }

            }
            catch (Exception ex)
            {
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
                Messagealert("CN file has not been uploaded");
            }
        }
        protected void txtToCode_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reads the counter stage file and sends it through closeWriters to the payment insert.
        /// Unlike the other readers, its records have no slno, and its catch only alerts, leaving
        /// lblMessage unchanged.
        /// </summary>
        private void GetFromCounterStage(string tablename)
        {

            try
            {
                StreamReader sr = new StreamReader("c:\\atbpsdata\\" + tablename + ".txt");
                string line = null;
                cn = 0;
                // As in the other readers, the first line is dropped and cn restarts at zero for
                // this file.
                line = sr.ReadLine();

                while ((line = sr.ReadLine()) != null)
                {
                    string[] sdata = line.Split('|');
                    cn += 1;
                    if (cn == 1)
                        openWriters();

                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("tokenno", sdata[0].ToString());
                    xmlWriter.WriteElementString("dpcode", sdata[1].ToString());
                    xmlWriter.WriteElementString("docode", sdata[2].ToString());
                    xmlWriter.WriteElementString("billtype", sdata[3].ToString());
                    xmlWriter.WriteElementString("billsub1", sdata[4].ToString());
                    xmlWriter.WriteElementString("billsub2", sdata[5].ToString());
                    xmlWriter.WriteElementString("billamount", sdata[6].ToString());
                    xmlWriter.WriteElementString("counterid", sdata[7].ToString());
                    xmlWriter.WriteElementString("counteruserid", sdata[8].ToString());
                    xmlWriter.WriteElementString("billstatus", sdata[9].ToString());
                    // The single date in field 10 fills all three date elements; rows need 12
                    // fields.
                    xmlWriter.WriteElementString("datecreated", getFormatDate(sdata[10].ToString()));
                    xmlWriter.WriteElementString("dateupdated", getFormatDate(sdata[10].ToString()));
                    xmlWriter.WriteElementString("lastmodifieddate", getFormatDate(sdata[10].ToString()));
                    xmlWriter.WriteElementString("ecs", sdata[11].ToString());

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                }
                closeWriters(tablename + ".txt", tablename);


            }
            catch (Exception ex)
            {
                Messagealert(ex.Message);
            }

        }

        /// <summary>
        /// Redirects to uploadfile.aspx in the same folder as this page.
        /// </summary>
        private void lnkuploadtoCTA_Click(object sender, EventArgs e)
        {
            Response.Redirect("./uploadfile.aspx");
        }
    }
}
