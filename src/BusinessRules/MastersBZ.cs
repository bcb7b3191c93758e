/*
 * Passes user-master and Table1 requests straight through to MastersDB and returns its result
 * unchanged, with no checks or transformation at this level. Each MastersBZ owns two separate
 * MastersDB objects. The user insert, update, delete and list calls go through masDB, while the
 * single-user lookup and the Table1 calls go through db. Readers returned here stay open until the
 * caller closes them.
 */
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class MastersBZ
    {
        /// <summary>
        /// masDB and db are two distinct instances, so anything a MastersDB keeps between calls is
        /// not shared between them.
        /// </summary>
        MastersDB masDB = new MastersDB();
        MastersDB db = new MastersDB();

        public SqlDataReader masUserTypesGet()
        {
            return masDB.masUserTypesGet();
        }

        public SqlDataReader masUserStatusGet()
        {
            return masDB.masUserStatusGet();
        }

        public bool masUsersIns(string UserID, string UserName, string OriginalPassword, string SecondaryPassword, int UserTypeID, string StatusID, string TOCode, string BAS, string Unit)
        {
            return masDB.masUsersIns(UserID, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode, BAS, Unit);
        }

        public bool masUsersUpt(string UserID, string UserName, string OriginalPassword, string SecondaryPassword, int UserTypeID, string StatusID, string TOCode, string BAS, string Unit)
        {
            return masDB.masUsersUpt(UserID, UserName, OriginalPassword, SecondaryPassword, UserTypeID, StatusID, TOCode, BAS, Unit);
        }

        public bool UsersDel(string UserID, string TOCode)
        {
            return masDB.UsersDel(UserID, TOCode);
        }

        public DataSet masUsersGetAll(string TOCode)
        {
            return masDB.masUsersGetAll(TOCode);
        }

        /// <summary>
        /// Uses db rather than masDB, unlike the other user methods above.
        /// </summary>
        public SqlDataReader UsersGet(string UserID, string TOCode)
        {
            return db.UsersGet(UserID, TOCode);
        }

        public bool Table1Ins(int eid, string ename, string dob)
        {
            return db.Table1Ins(eid, ename, dob);
        }
        public bool Table1Upt(int eid, string ename, string dob)
        {
            return db.Table1Upt(eid, ename, dob);
        }
        public DataSet Table1Get()
        {
            return db.Table1Get();
        }
    }
}
