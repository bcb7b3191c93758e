/*
 * Passes login, password change and reset, session logging, online-user tracking and DDO or CTA
 * login calls to the LoginDB held in ldb, and returns its results unchanged. No method checks or
 * transforms its arguments, so user IDs and passwords reach LoginDB exactly as the caller gives
 * them.
 */
namespace bravoDor.BusinessRules {
    using System.Data;
    using bravoDor.DataAccess;

    public class LoginBZ
    {
        #region Members
        /// <summary>
        /// Built once with the object and used by every method.
        /// </summary>
        LoginDB ldb = new LoginDB();
        #endregion

        #region Constructor
        public LoginBZ(){}
        #endregion
         #region Methods
        public int[] LoginUser(string userID, string originalPassword, string secondaryPwd)
        {
            return ldb.LoginUser(userID, originalPassword, secondaryPwd);
        }

        public int OnlineLoginUser(string userID, string originalPassword)
        {
            return ldb.OnlineLoginUser(userID, originalPassword);
        }

        public string GetUserRole(string userTypeID)
        {
            return ldb.GetUserRole(userTypeID);
        }
        public long doSessionStartLog(string userId, string machine)
        {
            return ldb.doSessionStartLog(userId, machine);
        }

        public bool doSessionEndLog(long Id)
        {
            return ldb.doSessionEndLog(Id);
        }

        public DataTable GetControlMas(string TOCode)
        {
            return ldb.GetControlMas(TOCode);
        }
        /// <summary>
        /// The user ID, originalPassword and oldPassword are passed in the same order they arrive;
        /// the two passwords are both strings, so a swap still compiles.
        /// </summary>
        public bool ChangeUserPassword(string userID, string originalPassword, string oldPassword)
        {
            return ldb.ChangeUserPassword(userID, originalPassword, oldPassword);
        }
        /// <summary>
        /// Returns nothing, so a failed reset can surface only as an exception from LoginDB.
        /// </summary>
        public void ResetUserPassword(string userID, string originalPassword, string TOCode)
        {
            ldb.ResetUserPassword(userID, originalPassword, TOCode);
        }
        public DataTable ListAllUsers()
        {
            return ldb.ListAllUsers();
        }
        public DataTable CheckUsersAvailable(string UserId)
        {
            return ldb.CheckUsersAvailable(UserId);
        }
        /// <summary>
        /// The five strings go to LoginDB in this order, and the int returned is LoginDB's own
        /// result.
        /// </summary>
        public int UsersAvailableIns(string UserId, string SessionId, string MachineIP, string MachineName, string TOCode)
        {
            return ldb.UsersAvailableIns(UserId, SessionId, MachineIP, MachineName,TOCode);
        }
        public int UsersAvailableDel(string SessionId)
        {
            return ldb.UsersAvailableDel(SessionId);
        }
        public int UsersAvailableDelAll()
        {
            return ldb.UsersAvailableDelAll();
        }
        #endregion
        #region Login Page for DDO

        public System.Data.DataSet DDOLoginTreasuryCodeGet()
        {
            return ldb.DDOLoginTreasuryCodeGet();
        }

        public System.Data.DataSet DDOLoginDDOCodeGet(string TOCODE)
        {
            return ldb.DDOLoginDDOCodeGet(TOCODE);
        }




        public System.Data.DataSet DDOLoginGetPassword(string DOCODE)
        {
            return ldb.DDOLoginGetPassword(DOCODE);
        }

        /// <summary>
        /// Takes only a new password with no old one, unlike ChangeUserPassword and
        /// ChangeCTAUserPassword.
        /// </summary>
        public bool UpdateDDOUserPassword(string userid, string tocode, string newpassword)
        {
            return ldb.UpdateDDOUserPassword(userid, tocode, newpassword);
        }
        #endregion

        public DataTable LoginCtaUser(string Userid)
        {
            return ldb.LoginCtaUser(Userid);
        }




        public bool ChangeCTAUserPassword(string userID, string Password, string secPassword)
        {
            return ldb.ChangeCTAUserPassword(userID, Password, secPassword);
        }
    }
}
