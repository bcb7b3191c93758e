/*
 * Exposes administrative operations by passing each call directly to one AdminDB instance that
 * this object owns. No validation, conversion or exception handling happens here, so results and
 * errors from AdminDB reach the caller unchanged. Several calls made on the same AdminBZ all share
 * that one AdminDB.
 */
using System.Data;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    /// <summary>
    /// Summary description for AdminBZ
    /// </summary>
    public class AdminBZ
    {
        /// <summary>
        /// Created once, when the AdminBZ is constructed, and reused by every method below.
        /// </summary>
        AdminDB admin=new AdminDB();
        public AdminBZ()
        {
        }
        public bool UpdateSecondaryPwds(string pwdXmlText)
        {
            // The XML text is forwarded as given; whether it parses is left to AdminDB.
            return admin.UpdateSecondaryPwds(pwdXmlText);
        }
        public DataSet GetMasterForms()
        {
            return admin.GetMasterForms();
        }
        public DataSet Getindmas(string TOCode)
        {
            return admin.Getindmas(TOCode);
        }
        public DataSet Getindmascode(string Indcode, string TOCode)
        {
            return admin.Getindmascode(Indcode, TOCode);
        }
        public DataSet UsersAllFromUsersAvailable(string TOCode)
        {
            return admin.UsersAllFromUsersAvailable(TOCode);
        }
        public bool TakeBackup(string drive, string dbname, string type)
        {
            // drive, dbname and type are passed through unchecked, so an empty or malformed value
            // shows up only as whatever AdminDB returns or throws.
            return admin.TakeBackup(drive, dbname, type);
        }

        public bool UsersAvailableDelete(string UserId)
        {
            return admin.UsersAvailableDelete(UserId);
        }
     

        public DataSet UsersAvailableGet(string id)
        {
            return admin.UsersAvailableGet(id);
        }
        public bool GForm(string Mode, string AccountsOfficeIdentificationNo, string Aoname, string AOAddressLine1, string AOAddressLine2, string AOAddressLine3, string AOAddressLine4, string AOCity, string AOState, string AOPin, string StdCode, string PhoneNo, string EmailID, string ResponsibalePersonName, string ResponsibalePersonDesignation, string Financialyear, string AOCategory, string ResponsibalePersonpin, string ResponsibalePersonAddress1, string ResponsibalePersonAddress2, string ResponsibalePersonAddress3, string ResponsibalePersonAddress4, string ResponsibalePersonCity, string ResponsibalePersonState, string ResponsibalePersonStdCode, string ResponsibalePersonPhoneno, string ResponsibalePersonEmailID, string ResponsibalePersonMobileno, string StateName, string MinistryDepartmentName, string SubMinistryName, string PAORegistrationNo, string TOCode)
        {
            // Mode is forwarded with the other 32 values in declaration order. Every parameter is
            // a string, so the compiler cannot catch a swapped pair; keep this order matched to
            // AdminDB.GForm.
            return admin.GForm(Mode, AccountsOfficeIdentificationNo, Aoname, AOAddressLine1, AOAddressLine2, AOAddressLine3, AOAddressLine4, AOCity, AOState, AOPin, StdCode, PhoneNo, EmailID, ResponsibalePersonName, ResponsibalePersonDesignation, Financialyear, AOCategory, ResponsibalePersonpin, ResponsibalePersonAddress1, ResponsibalePersonAddress2, ResponsibalePersonAddress3, ResponsibalePersonAddress4, ResponsibalePersonCity, ResponsibalePersonState, ResponsibalePersonStdCode, ResponsibalePersonPhoneno, ResponsibalePersonEmailID, ResponsibalePersonMobileno, StateName, MinistryDepartmentName, SubMinistryName, PAORegistrationNo, TOCode);
        }
        public SqlDataReader GetITHeader(string TOCode)
        {
            // The reader is handed back unread and this class does not close it, so closing it is
            // the caller's job.
            return admin.GetITHeader(TOCode);
        }
    }
}
