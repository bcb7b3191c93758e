/*
 * Reads and maintains an employee's service history rows, keyed by id number, suffix and post
 * number, and updates the employee's designation. Unlike the other classes here, it creates one
 * clsdbCommand in the constructor and reuses it in every method. Each call therefore starts with
 * ClearParameters before adding its own parameters, setting table and procedure names, and
 * executing. Adding comes in two forms, with and without a to-date and to-session, each calling
 * its own procedure. Dates are parsed with Convert.ToDateTime before the call, and failures are
 * rethrown as ApplicationException with only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
namespace bravoDor.DataAccess.PreAuditDB
{
    
    public class clsServiceDetailsDB
    {
        /// <summary>
        /// This one object is shared by every call on the instance, so each method clears the
        /// parameters before adding its own.
        /// </summary>
        private clsdbCommand _objdbcmd;
        
        public clsServiceDetailsDB()
        {
            // Created once here rather than per call, which is why none of the methods constructs
            // its own command.
            _objdbcmd = new clsdbCommand();
        }
        
        /// <summary>
        /// Returns the result of select_ServiceDetails for one employee id and suffix as a
        /// DataTable.
        /// </summary>
        public DataTable SelectService(string m_idno, string m_idsuffix)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "select_ServiceDetails";
                return _objdbcmd.ExecuteQuery("SeviceDetails");
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Takes thirteen string inputs. The from, to and order dates are parsed before the call,
        /// while basic pay is passed through as varchar text without any parsing.
        /// </summary>
        public void AddService(string m_idno, string m_idsuffix, string m_postno, string m_postname, string m_fromdate, string m_fromsession, string m_todate, string m_tosession, string m_place, string m_order, string m_orderdate, string m_substance, string m_basicpay)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@PostNo", "char", 4, m_postno);
                _objdbcmd.CreateParameters("@PostName", "varchar", 30, m_postname);
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(m_fromdate));
                _objdbcmd.CreateParameters("@FromSession", "varchar", 2, m_fromsession);
                _objdbcmd.CreateParameters("@ToDate", "date", 8, Convert.ToDateTime(m_todate));
                _objdbcmd.CreateParameters("@ToSession", "varchar", 2, m_tosession);
                _objdbcmd.CreateParameters("@Place", "varchar", 30, m_place);
                _objdbcmd.CreateParameters("@Order", "varchar", 30, m_order);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                _objdbcmd.CreateParameters("@Substance", "char", 30, m_substance);
                _objdbcmd.CreateParameters("@BasicPay", "varchar", 15, m_basicpay);
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "Add_ServiceDetails";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public void UpdateService(string m_idno, string m_idsuffix, string m_postname)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@EmpDesignation", "varchar", 30, m_postname);
                _objdbcmd.TableName = "PersonalDetails";
                _objdbcmd.ProcedureName = "Update_Service";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Same as AddService but without the to-date and to-session, calling
        /// Add_ServiceDetailsWithoutToDate, so a post with no end date needs no date to parse.
        /// </summary>
        public void AddServiceWithoutToDate(string m_idno, string m_idsuffix, string m_postno, string m_postname, string m_fromdate, string m_fromsession, string m_place, string m_order, string m_orderdate, string m_substance, string m_basicpay)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@PostNo", "char", 4, m_postno);
                _objdbcmd.CreateParameters("@PostName", "varchar", 30, m_postname);
                _objdbcmd.CreateParameters("@FromDate", "date", 8, Convert.ToDateTime(m_fromdate));
                _objdbcmd.CreateParameters("@FromSession", "varchar", 2, m_fromsession);
                _objdbcmd.CreateParameters("@Place", "varchar", 30, m_place);
                _objdbcmd.CreateParameters("@Order", "varchar", 30, m_order);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                _objdbcmd.CreateParameters("@Substance", "char", 30, m_substance);
                _objdbcmd.CreateParameters("@BasicPay", "varchar", 15, m_basicpay);
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "Add_ServiceDetailsWithoutToDate";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Removes one service row selected by id, suffix and post number, with the post number
        /// sent as char of size 4.
        /// </summary>
        public void DeleteService(string m_idno, string m_idsuffix, string m_postno)
        {
            try
            {
                _objdbcmd.ClearParameters();
                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@PostNo", "char", 4, m_postno);
                _objdbcmd.TableName = "ServiceDetails";
                _objdbcmd.ProcedureName = "Del_ServiceDetails";
                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        

    }
    
}
