/*
 * Shows one bill, selected by the token number in Session["tokenno"], and exposes its fields to
 * the host page. On the first request it fills three fixed lists, reads the bill and its NSD
 * amount through CommonBZ, and copies the columns into ViewState, the display boxes and several
 * session keys. It then uses the bill nature in Session["gbillnature"] and the DP code prefix to
 * decide whether the cheque box, the SA number box and the nested GPFNumber control are enabled.
 * The public properties read back parts of the display text, such as the first five or fifteen
 * characters, so they depend on the formats written in GetTokenDetails.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using bravoDor.BusinessRules;

namespace bravoDor.WebUI.UserControls
{
	/// <summary>
	///		Summary description for Input.
	/// </summary>
	public class Input : System.Web.UI.UserControl
	{
		protected bravoDor.WebUI.UserControls.GPFNumber GPFNumber1;
		CommonBZ common = new CommonBZ();
		/// <summary>
		/// These hold the token, bill nature and DP code for the current request only; they are not
		/// kept across postbacks.
		/// </summary>
		long mTokenNo;
		string mBillNature;
		int m4DigitDPCode;
		string m15DigitDPCode;


		protected System.Web.UI.WebControls.Label frmtitle;
		protected System.Web.UI.WebControls.Label lblBill;
		protected System.Web.UI.WebControls.TextBox txtBillType;
		protected System.Web.UI.WebControls.Label lblTokenNo;
		protected System.Web.UI.WebControls.TextBox txtTokenNo;
		protected System.Web.UI.WebControls.Label lblTransType;
		protected System.Web.UI.WebControls.DropDownList cboPaymentType;
		protected System.Web.UI.WebControls.Label lblDOCode;
		protected System.Web.UI.WebControls.Label txtDOCode;
		
		protected System.Web.UI.WebControls.Label lblDOType;
		protected System.Web.UI.WebControls.DropDownList cboDOType;
		protected System.Web.UI.WebControls.Label lblDPCode;
		protected System.Web.UI.WebControls.TextBox txtDPCode;
		protected System.Web.UI.WebControls.Label lblPart;
		protected System.Web.UI.WebControls.DropDownList cboAccountPart;
		protected System.Web.UI.WebControls.Label lblChequeNo;
		protected System.Web.UI.WebControls.TextBox txtChequNo;
		protected System.Web.UI.WebControls.Label lblSANo;
		protected System.Web.UI.WebControls.TextBox txtSANo;
		protected System.Web.UI.WebControls.Label SANO;
		protected TopHeader TopHeader1;
		protected System.Web.UI.WebControls.HyperLink lnkEmployee;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtNSD;
		protected System.Web.UI.WebControls.Label lblBillAmount;
		protected System.Web.UI.WebControls.TextBox txtBillAmount;
	
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(!this.Page.IsPostBack)
				{
					
					if(Session["tokenno"] != null)
					{
					
						 // If the session has no token, mTokenNo stays 0 and that value is passed
						 // to GetTokenDetails.
						 mTokenNo = Convert.ToInt64(Session["tokenno"].ToString());
					}
				
					// The lists are filled before the bill loads because GetTokenDetails reads the
					// selected DO type.
					BindPaymentTypes();
					BindDOType();
					BindAccountsPart();
				
					GetTokenDetails(mTokenNo);
			

				}
			}
			catch(Exception ex)
			{
				// Only the message of the original exception is passed on in the new
				// ApplicationException.
				throw new ApplicationException(ex.Message);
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
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		
		}
	
		#endregion
		/// <summary>
		/// Each Bind method fills its list only when the list is empty, so repeated calls add no
		/// duplicates; the item values equal their texts.
		/// </summary>
		public void BindPaymentTypes()
		{
			if (cboPaymentType.Items.Count < 1)
			{
				ArrayList paytypes = new ArrayList(2);
				paytypes.Add("Cash");
				paytypes.Add("Departmental");
				cboPaymentType.DataSource = paytypes;
				cboPaymentType.DataBind();
				
			}
		}

		public void BindDOType()
		{
			if (cboDOType.Items.Count < 1)
			{
				ArrayList dotypes = new ArrayList(2);
				dotypes.Add("Gazetted");
				dotypes.Add("Non-Gazetted");
				cboDOType.DataSource = dotypes;
				cboDOType.DataBind();
				// Selects "Non-Gazetted" by default, so DOType returns "N" until the selection
				// changes.
				cboDOType.SelectedIndex=1;

			}
		
		}

		public void BindAccountsPart()
		{
			if (cboAccountPart.Items.Count < 1)
			{
				ArrayList parttypes = new ArrayList(2);
				parttypes.Add("Part-I");
				parttypes.Add("Part-II");
				cboAccountPart.DataSource = parttypes;
				cboAccountPart.DataBind();
			}
		
		}

		/// <summary>
		/// Reads the bill and its NSD amount by token number and fills this control from them. It
		/// then sets the cheque box, the SA number box and the GPF control according to the bill
		/// nature. If no bill row is found, it only closes both readers.
		/// </summary>
		private void GetTokenDetails(long tokenNo)
		{


			try
			{
				string tocode= Session["TOCode"].ToString();
				SqlDataReader objtoken= common.GetBillDetailsByTokenNo(tokenNo);
				SqlDataReader objtoken1= common.GetNSDBillDetailsByTokenNo(tokenNo);

				if(objtoken.Read())
				{
					// The columns are read by position: token, DP code, DO code, bill type code,
					// amount, DO description, DP description, bill type description and two sub
					// fields.
					ViewState["mTokenNo"]		 	= (objtoken.IsDBNull(0)? 0:objtoken.GetInt64(0));
					ViewState["mDPCode"]			 = (objtoken.IsDBNull(1)? null:objtoken.GetString(1));
					ViewState["mDOCode"]			 = (objtoken.IsDBNull(2)? null:objtoken.GetString(2));
					if (objtoken1.Read())
					{
						ViewState["mNSD"]= (objtoken1.IsDBNull(0)? 0: Convert.ToDouble(objtoken1.GetValue(0)));
						Session["nsd"] = ViewState["mNSD"].ToString();
						
					}
					else
					{
						// If there is no NSD row, the session holds "0", and the NSD box shows
						// that value.
						Session["nsd"]="0";
					}
					Session["gDPCode"] = ViewState["mDPCode"].ToString();
					Session["gDOType"] = cboDOType.SelectedItem.Value;
					ViewState["mBillTypeCode"]		= (objtoken.IsDBNull(3)? null:objtoken.GetString(3));
					ViewState["mBillAmount"]		= (objtoken.IsDBNull(4)? 0: Convert.ToDouble(objtoken.GetValue(4)));
					ViewState["mDODesc"]			= (objtoken.IsDBNull(5)? "":objtoken.GetString(5));
					ViewState["mDPDesc"]			= (objtoken.IsDBNull(6)? "":objtoken.GetString(6));
					ViewState["mBillTypeDesc"]	    = (objtoken.IsDBNull(7)? "":objtoken.GetString(7));
					ViewState["mBillSub1"]			= (objtoken.IsDBNull(8)? "":objtoken.GetString(8));
					ViewState["mBillSub2"]			= (objtoken.IsDBNull(9)? "":objtoken.GetString(9));
				
				
				
					txtTokenNo.Text				    = ViewState["mTokenNo"].ToString();
					txtDOCode.Text					= ViewState["mDOCode"].ToString() + "-" + ViewState["mDODesc"].ToString();
					// Shown as code, "-", description; DPCode and DOCode later take a fixed number
					// of leading characters of this text to get the code back.
					txtDPCode.Text					= ViewState["mDPCode"].ToString() + "-" + ViewState["mDPDesc"].ToString();
					txtBillAmount.Text              = ViewState["mBillAmount"].ToString();
					Session["gBillAmount"] = ViewState["mBillAmount"].ToString();
					string gsBillnature = Session["gbillnature"].ToString();
					txtBillType.Text				= ViewState["mBillTypeDesc"].ToString();
				
					txtNSD.Text						= Session["nsd"].ToString();
				
					mBillNature = Session["gbillnature"].ToString();

					// DPCode reads txtDPCode, so the box must be filled first; for example, a DP
					// code starting "8009" gives m4DigitDPCode = 8009.
					m4DigitDPCode            = Convert.ToInt32(DPCode.Substring(0,4));
					m15DigitDPCode			 = DPCode;

					EnableChequeDetails(mBillNature);
					
					// The SA number is fetched by token first, so that EnableSANo calls
					// fnGetSANofrmSuffix only when this lookup leaves the box empty.
					PopulateSANofromCn(tokenNo);

					EnableSANo(mBillNature);

					GPFDetails(m4DigitDPCode, mBillNature);


					// Of the listed natures, only "O" runs an extra check.
					switch (mBillNature)
					{
						case "P":	break;
						case "G":	break;
						case "W":	break;
						case "O":	
							CheckCondition1();
							break;
						case "S":	break;
						case "C":	break;
						case "Q":	break;
						default:	break;
					}
				}
				objtoken.Close();
				objtoken1.Close();
			}
			catch(Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}

		private void EnableSANo(string natr)
		{
			// For natures "O" and "Q", the SA box is enabled only for the ten listed DP code
			// prefixes and disabled for all others. For any other nature the box keeps its current
			// state.
			if (natr == "O" || natr == "Q")
			{
				
				if((DPCode.Substring(0,4)=="8672") ||
					(DPCode.Substring(0,4)=="8009") ||
					(DPCode.Substring(0,4)=="7610") ||
					(DPCode.Substring(0,4)=="8011") ||
					(DPCode.Substring(0,4)=="8031") ||
					(DPCode.Substring(0,4)=="7615") ||
					(DPCode.Substring(0,4)=="8001") ||
					(DPCode.Substring(0,4)=="8658") ||
					(DPCode.Substring(0,4)=="8443") ||
					(DPCode.Substring(0,4)=="8342") 
				  )
				
				{
					if(txtSANo.Text.Trim()=="")
					{
						txtSANo.Text = common.fnGetSANofrmSuffix(Convert.ToInt64(txtTokenNo.Text));
					}
					txtSANo.Enabled = true;
				}
				else
				{
					txtSANo.Enabled = false;
				}

			}
		}

		private void CheckCondition1()
		{
			// For a gazetted DO type, characters 11 and 12 of the 15-digit DP code must be "04".
			// For example, a code with "05" there puts the message in lblChequeNo.
			if (DOType=="G" && m15DigitDPCode.Substring(11,2)!="04")
			{
				
				lblChequeNo.Text= "Invalid dp code";
			}
			
		}
		
		private void GPFDetails(int dpcode,string nature)
		{
			// The GPF control is enabled and filled only for nature "O" with DP prefix 8009. The
			// token used is the tokenNo property, which is parsed from txtTokenNo.
			if (nature == "O" && dpcode == 8009)
			{
				GPFNumber1.EnableCombo = true;
				SqlDataReader objtoken= common.GpfDetailsByTokenNo(tokenNo);
				if(objtoken.Read())
				{
					GPFNumber1.GpfNo = (objtoken.IsDBNull(0)? "":objtoken.GetValue(0).ToString());
					// This may run before the nested control has bound its suffix list; its setter
					// keeps the value in ViewState so that it is selected after binding.
					GPFNumber1.GpfSuffix = (objtoken.IsDBNull(1)? "":objtoken.GetValue(1).ToString());
				}
				if (!objtoken.IsClosed)
				{
					objtoken.Close();
				}

			}
			else
			{
				GPFNumber1.EnableCombo = false;
			}
		}
		private void PopulateSANofromCn(long tokenNo)
		{
			SqlDataReader objSA= common.GetSANofromCn(tokenNo);
			if(objSA.Read())
			{
				txtSANo.Text =(objSA.IsDBNull(0)? "":objSA.GetValue(0).ToString());
			}	
			objSA.Close();
		}

		

		private void EnableChequeDetails(string nature)
		{
			if (nature == "Q")
			{
				this.txtChequNo.Enabled = true;
			}
			else
			{
				txtChequNo.Enabled = false;
			}
		}

		protected void cboAccountPart_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Stores the account part text, "Part-I" or "Part-II", under the key gPaymentType.
			ViewState["paymentType"] =cboAccountPart.SelectedItem.Value ;
			Session["gPaymentType"] = ViewState["paymentType"].ToString();
		}
		

		public long tokenNo
		{
			get
			{
				// Parsed from the text box on each read, so the box must hold a whole number; the
				// setter does nothing.
				return Convert.ToInt64(txtTokenNo.Text);
			}
			set
			{
				
			}
		}

		public string PaymentType
		{
			set
			{
				// Matches on the first letter only, "C" or "D". If no item matches, the current
				// selection stays.
				for(int counter = 0; counter < cboPaymentType.Items.Count; counter++)
				{	
					string val = cboPaymentType.Items[counter].Text; 
					string sval=val.Substring(0,1);
					if(sval == value)
						cboPaymentType.SelectedIndex=counter;
				}
			}

			get
			{
				return this.cboPaymentType.SelectedItem.Text.Substring(0,1);
				
			}
		}
		
		public string DOCode
		{
			get
			{
				// Returns the first five characters of "code-description", so the text must be at
				// least five characters long.
				return this.txtDOCode.Text.Substring(0,5);
			}
			set
			{
			}
		}

		public string DOType
		{
			set
			{
				for(int counter = 0; counter < cboDOType.Items.Count; counter++)
				{	
					
					if(cboDOType.Items[counter].Text.Substring(0,1) == value)
						cboDOType.SelectedIndex=counter;
				}
			}
			get
			{
				return this.cboDOType.SelectedItem.Text.Substring(0,1);
			}
		}

		public string DPCode
		{
			get
			{
				// Returns the first fifteen characters of the displayed DP text, which must be at
				// least that long.
				return this.txtDPCode.Text.Substring(0,15);
			}
			set
			{
			}
		}
		
		public int AccountPart
		{
			set
			{
				// The value is 1-based: 1 selects Part-I and 2 selects Part-II.
				cboAccountPart.SelectedIndex =value - 1 ;
			}
			get
			{
				return cboAccountPart.SelectedIndex +1;
			}
		}


		public long billAmount
		{
			get
			{
				// Convert.ToInt64 accepts only whole-number text, such as "1500"; text with a
				// decimal part is rejected.
				return Convert.ToInt64(txtBillAmount.Text);
			}
			set
			{
			
			}
		}

		public string chequeNo
		{
			get
			{
				return this.txtChequNo.Text;
			
			}
		}

		public string SANo
		{
			get
			{
				return this.txtSANo.Text;
			}
		}

		public string SANO1()
		{
			return this.txtSANo.Text;
		}

		public void CheckSANO()
		{
			// A non-empty SA number counts as valid only if GetMHCODE returns at least one row;
			// otherwise the message is shown in the SANO label.
			if (txtSANo.Text!=null && txtSANo.Text!="")
			{
				SqlDataReader r=common.GetMHCODE(txtSANo.Text);
				if(!r.Read())
				{
					SANO.Text ="Invalid SA Number";
				}
				r.Close();
			}
		}

		public string SANumber
		{
			set
			{
				// Stored only in ViewState; the getter reads the text box, so setting this does
				// not change what is returned.
				ViewState["SANO"]=value;
			}
			get
			{
				 return this.txtSANo.Text;
			}
		}

		

		/// <summary>
		/// Each edit of the SA number is checked again.
		/// </summary>
		protected void txtSANo_TextChanged(object sender, System.EventArgs e)
		{
			CheckSANO();
		}

		protected void txtBillAmount_TextChanged(object sender, System.EventArgs e)
		{
			
		}

	}
}
