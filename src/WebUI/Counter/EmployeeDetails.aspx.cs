/*
 * Shows one of three detail panels, chosen by the "msg" query-string value: employee rows from a
 * DataSet held in session, an error message with its DO code and bill type, or budget details for
 * a DO/DP code pair. The budget path binds a grid from one CounterBZ reader. It then calls
 * DisplayBudgetDetails, which reads a second reader to build the quarter, allotment and
 * available-balance lines. Quarters come from GetQuarter, where April to June is the first
 * quarter. The budget path also relies on the treasury code already stored in Session["TOCode"].
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.Counter
{
    /// <summary>
    /// Page_Load turns on at most one of pnlEmp, pnlMIS and pnlBud per request, according to the
    /// msg value.
    /// </summary>
    public class EmployeeDetails : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel pnlEmp;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.GridView Grid_EmployeeDetails;
        protected System.Web.UI.WebControls.Panel pnlMIS;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label lbldocode1;
        protected System.Web.UI.WebControls.Label lblDOCodeValueMIS;
        protected System.Web.UI.WebControls.Label lbldocode2;
        protected System.Web.UI.WebControls.Label lblBillType;
        protected System.Web.UI.WebControls.TextBox txtErrorMsg;
        protected System.Web.UI.WebControls.Panel pnlBud;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lbldocode;
        protected System.Web.UI.WebControls.Label lblDOCodeValue;
        protected System.Web.UI.WebControls.Label lbldocode0;
        protected System.Web.UI.WebControls.Label lblDPCodeValue;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Label lblMessage1;
        protected System.Web.UI.WebControls.Label lblMessage3;
        protected System.Web.UI.WebControls.Label lblmessage2;
        protected System.Web.UI.WebControls.GridView grdBudgetToken;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;
        /// <summary>
        /// Business-rule object shared by Page_Load and DisplayBudgetDetails for every budget
        /// lookup; each reader it returns is closed by the code that asked for it.
        /// </summary>
        private CounterBZ counter = new CounterBZ();

        protected void Page_Load(object sender, System.EventArgs e)
        {
            // The msg key must be present: a missing key gives null and ToString then throws. Any
            // value other than emp, mis or bud turns on no panel.
            string strFlag = Request.QueryString["msg"].ToString();
            if (strFlag == "emp")
            {
                // Without a cached DataSet the employee panel is still shown, with an unbound
                // grid.
                if (Session["DSofCounter"] != null)
                {
                    DataSet ds = (DataSet)Session["DSofCounter"];
                    // Only the table named EcsData is bound; any other tables in the set are not
                    // shown.
                    Grid_EmployeeDetails.DataSource = ds.Tables["EcsData"];
                    Grid_EmployeeDetails.DataBind();
                }
                pnlEmp.Visible = true;
            }
            else if (strFlag == "mis")
            {
                // The error, docode and billtype keys must all be present for this branch, since
                // ToString is called on each.
                string sErrMsg = Request.QueryString["error"].ToString();
                string sDOCode = Request.QueryString["docode"].ToString();
                string sBillType = Request.QueryString["billtype"].ToString();

                // The codes come straight from the query string, so they are HTML-encoded before
                // going into the labels.
                lblDOCodeValueMIS.Text = HttpUtility.HtmlEncode(sDOCode);
                lblBillType.Text = HttpUtility.HtmlEncode(sBillType);
                // Messages arrive joined by "||", and each separator becomes a blank line, so
                // "A||B" shows A, an empty line, then B.
                txtErrorMsg.Text = sErrMsg.Replace("||","\r\n\r\n");
                pnlMIS.Visible = true;
            }
            else if (strFlag == "bud")
            {
                string strDOCode = Request.QueryString["docode"].ToString();
                string strDPCode = Request.QueryString["dpcode"].ToString();
                
                lblDOCodeValue.Text=HttpUtility.HtmlEncode(strDOCode);
                lblDPCodeValue.Text=HttpUtility.HtmlEncode(strDPCode);
                SqlDataReader dReader;
                // The codes are upper-cased for this lookup, while DisplayBudgetDetails below
                // receives them as typed.
                dReader=counter.BudgetBillDetailsGet(strDOCode.ToUpper(),strDPCode.ToUpper(),Session["TOCode"].ToString());
                // The finally closes the reader even when binding throws, so it is closed before
                // DisplayBudgetDetails opens a second reader.
                try
                {
                    grdBudgetToken.DataSource=dReader;
                    grdBudgetToken.DataBind();
                }
                finally
                {
                    dReader.Close();
                }
                DisplayBudgetDetails(strDOCode,strDPCode);
                pnlBud.Visible = true;

            }
        }
        /// <summary>
        /// Builds the summary labels from the first row of the budget reader for today's date. As
        /// the code below uses them, columns 2 to 5 hold the four quarterly allotments, column 1
        /// the total printed after them, and column 7 the FMA figure. Any exception is shown in
        /// ErrorLabel1 instead of propagating, and the finally closes the reader in every case.
        /// </summary>
        private void DisplayBudgetDetails(string DOCode, string DPCode)
        {
            SqlDataReader dReader = null;
            try
            {
                int nBillMonth = System.DateTime.Now.Month;
                // DateTime.Now.Month is always 1 to 12, so GetQuarter never returns its default 0
                // here, and the final else only ever means quarter 4.
                int nQuater = GetQuarter(nBillMonth);
                string strCurrentQuarter;
                if (nQuater == 1)
                {
                    strCurrentQuarter = "First";
                }
                else if (nQuater == 2)
                {
                    strCurrentQuarter = "Second";
                }
                else if (nQuater == 3)
                {
                    strCurrentQuarter = "Third";

                }
                else
                {
                    strCurrentQuarter = "Fourth";
                }

                double nUtilized = 0;
                dReader = counter.GetBudgetDetails(DOCode, DPCode, DateTime.Now, Session["TOCode"].ToString());
                // Only the first row is read; when there is none, only the no-allotment message is
                // set.
                if (dReader.Read())
                {
                    if (nQuater == 1)
                    {
                        Convert.ToDouble(dReader.GetValue(8));
                    }
                    else if (nQuater == 2)
                    {
                        Convert.ToDouble(dReader.GetValue(9));
                    }
                    else if (nQuater == 3)
                    {
                        Convert.ToDouble(dReader.GetValue(10));

                    }
                    else if (nQuater == 4)
                    {
                        Convert.ToDouble(dReader.GetValue(11));
                    }
                    // Utilised allotment is cumulative: the current quarter plus all earlier ones.
                    // Example: with columns 2 to 5 at 100, 200, 300 and 400 and the month in
                    // quarter 2 (July to September), nUtilized is 100 + 200 = 300.
                    if (nQuater == 1)
                    {
                        nUtilized = Convert.ToDouble(dReader.GetValue(2));
                    }
                    if (nQuater == 2)
                    {
                        nUtilized = Convert.ToDouble(dReader.GetValue(2));
                        nUtilized += Convert.ToDouble(dReader.GetValue(3));
                    }
                    if (nQuater == 3)
                    {
                        nUtilized = Convert.ToDouble(dReader.GetValue(2));
                        nUtilized += Convert.ToDouble(dReader.GetValue(3));
                        nUtilized += Convert.ToDouble(dReader.GetValue(4));
                    }
                    if (nQuater == 4)
                    {
                        nUtilized = Convert.ToDouble(dReader.GetValue(2));
                        nUtilized += Convert.ToDouble(dReader.GetValue(3));
                        nUtilized += Convert.ToDouble(dReader.GetValue(4));
                        nUtilized += Convert.ToDouble(dReader.GetValue(5));
                    }
                    // This is the sum of bills already raised for this DP/DO pair and treasury,
                    // and it is subtracted in both balance formulas below.
                    long nUtilized4Bills = counter.GetBillSum(DPCode, DOCode, Session["TOCode"].ToString());

                    lblMessage.Text = "Current Quarter       -> " + strCurrentQuarter;
                    lblMessage1.Text = "Quarterwise Allotment -> " + Convert.ToDouble(dReader.GetValue(2)).ToString() + " + " +
                        Convert.ToDouble(dReader.GetValue(3)).ToString() + " + " +
                        Convert.ToDouble(dReader.GetValue(4)).ToString() + " + " +
                        Convert.ToDouble(dReader.GetValue(5)).ToString() + " = " +
                        Convert.ToDouble(dReader.GetValue(1)).ToString();
                    // A DBNull FMA is treated as 0, both here and in the balance choice below.
                    lblMessage3.Text = "FMA =" + Convert.ToDouble(dReader.IsDBNull(7) ? 0 : dReader.GetValue(7)).ToString();

                    // With no positive FMA, the balance is the cumulative allotment minus bills,
                    // e.g. 300 - 120 = 180. Otherwise the FMA takes the allotment's place, e.g. an
                    // FMA of 250 gives 250 - 120 = 130.
                    if (Convert.ToDouble(dReader.IsDBNull(7) ? 0 : dReader.GetValue(7)) <= 0)
                    {
                        lblmessage2.Text = "Available Balance     -> " + nUtilized.ToString() + " - " + nUtilized4Bills.ToString() + " = " + (nUtilized - nUtilized4Bills).ToString();
                    }
                    else
                    {
                        lblmessage2.Text = "Available Balance     -> " + Convert.ToDouble(dReader.IsDBNull(7) ? 0 : dReader.GetValue(7)).ToString() + " - "
                            + nUtilized4Bills.ToString() + " = " + (Convert.ToDouble(dReader.IsDBNull(7) ? 0 : dReader.GetValue(7)) - nUtilized4Bills).ToString();
                    }
                }
                else
                {
                    lblMessage.Text = "No budget allotment done for the given DOCode/Dpcode"; ;
                }

            }
            catch (Exception Ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = Ex.Message;
            }
            finally
            {
                if (dReader != null)
                {
                    dReader.Close();
                }
            }
        }
        //This function is to get the Quarter no
        private int GetQuarter(int billmonth)
        {
            // Maps a calendar month to a financial-year quarter that starts in April: months 4 to
            // 6 give 1, 7 to 9 give 2, 10 to 12 give 3 and 1 to 3 give 4. A month outside 1 to 12
            // matches no case and leaves the result at 0.
            int nQuater = 0;
            int nAccMonth = billmonth;
            switch (nAccMonth)
            {
                case 1:
                case 2:
                case 3:
                    nQuater = 4;
                    break;
                case 4:
                case 5:
                case 6:
                    nQuater = 1;
                    break;
                case 7:
                case 8:
                case 9:
                    nQuater = 2;
                    break;
                case 10:
                case 11:
                case 12:
                    nQuater = 3;
                    break;
            }
            return nQuater;
        }
        /// <summary>
        /// Runs for every row, the header included, and hides the cells at index 7 and 8 so those
        /// two columns never appear. A row with fewer than nine cells makes the indexer throw, and
        /// the exception leaves this handler.
        /// </summary>
        protected void Grid_EmployeeDetails_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                e.Row.Cells[7].Visible = false;
                e.Row.Cells[8].Visible = false;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

    }
}
