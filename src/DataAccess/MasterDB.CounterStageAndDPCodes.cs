/*
 * Inserts, updates, lists and deletes rows through SQL Server stored procedures, one public method
 * per procedure. The procedures cover loan types, suffixes, GPF loan natures, Refdepp entries, DP
 * code mappings and counter-stage bill records. Each method builds its SqlParameter list with
 * ModHelper.CreateParameter, runs the named procedure through SqlHelper, and returns a bool, a
 * DataSet, a DataTable, a SqlDataReader or nothing. All but the two reader methods put a new
 * SqlConnection in the class-level connection field and dispose it in finally, so none of those
 * connections outlives its call. Every catch rethrows a plain Exception with the same message and
 * the original as InnerException.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        /// <summary>
        /// Runs TansiLoanTypeIns with three input values. It returns true only when the procedure
        /// reports exactly one affected row. A count of 0, or 2 or more, returns false rather than
        /// throwing, so callers must check the bool.
        /// </summary>
        public bool TansiLoanTypeIns(string LoanType, string LoanDesc, int LoanAmount)
        {
            
            try
            {
                // A new connection goes into the class-level field on each call, because the
                // finally block disposes whatever that field holds once the call ends.
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                paramList[1] = ModHelper.CreateParameter("@LoanDesc", SqlDbType.NVarChar, 30, ParameterDirection.Input, LoanDesc);
                paramList[2] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 8, ParameterDirection.Input, LoanAmount);
               // ExecuteNonQuery returns the row count the procedure reports as affected, and that
               // count alone decides the bool below.
               int result= SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TansiLoanTypeIns", paramList); 
                // Example: one inserted row gives 1 and true; no affected row gives 0 and false.
                // If the procedure turns row counting off, SQL Server reports -1, and this returns
                // false even when the insert happened.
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
                // Rewrapping keeps the message and puts the original exception, such as a
                // SqlException, in InnerException. A caller that catches SqlException directly
                // will not match, because the thrown type is now Exception.
                throw new Exception(ex.Message,ex);
            }
            
            finally
            {
                if (connection != null)
                {
                    // This runs on the return path and the throw path alike, so the connection is
                    // released whether the procedure succeeded, reported another count, or failed.
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends the same three parameters as TansiLoanTypeIns, but to TansiLoanTypeUpt, under the
        /// same exactly-one-row rule. An update that affects no row yields false, not an exception.
        /// </summary>
        public bool TansiLoanTypeUpt(string LoanType, string LoanDesc, int LoanAmount)
        {
            
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                paramList[1] = ModHelper.CreateParameter("@LoanDesc", SqlDbType.NVarChar, 30, ParameterDirection.Input, LoanDesc);
                paramList[2] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 8, ParameterDirection.Input, LoanAmount);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TansiLoanTypeUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Takes no parameters and returns the whole DataSet produced by TansiLoanTypeGet, leaving
        /// the choice of table to the caller.
        /// </summary>
        public DataSet TansiLoanTypeGet()
        {
            
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "TansiLoanTypeGet");
                // A filled DataSet holds its rows in memory, so it stays readable after the
                // finally block disposes the connection.
                return ds;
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
        /// Inserts through SuffixIns with SANO, SUFFIX and DPCODE declared as NVarChar of sizes 3,
        /// 10 and 15. It returns true only for exactly one affected row.
        /// </summary>
        public bool SuffixIns(string SANO, string SUFFIX, string DPCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@SANO", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANO);
                paramList[1] = ModHelper.CreateParameter("@SUFFIX", SqlDbType.NVarChar, 10, ParameterDirection.Input, SUFFIX);
                paramList[2] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);

                // The count returned here is the only success signal. A procedure that skips the
                // insert without raising an error gives 0, and the method returns false.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SuffixIns", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Update counterpart of SuffixIns: it sends the same three parameters, with the same
        /// sizes, to SuffixUpt under the same exactly-one-row rule.
        /// </summary>
        public bool SuffixUpt(string SANO, string SUFFIX, string DPCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@SANO", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANO);
                paramList[1] = ModHelper.CreateParameter("@SUFFIX", SqlDbType.NVarChar, 10, ParameterDirection.Input, SUFFIX);
                paramList[2] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SuffixUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the full DataSet from SuffixGet without filtering. Unlike GetCommonDPCodeList
        /// and GetBillNatureList, it hands back the DataSet itself, so callers pick the table.
        /// </summary>
        public DataSet SuffixGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "SuffixGet");
                return ds;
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
        /// Runs SuffixDelete keyed on SANo alone and returns nothing. The affected-row count is
        /// discarded, so deleting a SANo that has no row completes silently, and only database
        /// errors reach the caller as the wrapped Exception.
        /// </summary>
        public void DeleteSuffix(string SANo)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // A single SqlParameter is passed instead of an array and is taken as a
                // one-element parameter list. Here @SANO is declared VarChar, while SuffixIns and
                // SuffixUpt send it as NVarChar.
                SqlParameter paramList = ModHelper.CreateParameter("@SANO", SqlDbType.VarChar, 3, ParameterDirection.Input, SANo);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SuffixDelete", paramList);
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
        /// Inserts through GpfLoanNatureIns. NatureCode is fixed-length Char of size 1, so it
        /// carries one character. AdmPercent travels as text of up to 3 characters, for example
        /// "100", not as a number, so any numeric check is left to the caller or the procedure.
        /// </summary>
        public bool GPFLoanNatureIns(string NatureCode, string NaureDesc, string AdmPercent)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@NatureCode", SqlDbType.Char, 1, ParameterDirection.Input, NatureCode);
                paramList[1] = ModHelper.CreateParameter("@NaureDesc", SqlDbType.NVarChar, 25, ParameterDirection.Input, NaureDesc);
                paramList[2] = ModHelper.CreateParameter("@AdmPercent", SqlDbType.NVarChar, 3, ParameterDirection.Input, AdmPercent);

                // The procedure name here is cased GpfLoanNatureIns, while the delete below calls
                // GPFLoanNatureDelete. Each string is sent exactly as written.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GpfLoanNatureIns", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// Update counterpart that sends the code, description and AdmPercent to GpfLoanNatureUpt.
        /// It returns true only when exactly one row is reported affected.
        /// </summary>
        public bool GPFLoanNatureUpt(string Naturecode, string Natdesc, string AdmPercent)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@NatureCode", SqlDbType.Char, 1, ParameterDirection.Input, Naturecode);
                paramList[1] = ModHelper.CreateParameter("@NatureDesc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Natdesc);
                paramList[2] = ModHelper.CreateParameter("@AdmPercent", SqlDbType.NVarChar, 3, ParameterDirection.Input, AdmPercent);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GpfLoanNatureUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the complete DataSet from GpfLoanNatureGet with no parameters and no filtering.
        /// </summary>
        public DataSet GetGPFLoanNature()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GpfLoanNatureGet");
                return ds;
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
        /// Deletes through GPFLoanNatureDelete using the one-character Char code. Like the other
        /// delete methods, it discards the row count, so a code with no matching row is not
        /// reported.
        /// </summary>
        public void DeleteGPFLoanNature(string NatureCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter paramList = ModHelper.CreateParameter("@NatureCode", SqlDbType.Char, 1, ParameterDirection.Input, NatureCode);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GPFLoanNatureDelete", paramList);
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
        /// Inserts through RefdeppIns with DPCODE, SUBJECT and DESC declared as NVarChar of sizes
        /// 15, 8 and 25. It returns true only for exactly one affected row.
        /// </summary>
        public bool RefdeppIns(string DPCODE, string SUBJECT, string DESC)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                paramList[1] = ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 8, ParameterDirection.Input, SUBJECT);
                paramList[2] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 25, ParameterDirection.Input, DESC);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefdeppIns", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        /// <summary>
        /// Update counterpart of RefdeppIns: it sends the same three parameters, with the same
        /// sizes, to RefdeppUpt under the exactly-one-row rule.
        /// </summary>
        public bool RefdeppUpt(string DPCODE, string SUBJECT, string DESC)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[3];
                paramList[0] = ModHelper.CreateParameter("@DPCODE", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCODE);
                paramList[1] = ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 8, ParameterDirection.Input, SUBJECT);
                paramList[2] = ModHelper.CreateParameter("@DESC", SqlDbType.NVarChar, 25, ParameterDirection.Input, DESC);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefdeppUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns the whole DataSet from RefdeppGet with no parameters.
        /// </summary>
        public DataSet RefdeppGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "RefdeppGet");
                return ds;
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
        /// Deletes through RefdeppDelete keyed only on DPCode, sent as VarChar of size 15. The row
        /// count is ignored, so a missing code completes without error.
        /// </summary>
        public void DeleteRefdepp(string DPCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter paramList = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "RefdeppDelete", paramList);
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
        /// Records a counter-stage row through CounterStageIns and returns true only when exactly
        /// one row is reported. TokenNo and BillAmount travel as BigInt, so the full long range
        /// fits. CounterID is declared SmallInt, so its value must lie between -32,768 and 32,767
        /// even though the C# parameter is an int.
        /// </summary>
        public bool CounterStageIns(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[6];
                // TokenNo ties this row to CounterStageGet, CounterGet, the status-history insert
                // and both update methods, which all take the same long value.
                paramList[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                paramList[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                paramList[2] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                paramList[3] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                paramList[4] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                paramList[5] = ModHelper.CreateParameter("@CounterID", SqlDbType.SmallInt, 8, ParameterDirection.Input, CounterID);
               int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CounterStageIns", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends eleven values to CounterBillStatusHistoryIns: the token, two status values, a user
        /// id, the TO, DP and DO codes, bill type, amount, counter id and the ecs flag. BillStatus
        /// and New_BillStatus are shorts declared TinyInt, so each must lie between 0 and 255; a
        /// value such as 300 does not fit.
        /// </summary>
        public bool CounterBillStatusHistoryIns(long TokenNo, short BillStatus, short New_BillStatus, string New_UId, string TOCode, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, String ecs)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[11];
                paramList[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                paramList[1] = ModHelper.CreateParameter("@BillStatus", SqlDbType.TinyInt, 3, ParameterDirection.Input, BillStatus);
                paramList[2] = ModHelper.CreateParameter("@New_BillStatus", SqlDbType.TinyInt, 3, ParameterDirection.Input, New_BillStatus);
                paramList[3] = ModHelper.CreateParameter("@New_UId", SqlDbType.NVarChar, 20, ParameterDirection.Input, New_UId);
                paramList[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                paramList[5] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                paramList[6] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                paramList[7] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                paramList[8] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                paramList[9] = ModHelper.CreateParameter("@CounterID", SqlDbType.SmallInt, 8, ParameterDirection.Input, CounterID);
                // ecs is declared as NVarChar of size 1, so it is meant to carry a one-character
                // flag.
                paramList[10] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CounterBillStatusHistoryIns", paramList);
                // Unlike the other insert methods, any positive count counts as success. If the
                // procedure reports 2 affected rows, this returns true where an exact check of 1
                // would return false; 0 still returns false.
                if (result >= 1)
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Takes the same eleven parameters as CounterBillStatusHistoryIns, in the same order and
        /// with the same declared types, but runs the Resetbillforcheque procedure. What the
        /// procedure does with them is decided in the database.
        /// </summary>
        public bool Resetbillforcheque(long TokenNo, short BillStatus, short New_BillStatus, string New_UId, string TOCode, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, String ecs)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[11];
                paramList[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                paramList[1] = ModHelper.CreateParameter("@BillStatus", SqlDbType.TinyInt, 3, ParameterDirection.Input, BillStatus);
                paramList[2] = ModHelper.CreateParameter("@New_BillStatus", SqlDbType.TinyInt, 3, ParameterDirection.Input, New_BillStatus);
                paramList[3] = ModHelper.CreateParameter("@New_UId", SqlDbType.NVarChar, 20, ParameterDirection.Input, New_UId);
                paramList[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                paramList[5] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                paramList[6] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                paramList[7] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                paramList[8] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                paramList[9] = ModHelper.CreateParameter("@CounterID", SqlDbType.SmallInt, 8, ParameterDirection.Input, CounterID);
                paramList[10] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Resetbillforcheque", paramList);
                // Same any-positive-count rule as CounterBillStatusHistoryIns, so several affected
                // rows still give true.
                if (result >= 1)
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }


        /// <summary>
        /// Runs the procedure named CounterUpt, not CounterStageUpt. It sends the six values of
        /// CounterStageIns plus the ecs flag and returns true only when exactly one row is reported
        /// affected.
        /// </summary>
        public bool CounterStageUpt(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID,string ecs)
        {
            try
            {
              

                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[7];
                paramList[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                paramList[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                paramList[2] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                paramList[3] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                paramList[4] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                paramList[5] = ModHelper.CreateParameter("@CounterID", SqlDbType.SmallInt, 8, ParameterDirection.Input, CounterID);
                paramList[6] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                // The procedure name differs from the method name. A search of the database for a
                // procedure called CounterStageUpt will not find the one this method calls.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CounterUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }

        }


        /// <summary>
        /// Sends the same seven parameters as CounterStageUpt, but to CounterUptAdmin, and returns
        /// nothing. The row count is thrown away, so an update that touches no row looks the same
        /// as a success, and only errors reach the caller.
        /// </summary>
        public void CounterStageUptAdmin(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, String ecs)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[7];
                paramList[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                paramList[1] = ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode);
                paramList[2] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                paramList[3] = ModHelper.CreateParameter("@BillType", SqlDbType.NVarChar, 6, ParameterDirection.Input, BillType);
                paramList[4] = ModHelper.CreateParameter("@BillAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, BillAmount);
                paramList[5] = ModHelper.CreateParameter("@CounterID", SqlDbType.SmallInt, 8, ParameterDirection.Input, CounterID);
                paramList[6] = ModHelper.CreateParameter("@ecs", SqlDbType.NVarChar, 1, ParameterDirection.Input, ecs);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CounterUptAdmin", paramList);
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
        /// Returns a SqlDataReader over the result of CounterStageGet for one TokenNo. No
        /// connection is created, stored or disposed here, and there is no finally block, so the
        /// reader comes back open. The caller must read it and then close or dispose it.
        /// </summary>
        public SqlDataReader CounterStageGet(long TokenNo)
        {
            try
            {
                SqlParameter paramList = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                // This SqlHelper overload receives neither a connection nor a connection string,
                // so the connection the reader runs over is chosen inside SqlHelper.
                SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CounterStageGet", paramList);
                return dr;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Follows the same pattern as CounterStageGet, but runs the CounterGet procedure for the
        /// given TokenNo. The returned reader is open and belongs to the caller.
        /// </summary>
        public SqlDataReader CounterGet(long TokenNo)
        {
            try
            {
                SqlParameter paramList = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                SqlDataReader dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CounterGet", paramList);
                return dr;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Inserts a DP code mapping through DPCodeMasIns and returns true only for exactly one
        /// affected row. BillType and TOCode are fixed-length NChar of sizes 2 and 4. SQL Server
        /// pads a shorter value to the declared width, so a one-letter bill type arrives as that
        /// letter plus a trailing space.
        /// </summary>
        public bool DPCodeMasIns(string docode, string dpcode,string BillType,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] paramList = new SqlParameter[4];
                paramList[0] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                paramList[1] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                paramList[2] = ModHelper.CreateParameter("@BillType", SqlDbType.NChar, 2, ParameterDirection.Input, BillType);
                paramList[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NChar, 4, ParameterDirection.Input, TOCode);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DPCodeMasIns", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
             }
        }

        /// <summary>
        /// Update counterpart of DPCodeMasIns: the same four parameters with the same types and
        /// sizes go to DPCodeMasUpt under the exactly-one-row rule.
        /// </summary>
        public bool DPCodeMasUpt(string docode, string dpcode, string BillType, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] paramList = new SqlParameter[4];
                paramList[0] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode);
                paramList[1] = ModHelper.CreateParameter("@dpcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, dpcode);
                paramList[2] = ModHelper.CreateParameter("@BillType", SqlDbType.NChar, 2, ParameterDirection.Input, BillType);
                paramList[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NChar, 4, ParameterDirection.Input, TOCode);
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DPCodeMasUpt", paramList);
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
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Lists DP code rows from DPCodeMasGet for one tocode, sent as NVarChar of size 4, and
        /// returns the whole DataSet.
        /// </summary>
        public DataSet DPCodeMasGet(string tocode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[1];
                paramList[0] = ModHelper.CreateParameter("@tocode", SqlDbType.NVarChar, 4, ParameterDirection.Input, tocode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DPCodeMasGet", paramList);
                return ds;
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
        /// Filters through DPCodeMasGetOnDDO by both TOCode and DOCode, each sent as NVarChar of
        /// size 5. TOCode here is sized 5, while DPCodeMasGet sizes the same code 4 and the
        /// DPCodeMas insert and update send it as NChar of size 4.
        /// </summary>
        public DataSet DPCodeMasGetOnDDO(string TOCode, string DOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] paramList = new SqlParameter[2];
                paramList[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, TOCode);
                paramList[1] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "DPCodeMasGetOnDDO", paramList);
                return ds;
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
        /// Returns only the first table from GetCommonDPCodeList, and any further result sets are
        /// dropped. If the procedure returns no result set, Tables[0] throws, and the catch turns
        /// that into the wrapped Exception.
        /// </summary>
        public DataTable GetCommonDPCodeList()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetCommonDPCodeList");
                // The table is filled in memory, so it keeps its rows after the finally block
                // disposes the connection.
                return ds.Tables[0];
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
        /// Runs GetBillNatureList with no parameters and returns only its first table. With no
        /// result set, the Tables[0] lookup fails and surfaces as the wrapped Exception.
        /// </summary>
        public DataTable GetBillNatureList()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                DataSet ds = SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetBillNatureList");
                return ds.Tables[0];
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
        /// Deletes by the pair DPCode and BillType, sent as VarChar of sizes 15 and 4, so one DP
        /// code can keep rows for other bill types. The row count is ignored, so a pair with no row
        /// completes without error.
        /// </summary>
        public void DeleteCommonDPCode(string DPCode,string BillType)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] paramList = new SqlParameter[2];
                paramList[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode);
                paramList[1] = ModHelper.CreateParameter("@BillType", SqlDbType.VarChar, 4, ParameterDirection.Input, BillType);

                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DeleteCommonDPCode", paramList);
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
