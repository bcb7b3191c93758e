/*
 * Reads, adds and deletes leave records for an employee through the select_Leave, Add_Leave and
 * Del_Leave procedures. Add15DaysLeave is a shorter insert that takes only the order, kind of
 * leave, admissible days and remarks. Every method creates its own clsdbCommand before use, so the
 * empty constructor leaves the field unset until the first call and no parameters carry over
 * between calls. Failures are rethrown as ApplicationException that keeps only the message.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsLeaveDB
    {
        #region DataMembers
           /// <summary>
           /// Assigned anew at the start of every method, so it only ever holds the command of the
           /// latest call.
           /// </summary>
           private clsdbCommand _objdbcmd;
	    #endregion DataMembers

        #region Constructor
        /// <summary>
        /// Nothing to set up, because each method builds its own command.
        /// </summary>
        public clsLeaveDB()
        {
        }
        #endregion Constructor

        #region public Methods

        /// <summary>
        /// Returns the leave rows for one employee id number and suffix.
        /// </summary>
        public DataTable SelectLeave(string m_idno, string m_idsuffix)
        {
            try
            {

                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);

                _objdbcmd.TableName = "LeaveParticulars";
                _objdbcmd.ProcedureName = "select_Leave";

                return _objdbcmd.ExecuteQuery(_objdbcmd.TableName);

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Adds one leave order. The order number must parse into Int32 and the admissible days into
        /// Int16, so out-of-range values raise OverflowException, which is rethrown as ApplicationException.
        /// </summary>
        public void AddLeave(string m_idno, string m_idsuffix, string m_orderno, string m_orderdate,
                            string m_kindofleave, string m_gazettepage, string m_grantedfrom, string m_grantedto,
                            string m_admissibledays, string m_post, string m_station, string m_remarks)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                // Convert.ToInt32 on a null string gives 0, so a missing order number is sent as
                // 0. Text such as "A12" raises FormatException.
                _objdbcmd.CreateParameters("@OrderNo", "int", 4, Convert.ToInt32(m_orderno));
                _objdbcmd.CreateParameters("@KindOfLeave", "char", 15, m_kindofleave);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                // The granted-from and granted-to values are passed on as strings; only the order
                // date is converted here.
                _objdbcmd.CreateParameters("@GrantedFrom", "date", 8, m_grantedfrom);
                _objdbcmd.CreateParameters("@GrantedTo", "date", 8, m_grantedto);
                _objdbcmd.CreateParameters("@GazettePage", "varchar", 50, m_gazettepage);
                _objdbcmd.CreateParameters("@Post", "varchar", 20, m_post);
                _objdbcmd.CreateParameters("@Station", "varchar", 25, m_station);
                // For example, "40000" fails the Int16 conversion even though the parameter is
                // declared int.
                _objdbcmd.CreateParameters("@AdmissibleDays", "int", 4, Convert.ToInt16(m_admissibledays));
                _objdbcmd.CreateParameters("@Remarks", "varchar", 100, m_remarks);

                _objdbcmd.TableName = "LeaveParticulars";
                _objdbcmd.ProcedureName = "Add_Leave";


                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }

        }

        /// <summary>
        /// Takes the order number as an int already, so nothing is parsed. The row is matched by id
        /// number, suffix and order number.
        /// </summary>
        public void DeleteLeave(string m_idno, string m_idsuffix, int m_orderno)
        {
            try
            {
                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@OrderNo", "int", 4, m_orderno);

                _objdbcmd.TableName = "LeaveParticulars";
                _objdbcmd.ProcedureName = "Del_Leave";


                _objdbcmd.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Order number and admissible days arrive as ints and only the order date is parsed, so a
        /// malformed date is the one conversion failure that can happen here.
        /// </summary>
        public void Add15DaysLeave(string m_idno, string m_idsuffix, int m_orderno, string m_orderdate,
                                   string m_kindofleave, int m_admissible, string m_remarks)
        {
            try
            {

                _objdbcmd = new clsdbCommand();
                _objdbcmd.ClearParameters();

                _objdbcmd.CreateParameters("@EmpIdNo", "char", 10, m_idno);
                _objdbcmd.CreateParameters("@EmpIdSuffix", "char", 6, m_idsuffix);
                _objdbcmd.CreateParameters("@OrderNo", "int", 4, m_orderno);
                _objdbcmd.CreateParameters("@OrderDate", "date", 8, Convert.ToDateTime(m_orderdate));
                _objdbcmd.CreateParameters("@KindOfLeave", "char", 15, m_kindofleave);
                _objdbcmd.CreateParameters("@AdmissibleDays", "int", 4, m_admissible);
                _objdbcmd.CreateParameters("@Remarks", "varchar", 100, m_remarks);

                _objdbcmd.TableName = "LeaveParticulars";
                _objdbcmd.ProcedureName = "Add15DaysLeave";


                _objdbcmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion public Methods
    }
}
