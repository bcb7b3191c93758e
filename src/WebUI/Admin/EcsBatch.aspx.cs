/*
 * Code-behind for an admin page that assigns an ECS batch number to a bill identified by its token
 * number. Entering a token (text change or the Go button) runs GetTokenDetails, which fills the
 * bill fields and the PTAX, NSD and ECS totals and proposes a batch number. Submit then checks the
 * input, refuses a batch that already has a cheque, and recomputes the same totals in
 * SplitMatchesBillAmount; the batch is stored only when they add up to the bill amount. Both paths
 * rely on the Session values TOCode and userid, and on the year dropdown filled at first load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using bravoDor.BusinessRules;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules.ReportClass;
using System.Globalization;
using System.Data;

namespace bravoDor.WebUI.Admin
{
   public class EcsBatch : System.Web.UI.Page
   {
      /// <summary>
      /// Business-rule helper used for every bill, ECS, batch and token lookup and update.
      /// </summary>
      CommonBZ common = new CommonBZ();
      /// <summary>
      /// Supplies the control-master row whose tokenyear preselects the year dropdown.
      /// </summary>
      MasterBZ bz=new MasterBZ();

      /// <summary>
      /// Screens submitted text and decrypts the per-employee ECS values.
      /// </summary>
      Security ObjSec = new Security();
      protected  clscounterrptBZ objcounterrep;     

      protected System.Web.UI.HtmlControls.HtmlForm frmSAReportHome;
      protected UserControls.StripHeader StripHeader1;
      protected UserControls.EcsMenus EcsMenus1;
      protected System.Web.UI.WebControls.Label lblFromToken;
      protected System.Web.UI.WebControls.DropDownList CboTokenYear;
      protected System.Web.UI.WebControls.TextBox txttokenno;
      protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
      protected System.Web.UI.WebControls.ImageButton ibtnTokenGo;
      protected System.Web.UI.WebControls.RequiredFieldValidator rfvTokenNo;
      protected System.Web.UI.WebControls.Label lblMessage;
      protected System.Web.UI.WebControls.Label lbldpcode;
      protected System.Web.UI.WebControls.TextBox txtdpcode;
      protected System.Web.UI.WebControls.Label lbldocode;
      protected System.Web.UI.WebControls.TextBox txtdocode;
      protected System.Web.UI.WebControls.Label lblamount;
      protected System.Web.UI.WebControls.TextBox txtBillamount;
      protected System.Web.UI.WebControls.Label Label5;
      protected System.Web.UI.WebControls.TextBox txtptax;
      protected System.Web.UI.WebControls.Label Label8;
      protected System.Web.UI.WebControls.TextBox txtnsd;
      protected System.Web.UI.WebControls.Label Label9;
      protected System.Web.UI.WebControls.TextBox txtecs;
      protected System.Web.UI.WebControls.Label Label2;
      protected System.Web.UI.WebControls.DropDownList Cbobillstatus;
      protected System.Web.UI.WebControls.Label Label1;
      protected System.Web.UI.WebControls.DropDownList CboEcs;
      protected System.Web.UI.WebControls.Label Label4;
      protected System.Web.UI.WebControls.TextBox txtebatch;
      protected System.Web.UI.WebControls.Label Label3;
      protected System.Web.UI.WebControls.TextBox txtBatch;
      protected System.Web.UI.WebControls.Button btnSubmit;
      protected System.Web.UI.WebControls.Button btncancel;
      protected UserControls.ErrorLabel ErrorLabel1;
      protected UserControls.Footer Footer1;

      protected void Page_Load(object sender, System.EventArgs e)
      {
         try
         {
            // Binding must run before GetFinyear, which searches the dropdown's items for the
            // office's current year.
            if (!this.Page.IsPostBack)
            {
               this.ErrorLabel1.Visible =false;
               this.BindFinancialYear();
               this.GetFinyear();
            }
         }
         catch (Exception ex)
         {
            this.ErrorLabel1.ErrorText = ex.Message.ToString();
         }       
      }

      #region Web Form Designer generated code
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

      protected void btnSubmit_Click(object sender, System.EventArgs e)
      {
         bool result =false;
         // All nine fields are concatenated and checked in one call, so one bad field rejects the
         // whole submit before any database work.
         if (!(ObjSec.PreventSqlInjection(txttokenno.Text + txtdpcode.Text + txtdocode.Text
                                + txtBillamount.Text + txtptax.Text + txtnsd.Text + txtecs.Text + txtebatch.Text + txtBatch.Text)))
         {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
         }
        // A true result means a cheque already exists for this batch, and nothing is updated.
        result= this.common.CheckBatchinEcsCheque(txtBatch.Text);
        if (result)
        {
           ErrorAlert("Cheque is already issued for the given batch");
           return;
        }
         // The token box is parsed as-is, so it must already hold the full numeric token; typing a
         // short number fills in the full one through GetTokenDetails.
         Int64 tokenno = Convert.ToInt64(txttokenno.Text);
         if (this.SplitMatchesBillAmount(tokenno))
         {
            result = this.common.UpdateBatchinCounter(tokenno, Session["userid"].ToString());
         }
         else
         {
            result =false;
         }
         if (result == false)
         {
            ErrorAlert("Batch Number is not Updated.Please check the bill Status");
            return;
         }
         ErrorAlert("Batch Number is updated");
      }

      /// <summary>
      /// Returns true only when ECS net pay plus NSD plus PTAX for the token equals the bill
      /// amount, e.g. 900 + 50 + 50 against a bill of 1000. A token with no bill row gives false; a
      /// token with no ECS rows sums to 0 and matches only a zero bill.
      /// </summary>
      private bool SplitMatchesBillAmount(Int64 tokenno)
      {
         Int64 billamount;
         SqlDataReader dr = this.common.GetBillDetailsForECSBatch(tokenno);
         try
         {
            if (!dr.Read())
               return false;
            billamount = Convert.ToInt64(dr["billamount"].ToString());
         }
         finally
         {
            // The bill reader is closed before the ECS reader is opened.
            dr.Dispose();
         }
         object ptax = 0;
         object Ecsnetamt = 0;
         object Nsd = 0;
         SqlDataReader dr1 = this.common.GetEcsDetailfortokenno(tokenno);
         System.Data.DataTable t = new System.Data.DataTable();
         try
         {
            t.Load(dr1);
         }
         finally
         {
            if (dr1 != null)
               dr1.Dispose();
         }
         if (t.Rows.Count >= 1)
         {
            // Adds and fills the ECSNetAmt column that the Compute calls below sum.
            this.DecryptEmployeeData(t);
            // PTAX and ECS net pay count only rows whose ECS code is S or O.
            ptax = t.Compute("Sum(PTAX)", "ECS = 'S' OR ECS = 'O'");
            Ecsnetamt = t.Compute("Sum(ECSNetAmt)", "ECS = 'S' OR ECS = 'O'");
            // NSD is the net pay of G or N rows where both BNET and NSDTOTAL are zero.
            Nsd = t.Compute("Sum(ECSNetAmt)", "(ECS = 'G' OR ECS = 'N') AND BNET = 0 AND NSDTOTAL = 0");
            // Compute returns DBNull when no row matches the filter, so each sum falls back to 0
            // before conversion.
            if (ptax == DBNull.Value)
               ptax = 0;
            if (Ecsnetamt == DBNull.Value)
               Ecsnetamt = 0;
            if (Nsd == DBNull.Value)
               Nsd = 0;
         }
         return Convert.ToInt64(Ecsnetamt.ToString()) + Convert.ToInt64(Nsd.ToString()) + Convert.ToInt64(ptax.ToString()) == billamount;
      }

      /// <summary>
      /// The placeholder is inserted after DataBind, which replaces the list items; its empty value
      /// marks "no year chosen".
      /// </summary>
      private void BindFinancialYear()
      {
         SqlDataReader dr;
         ListItem li = new ListItem("--Tokenyear--", "");       
         dr=this.common.GetAllYear();
         CboTokenYear.DataSource = dr;
         CboTokenYear.DataValueField = "Fin_year";
         CboTokenYear.DataTextField = "Fin_year";
         CboTokenYear.DataBind();
         // The reader is closed as soon as the list is bound.
         dr.Close();
         CboTokenYear.Items.Insert(0, li);
      }        

      /// <summary>
      /// Selects the dropdown item whose value equals the office's tokenyear. If there is no
      /// control row, nothing changes; if the year is not listed, lblMessage says so.
      /// </summary>
      private void GetFinyear() 
      {
         SqlDataReader dr;
         using (dr = bz.ControlMasGet(Session["TOCode"].ToString()))
         if (dr.Read())
         {
            string token_year;
            token_year = dr["tokenyear"].ToString().Length > 0 ? dr["tokenyear"].ToString() : "";
            ListItem selectedItem = CboTokenYear.Items.FindByValue(token_year.ToString());
            // FindByValue returns null for an unknown value, and IndexOf(null) gives -1, which
            // leads to the message below.
            int index = CboTokenYear.Items.IndexOf(selectedItem);
            if (index >= 0)
            {
               CboTokenYear.SelectedIndex = index;
               return;
            }
            lblMessage.Text = "Financial Year not Found"; 
         }
      }
      /// <summary>
      /// Only a token whose length is not 15 is sent on for prefixing.
      /// </summary>
      private string GetToken(string token)
      {
         string token_no = null;

         if (token.ToString().Length != 15)
            token_no = GetFulTokenNo(token.ToString());
         return token_no;
      }

      /// <summary>
      /// Pads the typed number to seven digits and puts the office code from GetFullTokenNo in
      /// front, with no year part. Errors are shown on ErrorLabel1 and give null.
      /// </summary>
      private string GetFulTokenNo(string token)
      {
         SqlDataReader dr = null;
         string prefixToken = null;
         try
         {
            String tocode = null;
            prefixToken = token.ToString();

            if (prefixToken.Length != 15)
            {
               dr = common.GetFullTokenNo(Session["TOCode"].ToString());
               if (dr.Read() == true)
               {
                  tocode = dr.IsDBNull(0) ? "" : dr.GetString(0);
               }
               prefixToken = prefixToken.PadLeft(7, '0');
               prefixToken = tocode + prefixToken;
            }
            if (dr != null)
               dr.Dispose();
            return prefixToken;
         }
         catch (Exception ex)
         {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
            return null;
         }
         finally
         {
            if (dr != null)
               dr.Dispose();
         }
      }

      /// <summary>
      /// Each row's evalue is decrypted, split on '-', and its first part is parsed with the
      /// invariant culture and rounded to a whole number, so "1234.6-…" becomes 1235. The column is
      /// added unconditionally, so each table must be passed in only once.
      /// </summary>
      private void DecryptEmployeeData(System.Data.DataTable dt)
      {
         try
         {
            dt.Columns.Add("ECSNetAmt", typeof(System.Int64));
            foreach (System.Data.DataRow dr in dt.Rows)
            {
               string tmpValue;
               string[] splitstr;
               Int64 ecsnetamt = 0;
               tmpValue = ObjSec.DecryptString(dr["evalue"].ToString());
               splitstr = tmpValue.Split('-');
               ecsnetamt = Convert.ToInt64((double.Parse(splitstr[0].ToString(), CultureInfo.InvariantCulture)));
               dr["ECSNetAmt"] = ecsnetamt;
            }
         }
         catch (Exception ex)
         {
            ErrorLabel1.ErrorText = ex.Message;
         }
      }

      
      protected void ibtnTokenGo_Click(object sender, System.Web.UI.ImageClickEventArgs e)
      {
         GetTokenDetails();
      }

      private void GetTokenDetails()
      {
         SqlDataReader dr =null;
         // Session Tokenno is reset on every lookup.
         Session["Tokenno"] = "";
         try
         {
            this.lblMessage.Text = null ;

            short TypeCD = Convert.ToInt16(Session["userTypeid"]);
            string UserId = Session["userid"].ToString();
            Int64 longtokenno;
            // A 15-character entry is taken as the full token. Anything shorter is rebuilt as year
            // text, then office code, then the number padded to seven digits (45 becomes 0000045),
            // and the box shows the rebuilt value.
            if (txttokenno.Text.Length == 15)
               longtokenno = Convert.ToInt64(txttokenno.Text);
            else
            {
               longtokenno = GetFullTokenNo(Session["TOCode"].ToString());
               txttokenno.Text = longtokenno.ToString();
            }
            dr = this.common.GetBillDetailsForECSBatch(longtokenno);
            if (dr.Read() == true)
            {
               this.txtdpcode.Text = dr["dpcode"].ToString();
               this.txtdocode.Text = dr["docode"].ToString();
               this.txtBillamount.Text = dr["billamount"].ToString();
               this.txtebatch.Text = (dr["ecsbatch"].ToString().Length==0 ?"" : dr["ecsbatch"].ToString());
               this.Cbobillstatus.SelectedIndex = -1;
               // A billstatus or ecs value missing from its dropdown makes FindByValue return
               // null, and the exception ends in the catch below.
               this.Cbobillstatus.Items.FindByValue(dr["billstatus"].ToString()).Selected = true;
               this.CboEcs.SelectedIndex = -1;
               this.CboEcs.Items.FindByValue(dr["ecs"].ToString()).Selected = true;                 
               // The proposed batch number comes from GetBatchNo, apart from any batch already on
               // the bill shown in txtebatch.
               long batchno = this.common.GetBatchNo(longtokenno);
               this.txtBatch.Text = batchno.ToString();
               SqlDataReader dr1 = this.common.GetEcsDetailfortokenno(longtokenno);
               System.Data.DataTable t = new System.Data.DataTable();
               t.Load(dr1);
               if (t.Rows.Count >= 1)
               {
                  this.DecryptEmployeeData(t);
                  // Same filters and DBNull handling as SplitMatchesBillAmount, so the totals
                  // shown here are the ones Submit checks.
                  object ptax = t.Compute("Sum(PTAX)", "ECS = 'S' OR ECS = 'O'");
                  object Ecsnetamt = t.Compute("Sum(ECSNetAmt)", "ECS = 'S' OR ECS = 'O'");
                  object Nsd = t.Compute("Sum(ECSNetAmt)", "(ECS = 'G' OR ECS = 'N') AND BNET = 0 AND NSDTOTAL = 0");
                  if (ptax == DBNull.Value)
                     ptax = 0;
                  if (Ecsnetamt == DBNull.Value)
                     Ecsnetamt = 0;
                  if (Nsd == DBNull.Value)
                     Nsd = 0;
                  txtptax.Text = ptax.ToString();
                  txtnsd.Text = Nsd.ToString();
                  txtecs.Text = Ecsnetamt.ToString();
               }
               else
               {
                  txtptax.Text = "0";
                  txtnsd.Text= "0";
                  txtecs.Text= "0";
               }

            }
            else
            {
               ErrorAlert("Token Number Not Correct in this Level");
            }

            
            // Checked on the numeric token, so a rebuilt value that does not come to 15 digits is
            // reported even if a bill was found.
            if (longtokenno.ToString().Length != 15)
            {
               ErrorAlert ("Incorrect Token Number");
               this.lblMessage.Text = "Incorrect Token Number";
            }
         }
         catch (Exception ex)
         {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = ex.Message;
         }
         finally
         {
            if (dr != null)
               dr.Dispose();
         }
      }

      /// <summary>
      /// Builds the full token from the token box, the selected year's text and the office code
      /// read for Session TOCode. With the placeholder year, Convert.ToInt64 fails and the
      /// exception reaches GetTokenDetails' catch.
      /// </summary>
      private Int64 GetFullTokenNo(string TOCode)
      {
         SqlDataReader dr = null;
         string prefixToken = null; ;
         try
         {
            String tocode = null;
            prefixToken = this.txttokenno.Text;
            dr = common.GetFullTokenNo(Session["TOCode"].ToString());
            if (dr.Read() == true)
            {
               // A missing or null code row leaves tocode empty, so only year and padded number
               // remain.
               tocode = dr.IsDBNull(0) ? "" : dr.GetString(0);                  
            }
            prefixToken = prefixToken.PadLeft(7, '0');           
            prefixToken = CboTokenYear.SelectedItem.Text + tocode + prefixToken;
            if (dr != null)
               dr.Dispose();
            return Convert.ToInt64(prefixToken);
         }
         catch (Exception ex)
         {
            throw ex ;
         }
         finally
         {
            if (dr != null)
               dr.Dispose();
         }
      }

      //User defined function for Displaying message
      private void ErrorAlert(string errMessage)
      {
         // Single quotes become double quotes so the message cannot close the JavaScript string
         // literal it is placed in.
         errMessage=errMessage .Replace ("'", "\"");
         System.Text.StringBuilder sb = new System.Text.StringBuilder();
         sb.Append("<script language='JavaScript'>\n");
         sb.Append("alert('");
         sb.Append(errMessage);
         sb.Append("');");
         sb.Append("\n </script>");
         // Every alert uses the same key "change", so only the first alert registered in a request
         // is rendered; a later call in that request is ignored.
         ClientScript.RegisterStartupScript(this.GetType(), "change", sb.ToString());
      }

      protected void txttokenno_TextChanged(object sender, System.EventArgs e)
      {
         GetTokenDetails();
      }

      /// <summary>
      /// Swaps the first two slash-separated fields of a ten-character date, so "ab/cd/efgh"
      /// becomes "cd/ab/efgh"; blank input gives an empty string.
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
      /// Clears the token, codes, amount and batch boxes and both dropdown selections. The PTAX,
      /// NSD and ECS boxes and the year selection keep their values.
      /// </summary>
      protected void btncancel_Click(object sender, System.EventArgs e)
      {
         txttokenno .Text ="";
         this.txtdocode .Text ="";
         this.txtdpcode .Text ="";
         txtBatch .Text ="";
         txtebatch.Text = "";
         txtBillamount .Text ="";
         this.CboEcs.SelectedIndex = -1;
         this.Cbobillstatus.SelectedIndex = -1;

      }
   }
}
