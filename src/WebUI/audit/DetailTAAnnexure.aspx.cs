/*
 * Edits the travel-allowance annexure rows for one token number in a pop-up window whose query
 * string carries the token number, GPF number and GPF suffix. Page_Load copies these three keys
 * into labels on every request, and every later step reads them back from there. On first load the
 * grid is filled from mars.DetailTAAnnexureGet and the pay-scale list from mars.FillScaleofPay.
 * The Add button inserts or updates a row, depending on its caption, and the grid's Delete link
 * removes one. Each change rebinds the grid, and failures are shown through ErrorLabel1 rather
 * than thrown.
 */
namespace bravoDor.WebUI.audit {
    using System;

    public class DetailTAAnnexure : System.Web.UI.Page {

        protected System.Web.UI.HtmlControls.HtmlForm frmTAAnnexure;
        protected System.Web.UI.WebControls.Panel pnlControls;
        protected System.Web.UI.WebControls.Label lblsTokenNo;
        protected System.Web.UI.WebControls.Label lblGPFNo;
        protected System.Web.UI.WebControls.Label lblGPFNotxt;
        protected System.Web.UI.WebControls.Label lblGPFSuffix;
        protected System.Web.UI.WebControls.Label lblGPFSuffixtxt;
        protected System.Web.UI.WebControls.Label lblBasic;
        protected System.Web.UI.WebControls.TextBox txtBasic;
        protected System.Web.UI.WebControls.Label lblPayscale;
        protected System.Web.UI.WebControls.DropDownList drpPayScale;
        protected System.Web.UI.WebControls.TextBox txtDStation;
        protected System.Web.UI.WebControls.TextBox txtDDate;
        protected System.Web.UI.WebControls.TextBox txtHour;
        protected System.Web.UI.WebControls.TextBox txtAStation;
        protected System.Web.UI.WebControls.TextBox txtADate;
        protected System.Web.UI.WebControls.TextBox txtAHour;
        protected System.Web.UI.WebControls.TextBox txtPurpose;
        protected System.Web.UI.WebControls.TextBox txtKindofJourney;
        protected System.Web.UI.WebControls.TextBox txtNoofKms;
        protected System.Web.UI.WebControls.TextBox txtRailClass;
        protected System.Web.UI.WebControls.TextBox txtRailnooffares;
        protected System.Web.UI.WebControls.TextBox txtRailAmount;
        protected System.Web.UI.WebControls.TextBox txtRoadFare;
        protected System.Web.UI.WebControls.TextBox txtRoadordrate;
        protected System.Web.UI.WebControls.TextBox txtRoadothrate;
        protected System.Web.UI.WebControls.TextBox txtAllownoofdays;
        protected System.Web.UI.WebControls.TextBox txtAllownrate;
        protected System.Web.UI.WebControls.TextBox txtAllownamount;
        protected System.Web.UI.WebControls.TextBox txtincidentalcharge;
        protected System.Web.UI.WebControls.TextBox txtterminalcharge;
        protected System.Web.UI.WebControls.TextBox txtgrandtotal;
        protected System.Web.UI.WebControls.TextBox txtRemarks;
        protected System.Web.UI.WebControls.Button btnAdd;
        protected System.Web.UI.WebControls.Button btnClear;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.DataGrid dgrdTAAnnexure;
        protected bravoDor.WebUI.UserControls.ErrorLabel ErrorLabel1;

        /// <summary>
        /// These business objects are created once per page instance, so once per request. mars
        /// serves every annexure read and write, common only the token prefix lookup, and ObjSec
        /// the input screen in btnAdd_Click.
        /// </summary>
        bravoDor.BusinessRules.MarsBZ mars = new bravoDor.BusinessRules.MarsBZ();
        bravoDor.BusinessRules.CommonBZ common = new bravoDor.BusinessRules.CommonBZ();
        bravoDor.SystemFrameworks.Security ObjSec = new bravoDor.SystemFrameworks.Security();

        protected void Page_Load(object sender, System.EventArgs e) {
            // Hidden at the start of each request so that an error from the previous postback does
            // not linger; any handler below can show it again.
            ErrorLabel1.Visible = false;
            // KeyField must hold at least three parts separated by '-'. For "123-AB-C" the token
            // is "123", the GPF number "AB" and the suffix "C". Fewer parts make the indexing
            // throw, and a missing KeyField throws on ToString. This runs on postbacks too.
            string[] str = Request.QueryString["KeyField"].ToString().Split('-');
            lblsTokenNo.Text = str[0];
            lblGPFNotxt.Text = str[1];
            lblGPFSuffixtxt.Text = str[2];

            // The grid and the list are not reloaded here on postbacks; the add and delete
            // handlers rebind the grid themselves.
            if (!Page.IsPostBack) {
                BindDataGrid(); FillScaleofPay();
            }
            
            // For a PAO session whose user is Auditor4, pnlControls is passed to
            // HideControls4Auditor4 on first load. Session["gPaoSto"] must be set, or ToString on
            // null throws.
            if (!Page.IsPostBack && (Session["gPaoSto"].ToString().ToUpper().Trim() == "PAO")) {
                AppGlobal.USER_TYPE userTypeid = (AppGlobal.USER_TYPE)Session["userTypeid"];
                if (AppGlobal.USER_TYPE.Auditor4 == userTypeid) {
                    AppGlobal clsAppGlobal = new AppGlobal();
                    clsAppGlobal.HideControls4Auditor4(pnlControls);
                }
            }

        }

        protected override void OnInit(EventArgs e) {
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            InitializeComponent();
            base.OnInit(e);
        }
        
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
			this.dgrdTAAnnexure.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgrdTAAnnexure_ItemCommand);
			this.dgrdTAAnnexure.ItemDataBound += new  System.Web.UI.WebControls.DataGridItemEventHandler(this.dgrdTAAnnexure_ItemDataBound);

		}

        protected void btnAdd_Click(object sender, System.EventArgs e) {
            // The key labels and every text box are joined into one string for
            // PreventSqlInjection. On false, nothing is saved and only the generic message is
            // shown. The pay-scale choice is not part of the string.
            if (!ObjSec.PreventSqlInjection (lblsTokenNo.Text + lblGPFNotxt.Text + lblGPFSuffixtxt.Text + txtBasic.Text + txtDStation.Text + txtDDate.Text + txtHour.Text + txtAStation.Text + txtADate.Text + txtAHour.Text + txtPurpose.Text + txtKindofJourney.Text + txtNoofKms.Text + txtRailClass.Text + txtRailnooffares.Text + txtRailAmount.Text + txtRoadFare.Text + txtRoadordrate.Text + txtRoadothrate.Text + txtAllownoofdays.Text + txtAllownrate.Text + txtAllownamount.Text + txtincidentalcharge.Text + txtterminalcharge.Text + txtgrandtotal.Text + txtRemarks.Text )) {
            ErrorLabel1.Visible = true;
            ErrorLabel1.ErrorText = "Enter valid Input";
            return;
            }
            
            try {

                // The caption picks the call: "Add", in any case and trimmed, inserts, and any
                // other caption updates. Each numeric box goes through Convert.ToInt32, so an
                // empty or non-numeric entry throws FormatException before anything is written and
                // is shown by the catch below.
                if ((btnAdd.Text.ToLower().Trim() == "add")) {
                    mars.DetailTAAnnexureIns( Convert.ToInt64(lblsTokenNo.Text), lblGPFNotxt.Text, lblGPFSuffixtxt.Text, Convert.ToInt32(txtBasic.Text), drpPayScale.SelectedItem.Text, 
                        txtDStation.Text, txtDDate.Text, txtHour.Text, txtAStation.Text, txtADate.Text, txtAHour.Text,
                        txtPurpose.Text, txtKindofJourney.Text, txtNoofKms.Text, txtRailClass.Text, Convert.ToInt32(txtRailnooffares.Text), Convert.ToInt32(txtRailAmount.Text), 
                        Convert.ToInt32(txtRoadFare.Text), Convert.ToInt32(txtRoadordrate.Text), Convert.ToInt32(txtRoadothrate.Text), Convert.ToInt32(txtAllownoofdays.Text), Convert.ToInt32(txtAllownrate.Text), Convert.ToInt32(txtAllownamount.Text),
                        Convert.ToInt32(txtincidentalcharge.Text), Convert.ToInt32(txtterminalcharge.Text), Convert.ToInt32(txtgrandtotal.Text), txtRemarks.Text
                        );
                }
                else {
                    mars.DetailTAAnnexureUpt(Convert.ToInt64(lblsTokenNo.Text), lblGPFNotxt.Text, lblGPFSuffixtxt.Text, Convert.ToInt32(txtBasic.Text), drpPayScale.SelectedItem.Text, txtDStation.Text, txtDDate.Text, txtHour.Text, txtAStation.Text, txtADate.Text, txtAHour.Text, txtPurpose.Text, txtKindofJourney.Text, txtNoofKms.Text, txtRailClass.Text, Convert.ToInt32(txtRailnooffares.Text), Convert.ToInt32(txtRailAmount.Text), Convert.ToInt32(txtRoadFare.Text), Convert.ToInt32(txtRoadordrate.Text), Convert.ToInt32(txtRoadothrate.Text), Convert.ToInt32(txtAllownoofdays.Text), Convert.ToInt32(txtAllownrate.Text), Convert.ToInt32(txtAllownamount.Text), Convert.ToInt32(txtincidentalcharge.Text), Convert.ToInt32(txtterminalcharge.Text), Convert.ToInt32(txtgrandtotal.Text), txtRemarks.Text);
                }
                BindDataGrid();
            }
            catch (Exception exp) {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        /// <summary>
        /// Empties every entry box except the grand total, which is set to "0". It also deselects
        /// the pay scale and restores the "Add" caption, so the next submit inserts.
        /// </summary>
        protected void btnClear_Click(object sender, System.EventArgs e) {
            txtADate.Text = ""; txtAHour.Text = ""; txtAllownamount.Text = ""; txtAllownoofdays.Text = ""; txtAllownrate.Text = "";
            txtAStation.Text = ""; txtBasic.Text = ""; txtDDate.Text = ""; txtDStation.Text = ""; txtgrandtotal.Text = "0"; txtHour.Text = "";
            txtincidentalcharge.Text = ""; txtKindofJourney.Text = ""; txtNoofKms.Text = ""; txtPurpose.Text = ""; txtRailAmount.Text = "";
            txtRailClass.Text = ""; txtRailnooffares.Text = ""; txtRemarks.Text = ""; txtRoadFare.Text = ""; txtRoadordrate.Text = ""; txtRoadothrate.Text = ""; txtterminalcharge.Text = "";
            drpPayScale.SelectedItem.Selected = false;
            btnAdd.Text = "Add";
        }

        /// <summary>
        /// Reloads all rows for the token in lblsTokenNo. A non-numeric label makes Convert.ToInt64
        /// throw; the error is shown and the grid is left as it was.
        /// </summary>
        private void BindDataGrid() {
            try {
                dgrdTAAnnexure.DataSource = mars.DetailTAAnnexureGet (Convert.ToInt64(lblsTokenNo.Text));
                dgrdTAAnnexure.DataBind();
            }
            catch (Exception exp) {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

        private void FillScaleofPay() {
            try {
                drpPayScale.DataSource = mars.FillScaleofPay();
                // The same scaletype column serves as text and value, so the text that
                // btnAdd_Click sends equals the list value.
                drpPayScale.DataTextField = "scaletype";
                drpPayScale.DataValueField = "scaletype";
                drpPayScale.DataBind();
            }
            catch (Exception exp) {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }
        
        /// <summary>
        /// Replies with a script that sets the dialog's returnValue to false and closes the window.
        /// </summary>
        protected void btnClose_Click(object sender, System.EventArgs e) {
			Response.Write("<script> returnValue=false;window.close();</script>");
        }

        /// <summary>
        /// Left-pads the argument with zeros to seven characters and prefixes column 0 of the first
        /// row that common.GetFullTokenNo returns for Session["TOCode"]. For "123" with prefix "AB"
        /// the result is "AB0000123". With no row or a NULL the prefix is empty, giving "0000123".
        /// Any exception shows the error and returns "0", and finally disposes the reader on every
        /// path.
        /// </summary>
        private string GetFullTokenNo(string stxtTokenNo) {
            System.Data.SqlClient.SqlDataReader objSDR = null;
            string sPhrase = null;
            try {
                string strFulTokenNo = null;
                sPhrase = stxtTokenNo;

                objSDR= common.GetFullTokenNo(Session["TOCode"].ToString());
                if ((objSDR.Read())) {
                    strFulTokenNo = (objSDR.IsDBNull(0) ? "" : objSDR.GetString(0));
                }
                sPhrase = sPhrase.PadLeft(7, '0');
                sPhrase = strFulTokenNo + sPhrase;
                if (((objSDR != null))) {
                    ((System.IDisposable)objSDR).Dispose();
                }
                return sPhrase;
            }
            catch (Exception exp) {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
                return "0";
            }
            finally {
                if (((objSDR != null))) {
                    ((System.IDisposable)objSDR).Dispose();
                }
            }
        }
		
		/// <summary>
		/// Adds a browser confirm prompt to the lnkDelete link of data and alternating rows only,
		/// so Delete posts back only if the user accepts. A row without that link makes the
		/// Attributes call throw, and the error is rethrown as ApplicationException with the same
		/// message.
		/// </summary>
		private void dgrdTAAnnexure_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e) {
			try {
				if  ((e.Item.ItemType == System.Web.UI.WebControls.ListItemType.Item) || (e.Item.ItemType == System.Web.UI.WebControls.ListItemType.AlternatingItem)) {
					((System.Web.UI.WebControls.LinkButton)(e.Item.FindControl("lnkDelete"))).Attributes.Add("onclick", "return confirm('Are you sure to delete');");
				}
			}
			catch (Exception exp) {
				throw new System.ApplicationException(exp.Message);
			}
		}

        /// <summary>
        /// Only the Delete command is handled. The clicked row's grid data key is converted to
        /// Int64 for DetailTAAnnexureDel, and the grid is then rebound.
        /// </summary>
        private void dgrdTAAnnexure_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e) {
            try {

			if (e.CommandName == "Delete") {
                mars.DetailTAAnnexureDel(Convert.ToInt64(dgrdTAAnnexure.DataKeys[e.Item.ItemIndex]));
				BindDataGrid();
			}

            }
            catch (Exception exp) {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = exp.Message;
            }
        }

    }
}
