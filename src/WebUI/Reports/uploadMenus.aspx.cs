using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;
using System.Data.SqlClient;
using System.IO;
using bravoDor.BusinessRules;
using System.Text;
using bravoDor.WebUI.UserControls;


namespace bravoDor.WebUI.Reports
{
    public partial class uploadMenus : System.Web.UI.Page
    {
        /// <summary>
        /// Business object that receives the finished XML, or the raw uploaded text, together with
        /// a table name for insertion.
        /// </summary>
        public CommonBZ CommBZ = new CommonBZ();
        /// <summary>
        /// Used only in Page_Load, for the session's TOCode lookup.
        /// </summary>
        public MasterBZ masBZ = new MasterBZ();
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Buffer for the XML that openWriters builds, or for the raw text in the Import methods.
        /// Each of those replaces it with a new instance, so only the file in progress is held.
        /// </summary>
        private StringBuilder msb;
        /// <summary>
        /// Wraps msb so that xmlWriter's output lands in the buffer and not in a file.
        /// </summary>
        private StringWriter strWriter;
        /// <summary>
        /// Shared by every reader and both close methods; it is replaced on each openWriters call.
        /// </summary>
        private XmlTextWriter xmlWriter;
        /// <summary>
        /// Row counter for the P2–P4, R1–R4, RN and CN readers, reset to 0 at the start of each
        /// one; it becomes the 1-based slno of the row.
        /// </summary>
        private int cn;
        /// <summary>
        /// Counts the alerts registered during this request, so each startup script gets a distinct
        /// key: "change1", "change2" and so on.
        /// </summary>
        private int alertCount;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Hidden again on every request, including postbacks.
            ErrorLabel1.Visible = false;
            // Runs only when the session holds a TOCode. What ControlMasGet returns is closed at
            // once and not read here.
            if (Session["TOCode"] != null)
                masBZ.ControlMasGet(Session["TOCode"].ToString()).Close();
            
        }

        #region Web Form Designer generated code
        /// <summary>
        /// InitializeComponent has an empty body, so this adds nothing beyond the base
        /// initialisation.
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
       

        private void ImportPaymentData(string filename)
        {
            try
            {
                string tablename = "";
                int ln = filename.LastIndexOf(".");
                tablename = filename.Substring(0, ln - 4);
                msb = new StringBuilder();
                using (StreamReader sr = new StreamReader(@"c:\upload\" + filename))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        // Lines are appended with no separator, so line breaks are dropped and the
                        // text of adjacent lines runs together.
                        msb.Append(line);
                    }
                    CommBZ.PaymentdataIns(msb.ToString(), tablename);
                }
            }
            catch (Exception ue)
            {
                // The catch handles any failure: a bad file name, a missing file or a failed
                // insert. The fixed primary-key alert follows the exception's own message whatever
                // the cause was.
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("P1/P2/P3/P4/Counterstage data has not been uploaded due to Primary key");
            }

        }
        /// <summary>
        /// Same steps as ImportPaymentData, except that the joined text goes to ReceiptdataIns and
        /// the fixed alert names the R files.
        /// </summary>
        private void ImportReceiptData(string filename)
        {
            try
            {
                string tablename = "";
                int ln = filename.LastIndexOf(".");
                tablename = filename.Substring(0, ln - 4);
                msb = new StringBuilder();
                using (StreamReader sr = new StreamReader(@"c:\upload\" + filename))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        msb.Append(line);
                    }
                    CommBZ.ReceiptdataIns(msb.ToString(), tablename);
                }
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("R1/R2/R3/R4/ data has not been uploaded due to Primary key");
            }

        }
        private void Messagealert(string errMessage)
        {
            // Single quotes are turned into double quotes, and the encoding then escapes those, so
            // the text fits inside the single-quoted alert('...') literal. For example, can't
            // becomes can"t and is emitted as can\"t.
            errMessage = HttpUtility.JavaScriptStringEncode(errMessage.Replace("'", "\""));

            // This local StringBuilder hides the sb field of the same name; the field is not
            // touched here.
            StringBuilder sb = new StringBuilder();
            sb.Append("<script language='JavaScript'>\n");
            sb.Append("alert('");
            sb.Append(errMessage);
            sb.Append("');");
            sb.Append("\n </script>");
            // Every alert is registered with its own key, so each message of a postback
            // reaches the user in the order it was raised.
            alertCount = alertCount + 1;
            // The first call of a request registers under key "change1", the next under "change2",
            // and so on.
            ClientScript.RegisterStartupScript(this.GetType(), "change" + alertCount.ToString(), sb.ToString());
        }
        /// <summary>
        /// Runs the readers in a fixed order: plain files p1 to rn, then their "am" versions, then
        /// cs. The "am" names are four characters long, and that length makes the P1 and R1 readers
        /// write two extra amendment columns.
        /// </summary>
        private void lnkcompiledata_Click(object sender, EventArgs e)
        {
            try
            {
                GetFromP1("p1");
                GetFromP2("p2");
                GetFromP3("p3");
                GetFromP4("p4");
                GetFromCN("cn");
                GetFromR1("r1");
                GetFromR2("r2");
                GetFromR3("r3");
                GetFromR4("r4");
                GetFromRN("rn");

                GetFromP1("p1am");
                GetFromP2("p2am");
                GetFromP3("p3am");
                GetFromP4("p4am");
                GetFromCN("cnam");
                GetFromR1("r1am");
                GetFromR2("r2am");
                GetFromR3("r3am");
                GetFromR4("r4am");
                GetFromRN("rnam");
                GetFromCounterStage("cs");

                // Shown whenever the readers return. They catch their own errors, so this alert
                // comes after any per-file failure alerts raised before it.
                Messagealert("Data has been uploaded");
            }
            catch (Exception ex)
            {
                // This outer catch sees only exceptions that escape a reader's own handler.
                lblMessage.Text = ex.Message;
                Messagealert(ex.Message);
            }

        }

        /// <summary>
        /// Expects at least 22 pipe-separated fields per data row, or 25 for the four-character
        /// "am" name. A shorter row throws IndexOutOfRangeException inside the loop, so
        /// closeWriters is skipped and none of that file's rows are saved or inserted.
        /// </summary>
        private void GetFromP1(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                int cd = 0;
                // The first line is read and discarded as the header. An empty file makes this
                // return null, and the loop then does not run.
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    // Every part of the line is kept, including empty parts, so "a||b" gives three
                    // fields and the middle one is "".
                    string[] S = line.Split('|');
                    // Local counter used only as this file's 1-based slno.
                    cd = cd + 1; ;
                    // The writers open only when there is a first data row. A file with a header
                    // and nothing else reaches closeWriters while xmlWriter still holds whatever
                    // an earlier file left in it, or null.
                    if (cd == 1)
                    {
                        openWriters();
                    }
                    // Each row gets its own NewDataSet wrapper holding one Table element, so the
                    // output reads
                    // <root><NewDataSet><Table>…</Table></NewDataSet><NewDataSet>…</root>.
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cd.ToString());
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());

                    xmlWriter.WriteElementString("voucherno", S[1].ToString());
                    xmlWriter.WriteElementString("nature", S[2].ToString());
                    xmlWriter.WriteElementString("paymentType", S[3].ToString());
                    xmlWriter.WriteElementString("Lcode", S[4].ToString());
                    xmlWriter.WriteElementString("dotype", S[5].ToString());
                    xmlWriter.WriteElementString("docode", S[6].ToString());
                    xmlWriter.WriteElementString("dpcode", S[7].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[8].ToString()));
                    xmlWriter.WriteElementString("cvno", S[9].ToString());
                    xmlWriter.WriteElementString("gpf_ppo", S[10].ToString());
                    xmlWriter.WriteElementString("gpfsuffix", S[11].ToString());
                    xmlWriter.WriteElementString("remarks", S[12].ToString());
                    xmlWriter.WriteElementString("gpay", S[13].ToString());
                    xmlWriter.WriteElementString("deduction", S[14].ToString());
                    xmlWriter.WriteElementString("npay", S[15].ToString());
                    xmlWriter.WriteElementString("nop", S[16].ToString());
                    xmlWriter.WriteElementString("nod", S[17].ToString());
                    xmlWriter.WriteElementString("noc", S[18].ToString());
                    xmlWriter.WriteElementString("sano", S[19].ToString());
                    xmlWriter.WriteElementString("srsano", S[20].ToString());
                    xmlWriter.WriteElementString("part", S[21].ToString());
                    // True for "p1am" and false for "p1". Field 22 is not written; the amendment
                    // date and sign come from fields 23 and 24.
                    if (tablename.ToString().Length == 4)
                    {
                        xmlWriter.WriteElementString("amdate", getFormatDate(S[23].ToString()));
                        xmlWriter.WriteElementString("amsign", S[24].ToString());
                    }


                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }

                closeWriters(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
            }

        }

        /// <summary>
        /// Swaps day and month. Input must be laid out as dd?MM?yyyy with any single separator, for
        /// example "25/12/2008". That input gives "12/25/2008", which Convert.ToDateTime parses
        /// with the server's current culture. The result is returned as MM/dd/yyyy, the form the
        /// amendment date column keeps.
        /// </summary>
        private string getFormatDate(string sDate)
        {
            // A non-null input shorter than ten characters makes Substring throw
            // ArgumentOutOfRangeException, which reaches the calling reader's catch. Only
            // characters 0–1, 3–4 and 6–9 are used, so the separators can be any character.
            if (sDate != null)
                return Convert.ToDateTime(sDate.Substring(3, 2) + "/" + sDate.Substring(0, 2) + "/" + sDate.Substring(6, 4)).ToString("MM/dd/yyyy");
            // A null field gives a null value, which WriteElementString writes as an empty
            // element.
            return null;
        }
        #region " Class Methods |private						|1.0.0.0|18-11-2008"

        private void openWriters()
        {
            // A new buffer on every call keeps the previous file's XML out of this one.
            msb = new StringBuilder();
            strWriter = new StringWriter(msb);
            // No formatting options are set, so the XML is written on one line, and no declaration
            // is written because WriteStartDocument is never called.
            xmlWriter = new XmlTextWriter(strWriter);
            // Opens the root element that closeWriters or closeWriters1 ends.
            xmlWriter.WriteStartElement("root");
        }

        #endregion

        private void closeWriters(string filename, string tablename)
        {
            try
            {
                // Closes root; the NewDataSet and Table elements have already been closed row by
                // row.
                xmlWriter.WriteEndElement();
                // Closing flushes any buffered output into msb, so this must come before
                // msb.ToString() or the tail of the XML would be missing.
                xmlWriter.Close();
                strWriter.Close();
                // This StreamWriter constructor overwrites an existing file of the same name.
                StreamWriter strm = new StreamWriter(@"c:\upload\" + filename);
                strm.WriteLine(msb.ToString());
                strm.Close();
                int ret = CommBZ.PaymentdataInsnew(msb.ToString(), tablename);
                // Only a return value greater than 1 counts as uploaded; 0 and 1 both give the
                // "check the data" alert.
                if (ret > 1)
                    Messagealert("Data has been uploaded");
                else
                    Messagealert("Please check the data");
            }
            catch (Exception e1)
            {
                lblMessage.Text = e1.Message;
                Messagealert(e1.Message);
            }

        }
        /// <summary>
        /// Same steps as closeWriters, but the XML goes to ReceiptdataInsnew; the R1–R4 and RN
        /// readers use this one.
        /// </summary>
        private void closeWriters1(string filename, string tablename)
        {
            try
            {
                xmlWriter.WriteEndElement();
                xmlWriter.Close();
                strWriter.Close();
                StreamWriter strm = new StreamWriter(@"c:\upload\" + filename);
                strm.WriteLine(msb.ToString());
                strm.Close();
                int ret = CommBZ.ReceiptdataInsnew(msb.ToString(), tablename);
                if (ret > 1)
                    Messagealert("Data has been uploaded");
                else
                    Messagealert("Please check the data");
            }
            catch (Exception e1)
            {
                // Unlike closeWriters, this catch leaves lblMessage unchanged and raises the same
                // message as two alerts.
                Messagealert(e1.Message);
                Messagealert(e1.Message);
            }

        }

        /// <summary>
        /// Follows the GetFromP1 pattern but counts rows in the cn field and needs 8 fields per
        /// row. It has no amendment columns, so "p2am" rows look the same as "p2" rows.
        /// </summary>
        public void GetFromP2(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                // Resets cn, which still holds the last count from the previous reader.
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());
                    xmlWriter.WriteElementString("dpcode", S[1].ToString());
                    xmlWriter.WriteElementString("sano", S[2].ToString());
                    xmlWriter.WriteElementString("amt", S[3].ToString());
                    xmlWriter.WriteElementString("part", S[4].ToString());
                    xmlWriter.WriteElementString("adhd", S[5].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[6].ToString()));
                    xmlWriter.WriteElementString("Lcode", S[7].ToString());

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                closeWriters(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                // The fixed text names P2 whether this call was for "p2" or "p2am".
                Messagealert("P2 file has not been uploaded");
            }

        }

        /// <summary>
        /// Needs 7 fields per row and writes mhcode and rsano in place of P2's part, adhd and Lcode
        /// columns.
        /// </summary>
        public void GetFromP3(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }

                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());
                    xmlWriter.WriteElementString("mhcode", S[1].ToString());
                    xmlWriter.WriteElementString("dpcode", S[2].ToString());
                    xmlWriter.WriteElementString("sano", S[3].ToString());
                    xmlWriter.WriteElementString("amt", S[4].ToString());
                    xmlWriter.WriteElementString("rsano", S[5].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[6].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                }
                closeWriters(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("P3 file has not been uploaded");
            }
        }

        /// <summary>
        /// Needs 7 fields per row. It writes srsano and rsano after the amount; field 6 is the
        /// date.
        /// </summary>
        public void GetFromP4(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());
                    xmlWriter.WriteElementString("dpcode", S[1].ToString());
                    xmlWriter.WriteElementString("sano", S[2].ToString());
                    xmlWriter.WriteElementString("amt", S[3].ToString());
                    xmlWriter.WriteElementString("srsano", S[4].ToString());
                    xmlWriter.WriteElementString("rsano", S[5].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[6].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }

                closeWriters(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("P4 file has not been uploaded");
            }
        }
        /// <summary>
        /// Needs 19 fields per row, or 21 for "r1am", and hands the XML to closeWriters1 for
        /// receipt insertion.
        /// </summary>
        public void GetFromR1(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }

                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("challanno", S[0].ToString());
                    xmlWriter.WriteElementString("type", S[1].ToString());
                    xmlWriter.WriteElementString("nature", S[2].ToString());
                    xmlWriter.WriteElementString("tocode", S[3].ToString());
                    xmlWriter.WriteElementString("dpcode", S[4].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[5].ToString()));
                    xmlWriter.WriteElementString("docode", S[6].ToString());
                    xmlWriter.WriteElementString("dotype", S[7].ToString());
                    xmlWriter.WriteElementString("cvno", S[8].ToString());
                    xmlWriter.WriteElementString("remitter", S[9].ToString());
                    xmlWriter.WriteElementString("remarks", S[10].ToString());
                    xmlWriter.WriteElementString("gpay", S[11].ToString());
                    xmlWriter.WriteElementString("deduction", S[12].ToString());
                    xmlWriter.WriteElementString("npay", S[13].ToString());
                    xmlWriter.WriteElementString("nor", S[14].ToString());
                    xmlWriter.WriteElementString("noc", S[15].ToString());
                    xmlWriter.WriteElementString("mvno", S[16].ToString());
                    xmlWriter.WriteElementString("sano", S[17].ToString());
                    xmlWriter.WriteElementString("srsano", S[18].ToString());
                    // For "r1am" the amendment date and sign come from fields 19 and 20, right
                    // after srsano; nothing is skipped, unlike in the P1 layout.
                    if (tablename.ToString().Length == 4)
                    {
                        xmlWriter.WriteElementString("amdate", getFormatDate(S[19].ToString()));
                        xmlWriter.WriteElementString("amsign", S[20].ToString());

                    }

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();

                }

                closeWriters1(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("R1 file has not been uploaded");
            }
        }
        /// <summary>
        /// Needs 7 fields per row, keyed by challan number, with the date in field 6; it ends
        /// through closeWriters1.
        /// </summary>
        public void GetFromR2(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("challanno", S[0].ToString());
                    xmlWriter.WriteElementString("dpcode", S[1].ToString());
                    xmlWriter.WriteElementString("sano", S[2].ToString());
                    xmlWriter.WriteElementString("amt", S[3].ToString());
                    xmlWriter.WriteElementString("remarks", S[4].ToString());
                    xmlWriter.WriteElementString("adhd", S[5].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[6].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }

                closeWriters1(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("R2 file has not been uploaded");
            }
        }
        /// <summary>
        /// Needs 6 fields per row, with the date in field 5; it ends through closeWriters1.
        /// </summary>
        public void GetFromR3(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("challanno", S[0].ToString());
                    xmlWriter.WriteElementString("mhcode", S[1].ToString());
                    xmlWriter.WriteElementString("dpcode", S[2].ToString());
                    xmlWriter.WriteElementString("amt", S[3].ToString());
                    xmlWriter.WriteElementString("sano", S[4].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[5].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement(); 
                }
                closeWriters1(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("R3 file has not been uploaded");
            }
        }
        /// <summary>
        /// Needs 9 fields per row, with the date in field 8; it ends through closeWriters1.
        /// </summary>
        public void GetFromR4(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }

                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("challanno", S[0].ToString());
                    xmlWriter.WriteElementString("nature", S[1].ToString());
                    xmlWriter.WriteElementString("dpcode", S[2].ToString());
                    xmlWriter.WriteElementString("sano", S[3].ToString());
                    xmlWriter.WriteElementString("amt", S[4].ToString());
                    xmlWriter.WriteElementString("remarks", S[5].ToString());
                    xmlWriter.WriteElementString("srsano", S[6].ToString());
                    xmlWriter.WriteElementString("rsano", S[7].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[8].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }

                closeWriters1(tablename + ".txt", tablename);
            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("R4 file has not been uploaded");
            }
        }

        /// <summary>
        /// Needs 6 fields per row, with the date in field 5; it ends through closeWriters1.
        /// </summary>
        public void GetFromRN(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }

                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("challanno", S[0].ToString());
                    xmlWriter.WriteElementString("nature", S[1].ToString());
                    xmlWriter.WriteElementString("name", S[2].ToString());
                    xmlWriter.WriteElementString("sano", S[3].ToString());
                    xmlWriter.WriteElementString("srcode", S[4].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[5].ToString()));

                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                closeWriters1(tablename + ".txt", tablename);

            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("Rn file has not been uploaded");
            }
        }
        /// <summary>
        /// Needs 7 fields per row, with the date in field 3 and not in last place. It ends through
        /// closeWriters, so its XML goes to PaymentdataInsnew.
        /// </summary>
        public void GetFromCN(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                cn = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    cn = cn + 1;
                    string[] S = line.Split('|');

                    if (cn == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("slno", cn.ToString());
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());
                    xmlWriter.WriteElementString("lcode", S[1].ToString());
                    xmlWriter.WriteElementString("name", S[2].ToString());
                    xmlWriter.WriteElementString("date1", getFormatDate(S[3].ToString()));
                    xmlWriter.WriteElementString("srcode", S[4].ToString());
                    xmlWriter.WriteElementString("code", S[5].ToString());
                    xmlWriter.WriteElementString("sano", S[6].ToString());
                    xmlWriter.WriteEndElement();
                    xmlWriter.WriteEndElement();
                }
                closeWriters(tablename + ".txt", tablename);

            }
            catch (Exception ue)
            {
                lblMessage.Text = ue.Message;
                Messagealert(ue.Message);
                Messagealert("CN file has not been uploaded");
            }
        }
     
          

        /// <summary>
        /// Has no body, so raising this event changes nothing.
        /// </summary>
        private void txtToCode_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Needs 12 fields per row. Unlike the other readers, it writes no slno element, and its
        /// catch only raises an alert, leaving lblMessage unchanged.
        /// </summary>
        private void GetFromCounterStage(string tablename)
        {
            try
            {
                StreamReader sr = new StreamReader(@"c:\atbpsdata\" + tablename + ".txt");
                string line = null;
                int cd = 0;
                line = sr.ReadLine();//header start
                while ((line = sr.ReadLine()) != null)
                {
                    string[] S = line.Split('|');
                    // Counts rows only to detect the first one, since no slno is written.
                    cd = cd + 1; ;
                    if (cd == 1)
                    {
                        openWriters();
                    }
                    xmlWriter.WriteStartElement("NewDataSet");
                    xmlWriter.WriteStartElement("Table");
                    xmlWriter.WriteElementString("tokenno", S[0].ToString());

                    xmlWriter.WriteElementString("dpcode", S[1].ToString());
                    xmlWriter.WriteElementString("docode", S[2].ToString());
                    xmlWriter.WriteElementString("billtype", S[3].ToString());
                    xmlWriter.WriteElementString("billsub1", S[4].ToString());
                    xmlWriter.WriteElementString("billsub2", S[5].ToString());
                    xmlWriter.WriteElementString("billamount", S[6].ToString());
                    xmlWriter.WriteElementString("counterid", S[7].ToString());
                    xmlWriter.WriteElementString("counteruserid", S[8].ToString());
                    xmlWriter.WriteElementString("billstatus", S[9].ToString());
                    // Field 10 supplies all three date columns, so each new row has the same
                    // created, updated and last-modified date.
                    xmlWriter.WriteElementString("datecreated", getFormatDate(S[10].ToString()));
                    xmlWriter.WriteElementString("dateupdated", getFormatDate(S[10].ToString()));
                    xmlWriter.WriteElementString("lastmodifieddate", getFormatDate(S[10].ToString()));
                    xmlWriter.WriteElementString("ecs", S[11].ToString());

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

        protected void lnkuploadtoCTA_Click(object sender, EventArgs e)
        {
            // Response.Redirect with one argument ends the current response, so nothing after this
            // line runs for the request.
            Response.Redirect("./uploadtxt.aspx");
        }

        protected void lbtnReport_Click(object sender, EventArgs e)
        {
            // Moves to the status page in the same folder and ends this response the same way.
            Response.Redirect("./showstatus.aspx");
        }
    }
}
