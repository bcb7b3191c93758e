/*
 * Turns an uploaded fixed-width text file into five XML documents, one per record kind chosen by
 * each line's first two characters, saves them to fixed paths on drive D, then loads each
 * non-empty kind into a SQL Server staging table. StartAllxml must run before any line is parsed,
 * because the P1XML–P4XML and EcsDataXML builders append to the roots it creates. EndAllXml must
 * run before the loaders, which read the saved files back with DataSet.ReadXml and push the first
 * table through SqlBulkCopy. HD lines are only counted, and every line with an unlisted prefix is
 * treated as an employee record. A second button reads a per-user XML file and hands its text,
 * with a session value, to CounterBZ.ECSDataIns1.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using System.Xml;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.BusinessRules;




namespace bravoDor.WebUI
{
    public class XMLTestingKR : System.Web.UI.Page
    {
        SqlConnection connection = new SqlConnection();

        /// <summary>
        /// Set from SqlHelper.GetConnectionString on every Page_Load, so each bulk copy in a
        /// request uses the current value.
        /// </summary>
        private string connectionString;

        /// <summary>
        /// Document and root for employee records (the default case); the P1 to P4 triples below
        /// follow the same pattern, one document per prefix, all rebuilt by StartAllxml on each
        /// upload.
        /// </summary>
        private XmlDocument XDoc;
        private XmlDeclaration xmlDeclaration;
        private XmlElement XElemRoot;
        private XmlDocument XDocP1;
        private XmlDeclaration xmlDeclarationP1;
        private XmlElement XElemRootP1;
        private XmlDocument XDocP2;
        private XmlDeclaration xmlDeclarationP2;
        private XmlElement XElemRootP2;
        private XmlDocument XDocP3;
        private XmlDeclaration xmlDeclarationP3;
        private XmlElement XElemRootP3;
        private XmlDocument XDocP4;
        private XmlDeclaration xmlDeclarationP4;
        private XmlElement XElemRootP4;
        /// <summary>
        /// Used only by Button1_Click to pass the per-user XML text on for insertion.
        /// </summary>
        CounterBZ counter = new CounterBZ();

        protected HtmlForm form1;
        protected FileUpload FileUploadXML;
        protected Button btnUpload;
        protected Button Button1;


        protected void Page_Load(object sender, EventArgs e)
        {

            connectionString = SqlHelper.GetConnectionString;

        }

        protected void btnUpload_Click(object sender, EventArgs e)
        {
            StreamReader streamReader = new StreamReader(FileUploadXML.FileContent);

            // Creates the five empty documents; parsing a line before this call would append to
            // documents from no earlier point in this request.
            StartAllxml();

            string line = "";
            // Each count is Int16, so every increment is cast back from the int that short
            // addition yields. The per-kind counts decide later which tables are loaded.
            Int16 p1Cnt=0,p2Cnt = 0 ,p3Cnt = 0 ,p4Cnt = 0 ,EcsDataCnt = 0, Totcnt = 0;
            // Lines shorter than two characters, including blank ones, are skipped, because
            // Substring(0, 2) would throw on them.
            while ((line = streamReader.ReadLine()) != null)
            {
                if (line.Length < 2) continue;
                // The two-character prefix picks the builder: a line starting "P3" goes to P3XML,
                // "HD" is only counted, and anything else, such as a line starting with digits,
                // goes to EcsDataXML.
                switch (line.Substring(0, 2))
                {
                    case "HD":
                        Totcnt = (Int16)(Totcnt + 1);
                        break;
                    case "P1":
                        P1XML(line);
                        p1Cnt = (Int16)(p1Cnt + 1);
                        break;
                    case "P2":
                        P2XML(line);
                        p2Cnt = (Int16)(p2Cnt + 1);
                        break;
                    case "P3":
                        P3XML(line);
                        p3Cnt = (Int16)(p3Cnt + 1);
                        break;
                    case "P4":
                        P4XML(line);
                        p4Cnt = (Int16)(p4Cnt + 1);
                        break;
                    default:
                        EcsDataXML(line);
                        EcsDataCnt = (Int16)(EcsDataCnt + 1);
                        break;
                }
            }
            // All five documents are saved, including ones with no records, before any load
            // starts, because the loaders read from these files rather than from memory. A builder
            // throwing on a short line ends the request before this, so nothing is saved or
            // loaded.
            EndAllXml();
            streamReader.Close();

            // Only record kinds that had at least one line are loaded.
            if (EcsDataCnt > 0) xmltoEcsDataTable();
            if (p1Cnt > 0) xmltoP1Table();
            if (p2Cnt > 0) xmltoP2Table();
            if (p3Cnt > 0) xmltoP3Table();
            if (p4Cnt > 0) xmltoP4Table();
            // Written only after every load has returned; an exception in parsing, saving or bulk
            // copy ends the request before the alert.
            Response.Write("<script language='javascript'>alert('XML Created Successfully');</script>");

        }


        /// <summary>
        /// InsertBefore is given DocumentElement while it is still null, which places the
        /// declaration at the end of the empty document and so ahead of the root appended next. The
        /// employee document's root is "root"; the four others use "ATBPS".
        /// </summary>
        private void StartAllxml()
        {
            XDoc = new XmlDocument();
            xmlDeclaration = XDoc.CreateXmlDeclaration("1.0", "utf-8", null);
            XDoc.InsertBefore(xmlDeclaration, XDoc.DocumentElement);
            XElemRoot = XDoc.CreateElement("root");
            XDoc.AppendChild(XElemRoot);

            XDocP1 = new XmlDocument();
            xmlDeclarationP1 = XDocP1.CreateXmlDeclaration("1.0", "utf-8", null);
            XDocP1.InsertBefore(xmlDeclarationP1, XDocP1.DocumentElement);
            XElemRootP1 = XDocP1.CreateElement("ATBPS");
            XDocP1.AppendChild(XElemRootP1);

            XDocP2 = new XmlDocument();
            xmlDeclarationP2 = XDocP2.CreateXmlDeclaration("1.0", "utf-8", null);
            XDocP2.InsertBefore(xmlDeclarationP2, XDocP2.DocumentElement);
            XElemRootP2 = XDocP2.CreateElement("ATBPS");
            XDocP2.AppendChild(XElemRootP2);

            XDocP3 = new XmlDocument();
            xmlDeclarationP3 = XDocP3.CreateXmlDeclaration("1.0", "utf-8", null);
            XDocP3.InsertBefore(xmlDeclarationP3, XDocP3.DocumentElement);
            XElemRootP3 = XDocP3.CreateElement("ATBPS");
            XDocP3.AppendChild(XElemRootP3);

            XDocP4 = new XmlDocument();
            xmlDeclarationP4 = XDocP4.CreateXmlDeclaration("1.0", "utf-8", null);
            XDocP4.InsertBefore(xmlDeclarationP4, XDocP4.DocumentElement);
            XElemRootP4 = XDocP4.CreateElement("ATBPS");
            XDocP4.AppendChild(XElemRootP4);
        }
        /// <summary>
        /// These file names are the ones the xmlto methods read back; each upload overwrites them.
        /// </summary>
        private void EndAllXml()
        {
            XDocP1.Save("d:\\P1.xml");
            XDocP2.Save("d:\\P2.xml");
            XDocP3.Save("d:\\P3.xml");
            XDocP4.Save("d:\\P4.xml");
            XDoc.Save("d:\\EcsData.xml");
        }

        /// <summary>
        /// ReadXml infers a table from the repeated NewDataSet record elements, with one column per
        /// child element, and Tables[0] is that table. Each mapping pairs an element name with a
        /// destination column, e.g. EmpCode into ECODE; the slno and ledgno elements have no
        /// mapping and are not copied.
        /// </summary>
        private void xmltoEcsDataTable()
        {
            DataSet MyDataSet = new DataSet();
            MyDataSet.ReadXml("D:\\EcsData.xml");
            SqlBulkCopy bulk = new SqlBulkCopy(connectionString); 
            bulk.DestinationTableName = "EcsDataTemp"; 
            bulk.ColumnMappings.Add("EmployeeName", "NAME");
            bulk.ColumnMappings.Add("EmpCode", "ECODE");
            bulk.ColumnMappings.Add("bnet", "BNET");
            bulk.ColumnMappings.Add("nsdtotal", "NSDTOTAL");
            bulk.ColumnMappings.Add("ptax", "PTAX");
            bulk.ColumnMappings.Add("ecsnet", "ECSNET");
            bulk.ColumnMappings.Add("bankCode", "BANKCODE");
            bulk.ColumnMappings.Add("acctNo", "ACCTNO");
            bulk.ColumnMappings.Add("docode", "docode");
            bulk.ColumnMappings.Add("billno", "BILLNO");
            bulk.ColumnMappings.Add("ecs", "ecs");
            bulk.ColumnMappings.Add("accttype", "accttype");
            bulk.ColumnMappings.Add("dpcode", "dpcode");
            bulk.ColumnMappings.Add("nature", "nature");
            bulk.ColumnMappings.Add("billtype", "billtype");
            bulk.ColumnMappings.Add("pftype", "pftype");
            bulk.ColumnMappings.Add("pfsubs", "pfsubs");
            bulk.ColumnMappings.Add("pfrefund", "pfrefund");
            bulk.ColumnMappings.Add("pfno", "pfno");
            bulk.ColumnMappings.Add("suffix", "suffix");
            
            bulk.WriteToServer(MyDataSet.Tables[0]); 
        }

        /// <summary>
        /// Every element P1XML writes has a mapping here to a column of the same name in P1Temp.
        /// </summary>
        private void xmltoP1Table()
        {
            DataSet MyDataSet = new DataSet();
            MyDataSet.ReadXml("D:\\P1.xml");
            SqlBulkCopy bulk = new SqlBulkCopy(connectionString);
            bulk.DestinationTableName = "P1Temp";
            bulk.ColumnMappings.Add("Nature", "Nature");
            bulk.ColumnMappings.Add("DOCode", "DOCode");
            bulk.ColumnMappings.Add("DPCode", "DPCode");
            bulk.ColumnMappings.Add("DOType", "DOType");
            bulk.ColumnMappings.Add("PaymentType", "PaymentType");
            bulk.ColumnMappings.Add("GPay", "GPay");
            bulk.ColumnMappings.Add("Deduction", "Deduction");
            bulk.ColumnMappings.Add("NPay", "NPay");
            bulk.ColumnMappings.Add("NOP", "NOP");
            bulk.ColumnMappings.Add("NOD", "NOD");
            bulk.ColumnMappings.Add("NOC", "NOC");
            
            bulk.WriteToServer(MyDataSet.Tables[0]);
        }
        /// <summary>
        /// The Order element written by P2XML has no mapping, so only DPCode and Amt reach P2Temp.
        /// </summary>
        private void xmltoP2Table()
        {
            DataSet MyDataSet = new DataSet();
            MyDataSet.ReadXml("D:\\P2.xml");
            SqlBulkCopy bulk = new SqlBulkCopy(connectionString);
            bulk.DestinationTableName = "P2Temp";
            bulk.ColumnMappings.Add("DPCode", "DPCode");
            bulk.ColumnMappings.Add("Amt", "Amt");
            
            bulk.WriteToServer(MyDataSet.Tables[0]);
        }
        /// <summary>
        /// The order element written by P3XML has no mapping and is not copied.
        /// </summary>
        private void xmltoP3Table()
        {
            DataSet MyDataSet = new DataSet();
            MyDataSet.ReadXml("D:\\P3.xml");
            SqlBulkCopy bulk = new SqlBulkCopy(connectionString);
            bulk.DestinationTableName = "P3Temp";
            bulk.ColumnMappings.Add("MHCode", "MHCode");
            bulk.ColumnMappings.Add("DPCode", "DPCode");
            bulk.ColumnMappings.Add("Amt", "Amt");
            bulk.ColumnMappings.Add("SANo", "SANo");
            
            bulk.WriteToServer(MyDataSet.Tables[0]);
        }
        /// <summary>
        /// The Order element written by P4XML has no mapping and is not copied.
        /// </summary>
        private void xmltoP4Table()
        {
            DataSet MyDataSet = new DataSet();
            MyDataSet.ReadXml("D:\\P4.xml");
            SqlBulkCopy bulk = new SqlBulkCopy(connectionString);
            bulk.DestinationTableName = "P4Temp";
            bulk.ColumnMappings.Add("Nature", "Nature");
            bulk.ColumnMappings.Add("DPCode", "DPCode");
            bulk.ColumnMappings.Add("Amt", "Amt");
            
            bulk.WriteToServer(MyDataSet.Tables[0]);
        }

        /// <summary>
        /// Slices one employee line by fixed positions that run contiguously from 0 to 189, though
        /// elements are appended in a different order from their positions. The line must be at
        /// least 190 characters long (suffix is read from 180 to 189); a shorter line makes
        /// Substring throw ArgumentOutOfRangeException. Example: characters 3–42 are the name,
        /// trimmed, and 43–54 the employee code.
        /// </summary>
        private void EcsDataXML(string s)
        {
            XmlElement Node = XDoc.CreateElement("NewDataSet");
            XElemRoot.AppendChild(Node);
            XmlElement newElem = XDoc.CreateElement("slno");
            // slno is the only field kept untrimmed.
            newElem.InnerText = s.Substring(0, 3);
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("EmpCode"); 
            newElem.InnerText = s.Substring(43, 12).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("billno");
            newElem.InnerText = s.Substring(122, 3).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("EmployeeName");
            newElem.InnerText = s.Substring(3, 40).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("bnet");
            newElem.InnerText = s.Substring(55, 13).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("nsdtotal");
            newElem.InnerText = s.Substring(68, 6).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("ptax");
            newElem.InnerText = s.Substring(74, 6).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("ecsnet");
            newElem.InnerText = s.Substring(80, 13).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("acctNo");
            newElem.InnerText = s.Substring(102, 15).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("bankCode");
            newElem.InnerText = s.Substring(93, 9).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("docode");
            newElem.InnerText = s.Substring(117, 5).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("ecs");
            newElem.InnerText = s.Substring(125,1).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("accttype");
            newElem.InnerText = s.Substring(126,2).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("ledgno");
            newElem.InnerText = s.Substring(128,3).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("dpcode");
            newElem.InnerText = s.Substring(131,15).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("nature");
            newElem.InnerText = s.Substring(146,1).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("billtype");
            newElem.InnerText = s.Substring(147,2).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("pftype");
            newElem.InnerText = s.Substring(149,1).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("pfsubs");
            newElem.InnerText = s.Substring(150,10).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("pfrefund");
            newElem.InnerText = s.Substring(160,10).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("pfno");
            newElem.InnerText = s.Substring(170,10).Trim();
            Node.AppendChild(newElem);
            newElem = XDoc.CreateElement("suffix");
            newElem.InnerText = s.Substring(180, 10).Trim();
            Node.AppendChild(newElem);            
           
        }
        /// <summary>
        /// Characters 0–1 hold the "P1" prefix and fields start at 2. The line must be at least 70
        /// characters, since NOC is read from 68–69. Characters 21–24 sit between DPCode and GPay
        /// and are not read. Nature is kept untrimmed.
        /// </summary>
        private void P1XML(string s)
        {
            XmlElement Node = XDocP1.CreateElement("P1");
            XElemRootP1.AppendChild(Node);
            XmlElement newElem = XDocP1.CreateElement("Nature");
            newElem.InnerText = s.Substring(2, 1);
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("DOType");
            newElem.InnerText = s.Substring(3, 1).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("PaymentType");
            newElem.InnerText = s.Substring(4, 1).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("DOCode");
            newElem.InnerText = s.Substring(5, 5).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("DPCode");
            newElem.InnerText = s.Substring(10, 11).Trim();
            Node.AppendChild(newElem);
            newElem = XDocP1.CreateElement("GPay");
            newElem.InnerText = s.Substring(25, 13).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("Deduction");
            newElem.InnerText = s.Substring(38, 13).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("NPay");
            newElem.InnerText = s.Substring(51, 13).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("NOP");
            newElem.InnerText = s.Substring(64, 2).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("NOD");
            newElem.InnerText = s.Substring(66, 2).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP1.CreateElement("NOC");
            newElem.InnerText = s.Substring(68, 2).Trim();
            Node.AppendChild(newElem);

          }
        /// <summary>
        /// Needs at least 34 characters, since Order is read from 32–33. DPCode is kept untrimmed
        /// at its full 15 characters, padding included, and character 31 between Amt and Order is
        /// not read.
        /// </summary>
        private void P2XML(string s)
        {
            XmlElement Node = XDocP2.CreateElement("P2");
            XElemRootP2.AppendChild(Node);
            XmlElement newElem = XDocP2.CreateElement("DPCode");
            newElem.InnerText = s.Substring(2, 15);
            Node.AppendChild(newElem);

            newElem = XDocP2.CreateElement("Amt");
            newElem.InnerText = s.Substring(17, 14).Trim();
            Node.AppendChild(newElem);

            newElem = XDocP2.CreateElement("Order");
            newElem.InnerText = s.Substring(32, 2).Trim();
            Node.AppendChild(newElem);
        }
        /// <summary>
        /// Needs at least 50 characters, since order is read from 48–49. Characters 13–16 between
        /// MHCode and DPCode are not read, and both codes keep their padding.
        /// </summary>
        private void P3XML(string s)
        {
            XmlElement Node = XDocP3.CreateElement("P3");
            XElemRootP3.AppendChild(Node);
            XmlElement newElem = XDocP3.CreateElement("MHCode");
            newElem.InnerText = s.Substring(2, 11);
            Node.AppendChild(newElem);
            newElem = XDocP3.CreateElement("DPCode");
            newElem.InnerText = s.Substring(17, 15);
            Node.AppendChild(newElem);
            newElem = XDocP3.CreateElement("Amt");
            newElem.InnerText = s.Substring(32, 13).Trim();
            Node.AppendChild(newElem);
            newElem = XDocP3.CreateElement("SANo");
            newElem.InnerText = s.Substring(45, 3).Trim();
            Node.AppendChild(newElem);
            newElem = XDocP3.CreateElement("order");
            newElem.InnerText = s.Substring(48, 2).Trim();
            Node.AppendChild(newElem);
        }
        /// <summary>
        /// Needs at least 33 characters, since Order is read from 31–32. Fields follow the prefix
        /// with no gaps, and Nature is kept untrimmed.
        /// </summary>
        private void P4XML(string s)
        {
            XmlElement Node = XDocP4.CreateElement("P4");
            XElemRootP4.AppendChild(Node);
            XmlElement newElem = XDocP4.CreateElement("Nature");
            newElem.InnerText = s.Substring(2, 1);
            Node.AppendChild(newElem);
            newElem = XDocP4.CreateElement("DPCode");
            newElem.InnerText = s.Substring(3,15).Trim();
            Node.AppendChild(newElem);
            newElem = XDocP4.CreateElement("Amt");
            newElem.InnerText = s.Substring(18, 13).Trim();
            Node.AppendChild(newElem);
            newElem = XDocP4.CreateElement("Order");
            newElem.InnerText = s.Substring(31, 2).Trim();
            Node.AppendChild(newElem);
        }


        /// <summary>
        /// Reads c:\temp1\ followed by the session userid and ".xml", and passes its whole text
        /// with the session linkcd to ECSDataIns1. If either session value is absent, calling
        /// ToString on null throws before the call.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            StringBuilder strBuilder = new StringBuilder();
            
            using (StreamReader sr = new StreamReader(@"c:\temp1\" + Session["userid"].ToString() + ".xml"))
            {
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    // Lines are joined with no separator, so the passed text has no line breaks;
                    // text that continued across a line break loses that break.
                    strBuilder.Append(line);
                }
            }

            counter.ECSDataIns1(strBuilder.ToString(),Session["linkcd"].ToString ());
        }


    }
}
