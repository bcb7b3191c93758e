/*
 * Sets the salary ECS date and batch number for the session's TO code. On the first request the
 * stored values are loaded, and the button reads "Update" when a date is already stored. On save,
 * the date and batch are combined into a batch key and checked with the business layer. The result
 * becomes the "Y" or "N" flag passed to ControlMasDateUpdation, which decides whether the batch is
 * changed along with the date.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using bravoDor.BusinessRules;
using System.Data.SqlClient;

namespace bravoDor.WebUI.Masters
{
    public partial class ECSDateAssign : System.Web.UI.Page
    {
        MasterBZ bz = new MasterBZ();
        protected void Page_Load(object sender, EventArgs e)
        {
            ErrorLabel1.Visible = false;
            if (!this.Page.IsPostBack)
            {
                try
                {
                    PopulateControlMas();
                }
                catch (Exception ex)
                {
                    ErrorLabel1.ErrorText = ex.Message.ToString();
                }
            }
        }

        private void PopulateControlMas()
        {
            try
            {
                // The using statement covers the following if, so the reader is disposed once the
                // first row has been read. Only that one row is ever used.
                using (SqlDataReader dr = bz.ControlMasGet(Session["TOCode"].ToString()))
                if (dr.Read())
                {
                    txtSalEcsDate.Text = dr["SalEcsSetDate"].ToString();
                    txtbatch.Text = (dr["ecsbatch"].ToString().Length == 0) ? "" : dr["ecsbatch"].ToString();
                    if (txtSalEcsDate.Text != "")
                    {
                        btnSave.Text = "Update";
                    }
                    else
                    {
                        btnSave.Text = "Save";
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
        public void UpdateRecord(string EcsBatchChange)
        {
            if (bz.ControlMasDateUpdation(txtSalEcsDate.Text, txtbatch.Text, EcsBatchChange, Session["TOCode"].ToString()))
            {
                // An "N" flag means the date was saved but the batch was not changed, and the
                // success message says so.
                if (EcsBatchChange == "N")
                {
                    lblMessage1.Text = "Updated successfully........except(ecsbatch)";
                }
                else
                {
                    lblMessage1.Text = "Updated successfully.";
                }
            }
            else
            {
                lblMessage.Text = "Updation failed...";
            }
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            lblMessage.Text = null;
            lblMessage1.Text = "";
            // ecsbatchnochange
            string EcsBatchChange = "";
            try
            {
                if (txtbatch.Text == "")
                {
                    txtbatch.Text = "1";
                }
                if (txtSalEcsDate.Text.Trim() != "" && txtbatch.Text.Trim() != "")
                {
                    try
                    {
                        string fromDate = txtSalEcsDate.Text;
                        System.Globalization.DateTimeFormatInfo dtInfo = new System.Globalization.DateTimeFormatInfo();
                        dtInfo.ShortDatePattern = "dd/MM/yyyy";
                        // The date is read as dd/MM/yyyy. Text that does not parse throws, and the
                        // inner catch shows the message in lblMessage and returns before any
                        // update.
                        DateTime stdFromDate = Convert.ToDateTime(fromDate, dtInfo);
                            // The key is the date as ddMMyy followed by the batch text. For
                            // example, 05/03/2024 with batch 2 gives "0503242".
                            int ds = bz.ValidateNewBatchNumber(stdFromDate.ToString("ddMMyy") + txtbatch.Text, Session["TOCode"].ToString());
                            // A result of 1 sends "N", so the batch is left unchanged. Any other
                            // value sends "Y".
                            if (ds == 1)
                            {
                                EcsBatchChange = "N";
                            }
                            else
                            {
                                EcsBatchChange = "Y";
                            }

                    }
                    catch (Exception ex)
                    {
                        lblMessage.Text = ex.Message;
                        return;
                    }
                }
                else
                {
                    EcsBatchChange = "N";
                }
                    UpdateRecord(EcsBatchChange);
            }
            catch (Exception ex)
            {
                ErrorLabel1.Visible = true;
                ErrorLabel1.ErrorText = ex.Message;
            }
        }
    }
}
