/*
 * Shows the employee rows for the token kept in session. Each row's evalue is decrypted and split
 * on '-': the first piece goes to ECSNET, the last to BANKCODE, and the pieces in between,
 * rejoined with '-', to ACCTNO. The evalue, BANKCODE and ACCTNO columns are then dropped, so the
 * grid shows ECSNET alongside the remaining columns.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;

namespace bravoDor.WebUI.audit
{
    public partial class EmployeeDetailsDisplay : System.Web.UI.Page
    {
        AuditBZ auditor = new AuditBZ();
        Security sec = new Security();
       
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["tokenno"] != null)//ecsnet and accno decryption
            {
                long tokenno = Convert.ToInt64(Session["tokenno"]);
                SqlDataReader orempdetails = auditor.GetEmployeesDetails(tokenno);
                DataTable dt = new DataTable();
                dt.Load(orempdetails);
                foreach (DataRow dr in dt.Rows)
                {
                    string decvalue = sec.DecryptString(dr["evalue"].ToString());
                    string[] accno = decvalue.Split(new[] { '-' });
                    int arrnum = accno.Length;
                    string acctnum ="";
                    // For a decrypted A-B-C-D, the loop builds B-C- and the next line removes the
                    // trailing dash, giving ECSNET A, ACCTNO B-C and BANKCODE D.
                    for (int i = 1; i < arrnum - 1; i++)
                    {
                        acctnum = acctnum + accno[i].ToString() + "-";
                    }
                    acctnum = acctnum.Remove(acctnum.Length - 1, 1);                     
                    dr["BANKCODE"] = accno[arrnum - 1].ToString();
                    dr["ACCTNO"] = acctnum;
                    dr["ECSNET"] = accno[0].ToString();
                }
                dt.Columns.Remove("evalue");
                dt.Columns.Remove("BANKCODE");
                dt.Columns.Remove("ACCTNO");
                GridEmployeeDetails.DataSource = dt;
                GridEmployeeDetails.DataBind();
            }
        }
    }
}
