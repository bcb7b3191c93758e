/*
 * Builds an HTML bill status report for each treasury when the button is clicked. htmlDetails
 * reads treasuries from objch.TreasuryName for the TOCode query value. For each one it fetches
 * abstract counts from objbz for the entered date range and appends a heading and table to the
 * report field. Finally it writes the whole report into Divdetail.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using bravoDor.BusinessRules;
using System.Data.SqlClient;
namespace bravoDor.WebUI.Admin
{
    public partial class BillstatusAbstract : System.Web.UI.Page
    {
        CommonBZ objbz = new CommonBZ();
        ChequeBZ objch = new ChequeBZ();
        string report;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Turns DD/MM/YYYY into MM/DD/YYYY by swapping characters 0-1 with 3-4 and keeping 6-9.
        /// Blank input returns "", and non-blank text shorter than 10 characters throws.
        /// </summary>
        string FormateGivenDate(string _strDate)
        {
            if (_strDate.Trim().Length > 0)
                return (_strDate.Substring(3, 2) + "/" + _strDate.Substring(0, 2) + "/" + _strDate.Substring(6, 4));
            else
                return "";
        }
        public void htmlDetails()
        {
            string pstrTreasury = Request.QueryString["TOCode"];
            DataSet ds = new DataSet();
            // The using block disposes the reader only after the loop ends, so it stays open while
            // each treasury's dataset is fetched.
            using (SqlDataReader dd = objch.TreasuryName(pstrTreasury))
            while (dd.Read())
            {
                ds = objbz.GetBillStatusAbstrct(FormateGivenDate(txtFrom.Text), FormateGivenDate(txtTO.Text), dd["StoCode"].ToString());
                // report starts null, and string concatenation treats null as empty, so the first
                // treasury needs no initial value.
                report = report + "</br></br><div style='font-size:larger;font-family:Times New Roman;'>Teasury Name:  " + dd["StoName"].ToString() + "</div></br><div><table border=1><tr><th width=150px>Total No of Bill Presented</th><th width=150px >Total No of Ecs Received</th><th width=150px>Total No of Non-Ecs Received</th><th width=150px>Total No of Bill Pending</th><th width=150px>Total No of Bill Returned</th><th width=150px>No of Bill Passed</th></tr>";

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    report = report + "<tr><td width=150px>" + ds.Tables[0].Rows[i]["BillPresent"].ToString() + "</td><td width=150px>" + ds.Tables[0].Rows[i]["ECS"].ToString() + "</td><td width=150px>" + ds.Tables[0].Rows[i]["NonEcs"].ToString() + "</td><td width=150px>" + ds.Tables[0].Rows[i]["BillPending"].ToString() + "</td><td width=150px>" + ds.Tables[0].Rows[i]["BillReturn"].ToString() + "</td><td width=150px>" + ds.Tables[0].Rows[i]["BillPassed"].ToString() + "</td></tr>";
                }
                report = report + "</table></div></br></br>";
            }
            Divdetail.InnerHtml = report;
        }
        protected void btnsubmit_Click(object sender, EventArgs e)
        {
            htmlDetails();
        }
    }
}
