/*
 * Wraps a set of SQL Server stored procedures as CommonDB methods, one public method per
 * procedure, each method named exactly after the procedure it runs. Every method creates a new
 * SqlConnection from connectionString and stores it in the shared connection field. It then builds
 * an input-only parameter array with ModHelper.CreateParameter, runs the procedure through
 * SqlHelper, and disposes that connection in its finally block, so no connection outlives a single
 * call. The first group returns the whole first result table for a date string and a short code.
 * The second returns the first cell of a lookup keyed by a challan or token number as a string,
 * and the void methods write a sub-account number, in two cases with an extra code, against a
 * challan or token number. Most operations come in pairs that differ only by an AM suffix on both
 * the method name and the procedure name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace bravoDor.DataAccess
{
    public partial class CommonDB
    {
        #region Commonp Programs
        /// <summary>
        /// Returns the first result table of the GetR2RecordsForDemandAM procedure for the given
        /// date text and code. It follows the same pattern as every table-returning method in this
        /// region: new connection, two input parameters, ExecuteDataset, then Tables[0].
        /// </summary>
        public DataTable GetR2RecordsForDemandAM(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                // The connection goes into the shared connection field, not a local variable, and
                // the finally block disposes whatever that field holds when this call ends.
                connection = new SqlConnection(this.connectionString);
                // The array size must match the number of parameters filled below; an unfilled
                // slot would leave a null entry in the array handed to SqlHelper.
                SqlParameter[] arParams = new SqlParameter[2];
                // The date is declared as nvarchar with size 10, so it travels as the caller's
                // text. No DateTime parsing or format check happens in this method.
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                // The code is declared as nvarchar with size 4.
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // CommandType.StoredProcedure makes SqlHelper treat the string as a procedure name
                // rather than SQL text, and the parameters are bound to the procedure by their
                // names.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR2RecordsForDemandAM", arParams);
                // Only the first result table is returned, and any further tables in the DataSet
                // are dropped. A result with zero rows comes back as an empty table, not null. If
                // the procedure yields no result set at all, indexing Tables[0] throws, and the
                // catch below rewraps that failure.
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // Every failure leaves as an ApplicationException that carries only the original
                // message text. The original exception is not attached as InnerException, so the
                // exception type and the SQL error details are not passed on.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                // Because the finally block runs after the return expression has been evaluated,
                // the table is already in hand when the connection is disposed. A filled DataSet
                // is disconnected, so the returned table stays usable afterwards.
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the first result table of GetP1Records. It takes the same date-text and code
        /// parameters with the same sizes as GetR2RecordsForDemandAM.
        /// </summary>
        public DataTable GetP1Records(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // The procedure name is the only thing that distinguishes this method from the
                // other table readers in this region.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP1Records", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                // Any failure, including a missing result table, surfaces to callers as an
                // ApplicationException.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetP1Records: it has identical parameters, sizes and error handling,
        /// but runs the GetP1RecordsAM procedure.
        /// </summary>
        public DataTable GetP1RecordsAM(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP1RecordsAM", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the first result table of GetR1Records for the given date text and code. The
        /// calling pattern is the same as GetP1Records.
        /// </summary>
        public DataTable GetR1Records(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // Callers get whatever columns GetR1Records selects; this method does not check
                // the shape of the table.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR1Records", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetR1Records: it has the same two nvarchar inputs and runs
        /// GetR1RecordsAM.
        /// </summary>
        public DataTable GetR1RecordsAM(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR1RecordsAM", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the first result table of GetR3RecordsForRefund for the given date text and
        /// code.
        /// </summary>
        public DataTable GetR3RecordsForRefund(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // If this procedure returns several result sets, only the first reaches the
                // caller.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR3RecordsForRefund", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetR3RecordsForRefund: it has the same inputs and runs
        /// GetR3RecordsForRefundAM.
        /// </summary>
        public DataTable GetR3RecordsForRefundAM(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR3RecordsForRefundAM", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the first result table of GetP4RecordsForCROR for the given date text and code.
        /// </summary>
        public DataTable GetP4RecordsForCROR(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP4RecordsForCROR", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetP4RecordsForCROR: it has the same inputs and runs
        /// GetP4RecordsForCRORAM.
        /// </summary>
        public DataTable GetP4RecordsForCRORAM(string txtdateTr, string stocode)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@dateTr", SqlDbType.NVarChar, 10, ParameterDirection.Input, txtdateTr);
                arParams[1] = ModHelper.CreateParameter("@Stocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, stocode);
                // The procedure name must match the one in the database exactly, because the name
                // is sent as it stands.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP4RecordsForCRORAM", arParams);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        #endregion
        #region Functional Programs
        /// <summary>
        /// Looks up a single value through the GetR2Records procedure, keyed by a challan number,
        /// and returns it as a string. There are three possible outcomes: an empty string when the
        /// procedure returns no row, "0" when the first cell is empty or NULL, and otherwise the
        /// cell's text.
        /// </summary>
        public string GetR2Records(string txChallanNo)
        {
            DataSet ds = new DataSet();
            try
            {
                // Like the table readers, this method replaces the shared connection field on each
                // call and disposes that field again in finally.
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                // @ChallanNo is declared BigInt with size 8, but it is handed the caller's string
                // unchanged. This method does not convert or check the text, so a value that is
                // not a whole number is only rejected outside this method. Such a failure would
                // come back through the catch below.
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txChallanNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR2Records", arParams);
                // The row count check separates a procedure that returned no row, which gives an
                // empty string, from a row whose value is empty, which gives "0". Callers can
                // therefore tell the two cases apart.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Only column 0 of row 0 is read, and extra rows or columns are ignored.
                    // DBNull converts to an empty string, so a NULL cell returns "0", while a cell
                    // holding 1042 returns "1042". A cell of a single space has length 1 and is
                    // returned as it stands.
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                // Failures use the same message-only ApplicationException wrapping as the table
                // readers.
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetR2Records: it takes the same challan-number key, applies the same
        /// ""/"0"/value rules and runs GetR2RecordsAM.
        /// </summary>
        public string GetR2RecordsAM(string txChallanNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txChallanNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetR2RecordsAM", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // As in GetR2Records, an empty or NULL first cell becomes "0", and a missing
                    // row becomes "" through the else branch.
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Looks up a single value through GetRNRecords by challan number. It applies the same
        /// rules: "" for no row, "0" for an empty cell, otherwise the cell's text.
        /// </summary>
        public string GetRNRecords(string txChallanNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txChallanNo);
                // Only the first result table is inspected; a procedure that returns no result set
                // causes the Tables[0] access to throw.
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRNRecords", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetRNRecords: it has the same key and return rules and runs
        /// GetRNRecordsAM.
        /// </summary>
        public string GetRNRecordsAM(string txChallanNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txChallanNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetRNRecordsAM", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Looks up a single value through Get15digitDpcode by challan number, with the same "",
        /// "0" or value outcomes. This method has no AM counterpart in this class.
        /// </summary>
        public string Get15digitDpcode(string txChallanNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txChallanNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "Get15digitDpcode", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The text is returned as it stands, with no trimming or length check. The
                    // string length of the result depends only on what the procedure selects.
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Looks up a single value through GetCNRecords, keyed by a token number rather than a
        /// challan number. The "", "0" or value rules are the same as in the challan lookups.
        /// </summary>
        public string GetCNRecords(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                // @TokenNo is declared BigInt with size 8 and, like @ChallanNo above, receives the
                // caller's string without conversion here.
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCNRecords", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Looks up a single value through GetP2Records by token number, returning "" for no row,
        /// "0" for an empty cell, otherwise the cell's text.
        /// </summary>
        public string GetP2Records(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2Records", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // A numeric zero stored in the cell and an empty or NULL cell both come back
                    // as "0", so callers cannot tell them apart from the result alone.
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetCNRecords: it has the same token key and return rules and runs
        /// GetCNRecordsAM.
        /// </summary>
        public string GetCNRecordsAM(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCNRecordsAM", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetP2Records: it has the same token key and return rules and runs
        /// GetP2RecordsAM.
        /// </summary>
        public string GetP2RecordsAM(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP2RecordsAM", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Looks up a single value through GetP4Records by token number, with the same "", "0" or
        /// value outcomes as the other token lookups.
        /// </summary>
        public string GetP4Records(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP4Records", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of GetP4Records: it has the same token key and return rules and runs
        /// GetP4RecordsAM.
        /// </summary>
        public string GetP4RecordsAM(string txtTokenNo)
        {
            DataSet ds = new DataSet();
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[1];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, txtTokenNo);
                ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP4RecordsAM", arParams);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    return ds.Tables[0].Rows[0][0].ToString().Length > 0 ? ds.Tables[0].Rows[0][0].ToString() : "0";
                }
                else
                    return "";
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Writes a sub-account number against a challan number through UpdateR3ForRefund. Unlike
        /// the lookups, the key is taken as a long, so it reaches the parameter already numeric.
        /// </summary>
        public void UpdateR3ForRefund(long challanno, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                // This parameter is spelled @challanNo, while the lookups use @ChallanNo. Each
                // name must be the one declared by its own procedure, because the parameters are
                // bound by name.
                arParams[0] = ModHelper.CreateParameter("@challanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);
                // The sub-account number is declared varchar with size 3, and it is named @sbacno
                // for this procedure.
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                // Whatever ExecuteNonQuery returns is not used, so this method gives no signal of
                // how many rows changed. A challan number that matches nothing still completes
                // without error.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR3ForRefund", arParams);
            }
            catch (Exception oEx)
            {
                // Writers rethrow a plain Exception with the original kept as InnerException.
                // Unlike the readers, this keeps SQL error details reachable for callers.
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                // Disposal runs whether the update succeeded or threw.
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateR3ForRefundAM(long challanno, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@challanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR3ForRefundAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Writes a sub-account number and a code against a token number through
        /// UpdateP4CRORRecords. It is the only writer in this class with three parameters, apart
        /// from its AM twin.
        /// </summary>
        public void UpdateP4CRORRecords(long tokenNo, string saccno,string dpcode)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                // The code is declared varchar with size 15, wider than the size-3 sub-account
                // field. The parameter order in the array matches the order in which the arguments
                // are listed, but binding is by name.
                arParams[2] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);
                // The three parameters are sent in one procedure call, so the procedure receives
                // the sub-account number and the code together.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateP4CRORRecords", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of UpdateP4CRORRecords: it has the same three parameters and sizes and
        /// runs UpdateP4CRORRecordsAM.
        /// </summary>
        public void UpdateP4CRORRecordsAM(long tokenNo, string saccno, string dpcode)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[3];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                arParams[2] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateP4CRORRecordsAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateR1SRSANo(long challanno, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);
                // The @rsbacno name is what this procedure expects. Renaming it to match the
                // refund writers would break the binding.
                arParams[1] = ModHelper.CreateParameter("@rsbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR1SRSANo", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateR1SRSANoAM(long challanno, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanno);
                arParams[1] = ModHelper.CreateParameter("@rsbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateR1SRSANoAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Writes a sub-account number against a challan number through UpdateReceiptSubAccountNo.
        /// Its parameter names and sizes are identical to UpdateR1SRSANo; only the procedure
        /// differs.
        /// </summary>
        public void UpdateReceiptSubAccountNo(long challanNo, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                arParams[1] = ModHelper.CreateParameter("@rsbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                // As with every writer, a failure from the procedure is rethrown with the original
                // as its inner exception, and a missing match is not reported.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateReceiptSubAccountNo", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of UpdateReceiptSubAccountNo: it has the same parameters and runs
        /// UpdateReceiptSubAccountNoAM.
        /// </summary>
        public void UpdateReceiptSubAccountNoAM(long challanNo, string rsaccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@ChallanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                arParams[1] = ModHelper.CreateParameter("@rsbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, rsaccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateReceiptSubAccountNoAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateSubAccountNo(long tokenNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                // The size-3 varchar declaration is the same as on the other writers' sub-account
                // parameters.
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNo", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateSubAccountNoAM(long tokenNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNoAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        public void UpdateSubAccountNoForFX(long challanNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@challanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                // The procedure runs on a connection opened just for this call, so each write is
                // executed separately from any other call in this class.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNoForFX", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }
        /// <summary>
        /// AM counterpart of UpdateSubAccountNoForFX: it has the same parameters and runs
        /// UpdateSubAccountNoForFXAM.
        /// </summary>
        public void UpdateSubAccountNoForFXAM(long challanNo, string saccno)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] arParams = new SqlParameter[2];
                arParams[0] = ModHelper.CreateParameter("@challanNo", SqlDbType.BigInt, 8, ParameterDirection.Input, challanNo);
                arParams[1] = ModHelper.CreateParameter("@sbacno", SqlDbType.VarChar, 3, ParameterDirection.Input, saccno);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateSubAccountNoForFXAM", arParams);
            }
            catch (Exception oEx)
            {
                throw new Exception(oEx.Message, oEx);
            }
            finally
            {
                // As in every method here, the connection stored in the shared field is disposed
                // before the method returns or rethrows.
                if (connection != null)
                    connection.Dispose();
            }

        }
        
        #endregion
    }
}
