/*
 * Reads, adds and deletes LTC records for one employee, identified by id number and suffix,
 * through the select_LTCDetails, Add_LTCDetails and Del_LTCDetails procedures. One clsdbCommand is
 * created in the constructor and reused by every call, so each method clears its parameters before
 * adding its own.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsLTCDetailsDB
    {
        #region DataMembers
           /// <summary>
           /// Created once per instance and shared by all three methods.
           /// </summary>
           private clsdbCommand _objdbcmd;
	    #endregion DataMembers

        #region Constructor
        public clsLTCDetailsDB()
        {
            _objdbcmd = new clsdbCommand();
        }
        #endregion Constructor

        #region public Methods

        /// <summary>
        /// Returns the LTC rows for one employee; the id number and suffix are sent as char values
        /// of sizes 10 and 6.
        /// </summary>
        public DataTable SelectLTCDetails(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);

                _objdbcmd.TableName = "LTCDetails";
                _objdbcmd.ProcedureName = "select_LTCDetails";

                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Every input arrives as a string. The order date and the from and to dates are parsed
        /// with Convert.ToDateTime, so a malformed date raises FormatException, rethrown as
        /// ApplicationException, before the insert runs.
        /// </summary>
        public void AddLTCDetails(string m_idno, string m_idsuffix, string m_ltcno, string m_block,
                                  string m_order, string m_orderdate, string m_place, string m_nature,
                                  string m_fromdate, string m_todate, string m_ltcavailed, string m_description)
        {
            try
            {
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@LTCNo", "char", 4, m_ltcno);
                _objdbcmd.CreateParameters("@BlockYear", "varchar", 15, m_block);
                _objdbcmd.CreateParameters("@OrderNo", "varchar", 30, m_order);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                _objdbcmd.CreateParameters("@Place", "varchar", 20, m_place);
                _objdbcmd.CreateParameters("@Nature", "varchar", 1, m_nature);
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(m_fromdate));
                _objdbcmd.CreateParameters("@ToDate", "date", 8, Convert.ToDateTime(m_todate));
                _objdbcmd.CreateParameters("@LtcAvailed", "varchar", 2, m_ltcavailed);
                _objdbcmd.CreateParameters("@Description", "varchar", 100, m_description);

                _objdbcmd.TableName = "LTCDetails";
                _objdbcmd.ProcedureName = "Add_LTCDetails";

                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Has no try/catch, so unlike the other two methods its exceptions reach the caller with
        /// their original type.
        /// </summary>
        public void DeleteLtc(string m_idno, string m_idsuffix, string m_ltcno)
        {
            _objdbcmd.ClearParameters();

            _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
            _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
            // The record to delete is identified by id number, suffix and LTC number together.
            _objdbcmd.CreateParameters("@LTCNo", "char", 4, m_ltcno);

            _objdbcmd.TableName = "LTCDetails";
            _objdbcmd.ProcedureName = "Del_LTCDetails";

            _objdbcmd.ExecuteNonQuery();
        }

        #endregion public Methods
    }
}
