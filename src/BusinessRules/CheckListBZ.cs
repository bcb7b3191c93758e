using System.Data;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    /// <summary>
    /// Summary description for CheckListBZ
    /// </summary>
    public class CheckListBZ
    {
        /// <summary>
        /// The shared CheckListDB serves some methods, while others make a fresh CheckListDB each
        /// call; both routes reach the same data layer.
        /// </summary>
        CheckListDB check = new CheckListDB();
        public CheckListBZ()
        {
        }
        //This method is to read from the Checklist Table
        public SqlDataReader GetCheckList(string billType, string stage)
        {
            CheckListDB checkListDB = new CheckListDB();
            return checkListDB.GetCheckList(billType, stage);
        }

        //System Check lIST 
        public DataTable GetSystemCheckList(string billType, string stage)
        {
            CheckListDB checkListDB = new CheckListDB();
            return checkListDB.GetSystemCheckList(billType, stage);
        }
      
        //This method is to return the given objections in a table format
        public DataSet GivenBillobjectionList(long tokenNo, string billType, string userID, int userTypeId)
        {
            CheckListDB checkListDB = new CheckListDB();
            return checkListDB.GivenBillobjectionList(tokenNo, billType, userID, userTypeId);
        }
        /// <summary>
        /// The SQL statement text is handed to the data layer as given, so whatever builds it
        /// decides what runs.
        /// </summary>
        public SqlDataReader GetQueryReason4BillType(string sqlStatement)
        {
            CheckListDB checkListDB = new CheckListDB();
            return checkListDB.GetQueryReason4BillType(sqlStatement);
        }
        public SqlDataReader GetDDOAddress(string docode)
        {
            return check.GetDDOAddress(docode);
        }
        //This method is used to delete the given objections of the user
        public void DeleteBillObjections(long tokenNo, string billType, string userID, int userTypeId)
        {
            check.DeleteBillObjections(tokenNo, billType, userID, userTypeId);
        }
        /// <summary>
        /// Counts objections for one auditor on a token, while the method below counts them for the
        /// token across all auditors.
        /// </summary>
        public int GetAuditorwiseObjectioncount(long tokenNo, string UserID)
        {
            return check.GetAuditorwiseObjectioncount(tokenNo,UserID);
        }
        public int GetAuditorObjectioncount(long tokenNo)
        {
            return check.GetAuditorObjectioncount(tokenNo);
        }
        public void UpdateOnlineBillRejectStatus(long tokenNo)
        {
            check.UpdateOnlineBillRejectStatus(tokenNo);
        }
        //update audit_flag4 - Uploaded bill rejected on 25/11/2011
        public void UpdateAuditFlag4Onlinebill(long tokenNo)
        {
            check.UpdateAuditFlag4Onlinebill(tokenNo);
        }
        //Get overruling remarks for given AOC user levels  - on 25/11/2011
        public string GetAuditorOverruleRemark(long tokenNo)
        {
            return check.GetAuditorOverruleRemark(tokenNo);
        }
        //save overruling remarks for given AOC user levels - on 25/11/2011
        public void SaveAuditorOverruleRemark(long tokenNo, string Remarks)
        {
            check.SaveAuditorOverruleRemark(tokenNo, Remarks);
        }
        /// <summary>
        /// Orders and audit level are stored with each objection; the caller supplies them.
        /// </summary>
        public bool BillObjectionIns(long tokenNo, string objectionContent, string billType, string userId, int userTypeId, int orders, int auditlevel)
        {
            return check.BillObjectionIns(tokenNo, objectionContent, billType, userId, userTypeId, orders, auditlevel);
        }
        //save new audit rule remarks for the given bill
        public void SaveNewAuditRule(long tokenNo, string Remarks)
        {
            check.SaveNewAuditRule(tokenNo, Remarks);
        }
        public string GetNewAuditRule(long tokenNo)
        {
            return check.GetNewAuditRule(tokenNo);
        }
        public void UpdateAuditorIDforBillReject(long tokenno)
        {
            check.UpdateAuditorIDforBillReject(tokenno);
        }
    }
}
