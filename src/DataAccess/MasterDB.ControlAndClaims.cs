/*
 * Wraps SQL Server stored procedures as methods of MasterDB: insert, update, delete and fetch
 * calls for several lookup and control tables, plus a batch-number check that reads an output
 * parameter. Most methods build a SqlParameter array through ModHelper.CreateParameter, put a new
 * SqlConnection built from connectionString into the class's shared connection field, and pass
 * both to SqlHelper with CommandType.StoredProcedure. Insert and update methods return true only
 * when exactly one row is reported affected, and delete methods discard the count. DataSet methods
 * dispose the connection in finally, while SqlDataReader methods leave it open for the reader they
 * return. Every method rethrows any failure as a plain Exception that wraps the original.
 */
using System.Data.SqlClient;
using System;
using System.Data;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// MasterDB
    /// </summary>
    public partial class MasterDB
    {
        /// <summary>
        /// refpenGet
        /// </summary>
        /// <returns> DataSet </returns>
        public DataSet refpenGet()
        {
            // refpenGet fills a DataSet from the parameterless refpenGet procedure. The
            // try/finally releases the connection whether the call succeeds or throws.
            try
            {
                // The connection goes into the class-level connection field, not a local, so the
                // finally block disposes whatever that field holds at that moment. Each call
                // replaces the field with its own new connection.
                connection = new SqlConnection(connectionString);
                // A DataSet is a disconnected copy of the result rows, so it stays usable after
                // the finally block has disposed the connection.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "refpenGet");
            }
            catch (Exception ex)
            {
                // The new Exception keeps the message and puts the original, for example a
                // SqlException, in InnerException. A caller that catches by the SQL exception type
                // will not match it and has to look at InnerException instead.
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                // If the SqlConnection constructor throws, for example on a malformed connection
                // string, the field still holds whatever an earlier call left there, which may be
                // null. The check covers that case, and disposing a connection that is already
                // disposed does no harm.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// refpenDelete runs the refpenDelete procedure with DPCode and ID and returns nothing. A
        /// call that matches no row looks the same to the caller as one that deletes, and only an
        /// exception signals failure.
        /// </summary>
        public void refpenDelete(string DPCode, int ID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[2];

                // SqlClient binds stored-procedure parameters by name, so listing @ID before
                // @DPCode does not change which value reaches which procedure argument.
                sqlParms[0] = ModHelper.CreateParameter("@ID", SqlDbType.NVarChar, 5, ParameterDirection.Input, ID);
                sqlParms[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);

                // The affected-row count returned here is dropped.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refpenDelete", sqlParms);


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }

        /// <summary>
        /// refpenIns
        /// </summary>
        /// <param name="DPCode"></param>
        /// <param name="Subject"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public bool refpenIns(string DPCode, string Subject, string Desc)
        {
            // refpenIns sends DPCode, Subject and Desc to the refpenIns procedure, declared as
            // NVarChar of sizes 15, 11 and 25.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                sqlParms[1] = ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 11, ParameterDirection.Input, Subject);
                sqlParms[2] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc);

                // ExecuteNonQuery returns the number of rows the procedure reports as affected,
                // counting rows changed by triggers. If the procedure runs with SET NOCOUNT ON, it
                // returns -1.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refpenIns", sqlParms);

                // Success means exactly one row. A count of 1 gives true. A count of 0 (nothing
                // inserted), -1 (counts switched off) or 2 (say a trigger's extra row) gives
                // false, with no exception.
                if (count == 1)
                {
                    return true;
                }
                // A false result does not undo anything. No transaction wraps the call, so any
                // rows the procedure did write stay written.
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }


        /// <summary>
        /// refpenUpt
        /// </summary>
        /// <param name="DPCODE"></param>
        /// <param name="SUBJECT"></param>
        /// <param name="DESC"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool refpenUpt(string DPCODE, string SUBJECT, string DESC, int ID)
        {
            // refpenUpt sends the same three fields as refpenIns plus @ID. By the one-row rule, an
            // update that touches no row returns false rather than throwing.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[4];
                sqlParms[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                sqlParms[1] = ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 11, ParameterDirection.Input, SUBJECT);
                sqlParms[2] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, DESC);
                sqlParms[3] = ModHelper.CreateParameter("@ID", SqlDbType.NVarChar, 5, ParameterDirection.Input, ID);

                // The count comes back from a separate connection created for this call alone, so
                // the result reflects only this procedure run.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refpenUpt", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }

        /// <summary>
        /// GetRefpen
        /// </summary>
        /// <param name="DPCODE"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public SqlDataReader GetRefpen(string DPCODE, string Desc)
        {
            // GetRefpen runs the GetRefpen procedure with DPCODE and Desc and returns a
            // SqlDataReader. There is no finally block, so the connection is not disposed here:
            // the reader needs it open while rows are read, and closing the reader is left to the
            // caller.
            try
            {
                SqlParameter[] sqlParms = new SqlParameter[2];
                sqlParms[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                sqlParms[1] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc);
                connection = new SqlConnection(connectionString);
                // After this returns, the connection field refers to the reader's connection until
                // the next call on this instance replaces it.
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetRefpen", sqlParms);
            }
            catch (Exception ex)
            {
                // Only failures raised while the command starts are wrapped here. Errors hit
                // later, while the caller reads rows, come straight from the reader unwrapped.
                throw new Exception(ex.Message, ex);
            }

        }



     /// <summary>
        /// refdeprGet
        /// </summary>
        /// <returns> DataSet </returns>
        public DataSet refdeprGet()
        {
            // refdeprGet follows the same pattern as refpenGet, filling a DataSet from the
            // refdeprGet procedure and disposing the connection afterwards.
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "refdeprGet");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// refdeprDelete follows the shape of refpenDelete but declares both parameters as VarChar
        /// of size 15 rather than NVarChar. Like the other delete methods, it reports nothing back.
        /// </summary>
        public void refdeprDelete(string DPCode, int ID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[2];

                sqlParms[0] = ModHelper.CreateParameter("@ID", SqlDbType.VarChar, 15, ParameterDirection.Input, ID );
                sqlParms[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode);

                // The row count is discarded here too, so a missing row is not reported.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refdeprDelete", sqlParms);


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }

       


        public bool RefdeprIns(string DPCODE, string SUBJECT, string DESC)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                sqlParms[1] = ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 8, ParameterDirection.Input, SUBJECT);
                sqlParms[2] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 25, ParameterDirection.Input, DESC);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefdeprIns", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }


        /// <summary>
        /// refdeprUpt
        /// </summary>
        /// <param name="DPCODE"></param>
        /// <param name="SUBJECT"></param>
        /// <param name="DESC"></param>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool refdeprUpt(string DPCODE, string SUBJECT, string DESC, int ID)
        {
            // refdeprUpt sends the same three fields as RefdeprIns plus @ID declared with size 15.
            // A count other than 1 returns false.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[4];
                sqlParms[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                sqlParms[1] = ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 8, ParameterDirection.Input, SUBJECT);
                sqlParms[2] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 25, ParameterDirection.Input, DESC);
                sqlParms[3] = ModHelper.CreateParameter("@ID", SqlDbType.NVarChar, 15, ParameterDirection.Input, ID);


                // The procedure chooses which rows these values change. This method sees only the
                // resulting count.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refdeprUpt", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }

        /// <summary>
        /// GetRefdepr
        /// </summary>
        /// <param name="DPCODE"></param>
        /// <param name="Desc"></param>
        /// <returns></returns>
        public SqlDataReader GetRefdepr(string DPCODE, string Desc)
        {
            // GetRefdepr works like GetRefpen for the GetRefdepr procedure. The returned reader
            // holds the still-open connection, and the caller closes it.
            try
            {
                SqlParameter[] sqlParms = new SqlParameter[2];
                sqlParms[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                sqlParms[1] = ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc);
                connection = new SqlConnection(connectionString);
                // The connection field is overwritten by the next call on this instance, so it
                // cannot be used to reach this reader's connection afterwards.
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetRefdepr", sqlParms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }






        /// <summary>
        /// DeleteRefp2 calls the refp2Delete procedure, whose name differs from the method's. It
        /// sends Code and Nature as VarChar of size 15 and, like the other deletes, drops the
        /// affected-row count.
        /// </summary>
        public void DeleteRefp2(string Code, string Nature)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[2];

                sqlParms[0] = ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 15, ParameterDirection.Input, Code);
                sqlParms[1] = ModHelper.CreateParameter("@Nature", SqlDbType.VarChar, 15, ParameterDirection.Input, Nature);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp2Delete", sqlParms);


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }

        /// <summary>
        /// ControlMasIns
        /// </summary>
        /// <returns></returns>
        public bool ControlMasIns(string Office, string Fin_year, string Officer1, string Officer2, string paoSto, int SPF_Amt, int SPF_Refund, double Cycle_Advance, int FA, string bpbudget, int RetirementAge, int TokenYear, string STOCode, string SubType, int Audit_Level, int HBAIns, int KhadiIns, string hillflag, string AcctDate, long LastTokenNo)
        {
            // ControlMasIns sends twenty values, from @Office to @LastTokenNo, to the
            // ControlMasIns procedure in one call. It returns true only when exactly one row is
            // reported affected.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[20];
                sqlParms[0] = ModHelper.CreateParameter("@Office", SqlDbType.NVarChar, 50, ParameterDirection.Input, Office);
                sqlParms[1] = ModHelper.CreateParameter("@Fin_year", SqlDbType.NVarChar, 12, ParameterDirection.Input, Fin_year);
                sqlParms[2] = ModHelper.CreateParameter("@Officer1", SqlDbType.NVarChar, 20, ParameterDirection.Input, Officer1);
                sqlParms[3] = ModHelper.CreateParameter("@Officer2", SqlDbType.NVarChar, 20, ParameterDirection.Input, Officer2);
                sqlParms[4] = ModHelper.CreateParameter("@paoSto", SqlDbType.NVarChar, 3, ParameterDirection.Input, paoSto);
                sqlParms[5] = ModHelper.CreateParameter("@SPF_Amt", SqlDbType.Int, 8, ParameterDirection.Input, SPF_Amt);
                sqlParms[6] = ModHelper.CreateParameter("@SPF_Refund", SqlDbType.Int, 8, ParameterDirection.Input, SPF_Refund);
                // Cycle_Advance is a double but is declared as SqlDbType.Money, a fixed-point
                // currency type with four decimal places. Any finer fraction of the double does
                // not survive the trip.
                sqlParms[7] = ModHelper.CreateParameter("@Cycle_Advance", SqlDbType.Money, 8, ParameterDirection.Input, Cycle_Advance);
                sqlParms[8] = ModHelper.CreateParameter("@FA", SqlDbType.Int, 8, ParameterDirection.Input, FA);
                sqlParms[9] = ModHelper.CreateParameter("@bpbudget", SqlDbType.NChar, 1, ParameterDirection.Input, bpbudget);
                sqlParms[10] = ModHelper.CreateParameter("@RetirementAge", SqlDbType.Int, 8, ParameterDirection.Input, RetirementAge);
                // TokenYear arrives as an int but is declared SmallInt, which holds only -32768 to
                // 32767. A larger value cannot be carried in this parameter.
                sqlParms[11] = ModHelper.CreateParameter("@TokenYear", SqlDbType.SmallInt, 8, ParameterDirection.Input, TokenYear);
                sqlParms[12] = ModHelper.CreateParameter("@STOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, STOCode);
                sqlParms[13] = ModHelper.CreateParameter("@SubType", SqlDbType.NVarChar, 1, ParameterDirection.Input, SubType);
                sqlParms[14] = ModHelper.CreateParameter("@Audit_Level", SqlDbType.Int, 8, ParameterDirection.Input, Audit_Level);
                sqlParms[15] = ModHelper.CreateParameter("@HBAIns", SqlDbType.Int, 8, ParameterDirection.Input, HBAIns);
                sqlParms[16] = ModHelper.CreateParameter("@KhadiIns", SqlDbType.Int, 8, ParameterDirection.Input, KhadiIns);
                sqlParms[17] = ModHelper.CreateParameter("@HillFlag", SqlDbType.Char, 1, ParameterDirection.Input, hillflag);
                // AcctDate travels as NVarChar of size 10, not as a date type, so nothing on this
                // side checks that it is a valid date.
                sqlParms[18] = ModHelper.CreateParameter("@AcctDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, AcctDate);
                // LastTokenNo is a long sent as BigInt. Both are 64-bit, so any long value fits.
                sqlParms[19] = ModHelper.CreateParameter("@LastTokenNo", SqlDbType.BigInt, 10, ParameterDirection.Input, LastTokenNo);

                // Every argument goes out in this single procedure call, so the procedure sees all
                // the control values together.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ControlMasIns", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// ControlMasUpt
        /// </summary>
        /// <returns></returns>
        public bool ControlMasUpt(string OfficeId, string Office, string Fin_year, string Officer1, string Officer2, string paoSto, int SPF_Amt, int SPF_Refund, double Cycle_Advance, int FA, string bpbudget, int RetirementAge, int TokenYear, string STOCode, string SubType, int Audit_Level, int HBAIns, int KhadiIns, string hillflag, string AcctDate, long LastTokenNo)
        {
            try
            {
                // ControlMasUpt sends the same twenty values as ControlMasIns plus @OfficeId, 21
                // parameters in all, to the ControlMasUpt procedure, with the same one-row rule
                // for its bool.
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[21];
                sqlParms[0] = ModHelper.CreateParameter("@Office", SqlDbType.NVarChar, 50, ParameterDirection.Input, Office);
                sqlParms[1] = ModHelper.CreateParameter("@Fin_year", SqlDbType.NVarChar, 12, ParameterDirection.Input, Fin_year);
                sqlParms[2] = ModHelper.CreateParameter("@Officer1", SqlDbType.NVarChar, 20, ParameterDirection.Input, Officer1);
                sqlParms[3] = ModHelper.CreateParameter("@Officer2", SqlDbType.NVarChar, 20, ParameterDirection.Input, Officer2);
                sqlParms[4] = ModHelper.CreateParameter("@paoSto", SqlDbType.NVarChar, 3, ParameterDirection.Input, paoSto);
                sqlParms[5] = ModHelper.CreateParameter("@SPF_Amt", SqlDbType.Int, 8, ParameterDirection.Input, SPF_Amt);
                sqlParms[6] = ModHelper.CreateParameter("@SPF_Refund", SqlDbType.Int, 8, ParameterDirection.Input, SPF_Refund);
                sqlParms[7] = ModHelper.CreateParameter("@Cycle_Advance", SqlDbType.Money, 8, ParameterDirection.Input, Cycle_Advance);
                sqlParms[8] = ModHelper.CreateParameter("@FA", SqlDbType.Int, 8, ParameterDirection.Input, FA);
                sqlParms[9] = ModHelper.CreateParameter("@bpbudget", SqlDbType.NChar, 1, ParameterDirection.Input, bpbudget);
                sqlParms[10] = ModHelper.CreateParameter("@RetirementAge", SqlDbType.Int, 8, ParameterDirection.Input, RetirementAge);
                sqlParms[11] = ModHelper.CreateParameter("@TokenYear", SqlDbType.SmallInt, 8, ParameterDirection.Input, TokenYear);
                sqlParms[12] = ModHelper.CreateParameter("@STOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, STOCode);
                sqlParms[13] = ModHelper.CreateParameter("@SubType", SqlDbType.NVarChar, 1, ParameterDirection.Input, SubType);
                sqlParms[14] = ModHelper.CreateParameter("@Audit_Level", SqlDbType.Int, 1, ParameterDirection.Input, Audit_Level);
                sqlParms[15] = ModHelper.CreateParameter("@HBAIns", SqlDbType.Int, 8, ParameterDirection.Input, HBAIns);
                sqlParms[16] = ModHelper.CreateParameter("@KhadiIns", SqlDbType.Int, 8, ParameterDirection.Input, KhadiIns);
                sqlParms[17] = ModHelper.CreateParameter("@HillFlag", SqlDbType.Char, 1, ParameterDirection.Input, hillflag);
                // OfficeId arrives as a string but is declared SqlDbType.Int. A text that does not
                // convert to an int fails when the command runs, and the catch below wraps that
                // failure.
                sqlParms[18] = ModHelper.CreateParameter("@OfficeId", SqlDbType.Int, 8, ParameterDirection.Input, OfficeId);
                sqlParms[19] = ModHelper.CreateParameter("@AcctDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, AcctDate);
                sqlParms[20] = ModHelper.CreateParameter("@LastTokenNo", SqlDbType.BigInt, 10, ParameterDirection.Input, LastTokenNo);

                // A count other than exactly 1, including 0 when no row matches, gives false.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ControlMasUpt", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }
        /// <summary>
        /// ControlMasDateUpdation
        /// </summary>
        /// <param name="ecsdate"></param>
        /// <param name="ecsbatch"></param>
        /// <param name="EcsBatchChange"></param>
        /// <param name="TOCode"></param>
        /// <returns></returns>
        public bool ControlMasDateUpdation(string ecsdate, string ecsbatch, string EcsBatchChange, string TOCode)
        {
            // ControlMasDateUpdation sends ecsdate, ecsbatch and EcsBatchChange to the
            // ControlMasDateUpdation procedure, together with the caller's TOCode. It returns true
            // only for exactly one affected row.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[4];


                sqlParms[0] = ModHelper.CreateParameter("@ecsdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, ecsdate);

                sqlParms[1] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecsbatch);
                sqlParms[2] = ModHelper.CreateParameter("@EcsBatchChange", SqlDbType.Char, 1, ParameterDirection.Input, EcsBatchChange);
                // The TOCode argument goes out under the parameter name @STOCode, which is the
                // name the procedure binds it to.
                sqlParms[3] = ModHelper.CreateParameter("@STOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ControlMasDateUpdation", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }
        /// <summary>
        /// ControlMasGet
        /// </summary>
        public SqlDataReader ControlMasGet(string TOCode)
        {
            // ControlMasGet passes no connection to SqlHelper, so it uses a different
            // ExecuteReader overload and never touches the connection field. Nothing here closes
            // anything, so the returned reader is the caller's to close.
            try
            {
                SqlParameter[] sqlParms = new SqlParameter[1];
                // TOCode is declared NVarChar of size 4, the same size used for the STOCode and
                // TOCode parameters elsewhere in this class.
                sqlParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ControlMasGet", sqlParms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        public SqlDataReader GetChallan_Details(string TOCode)
        {
            try
            {
                SqlParameter[] sqlParms = new SqlParameter[1];
                sqlParms[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChallan_Details", sqlParms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Challan_DetailsIns
        /// </summary>
        /// <param name="ChallanYear"></param>
        /// <param name="LastChallanNo"></param>
        /// <param name="STOCode"></param>
        /// <param name="LastTokenNo"></param>
        /// <returns></returns>
        public bool Challan_DetailsIns(int ChallanYear, long LastChallanNo, string STOCode, long LastTokenNo)
        {
            // Challan_DetailsIns sends ChallanYear, LastChallanNo, STOCode and LastTokenNo to the
            // Challan_DetailsIns procedure. It returns true only when exactly one row is reported
            // affected.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[4];
                // ChallanYear is an int declared as SmallInt, so only values from -32768 to 32767
                // can be sent. Both counters go as BigInt, matching their long type.
                sqlParms[0] = ModHelper.CreateParameter("@ChallanYear", SqlDbType.SmallInt, 4, ParameterDirection.Input, ChallanYear);
                sqlParms[1] = ModHelper.CreateParameter("@LastChallanNo", SqlDbType.BigInt, 15, ParameterDirection.Input, LastChallanNo);
                sqlParms[2] = ModHelper.CreateParameter("@STOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, STOCode);
                sqlParms[3] = ModHelper.CreateParameter("@LastTokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, LastTokenNo);


                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Challan_DetailsIns", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }



        /// <summary>
        /// Challan_DetailsUpt
        /// </summary>
        /// <param name="ChallanYear"></param>
        /// <param name="LastChallanNo"></param>
        /// <param name="STOCode"></param>
        /// <param name="LastTokenNo"></param>
        /// <returns></returns>
        public bool Challan_DetailsUpt(int ChallanYear, long LastChallanNo, string STOCode, long LastTokenNo)
        {
            // Challan_DetailsUpt sends exactly the same four parameters as Challan_DetailsIns, and
            // only the procedure name differs. Which row the new counters apply to is therefore
            // decided inside the procedure.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[4];
                sqlParms[0] = ModHelper.CreateParameter("@ChallanYear", SqlDbType.SmallInt, 4, ParameterDirection.Input, ChallanYear);
                sqlParms[1] = ModHelper.CreateParameter("@LastChallanNo", SqlDbType.BigInt, 15, ParameterDirection.Input, LastChallanNo);
                sqlParms[2] = ModHelper.CreateParameter("@STOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, STOCode);
                sqlParms[3] = ModHelper.CreateParameter("@LastTokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, LastTokenNo);


                // The bool keeps the exactly-one-row rule. An update that touches nothing returns
                // false instead of throwing.
                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Challan_DetailsUpt", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }

        }






        public int ValidateNewBatchNumber(string ecsbatch, string TOCode)
        {
            // When the call throws, the failure is rethrown as a plain Exception that holds the
            // original as the inner exception.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                // Record only seeds the output parameter. The procedure's answer is read back from
                // sqlParms[2].Value after the call, never from this variable.
                int Record = 0;

                sqlParms[0] = ModHelper.CreateParameter("@ecsbatch", SqlDbType.NVarChar, 7, ParameterDirection.Input, ecsbatch);
                sqlParms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                // The output parameter is declared TinyInt, which holds 0 to 255, so the number
                // the procedure writes back lies in that range.
                sqlParms[2] = ModHelper.CreateParameter("@Record", SqlDbType.TinyInt, 1, ParameterDirection.Output, Record);

                // Output parameter values are filled in once ExecuteNonQuery has completed,
                // because no reader is left open to delay them.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ValidateNewBatchNumber", sqlParms);
                Convert.ToInt16(sqlParms[2].Value);
                if (DBNull.Value != sqlParms[2].Value)
                {
                    // A result such as 1 comes back through Convert.ToInt16 as 1 and widens to the
                    // int return type unchanged.
                    return Convert.ToInt16(sqlParms[2].Value);
                }
                else
                {
                    return 0;
                }


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }



            }

            return 0;
        }

        /// <summary>
        /// FbfClaimMasIns
        /// </summary>
        /// <param name="TypeofClaim"></param>
        /// <param name="Cdesc"></param>
        /// <param name="ClaimAmount"></param>
        /// <returns></returns>
        public bool FbfClaimMasIns(string TypeofClaim, string Cdesc, int ClaimAmount)
        {
            // FbfClaimMasIns sends TypeofClaim as a single NVarChar character, a 50-character
            // Cdesc and an integer ClaimAmount to the FbfClaimMasIns procedure. The bool follows
            // the one-row rule.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@TypeofClaim", SqlDbType.NVarChar, 1, ParameterDirection.Input, TypeofClaim);
                sqlParms[1] = ModHelper.CreateParameter("@Cdesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, Cdesc);
                sqlParms[2] = ModHelper.CreateParameter("@ClaimAmount", SqlDbType.Int, 8, ParameterDirection.Input, ClaimAmount);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "FbfClaimMasIns", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }

        /// <summary>
        /// FbfClaimMasUpt
        /// </summary>
        /// <param name="TypeofClaim"></param>
        /// <param name="Cdesc"></param>
        /// <param name="ClaimAmount"></param>
        /// <returns></returns>
        public bool FbfClaimMasUpt(string TypeofClaim, string Cdesc, int ClaimAmount)
        {
            // FbfClaimMasUpt sends the same three values as the insert and has no separate ID
            // parameter. The procedure can pick the row to change only from these values, and the
            // method reports true only for exactly one affected row.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@TypeofClaim", SqlDbType.NVarChar, 1, ParameterDirection.Input, TypeofClaim);
                sqlParms[1] = ModHelper.CreateParameter("@Cdesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, Cdesc);
                sqlParms[2] = ModHelper.CreateParameter("@ClaimAmount", SqlDbType.Int, 8, ParameterDirection.Input, ClaimAmount);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "FbfClaimMasUpt", sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }

            }


        }

        /// <summary>
        /// FbfClaimMasGet
        /// </summary>
        /// <returns>FbfClaimMasDS</returns>
        public DataSet FbfClaimMasGet()
        {
            // FbfClaimMasGet fills a DataSet from the parameterless FbfClaimMasGet procedure. It
            // disposes the connection in finally, which leaves the disconnected DataSet intact.
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "FbfClaimMasGet");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }


        /// <summary>
        /// MotorCarTypeIns sends VechicleType (NVarChar, size 4), VechicleDesc (size 30) and an
        /// integer LoanAmount to the MotorCarTypeIns procedure. It returns true only when exactly
        /// one row is reported affected.
        /// </summary>
        public bool MotorCarTypeIns(string VechicleType, string VechicleDesc, int LoanAmount)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@VechicleType", SqlDbType.NVarChar, 4,
                                                        ParameterDirection.Input, VechicleType);
                sqlParms[1] = ModHelper.CreateParameter("@VechicleDesc", SqlDbType.NVarChar, 30,
                                                        ParameterDirection.Input, VechicleDesc);
                sqlParms[2] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 8, ParameterDirection.Input,
                                                        LoanAmount);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MotorCarTypeIns",
                                                      sqlParms);

                if (count == 1)
                {
                    return true;
                }
                return false;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }



        /// <summary>
        /// MotorCarTypeUpt sends the same three values as MotorCarTypeIns to the MotorCarTypeUpt
        /// procedure. With no separate key parameter, the row changed is chosen inside the
        /// procedure.
        /// </summary>
        public bool MotorCarTypeUpt(string VechicleType, string VechicleDesc, int LoanAmount)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] sqlParms = new SqlParameter[3];
                sqlParms[0] = ModHelper.CreateParameter("@VechicleType", SqlDbType.NVarChar, 4,
                                                        ParameterDirection.Input, VechicleType);
                sqlParms[1] = ModHelper.CreateParameter("@VechicleDesc", SqlDbType.NVarChar, 30,
                                                        ParameterDirection.Input, VechicleDesc);
                sqlParms[2] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 8, ParameterDirection.Input,
                                                        LoanAmount);

                int count = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MotorCarTypeUpt",
                                                      sqlParms);

                // A count of 0, such as an update that matches no row, gives false here rather
                // than an exception.
                if (count == 1)
                {
                    return true;
                }
                return false;
            }

            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }

        }

        /// <summary>
        /// MotorCarTypeGet fills a DataSet from the parameterless MotorCarTypeGet procedure and
        /// disposes the connection afterwards, like the other DataSet getters in this class.
        /// </summary>
        public DataSet MotorCarTypeGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "MotorCarTypeGet");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);

            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }


        }




    }
}
