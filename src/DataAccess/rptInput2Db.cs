/*
 * Wraps a set of stored procedures used for report input. Each public method builds its parameters
 * with ModHelper.CreateParameter, creates a fresh SqlConnection from the connection string
 * captured in the constructor, runs one procedure through SqlHelper and disposes the connection in
 * a finally block. Results come back in four shapes: the first DataTable of a DataSet, a bool
 * judged from the ExecuteNonQuery count, a string read from a parameter declared as ReturnValue,
 * or a string from ExecuteScalar. Date text is passed through ct.cvtdate before it is bound as
 * DateTime. Every failure is rethrown as a plain Exception whose InnerException holds the
 * original.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;



namespace bravoDor.DataAccess
{
    public class rptInput2Db
    {
        /// <summary>
        /// Read once in the constructor and reused by every method to build its new SqlConnection.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// Holds only the connection of the most recent call. Each method overwrites this field on
        /// entry and disposes it in its finally block, so a connection is never carried from one
        /// call to the next. The field is shared by all methods of the instance.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Used only to turn the date text arguments into the values bound to the DateTime
        /// parameters.
        /// </summary>
        private SystemFrameworks.Converttodate ct = new SystemFrameworks.Converttodate();
        public rptInput2Db()
        {

            // The string is copied here, so a later change to SqlHelper.GetConnectionString is not
            // seen by this instance.
            connectionString = SqlHelper.GetConnectionString;
        }



        /// <summary>
        /// Runs Input2Ins with the converted date and Stocode and returns the first table of the
        /// result. If the procedure yields no result set, Tables[0] throws and the error surfaces
        /// through the catch.
        /// </summary>
        public DataTable GetInput2(string txtdateTr, string stocode)
        {
            try
            {
                // A new connection is made for each call and stored in the field so that the
                // finally block can dispose it.
                connection = new SqlConnection(connectionString);
               
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, ct.cvtdate(txtdateTr));
                param[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Input2Ins", param);

                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs whether the procedure succeeded or threw, so each call releases the
                // connection it created. The null check only matters when the SqlConnection
                // constructor throws on the first call made on an instance.
                if (connection != null) connection.Dispose();
            }

        }


        public string GetRefOpBal(string txtdateTr)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@datTr", SqlDbType.DateTime, 8, ParameterDirection.Input, ct.cvtdate(txtdateTr));
                // Because this parameter is declared as ReturnValue, ADO.NET fills it with the
                // procedure's RETURN value once the call completes.
                param[1] = ModHelper.CreateParameter("@ClBal", SqlDbType.NVarChar, 31, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefOpBal", param);

                // An empty or DBNull value gives an empty string and maps to "0", for example
                // empty → "0" and "1250" → "1250". A null Value would make ToString throw, and the
                // catch rethrows that.
                if (param[1].Value.ToString() != "")
                {
                    return Convert.ToString(param[1].Value);
                }
                else
                {
                    return "0";

                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }
        /// <summary>
        /// Runs Inp2DeleteOutput with no parameters and reports success for any non-negative
        /// affected-row count.
        /// </summary>
        public bool Inp2DeleteOutput()
        {


            try
            {
                connection = new SqlConnection(connectionString);
                int result;
                result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Inp2DeleteOutput");

                // ExecuteNonQuery gives -1 when no insert, update or delete count is reported,
                // which returns false here. A count of 0 or more, for example 0 deleted rows,
                // returns true.
                if (result >= 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        /// <summary>
        /// Inserts one cash amount under the given order number through OutputCashIns.
        /// </summary>
        public bool OutputCashIns(int order, long cash)
        {


            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@order", SqlDbType.Int, 4, ParameterDirection.Input, order);
                param[1] = ModHelper.CreateParameter("@cash", SqlDbType.BigInt, 8, ParameterDirection.Input, cash);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "OutputCashIns", param);

                // Only an affected count of exactly 1 counts as success; 0 rows, several rows or
                // -1 all return false.
                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        /// <summary>
        /// Runs TruncateMhAbst and treats an ExecuteNonQuery result of -1 as success.
        /// </summary>
        public bool TruncateMhAbst()
        {


            try
            {
                connection = new SqlConnection(connectionString);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TruncateMhAbst");

                // -1 means the procedure reported no insert, update or delete row count. Any count
                // of 0 or more, for example 3, returns false.
                if (result == -1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        /// <summary>
        /// Inserts one MhAbst row made of the sano and mhcode codes and five BigInt amounts.
        /// </summary>
        public bool MhAbstIns(string sano, string mhcode, long mgross, long mtrans, long mcash, long mvoc,long mtotal)
        {


            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[7];
                param[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                param[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 4, ParameterDirection.Input, mhcode);
                param[2] = ModHelper.CreateParameter("@mgross", SqlDbType.BigInt, 8, ParameterDirection.Input, mgross);
                param[3] = ModHelper.CreateParameter("@mtrans", SqlDbType.BigInt, 8, ParameterDirection.Input, mtrans);
                param[4] = ModHelper.CreateParameter("@mcash", SqlDbType.BigInt, 8, ParameterDirection.Input, mcash);
                param[5] = ModHelper.CreateParameter("@mvoc", SqlDbType.BigInt, 8, ParameterDirection.Input, mvoc);
                param[6] = ModHelper.CreateParameter("@mtotal", SqlDbType.BigInt, 8, ParameterDirection.Input, mtotal);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MhAbstIns", param);

                // True only when exactly one row was affected; 0 or several rows return false.
                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }



        /// <summary>
        /// Returns the first result table of GetMhAbst, which takes no parameters.
        /// </summary>
        public DataTable GetMhAbst()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetMhAbst");

                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }




        /// <summary>
        /// Same shape as GetInput2, but it calls GetRefund and binds Stocode as VarChar rather than
        /// NVarChar.
        /// </summary>
        public DataTable GetRefund(string txtdateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
               
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, ct.cvtdate(txtdateTr));
                param[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.VarChar, 4, ParameterDirection.Input, stocode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRefund", param);

                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }


        /// <summary>
        /// Calls GetCashRecoveryFA with the converted date and Stocode and returns its first result
        /// table. It throws through the catch if no table comes back.
        /// </summary>
        public DataTable GetCashRecoveryFA(string txtdateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
               
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, ct.cvtdate(txtdateTr));
                param[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCashRecoveryFA", param);

                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        /// <summary>
        /// The procedure actually run is GetSumCrOrAmt2, not a procedure matching the method name.
        /// </summary>
        public DataTable GetSumCrOrAmt(string dateTr, string stocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                 
                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.DateTime, 8, ParameterDirection.Input, ct.cvtdate(dateTr));
                param[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetSumCrOrAmt2", param);

                return ds.Tables[0];

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }


        /// <summary>
        /// Inserts one row of five BigInt totals under an order number through OutputGrossIns. As
        /// with OutputCashIns, success means exactly one affected row.
        /// </summary>
        public bool OutputGrossIns(int order, long gross, long trans, long cash, long mhtot,long mvoc)
        {


            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[6];
                param[0] = ModHelper.CreateParameter("@order", SqlDbType.Int, 4, ParameterDirection.Input, order);
                param[1] = ModHelper.CreateParameter("@gross", SqlDbType.BigInt, 8, ParameterDirection.Input, gross);
                param[2] = ModHelper.CreateParameter("@trans", SqlDbType.BigInt, 8, ParameterDirection.Input, trans);
                param[3] = ModHelper.CreateParameter("@cash", SqlDbType.BigInt, 8, ParameterDirection.Input, cash);
                param[4] = ModHelper.CreateParameter("@mhtot", SqlDbType.BigInt, 8, ParameterDirection.Input, mhtot);
                param[5] = ModHelper.CreateParameter("@mvoc", SqlDbType.BigInt, 8, ParameterDirection.Input, mvoc);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "OutputGrossIns", param);

                if (result == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }





        public string GetControlMasOfficeName(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[1] = ModHelper.CreateParameter("@Office", SqlDbType.NVarChar, 50, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetControlMasOfficeName", param);
                // DBNull comes back as an empty string, while a null Value would throw inside
                // ToString and be rethrown by the catch.
                return param[1].Value.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        public string GetControlMasPaoSto(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[1] = ModHelper.CreateParameter("@PaoSto", SqlDbType.NVarChar, 3, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetControlMasPaoSto", param);
                return param[1].Value.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        public string GetControlMasSubType(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[1] = ModHelper.CreateParameter("@SubType", SqlDbType.NVarChar, 1, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetControlMasSubType", param);
                return param[1].Value.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }


        /// <summary>
        /// Unlike the Desc methods below, this method uses the ExecuteScalar result directly, which
        /// is the first column of the first row returned.
        /// </summary>
        public string GetRefdppMajhDescription(string majh)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                object rows;
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@majh", System.Data.SqlDbType.NVarChar, 4, ParameterDirection.Input, majh);
                rows = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdppMajhDescription", param);

                // A null result (no rows), DBNull or empty text yields a single space rather than
                // an empty string. For example, no row → " " and "abc" → "abc".
                return (rows != null && rows.ToString().Length > 0 ? rows.ToString() : " ");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }
        }

        public string GetRefdprMajhDesc(string majh)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@majh", SqlDbType.NVarChar, 4, ParameterDirection.Input, majh);
                param[1] = ModHelper.CreateParameter("@Desc1", SqlDbType.NVarChar, 31, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdprMajhDesc", param);
                return Convert.ToString(param[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }
        /// <summary>
        /// Identical to GetRefdprMajhDesc except that it runs the GetRefdppMajhDesc procedure.
        /// </summary>
        public string GetRefdppMajhDesc(string majh)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@majh", SqlDbType.NVarChar, 4, ParameterDirection.Input, majh);
                param[1] = ModHelper.CreateParameter("@Desc1", SqlDbType.NVarChar, 31, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefdppMajhDesc", param);
                return Convert.ToString(param[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }

        }

        public string GetRefp3MhCodDesc(string mhcod)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] param = new SqlParameter[2];
                param[0] = ModHelper.CreateParameter("@mhCode", SqlDbType.NVarChar, 14, ParameterDirection.Input, mhcod);
                param[1] = ModHelper.CreateParameter("@subject", SqlDbType.NVarChar,8, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetRefp3MhCodDesc", param);
                return param[1].Value.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }


        }
       
        public string fnGetDODescrption(string DoCode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);


                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                param[2] = ModHelper.CreateParameter("@DoDesc", SqlDbType.NVarChar, 20, ParameterDirection.ReturnValue);
                object result = SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "fnGetDODescription", param);
                return Convert.ToString(param[2].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null) connection.Dispose();
            }


        }


    }
}
