/*
 * Drives a web page for entering, loading, updating and deleting token-numbered bill records, each
 * made of a pay-breakup grid, a deductions grid and a CR/OR grid held in three user controls. On
 * first load it fills the bill type, STO code and token year lists and preselects the year and STO
 * code for the session's TOCode. On save, the page checks the SRSA number and that the grid totals
 * tally. It then builds four XML strings (a root header with pay breakups, deductions and CR/OR)
 * and passes them to the insert or update business call, chosen by the save button's text. Loading
 * a token switches that text to update mode, and cancel switches it back.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using bravoDor.SystemFrameworks;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.AMReports
{
	public partial class AM : System.Web.UI.Page
	{
		
		/// <summary>
		/// Static, so a single value is held for the whole application rather than per page
		/// instance. It is set to "+" or "-" from the Add/Subtract radio list.
		/// </summary>
		public static string amsign;
      private CounterBZ counter = new CounterBZ();
		private PayInputBZ payInput = new PayInputBZ();
		private CommonBZ common = new CommonBZ();
      private ReceiptsBZ receipts = new ReceiptsBZ();
      private MasterBZ bz = new MasterBZ();
      private Security Objsec = new Security();
      private CommonBZ cmnbz = new CommonBZ();
      private CounterBZ combz = new CounterBZ();
      private CRDetailsInputBZ crDtlsInput = new CRDetailsInputBZ();
      /// <summary>
      /// Read from Session["gbillnature"] in btnSave_Click before savebill or UpdateBill run, and
      /// used by both for the p4root nature attribute and the suffix update check.
      /// </summary>
      String PAY_NATURE;
      AppGlobal.APP_MODE appMode;
      /// <summary>
      /// Set by savebill, UpdateBill or ibtnTokenGo_Click before getP1Xml reads it, so it must be
      /// assigned before any XML is built.
      /// </summary>
      long tokenNo;
      /// <summary>
      /// Written inside getP1Xml as a side effect and emitted there as the netpay attribute.
      /// </summary>
      long netpay;

		protected void Page_Load(object sender, System.EventArgs e)
		{
         if (!this.Page.IsPostBack)
			{
				try
				{
               // Bill types must be bound first so DrpBillType has a selected item for the nature
               // lookup below.
               BindBillTypes();
                SqlDataReader dr = null;
                dr = combz.getnature(DrpBillType.SelectedItem.Value);
                DataTable dt = new DataTable();
                dt.Load(dr);
                 // Takes the first row only; an empty result throws here and is rethrown as an
                 // ApplicationException.
                 PayBreakup1.BillType = dt.Rows[0]["BillNature"].ToString();
                Session["gbillnature"] = dt.Rows[0]["BillNature"].ToString();
					Session["gDPCode"] = txtDPcode.Text;
                    // Session keys starting with "g" carry the bill context across postbacks to
                    // the grid user controls.
                    Session["gBillAmount"] = 0;
               BindSTOCode();
                BindFinancialYear();
                GetTokenYearStocode();
                // Forces the radio list to have exactly one selection: index 0 when its value is
                // already "Add", otherwise index 1.
                if (rbtnas.SelectedValue == "Add")
                {
                    rbtnas.SelectedIndex = 0;
                }
                else
                {
                    rbtnas.SelectedIndex = 1;
                }
				}
				catch (Exception ex)
				{
					throw new ApplicationException(ex.Message);
				}
			}
		}
      /// <summary>
      /// Preselects the token year and STO code from the first row returned for Session["TOCode"],
      /// reading column 0 as the year and column 1 as the STO code.
      /// </summary>
      private void GetTokenYearStocode()
      {
          SqlDataReader dr = null;
          dr = common.GetChallanFirstPart(Session["TOCode"].ToString());

          using (dr)
          {
              if (dr.Read())
              {
                  string strTokenYear = dr.GetValue(0).ToString();
                  string strStocode = dr.GetValue(1).ToString();

                  // FindByValue returns null when the value is absent from the list, and setting
                  // Selected on it then throws, so both lists must already be bound.
                  CboTokenYear.Items.FindByValue(strTokenYear.ToString()).Selected = true;
                  DrpStocode.Items.FindByValue(strStocode.ToString()).Selected = true;
              }
          }
      }
     
      #region BindDropDowns
      private void BindSTOCode()
      {
          DrpStocode.DataSource = receipts.STOCodeGet();
          DrpStocode.DataTextField = "StoName";
          DrpStocode.DataValueField = "STOCode";
          DrpStocode.DataBind();
          // _item is a field initialised when the page object is created, so it exists before this
          // runs; it adds "All STOs" (value "All") as the first entry.
          DrpStocode.Items.Insert(0, _item);
      }
      private void BindFinancialYear()
      {
          // Empty value lets the first entry stand for "no year selected".
          ListItem item = new ListItem("--Tokenyear--", "");    // item to be added at start

          //Retrieving year data
          using (SqlDataReader dr = common.GetAllYear())
          {
              CboTokenYear.DataSource = dr;
              CboTokenYear.DataValueField = "Fin_year";
              CboTokenYear.DataTextField = "Fin_year";
              CboTokenYear.DataBind();
              CboTokenYear.Items.Insert(0, item);
          }
      }

      # region BindBillType
      private void BindBillTypes()
      {
          try
          {
              //Retrieving all Bill Types from Counter Domain Class
              using (SqlDataReader dr = counter.GetBillType())
              {
                  DrpBillType.DataSource = dr;
                  DrpBillType.DataTextField = "BillDesc";
                  DrpBillType.DataValueField = "BillType";
                  DrpBillType.DataBind();
              }
          }
          catch (Exception ex)
          {
              throw new ApplicationException(ex.Message);
          }
      }
      protected void DrpBillType_SelectedIndexChanged(object sender, EventArgs e)
      {
          // Nature is the second-to-last character of the displayed text, e.g. "Pay Bill (O)"
          // gives "O". It is then overwritten below by the database value once the grids are
          // rebound.
          Session["gbillnature"] = DrpBillType.SelectedItem.Text.Substring(DrpBillType.SelectedItem.Text.Length - 2, 1);
          PayBreakup1.BillType = Session["gbillnature"].ToString();
          // The breakup grid is rebound with the new nature before the database lookup replaces
          // the session value.
          PayBreakup1.BindPayBreakups();

            try
            {   
                SqlDataReader dr = combz.getnature(DrpBillType.SelectedItem.Value);
                DataTable dt = new DataTable();

                dt.Load(dr);

                Session["gbillnature"] = dt.Rows[0]["BillNature"].ToString();
                Session["gBillTypeCode"] = DrpBillType.SelectedItem.Value;

            }
            catch (Exception ae)
            {
                throw new ApplicationException(ae.Message);
            }
      }
      #endregion
      #endregion
      #region "Control Events Fire"
      /// <summary>
      /// Only a full 15-character entry is stored and checked; shorter text is ignored.
      /// </summary>
      protected void txtDPcode_TextChanged(object sender, EventArgs e)
      {
          if (txtDPcode.Text.Length == 15)
          {
              Session["gDPCode"] = txtDPcode.Text;
              CheckDPCode();
          }
      }
      protected void btnSave_Click(object sender, EventArgs e)
      {
          // The token number and DP code are checked together as one concatenated string.
          if (Objsec.PreventSqlInjection(txtTokenNo.Text + txtDPcode.Text) == true)
          {
              using (SqlDataReader dr = cmnbz.Getsrsa(txtxsrsa.Text))
              {
                  // An empty SRSA skips the lookup result; a non-empty one must return at least
                  // one row, or saving stops with a message.
                  if (txtxsrsa.Text.Trim() != null && txtxsrsa.Text.Trim() != "")
                  {
                      if (!dr.Read())
                      {
                          lblMessage.Text = "SRSANO. Invalid";
                          return;
                      }
                  }
              }
              lblMessage.Text = null;
              // Combines the deductions and CR/OR totals for display, stores them in
              // Session["deductionamt"], then resets both control totals to "0".
              lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
              Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.TotalPayDeductionAmount) + Convert.ToInt64(PayCR_OR1.TotalCRORAmount));
              PayDeductions1.TotalPayDeductionAmount = "0";
              PayCR_OR1.TotalCRORAmount = "0";
              // Pay breakup and deductions plus CR/OR must agree before anything is written; see
              // BillTotalTally.
              if (BillTotalTally() == false)
              {
                  lblMessage.Text = "Bill Amount should match with Sum of Pay Breakup,Deductions and CR_OR.";
                  return;
              }
              //Logic to determine the Appropriate Mode
              string mode = null;
              // The button text selects the mode: cancel sets "Save", GetTokenDetails sets
              // "UPDATE", and comparing upper-case text matches both spellings.
              mode = btnSave.Text.ToUpper();

              string dpcode = txtDPcode.Text.Substring(0, 4);

              PAY_NATURE = Session["gbillnature"].ToString();

              if (mode == "Save".ToUpper()) //Add Mode
              {
                  savebill();
                  // The form is cleared only when savebill left no error message, so a failed save
                  // keeps the user's input.
                  if (string.IsNullOrEmpty(lblMessage.Text))
                  {
                      clearsession();
                  }
                  
              }
              else if (mode == "Update".ToUpper()) //Edit Mode
              {

                  UpdateBill();
                  clearsession();
                 
              }
          }
          else

          {
              ErrorLabel1.Visible = true;
              ErrorLabel1.ErrorText = "Enter valid Input";
          }
      }
      protected void rbtnas_SelectedIndexChanged(object sender, EventArgs e)
      {
          if (rbtnas.SelectedItem.Text == "Add")
          {
              // Only the static field changes here; getP1Xml works out its own sign from the radio
              // text when building XML.
              amsign= "+";
             
          }
          else
          {
              amsign =  "-";
          }

      }
      #endregion
      #region "common Method"
      /// <summary>
      /// Inserts a new bill. The token number is year value + STO code + next counter padded to 7
      /// digits (counter 42 gives "...0000042"), and must be assigned before getP1Xml, which writes
      /// it into the root tag.
      /// </summary>
      private void savebill()
      {
          try
          {

              tokenNo = Convert.ToInt64(CboTokenYear.SelectedValue + DrpStocode.SelectedValue + counter.GetNextAMTokenno(Session["TOCode"].ToString()).ToString().PadLeft(7, '0'));
              string P1 = getP1Xml();
              string P2 = getP2Xml();
              // Root XML is the open root tag from getP1Xml followed by the breakup grid XML, then
              // closed here.
              string rootXml = P1 + P2 + "</root>";
              string P3, P4;
              // A null in string concatenation becomes empty, so the tag carries mhcode="".
              string mhcode = null;
              string AMDate = FormateGivenDate(txtDate.Text);
              P3 = "<p3root tokenno=\"" + tokenNo + "\"" + " mhcode=\"" + mhcode + "\"" + " AMDate=\"" + XmlAttr(AMDate) + "\">";
              P3 = P3 + getP3Xml() + "</p3root>" ;
              P4 = "<p4root tokenno=\"" + tokenNo + "\"" + " nature=\"" + XmlAttr(PAY_NATURE) + "\"" + " AMDate=\"" + XmlAttr(AMDate) + "\">"; 
              P4 = P4 + getP4Xml() + "</p4root>" ;
              Boolean blnSuccess = payInput.PayBillInputAMIns(P3, P4, rootXml, Session["TOCode"].ToString());
              // Unlike btnSave_Click, this display total also adds Session["nsd"], but the session
              // value stored below does not.
              lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal)+Convert.ToInt64(Session["nsd"]));
              Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal));

              if (blnSuccess)
              {
                  if (PAY_NATURE == "O")
                  {

                      // The suffix update runs only for nature "O" bills whose DP code starts with
                      // one of these four prefixes; it passes the SRSA text, the token and "S".
                      if (txtDPcode.Text.Substring(0, 4) == "7610" || txtDPcode.Text.Substring(0, 4) == "8009" || txtDPcode.Text.Substring(0, 4) == "8658" || txtDPcode.Text.Substring(0, 4) == "8443")
                      {
                          
                              string strpp = txtxsrsa.Text;
                              string str = "S";
                              payInput.UpdateCnAMforSuffix(strpp, tokenNo, str);

                      }

                  }
                  PayBreakup1.ClearSessionVars();
                  PayDeductions1.ClearSessionVars();
                  PayCR_OR1.ClearSessionVars();
                  // Shows the generated token so it can be looked up or deleted later.
                  txtTokenNo.Text = Convert.ToString(tokenNo);
                  ErrorAlert("Saved  Successfully");
              }
              else
              {
                  lblMessage.Text = "Bill not saved.";
              }
          }
          catch (Exception ex)
          {
              throw new ApplicationException(ex.Message);
          }
      }
      /// <summary>
      /// Updates an existing bill. It relies on txtTokenNo holding the full token number, which
      /// ibtnTokenGo_Click writes back after loading.
      /// </summary>
      private void UpdateBill()
      {
          try
          {
              tokenNo = Convert.ToInt64(txtTokenNo.Text);
              string P1 = getP1Xml();
              string P2 = getP2Xml();
              string rootXml = P1 + P2 + "</root>";
              string P3, P4;
              string mhcode = null;
              string AMDate = FormateGivenDate(txtDate.Text);
              P3 = "<p3root tokenno=\"" + tokenNo + "\"" + " mhcode=\"" + mhcode + "\"" + " AMDate=\"" + XmlAttr(AMDate) + "\">";
              P3 = P3 + getP3Xml() + "</p3root>";
              P4 = "<p4root tokenno=\"" + tokenNo + "\"" + " nature=\"" + XmlAttr(PAY_NATURE) + "\"" + " AMDate=\"" + XmlAttr(AMDate) + "\">";
              P4 = P4 + getP4Xml() + "</p4root>";
              Boolean blnsucess = payInput.PayBillInputAMUpt(rootXml, P3, P4);
              lblTotal.Text = "Total Deduction :" + (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal) + Convert.ToInt64(Session["nsd"]));
              Session["deductionamt"] = (Convert.ToInt64(PayDeductions1.PayBreakupTotal) + Convert.ToInt64(PayCR_OR1.PayBreakupTotal));
              if (blnsucess)
              {
                  if (PAY_NATURE == "O")
                  {

                      if (txtDPcode.Text.Substring(0, 4) == "7610" || txtDPcode.Text.Substring(0, 4) == "8009" || txtDPcode.Text.Substring(0, 4) == "8658" || txtDPcode.Text.Substring(0, 4) == "8443")
                      {
                          string strpp = txtxsrsa.Text;
                          string str = "S";
                          payInput.UpdateCnAMforSuffix(strpp,tokenNo,"S");
                      }

                  }
                  PayBreakup1.ClearSessionVars();
                  PayDeductions1.ClearSessionVars();
                  PayCR_OR1.ClearSessionVars();
                  ErrorAlert("Update Successfully");
                  // A non-empty Session["AMDate"] is cleared and the user is sent to the admin
                  // main form after the update.
                  if (Session["AMDate"].ToString() != "")
                  {
                      Session["AMDate"] = "";
                      Response.Redirect("../Admin/AMMainForm.aspx");
                  }
              }
          }
          catch (Exception ex)
          {
              throw new ApplicationException(ex.Message);
          }
      }
      /// <summary>
      /// SecurityElement.Escape replaces &lt;, &gt;, &amp;, quotes and apostrophes with XML
      /// entities so user text cannot break the attribute; null passes through and concatenates as
      /// empty.
      /// </summary>
      private static string XmlAttr(string value)
      {
          return value == null ? null : System.Security.SecurityElement.Escape(value);
      }
      /// <summary>
      /// Swaps the first two fields of a 10-character date, e.g. "12/34/5678" becomes "34/12/5678".
      /// Empty or blank input gives ""; other input shorter than 10 characters throws from
      /// Substring.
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
      /// Builds only the opening &lt;root&gt; tag with header attributes; the caller appends the
      /// child XML and closing tag.
      /// </summary>
      private string getP1Xml()
      {
          string CntrBillNature = DrpBillType.SelectedItem.Text.Substring(DrpBillType.SelectedItem.Text.Length - 2, 1);
          string CntrBillType = DrpBillType.SelectedItem.Value.ToString();
          string paymentType = "C";
          string dotype = "N";
          string dpCode = txtDPcode.Text.ToString();
          string AMDate=FormateGivenDate(txtDate.Text);
          // The sign written to XML comes from the radio text, not from the static amsign.
          string sign = rbtnas.SelectedItem.Text == "Add" ? "+" : "-";
          if (rbtnas.SelectedItem.Text == "Add")
          {
              amsign = "+";
          }
          else
          {
              amsign = "-";
          }
          long grossPayAmt = PayBreakup1.PayBreakupTotal;
          long deductAmt = PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal;
          long grossPayAmt1 = PayBreakup1.PayBreakupTotal;
          // netpay becomes 0 when deductions equal gross pay, and equals gross pay when there are
          // no deductions.
          if (deductAmt > 0)
          {
              if (deductAmt == grossPayAmt1)
              {
                  netpay = 0;
              }
          }
          else
          {
              netpay = grossPayAmt1;
          }
          string srsa = txtxsrsa.Text;
          int noOfpayBreakups = PayBreakup1.RowsCount;
          int noOfDeductions = PayDeductions1.RowsCount;
          int noOfCROrs = PayCR_OR1.RowsCount;
          int part = 1;
          string inputBy = Session["userid"].ToString();
          string gpfPPO = "";
          string gpfSuffix = "";
          System.Text.StringBuilder strBldr = new System.Text.StringBuilder();
          strBldr.Append("<root tokenno=\"" + tokenNo + "\"");
          strBldr.Append(" paymentType=\"" + paymentType + "\"");
          strBldr.Append(" billNature=\"" + XmlAttr(CntrBillNature) + "\"");
          strBldr.Append(" dotype=\"" + dotype + "\"");
          // The DP code is cut to at most 15 characters.
          strBldr.Append(" dpcode=\"" + XmlAttr(dpCode.Length > 15 ? dpCode.Substring(0, 15) : dpCode) + "\"");
          strBldr.Append(" grosspay=\"" + grossPayAmt + "\"");
          strBldr.Append(" deduction=\"" + deductAmt + "\"");
          strBldr.Append(" netpay=\"" + netpay + "\"");
          strBldr.Append(" nop=\"" + noOfpayBreakups + "\"");
          strBldr.Append(" nod=\"" + noOfDeductions + "\"");
          strBldr.Append(" noc=\"" + noOfCROrs + "\"");
          strBldr.Append(" part=\"" + part + "\"");
          strBldr.Append(" inputby=\"" + XmlAttr(inputBy) + "\"");
          strBldr.Append(" gpf_ppo=\"" + gpfPPO + "\"");
          strBldr.Append(" gpfsuffix=\"" + gpfSuffix + "\"");
          strBldr.Append(" AMDate=\"" + XmlAttr(AMDate) + "\"");
          strBldr.Append(" AMSign=\"" + sign + "\"");
          strBldr.Append(" BillType=\"" + XmlAttr(CntrBillType) + "\"");
          strBldr.Append(" srsa=\"" + XmlAttr(srsa) + "\"");
          strBldr.Append(">");
          return strBldr.ToString();
      }
      private string getP2Xml()
      {
          return PayBreakup1.DataSetXml;
      }
      private string getP3Xml()
      {
          return PayDeductions1.DataSetXml;
      }
      private string getP4Xml()
      {
          return PayCR_OR1.DataSetXml;
      }
      /// <summary>
      /// Deductions plus CR/OR must equal gross pay only when that sum is positive. E.g. gross 5000
      /// with 3000 + 2000 passes, 3000 + 1000 fails, and 0 deductions always passes.
      /// </summary>
      private bool BillTotalTally()
      {
          long nTotalGrossAmt = PayBreakup1.PayBreakupTotal;
          long nTotalDeductAmt = PayDeductions1.PayBreakupTotal + PayCR_OR1.PayBreakupTotal;

          if (nTotalDeductAmt > 0)
          {
              if (nTotalDeductAmt != nTotalGrossAmt)
              {
                  return false;
              }
          }


          return true;
      }
      /// <summary>
      /// Looks up the upper-cased DP code and treats a null or empty reply as not found, showing a
      /// message and moving focus back to the DP code box.
      /// </summary>
      private bool CheckDPCode()
      {
          try
          {
              string sMessage = null;
              string dpCheckCode = txtDPcode.Text.ToUpper();
              sMessage = counter.GetDPCode(dpCheckCode);

              if (sMessage == null || sMessage == "")
              {
                  lblMessage.Text = "DP Code " + txtDPcode.Text + " is not in Budsub.";
                  SetFocus(txtDPcode.ClientID);
                  return false;
              }
              else if (sMessage != null)
              {
                  lblMessage.Text = "";
                  return true;
              }
          }
          catch (Exception ex)
          {
              throw new ApplicationException(ex.Message);
          }
          return false;
      }
      #endregion
      protected void DrpStocode_SelectedIndexChanged(object sender, EventArgs e)
      {

      }
      /// <summary>
      /// Checks the typed token text, expands it to the full number, loads that record, then writes
      /// the full number back into the box for later update or delete.
      /// </summary>
      protected void ibtnTokenGo_Click(object sender, ImageClickEventArgs e)
      {
          if (Objsec.PreventSqlInjection(txtTokenNo.Text) == false)
          {
              ErrorLabel1.Visible = true;
              ErrorLabel1.ErrorText = "Enter valid Input";
          }
          else
          {
              tokenNo = GetFullTokenNo();
              GetTokenDetails();
              txtTokenNo.Text = tokenNo.ToString();
          }
      }
      /// <summary>
      /// Pads the typed number to 7 digits and prefixes the selected year and STO code, e.g. "42"
      /// becomes year + STO + "0000042". Longer input is left unpadded, and non-numeric text makes
      /// Convert.ToInt64 throw.
      /// </summary>
      private long GetFullTokenNo()
      {
          string tokenNo = null;
          tokenNo = txtTokenNo.Text;
          tokenNo = tokenNo.PadLeft(7, '0');
          tokenNo = CboTokenYear.SelectedItem.Value.ToString() + DrpStocode.SelectedItem.Value.ToString() + tokenNo;
          return Convert.ToInt64(tokenNo);
      }
      /// <summary>
      /// Loads a stored bill into the form. Columns read: 0 date, 2 DP code, 4 sign, 5 bill type
      /// value, 6 SRSA. Errors are shown on ErrorLabel1 instead of rethrown, and the reader is
      /// disposed in finally.
      /// </summary>
      private void GetTokenDetails()
      {
          SqlDataReader dr = null;
          try
          {
              lblMessage.Text = "";
              int userType = Convert.ToInt16(Session["userTypeid"]);
              string userid = Session["userid"].ToString();
              dr = common.CheckBillStatus4AMInputEdit(tokenNo);
              // Marks the session as editing an existing record before the grids are repopulated.
              Session["InputEditMode"] = "1";

              if (dr.Read())
              {
                  txtDate.Text = dr.GetValue(0).ToString();
                  txtDPcode.Text = dr.GetValue(2).ToString();
                  if (dr.GetValue(4).ToString() == "+")
                  {
                      rbtnas.SelectedIndex = 0;
                  }
                  else
                  {
                      rbtnas.SelectedIndex = 1;
                  }
                  string billNo = dr.IsDBNull(1) ? "" : dr.GetString(1).ToString().Trim();
                  string billDPCode = dr.IsDBNull(2) ? "" : dr.GetString(2).ToString().Trim();
                  string strCounterBillNature = dr.IsDBNull(5) ? "" : dr.GetString(5).ToString().Trim();
                  ListItem ilist = DrpBillType.Items.FindByValue(strCounterBillNature);
                  DrpBillType.SelectedIndex = DrpBillType.Items.IndexOf(ilist);
                  // Nature is taken from the second-to-last character of the selected bill type
                  // text, the same rule as in DrpBillType_SelectedIndexChanged.
                  Session["gbillnature"] = DrpBillType.SelectedItem.Text.Substring(DrpBillType.SelectedItem.Text.Length - 2, 1);
                  txtxsrsa.Text = dr.IsDBNull(6) ? "" : dr.GetString(6).ToString().Trim();

                  //Populate Pay Breakups
                  PayBreakup1.ClearSessionVars();
                  PayBreakup1.PopulatPayBreakupsAM(tokenNo, DrpBillType.SelectedItem.Text.Substring(DrpBillType.SelectedItem.Text.Length - 2, 1));


                  //Populate Deductions
                  PayDeductions1.ClearSessionVars();
                  PayDeductions1.PopulatPayDeductionsAM(tokenNo);


                  //Populate CR_OR
                  PayCR_OR1.ClearSessionVars();
                  PayCR_OR1.PopulatPayCR_ORAM(tokenNo);
                  // Switches btnSave_Click into update mode for the next postback.
                  btnSave.Text = "Update".ToUpper();
              }
              else
              {
                  lblMessage.Text = "Token Number not Exist";
                  return;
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
              {
                  dr.Dispose();
              }
          }
      }

      protected void txtTokenNo_TextChanged(object sender, EventArgs e)
      {

      }
      /// <summary>
      /// Single quotes become double quotes so the message cannot end the JavaScript string
      /// literal. The fixed key "change" means a second alert in the same request is not
      /// registered.
      /// </summary>
      private void ErrorAlert(string errMessage)
      {
          errMessage = errMessage.Replace("'", "\"");
          System.Text.StringBuilder myBldr = new System.Text.StringBuilder();
          myBldr.Append("<script language='JavaScript'>\n");
          myBldr.Append("alert('");
          myBldr.Append(errMessage);
          myBldr.Append("');");
          myBldr.Append("\n </script>");
          ClientScript.RegisterStartupScript(GetType(), "change", myBldr.ToString());

      }
      /// <summary>
      /// Resets the DP code, date and all three grids and their totals after a save or update; the
      /// token number and button text are left as they are.
      /// </summary>
      private void clearsession()
      {
          txtDPcode.Text = "";
          txtDate.Text = "";
          PayBreakup1.InitSessionVars();
          PayBreakup1.ClearSessionVars();
          PayBreakup1.DataBind();
          PayBreakup1.PayBreakupTotal = 0;
          PayDeductions1.InitSessionVars();
          PayDeductions1.ClearSessionVars();
          PayDeductions1.DataBind();
          PayDeductions1.PayBreakupTotal = 0;
          PayCR_OR1.InitSessionVars();
          PayCR_OR1.ClearSessionVars();
          PayCR_OR1.DataBind();
          PayCR_OR1.PayBreakupTotal = 0;

      }
      /// <summary>
      /// Deletes by the token number in the box; a blank box does nothing, and a conversion or
      /// delete failure is shown on ErrorLabel1.
      /// </summary>
      protected void btndelete_Click(object sender, EventArgs e)
      {
          try
          {
              if (txtTokenNo.Text.Trim().Length > 0)
              {
                  crDtlsInput.AMInputDelete(Convert.ToInt64(txtTokenNo.Text));
                  ErrorAlert("Token Number is Deleted Successfully");
              }

          }
          catch (Exception es)
          {
              ErrorLabel1.ErrorText = es.Message.ToString();
          }
      }
      /// <summary>
      /// Returns the form to add mode: the first bill type, empty fields and grids, and the button
      /// text "Save".
      /// </summary>
      protected void btncancel_Click(object sender, EventArgs e)
      {
          txtTokenNo.Text = "";
          DrpBillType.SelectedIndex = 0;
          txtDate.Text = "";
          txtDPcode.Text = "";
          PayBreakup1.ClearSessionVars();
          PayDeductions1.ClearSessionVars();
          PayCR_OR1.ClearSessionVars();
          btnSave.Text = "Save";
          lblMessage.Text = "";
          lblTokenNo.Text = "";
           txtxsrsa.Text="";
      }
        protected ListItem _item = new ListItem("All STOs", "All");
	}
}
