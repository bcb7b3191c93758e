/*
 * Holds the application's shared constants and enums: relative page paths for redirects, status
 * messages and query strings, button captions, one-letter type codes, values for report printer
 * output, the application mode and user type enums, and a few helpers. Pages compare button
 * captions with SAVE_LABEL and UPDATE_LABEL and cast the session's mode to APP_MODE, so changing
 * these values changes that behaviour.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System;


namespace bravoDor.WebUI
{
	/// <summary>
	/// This class holds all global application constants
	/// and enums.
	/// </summary>
	public class AppGlobal
	{


        #region Application Specific Constants
        /// <summary>
        /// Starts with ?, so it is appended directly after a page path such as LOGIN_DEFAULT_PAGE.
        /// </summary>
        public const string SESSION_EXPIRED = "?&msg=Session expired, Please login again";
        public const string DATA_SAVED = "Data saved.";
        public const string DATA_UPDATED = "Data updated.";
        /// <summary>
        /// Paths are relative with ../, so they resolve from a page one folder below the site root;
        /// several names share the same target.
        /// </summary>
        public const string COUNTER_DEFAULT_PAGE = "../Counter/EcsNewCounterMain.aspx";
        public const string AUDIT_HOME_PAGE = "../Audit/AuditDefault.aspx";

        public const string AUDIT_DEFAULT_PAGE = "../Audit/AuditDefault.aspx";
        public const string CHEQUE_INPUT_ENTRY_PAGE = "../Input/InputChequeEntry.aspx";
        public const string INPUT_DEFAULT_PAGE = "../Input/InputDefault.aspx";
        public const string INPUT_MAIN_PAGE = "../Input/InputMain.aspx";
        public const string INPUT_REC_PAGE = "../Input/ReceiptMain.aspx";
        public const string INPUT_CHEQUE_PAGE = "../Input/ChequeInput.aspx";
        public const string LOGIN_DEFAULT_PAGE = "../Admin/login.aspx";
        public const string PASS_ORDER_PAGE = "../Audit/PassOrder.aspx";
        public const string CHEQUE_PRINTING_DEFAULT_PAGE = "../Cheque/chequeentry.aspx";
        public const string ADMIN_DEFAULT_PAGE = "../Admin/AdminHome.aspx";
        public const string PRINT_DEFAULT_PAGE = "../Admin/PrintDefault.aspx";
        public const string Query_DEFAULT_PAGE = "../Query/QueryDefault.aspx";
        public const string Bank_DEFAULT_PAGE = "../Bank/BankChallanAccept.aspx";
        public const string Super_User_DEFAULT_PAGE = "../SuperUser/SPDefault.aspx";
        public const string Online_User_HOME_PAGE = "../OnlineUser/OnlineMain.aspx";
        public const string Online_User_DEFAULT_PAGE = "../OnlineUser/OnlineUserDefault.aspx";
        public const string Online_Bills_HOME_PAGE = "../Audit/OnlineBills.aspx";
        public const string Online_User_LOGIN_PAGE = "../Admin/Userlogin.aspx";
        public const string AMModule_HOME_PAGE = "../Admin/AMMainForm.aspx";
        public const string View_P1Records = "../Reports/ViewRecords.aspx";
        public const string CROSS_CHECK_INPUT_PAGE = "../Reports/CrossCheck.aspx";
        public const string COUNTER_PAYMENT_REGISTER_REPORT = "../Reports/CounterPaymentRegisterReport.aspx";
        public const string ACCOUNT_REPORT_DEFAULT_PAGE = "../Reports/AGReportMenus.aspx";
        public const string CHEQUE_UPDATE_PAGE = "../Input/UpdateChequeEntry.aspx";
        public const string ECS_DEFAULT_PAGE = "../Admin/EcsHome.aspx";
        public const string BUD_DEFAULT_PAGE = "../Admin/BudgetHome.aspx";
        public const string upload_DEFAULT_PAGE = "../Reports/uploadMenus.aspx";
        public const string AM_redirect = "../AMReports/Recipt.aspx";
        public const string MiseReport_DEFAULT_PAGE = "../MiseReports/Main.aspx";
        public const string TweentyFourG_DEFAULT_PAGE = "../MiseReports/Main.aspx";
        public const string Deposits_DEFAULT_PAGE = "../MiseReports/Main.aspx";
        public const string SuperUser_DEFAULT_PAGE = "../Super/MainMenu.aspx";
        public const string Master_DEFAULT_PAGE = "../Admin/DDOLogin.aspx";
        public const string Counter_CounterLogIN_PAGE = "../Counter/OnlineBillCounter.aspx";
        public const string Admin_MHCodeChange_PAGE =  "../Admin/MHCodeChange.aspx";
        public const string Master_DDOLogin_PAGE = "../Admin/MasterHome.aspx";
        public const string Scroll_PAGE = "../ScrollUpload/ScrollHome.aspx";

        public const string CTA = "../Admin/RevertEcsBatch.aspx";

        #endregion
        #region Common Constants
        /// <summary>
        /// Captions double as mode markers: the receipt page chooses between save and update by
        /// comparing its button text with these, ignoring case.
        /// </summary>
        public const string SAVE_LABEL = "Save";
        public const string UPDATE_LABEL = "Update";
        public const string PASS_LABEL = "Pass";
        public const string AUDITOR4_LABEL = "Show Checklist";

        #region PAYMENT TYPES
        public const string PAY = "P";
        public const string GRANTS = "G";
        public const string WAGES = "W";
        public const string OTHERS = "O";
        public const string PENSIONS = "S";
        #endregion
        #region RECOVERY/REFUND TYPE
        /// <summary>
        /// One-letter stored codes; RECEIPT R and REFUND U match the nature values the receipt page
        /// tests.
        /// </summary>
        public const string CASH_RECOVERY = "C";
        public const string CHEQUE = "Q";
        public const string RECEIPT = "R";
        public const string REFUND = "U";
        public const string FUNDS_REMITTENCE = "F";
        public const string OTHER_RECEIPTS = "O";
        #endregion
        #region CHALLAN TYPE
        public const string CR_CHALLAN = "C";
        public const string PAYMENTS = "P";
        public const string RECEIPTS = "R";
        #endregion
        #region Report Format Escape Sequence
        /// <summary>
        /// Characters and numbers for report output; GetPageBreak turns PGBREAK 12 into the ASCII
        /// form feed character.
        /// </summary>
        public const char BOLDON = 'E';//69;
        public const char BOLDOFF = 'F';//70;
        public const int ITALICON = 4;
        public const int ITALICOFF = 5;
        public const int BIGON = 14;
        public const int BIGOFF = 20;
        public const int PGBREAK = 12;
        public const int COMPON = 15;
        public const int COMPOFF = 18;
        public const int ULINEON = -1;
		public const int ULINEOFF = 0;
        #endregion
        #endregion

        #region Enums
        #region MODES
        /// <summary>
        /// This enum signifies the mode of the application
        /// </summary>
        public enum APP_MODE
        {
            /// <summary>
            /// Values run from 0 to 7 in declaration order; the session's mode is cast to this
            /// enum, so reordering members changes what a stored value means.
            /// </summary>
            BILL_PROCESS=0,
            BILL_UPDATE,
            BILL_PASSING,
            PASS_ORDER,
            PRINT,
            BANK,
            SUPERUSER,
            ONLINE_BILL_SUBMISSION
        }
        #endregion
        #region USER TYPE
        /// <summary>
        /// This says what type of user can use the application
        /// </summary>
        public enum USER_TYPE
        {
            /// <summary>
            /// Numbering starts at 1 and rises by one up to ScrollUpload (28); CTA is fixed at 31,
            /// so 29 and 30 are skipped. Inserting a member before ScrollUpload shifts every later
            /// implicit value.
            /// </summary>
            Counter=1,
            Auditor1,
            Auditor2,
            Auditor3,
            Input,
            Administrator,
            Cheque,
            Print,
            Query,
            Bank,
            SuperUser,
            OnlineUser,
            Auditor4,
            Report,
            Ecs,
            Verify,
            Budget,
            upload,
            Receipt,
            AM,
            MiseReport,
            G1,
            Super,
            dep,
            Master,
            OnLineCounter,
            MHChange,
			ScrollUpload,
            CTA = 31
        }
        #endregion
        #endregion
        
        #region "Utility functions"

        /// <summary>
        /// Returns character 27, the ASCII escape character.
        /// </summary>
        public static char GetCtrl()
        {
            return (Convert.ToChar(27));

        }
        public static char GetPageBreak()
        {
            return (Convert.ToChar(PGBREAK));
        }
        /// <summary>
        /// Returns a query string to append to a page path.
        /// </summary>
        public static string GetBillSaveMessage()
        {
            return "?msg=Saved successfully";
        }
        public static string GetBillUpdateMessage()
        {
            return "?msg=Updated successfully";
        }
        // The item showing a name read back from a column that may have cut it: the exact match, else the first item
        // whose text starts with it.
        public static ListItem FindByStoredText(ListItemCollection items, string text)
        {
            // An exact text match is taken first; the loop assigns only while found is still null,
            // so it never replaces that match. Example: for items Alpha and Alpine with text Alp,
            // there is no exact match, so Alpha is returned. Empty text returns the first item
            // when no item has empty text; null text makes StartsWith throw.
            ListItem found = items.FindByText(text);
            foreach (ListItem item in items)
                if (found == null && item.Text.StartsWith(text)) found = item;
            return found;
        }
        #endregion
        #region Common Methods
        /// <summary>
        /// Disables every WebControl in the tree except plain Label and Panel, recursing into all
        /// children. The test compares type names from ToString, so subclasses of Label or Panel
        /// are disabled, and controls inside a Panel are still visited and disabled. Any exception
        /// is rethrown as an ApplicationException carrying only its message. Unlike the static
        /// helpers, this needs an AppGlobal instance.
        /// </summary>
        public void HideControls4Auditor4(Control ctrl)
        {
            try
            {
                if (ctrl is WebControl &&
                    ctrl.ToString() != "System.Web.UI.WebControls.Label"
                    && ctrl.ToString() != "System.Web.UI.WebControls.Panel")
                    ((WebControl)ctrl).Enabled = false;
                foreach (Control c in ctrl.Controls)
                {
                    HideControls4Auditor4(c);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException (e.Message);
            }
        }
        #endregion
    }
}
