/*
 * Serves the DList report through several stored procedures. AllocateVnoDList runs a procedure
 * without reading any result, GetDataforDList returns the DList rows, and GetRefp3 returns the
 * RefP3 subject table. SPF26CExists tests whether a DPCode exists, and three methods return single
 * amounts for a token as strings. Each method creates a new SqlConnection in the shared connection
 * field and calls its procedure through SqlHelper. Date inputs pass through cvtdt.cvtdate, and
 * every failure is rethrown as an ApplicationException carrying only the message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
using bravoDor.DataAccess;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsDlistDB
    {
        string connectionString;
        private SqlConnection connection;
        private Converttodate cvtdt = new Converttodate();

        public clsDlistDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Runs the procedure for its effect only. The method returns nothing, and any rows or
        /// counts the procedure produces are discarded.
        /// </summary>
        public void AllocateVnoDList(string sacno, string sfromdate, string stodate, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                // Here @TOCode is bound as NVarChar(4), unlike the VarChar(4) used by the other
                // report classes.
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AllocateVnoDList", sparam);
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        public DataTable GetDataforDList(string sacno, string sfromdate, string stodate, string TOCode)
        {
            DataTable dtlselect = new DataTable();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[4];
                sparam[0] = ModHelper.CreateParameter("@sano", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                sparam[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                sparam[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                sparam[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                dtlselect = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDataforDList", sparam).Tables[0];
                return dtlselect;
            }
            catch (Exception ex)
            {
                throw (new ApplicationException(ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Needs no parameters, so ExecuteDataset is called without a parameter array. The empty
        /// DataTable created first is replaced by the result.
        /// </summary>
        public DataTable GetRefp3()
        {
            DataTable dtlrp3;
            try
            {
                connection = new SqlConnection(connectionString);
                dtlrp3 = new DataTable();
                dtlrp3 = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRefP3Subject").Tables[0];
                return dtlrp3;                
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        public bool SPF26CExists(string DPCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam;
                sparam = new SqlParameter[1];
                // DPCode is sent as a VarChar of length 11.
                sparam[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 11, ParameterDirection.Input, DPCode);
                // The parameter array built above is passed to this call.
                object s = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "SPF26CExists", sparam);
                // Any non-null scalar counts as found, including a zero or a DBNull value. Only a
                // null result gives false.
                return s == null ? false : true;
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            
        }

        /// <summary>
        /// Returns the scalar from GetCRAmount as text, or an empty string when the result is null.
        /// For example, a decimal 1500.50 comes back as "1500.50" under a culture that uses a point
        /// as the decimal separator.
        /// </summary>
        public string GetCRAmount(long TokenNo)
        {
            // This placeholder never reaches the return: either ExecuteScalar replaces it, or a
            // throw leaves the method.
            object s = new object();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[1];
                sparam[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                s = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCRAmount", sparam);
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            // Returns an empty string rather than "0" for a missing value, unlike
            // GetAmountforDLeaf.
            if (s == null)
                return "";
            return s.ToString();
        }
        public string GetFAAmount(long TokenNo)
        {
            object s = new object();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[1];
                sparam[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                s = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetFAAmount", sparam);
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            if (s == null)
                return "";
            return s.ToString();
        }
        /// <summary>
        /// Same pattern again, calling GetORAmount.
        /// </summary>
        public string GetORAmount(long TokenNo)
        {
            object s = new object();
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sparam = new SqlParameter[1];
                sparam[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);

                s = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetORAmount", sparam);
            }
            catch (Exception Ex)
            {
                throw (new ApplicationException(Ex.Message));
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            if (s == null)
                return "";
            return s.ToString();
        }
    }
}
