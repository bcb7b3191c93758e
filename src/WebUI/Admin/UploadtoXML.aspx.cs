using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.BusinessRules;
using bravoDor.WebUI.UserControls;
using System.Data.SqlClient;
using System.Text;
using System.IO;
using System.Web.Mail;
using System.Xml;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.Admin
{
    public partial class UploadtoXML : System.Web.UI.Page
    {
        /// <summary>
        /// Business-rules object behind every query; each GetDatafromtable call takes the two
        /// mm/dd/yyyy date strings and a record-type code and returns a SqlDataReader that callers
        /// read forward only.
        /// </summary>
        public bravoDor.BusinessRules.CommonBZ CommBZ = new CommonBZ();
        StringBuilder sb = new StringBuilder();
        /// <summary>
        /// Screens the raw form input in btnSubmit_Click before any query runs.
        /// </summary>
        private Security ObjSec = new Security();
        /// <summary>
        /// xmlWriter writes into strWriter, which writes into msb. openWriters replaces all three
        /// and closeWriters saves msb to disk, so together they hold the XML of one file at a time.
        /// </summary>
        private StringBuilder msb;
        private StringWriter strWriter;
        private XmlTextWriter xmlWriter;
        /// <summary>
        /// Running row number written as slno in the XML exports; each GetFrom method resets it to
        /// 0 before its query, so numbering restarts at 1 in every file.
        /// </summary>
        int cn;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Directory.Exists(@"C:\upload)"))
            {
                // Makes sure the export folder exists before any writer targets it, since
                // StreamWriter does not create missing folders; CreateDirectory returns without
                // error when the folder already exists.
                Directory.CreateDirectory(@"C:\upload");
            }
           
        }

        protected override void OnInit(EventArgs e)
        {
            // InitializeComponent is empty, so this override adds no setup of its own before
            // base.OnInit raises the Init event.
            InitializeComponent();
            base.OnInit(e);
        }

        private void InitializeComponent()
        {
           
        } 

        /// <summary>
        /// Submit handler: screens the inputs, checks the date lengths, converts both dates and
        /// starts the pipe-delimited export, or shows an error instead.
        /// </summary>
        protected void btnSubmit_Click(object sender, EventArgs e)
        {


            // The three fields are joined and screened as one string, so a rejection does not say
            // which field failed; the office code gets a second check in GetUploadFilePath once it
            // becomes part of a file name.
            if (!ObjSec.PreventSqlInjection(txtFromDate.Text + txtTodate.Text+ txttocode.Text))
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = "Enter valid Input";
                return;
            }
            // Only a length of exactly 10 is checked, matching dd/mm/yyyy such as 25/03/2010;
            // FormateGivenDate slices by position and relies on this guard, since a shorter
            // non-empty string would make Substring throw.
            if (txtFromDate.Text.Length == 10 && txtTodate.Text.Length == 10)
            {
                // Both dates are converted first, so GetDataFromTable and CommonBZ receive
                // mm/dd/yyyy strings.
                GetDataFromTable(FormateGivenDate(txtFromDate.Text), FormateGivenDate(txtTodate.Text));
            }
            else
            {
                // Reached when either date is not 10 characters long, including empty fields.
                Messagealert("Please check the Date");

            }
        }
        /// <summary>
        /// Reorders a dd/mm/yyyy string to mm/dd/yyyy by position: "25/03/2010" takes characters
        /// 3-4 ("03"), 0-1 ("25") and 6-9 ("2010") to give "03/25/2010". The separators are not
        /// checked, and the untrimmed string is the one sliced. Blank or whitespace-only input
        /// returns an empty string.
        /// </summary>
        private string FormateGivenDate(string _strDate)
        {

            if (_strDate.Trim().Length > 0)
                return _strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4);
            else
                return "";
        }

        /// <summary>
        /// Shows a message as a browser alert by registering a startup script. The script type and
        /// the key "change" are fixed, and ASP.NET keeps only one startup script per type and key,
        /// so only the first alert registered during a request reaches the browser.
        /// </summary>
        private void Messagealert(string errMessage)
        {
            // A single quote would end the JavaScript string literal in alert('...'), so each one
            // becomes a double quote: Can't open is shown as Can"t open.
            errMessage = errMessage.Replace("'", "\"");
            StringBuilder sb1 = new StringBuilder();
            sb1.Append("<script language='JavaScript'>\n");
            sb1.Append("alert('");
            sb1.Append(errMessage);
            sb1.Append("');");
            sb1.Append("\n </script>");
            ClientScript.RegisterStartupScript(this.GetType(), "change", sb1.ToString());
        }
        /// <summary>
        /// Exports all eleven record types in a fixed order, p1 through cn and then counterstage.
        /// Each code is queried, loaded into its own DataTable in one DataSet, and written by
        /// WriteDataTable at once. Any exception stops the sequence: files from earlier steps stay
        /// on disk, later ones are not produced, and only the exception text is alerted. An office
        /// code containing a path separator, for example, loads p1 and then fails at the first
        /// write, so no file appears.
        /// </summary>
        public void GetDataFromTable(string Fdate, string Tdate)
        {
            try
            {
                // The table names double as the file-name prefixes passed to WriteDataTable; cs is
                // the one whose query code differs ("counterstage").
                DataSet ds = new DataSet();
                ds.Tables.Add("p1");
                ds.Tables.Add("p2");
                ds.Tables.Add("p3");
                ds.Tables.Add("p4");
                ds.Tables.Add("r1");
                ds.Tables.Add("r2");
                ds.Tables.Add("r3");
                ds.Tables.Add("r4");
                ds.Tables.Add("rn");
                ds.Tables.Add("cn");
                ds.Tables.Add("cs");

                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p1");
                // DataTable.Load builds the columns from the reader's schema and reads all rows,
                // so the column order in the text file follows the query's select order.
                ds.Tables["p1"].Load(dr);
                WriteDataTable(ds.Tables["p1"], "p1");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p2");
                ds.Tables["p2"].Load(dr);
                WriteDataTable(ds.Tables["p2"], "p2");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p3");
                ds.Tables["p3"].Load(dr);
                WriteDataTable(ds.Tables["p3"], "p3");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p4");
                ds.Tables["p4"].Load(dr);
                WriteDataTable(ds.Tables["p4"], "p4");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r1");
                ds.Tables["r1"].Load(dr);
                WriteDataTable(ds.Tables["r1"], "r1");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r2");
                ds.Tables["r2"].Load(dr);
                WriteDataTable(ds.Tables["r2"], "r2");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r3");
                ds.Tables["r3"].Load(dr);
                WriteDataTable(ds.Tables["r3"], "r3");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r4");
                ds.Tables["r4"].Load(dr);
                WriteDataTable(ds.Tables["r4"], "r4");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "rn");
                ds.Tables["rn"].Load(dr);
                WriteDataTable(ds.Tables["rn"], "rn");

                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "cn");
                ds.Tables["cn"].Load(dr);
                WriteDataTable(ds.Tables["cn"], "cn");

                // The query code here is "counterstage", but the table and file prefix are "cs",
                // so the file is named cs plus the office code.
                dr = CommBZ.GetDatafromtable(Fdate, Tdate, "counterstage");
                ds.Tables["cs"].Load(dr);
                WriteDataTable(ds.Tables["cs"], "cs");


                // Reached only when all eleven writes succeeded.
                Messagealert("Data has been uploaded to c:/upload");
            }
            catch (Exception ex)
            {
                // Any query, load or write failure in the sequence lands here, and the raw
                // exception text is shown.
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Writes the p1 result set as XML instead of pipe-delimited text. A reader with no rows
        /// writes nothing, leaving any earlier file of that name in place. Otherwise each row is
        /// written under one root element with slno as a running number. The XML is built in memory
        /// and reaches disk only in closeWriters, so an exception mid-loop leaves no partial file.
        /// The file name matches the one WriteDataTable uses for p1, so whichever export runs later
        /// replaces the other's file.
        /// </summary>
        public void GetFromP1(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p1");
                // HasRows is checked before openWriters, so an empty date range creates no file.
                if (dr.HasRows)
                {

                    openWriters();

                    while (dr.Read())
                    {
                        cn++;
                        // Each row gets its own NewDataSet wrapper, so three rows give three
                        // NewDataSet elements inside root, each holding one Table, not one
                        // NewDataSet holding three.
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        // dr["tokenno"] throws IndexOutOfRangeException if the query lacks that
                        // column; the catch then alerts and nothing is saved.
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());
                        xmlWriter.WriteElementString("voucherno", dr["voucherno"].ToString());
                        xmlWriter.WriteElementString("nature", dr["nature"].ToString());
                        xmlWriter.WriteElementString("Lcode", dr["Lcode"].ToString());
                        xmlWriter.WriteElementString("paymentType", dr["paymentType"].ToString());
                        xmlWriter.WriteElementString("dotype", dr["dotype"].ToString());
                        xmlWriter.WriteElementString("docode", dr["docode"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        // Only the element name changes: the reader column date is written as
                        // date1, with text from ToString under the current culture.
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteElementString("cvno", dr["cvno"].ToString());
                        xmlWriter.WriteElementString("gpf_ppo", dr["gpf_ppo"].ToString());
                        xmlWriter.WriteElementString("gpfsuffix", dr["gpfsuffix"].ToString());
                        xmlWriter.WriteElementString("remarks", dr["remarks"].ToString());
                        xmlWriter.WriteElementString("gpay", dr["gpay"].ToString());
                        xmlWriter.WriteElementString("deduction", dr["deduction"].ToString());
                        xmlWriter.WriteElementString("npay", dr["npay"].ToString());
                        xmlWriter.WriteElementString("nop", dr["nop"].ToString());
                        xmlWriter.WriteElementString("nod", dr["nod"].ToString());
                        xmlWriter.WriteElementString("noc", dr["noc"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("srsano", dr["srsano"].ToString());
                        xmlWriter.WriteElementString("part", dr["part"].ToString());
                        xmlWriter.WriteElementString("AMdate", dr["AMdate"].ToString());
                        xmlWriter.WriteElementString("AMsign", dr["AMsign"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("p1" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                // Messagealert reuses one script key, so unless an alert was already registered in
                // this request, this notice is the one shown and the ex.Message alert after it is
                // ignored.
                Messagealert("P1 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }

        /// <summary>
        /// Same pattern as GetFromP1 for p2 records, with a shorter set of columns (amt, adhd,
        /// part, remarks and Lcode among them); the output goes to p2 plus office code plus .txt.
        /// </summary>
        public void GetFromP2(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p2");
                if (dr.HasRows)
                {

                    openWriters();

                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());

                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("remarks", dr["remarks"].ToString());
                        xmlWriter.WriteElementString("part", dr["part"].ToString());
                        xmlWriter.WriteElementString("adhd", dr["adhd"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteElementString("Lcode", dr["Lcode"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("p2" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                Messagealert("P2 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for p3 records, adding mhcode and rsano; written to p3 plus office code
        /// plus .txt.
        /// </summary>
        public void GetFromP3(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p3");
                if (dr.HasRows)
                {

                    openWriters();

                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());
                        xmlWriter.WriteElementString("mhcode", dr["mhcode"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("rsano", dr["rsano"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                       
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("p3" + txttocode.Text + ".txt");


                }
            }
            catch (Exception ex)
            {
                Messagealert("P3 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }

        /// <summary>
        /// Same pattern for p4 records, which carry both srsano and rsano; written to p4 plus
        /// office code plus .txt.
        /// </summary>
        public void GetFromP4(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "p4");
                if (dr.HasRows)
                {

                    openWriters();


                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("srsano", dr["srsano"].ToString());
                        xmlWriter.WriteElementString("rsano", dr["rsano"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("p4" + txttocode.Text + ".txt");
                }
            }
            catch (Exception ex)
            {
                Messagealert("P4 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// First of the R series, whose rows are keyed by challanno instead of tokenno; r1 has the
        /// widest R column set, including remitter, nor and mvno.
        /// </summary>
        public void GetFromR1(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r1");
                if (dr.HasRows)
                {

                    openWriters();
                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", dr["challanno"].ToString());
                        xmlWriter.WriteElementString("type", dr["type"].ToString());
                        xmlWriter.WriteElementString("nature", dr["nature"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteElementString("docode", dr["docode"].ToString());
                        xmlWriter.WriteElementString("dotype", dr["dotype"].ToString());
                        xmlWriter.WriteElementString("cvno", dr["cvno"].ToString());
                        xmlWriter.WriteElementString("remitter", dr["remitter"].ToString());
                        xmlWriter.WriteElementString("remarks", dr["remarks"].ToString());
                        xmlWriter.WriteElementString("gpay", dr["gpay"].ToString());
                        xmlWriter.WriteElementString("deduction", dr["deduction"].ToString());
                        xmlWriter.WriteElementString("npay", dr["npay"].ToString());
                        xmlWriter.WriteElementString("nor", dr["nor"].ToString());
                        xmlWriter.WriteElementString("noc", dr["noc"].ToString());
                        xmlWriter.WriteElementString("mvno", dr["mvno"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("srsano", dr["srsano"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("r1" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                Messagealert("R1 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for r2 records: challanno, dpcode, sano, amt, remarks, adhd and date1;
        /// written to r2 plus office code plus .txt.
        /// </summary>
        public void GetFromR2(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r2");
                if (dr.HasRows)
                {
                    openWriters();

                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", dr["challanno"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("remarks", dr["remarks"].ToString());
                        xmlWriter.WriteElementString("adhd", dr["adhd"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("r2" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                Messagealert("R2 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for r3 records, which carry mhcode; written to r3 plus office code plus
        /// .txt.
        /// </summary>
        public void GetFromR3(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r3");
                if (dr.HasRows)
                {

                    openWriters();
                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", dr["challanno"].ToString());
                        xmlWriter.WriteElementString("mhcode", dr["mhcode"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("r3" + txttocode.Text + ".txt");


                }
            }
            catch (Exception ex)
            {
                Messagealert("R3 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for r4 records, with nature, srsano and rsano; written to r4 plus office
        /// code plus .txt.
        /// </summary>
        public void GetFromR4(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "r4");
                if (dr.HasRows)
                {

                    openWriters();
                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", dr["challanno"].ToString());
                        xmlWriter.WriteElementString("nature", dr["nature"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("amt", dr["amt"].ToString());
                        xmlWriter.WriteElementString("remarks", dr["remarks"].ToString());
                        xmlWriter.WriteElementString("srsano", dr["srsano"].ToString());
                        xmlWriter.WriteElementString("rsano", dr["rsano"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("r4" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                Messagealert("R4 file has not been uploaded");
                Messagealert(ex.Message);

            }
        }

        /// <summary>
        /// Same pattern for rn records, which carry name and srcode; written to rn plus office code
        /// plus .txt.
        /// </summary>
        public void GetFromRn(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "rn");
                if (dr.HasRows)
                {

                    openWriters();

                    while (dr.Read())
                    {

                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("challanno", dr["challanno"].ToString());
                        xmlWriter.WriteElementString("nature", dr["nature"].ToString());
                        xmlWriter.WriteElementString("name", dr["name"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteElementString("srcode", dr["srcode"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("rn" + txttocode.Text + ".txt");


                }
            }
            catch (Exception ex)
            {
                Messagealert("Rn file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for cn records. The element here is lcode in lower case, while p1 and p2
        /// write Lcode, and XML element names are case-sensitive.
        /// </summary>
        public void GetFromCn(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "cn");
                if (dr.HasRows)
                {

                    openWriters();
                    while (dr.Read())
                    {

                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");
                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());
                        xmlWriter.WriteElementString("lcode", dr["lcode"].ToString());
                        xmlWriter.WriteElementString("name", dr["name"].ToString());
                        xmlWriter.WriteElementString("date1", dr["date"].ToString());
                        xmlWriter.WriteElementString("srcode", dr["srcode"].ToString());
                        xmlWriter.WriteElementString("code", dr["code"].ToString());
                        xmlWriter.WriteElementString("sano", dr["sano"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("cn" + txttocode.Text + ".txt");

                }
            }
            catch (Exception ex)
            {
                Messagealert("CN file has not been uploaded");
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Same pattern for the counterstage query, saved under the cs prefix. Its date columns
        /// datecreated, dateupdated and lastmodifieddate keep their own names, and no date1 element
        /// is written.
        /// </summary>
        public void GetdatafromCounterstage(string Fdate, string Tdate)
        {
            try
            {

                cn = 0;
                SqlDataReader dr = CommBZ.GetDatafromtable(Fdate, Tdate, "counterstage");
                if (dr.HasRows)
                {
                    openWriters();

                    while (dr.Read())
                    {
                        cn++;
                        xmlWriter.WriteStartElement("NewDataSet");
                        xmlWriter.WriteStartElement("Table");


                        xmlWriter.WriteElementString("slno", cn.ToString());
                        xmlWriter.WriteElementString("tokenno", dr["tokenno"].ToString());
                        xmlWriter.WriteElementString("dpcode", dr["dpcode"].ToString());
                        xmlWriter.WriteElementString("docode", dr["docode"].ToString());
                        xmlWriter.WriteElementString("billtype", dr["billtype"].ToString());
                        xmlWriter.WriteElementString("billsub1", dr["billsub1"].ToString());
                        xmlWriter.WriteElementString("billsub2", dr["billsub2"].ToString());
                        xmlWriter.WriteElementString("billamount", dr["billamount"].ToString());
                        xmlWriter.WriteElementString("counterid", dr["counterid"].ToString());
                        xmlWriter.WriteElementString("counteruserid", dr["counteruserid"].ToString());
                        xmlWriter.WriteElementString("billstatus", dr["billstatus"].ToString());
                        xmlWriter.WriteElementString("datecreated", dr["datecreated"].ToString());
                        xmlWriter.WriteElementString("dateupdated", dr["dateupdated"].ToString());
                        xmlWriter.WriteElementString("lastmodifieddate", dr["lastmodifieddate"].ToString());
                        xmlWriter.WriteElementString("ecs", dr["ecs"].ToString());
                        xmlWriter.WriteEndElement();
                        xmlWriter.WriteEndElement();
                    }
                    closeWriters("cs" + txttocode.Text + ".txt");
                }
            }
            catch (Exception ex)
            {
                Messagealert("Counter file has not been uploaded");
                Messagealert(ex.Message);

            }
        }

        /// <summary>
        /// Writes a DataTable as pipe-delimited text, one line per row, replacing any existing file
        /// because append is false. DBNull cells are written as empty text, and the separator goes
        /// only between columns: a row 101, DBNull, abc becomes 101||abc followed by the writer's
        /// NewLine. A table with no rows still creates an empty file. GetUploadFilePath throws
        /// before the file is opened if the name with the office code would leave the upload
        /// folder.
        /// </summary>
        private void WriteDataTable(DataTable dt, string filename)
        {
            StreamWriter writer = new StreamWriter(GetUploadFilePath(filename + txttocode.Text + ".txt"), false);

            int iColCount = dt.Columns.Count;

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < iColCount; i++)
                {
                    if (!Convert.IsDBNull(dr[i]))
                    {
                        // Values go through ToString, so dates and decimals come out in the
                        // current thread culture's format.
                        writer.Write(dr[i].ToString());
                    }
                    if (i < iColCount - 1)
                    {
                        writer.Write("|");
                    }
                }
                writer.Write(writer.NewLine);
            }
            writer.Close();
        }

        /// <summary>
        /// Finishes the XML started by openWriters and saves it. The order matters: the root end
        /// tag is written and xmlWriter is closed so that everything it wrote reaches msb, and only
        /// then is msb read. StreamWriter(path) overwrites an existing file, and WriteLine adds a
        /// newline after the XML. No XML declaration is written, since WriteStartDocument is never
        /// called. Errors are alerted here and not rethrown, so the calling GetFrom method reports
        /// no failure of its own.
        /// </summary>
        private void closeWriters(string filename)
        {
            try
            {
                // Only root is still open here, because every row loop closes its Table and
                // NewDataSet elements.
                xmlWriter.WriteEndElement();
                xmlWriter.Close();
                strWriter.Close();
                StreamWriter sw = new StreamWriter(GetUploadFilePath(filename));
                sw.WriteLine(msb.ToString());
                sw.Close();
            }
            catch (Exception ex)
            {
                Messagealert(ex.Message);

            }
        }
        /// <summary>
        /// Resolves a file name inside c:/upload and throws for anything that resolves elsewhere.
        /// Path.GetFullPath normalizes the combined path, and two checks must both hold: the result
        /// starts with the base folder, and its last segment equals the whole input name, ignoring
        /// case. p1123.txt passes; p1sub\x.txt resolves to a file named x.txt, fails the second
        /// check and throws ArgumentException. The message names the office code because txttocode
        /// is the only user-supplied part of each name.
        /// </summary>
        private static string GetUploadFilePath(string fileName)
        {
            string baseDir = Path.GetFullPath("c:/upload/");
            string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)
                || !string.Equals(Path.GetFileName(fullPath), fileName, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid office code");
            }
            return fullPath;
        }

        /// <summary>
        /// Starts a new in-memory XML document, wrapping a fresh StringBuilder in StringWriter and
        /// XmlTextWriter and opening root, so nothing from a previous file carries over. It must
        /// run before any row is written and be paired with closeWriters, which writes the matching
        /// end tag.
        /// </summary>
        private void openWriters()
        {
            msb = new StringBuilder();
            strWriter = new StringWriter(msb);
            xmlWriter = new XmlTextWriter(strWriter);
            xmlWriter.WriteStartElement("root");
        }
    }
}
