/*
 * Wraps the cheque stored procedures. Each public method builds its SqlParameter values through
 * ModHelper.CreateParameter and hands them to SqlHelper. It then returns a reader, a DataSet, a
 * row count, a success flag or a value read back from a return parameter. Methods that run
 * commands or fill a DataSet create a fresh SqlConnection from the string captured in the
 * constructor, store it in the shared connection field, and, where they have a finally block,
 * dispose it there. Most reader methods instead call the SqlHelper overload that takes no
 * connection. Apart from ChequeAllocate, which rethrows, every data method catches any exception
 * and falls back to null, false, 0 or simply returning.
 */
namespace bravoDor.DataAccess
{
    #region Using directives

    using System;
    using System.Data.SqlClient;
    using System.Data;
    using System.Web;
using System.Data.Common;

    #endregion


    /// <summary>
    /// This class encapsulates all the functionality of the cheque data access.
    /// </summary>    
    public class ChequeDB
    {
        //Database connection strings
        private string connectionString;
        /// <summary>
        /// Set by each method that builds its own SqlConnection. It is replaced on every such call,
        /// and after a method with a finally block it refers to a disposed connection, so no method
        /// relies on the value left by an earlier call.
        /// </summary>
        private SqlConnection connection;
        /// <summary>
        /// Reads the connection string once, at construction. Later methods build their connections
        /// from this stored value, so a change to SqlHelper.GetConnectionString after construction
        /// does not reach an existing instance.
        /// </summary>
        public ChequeDB()
        {

            connectionString = SqlHelper.GetConnectionString;

        }

        #region Methods to get the values stored in Cheque table-

        /// <summary>
        /// Returns an open reader over the ChequeBrGet result for one token, and the caller must
        /// read it and close it. Any exception from SqlHelper is caught and the method returns
        /// null, so callers must test for null before reading.
        /// </summary>
        public SqlDataReader ChequeBrGet(long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ChequeBrGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception ex)
            {
                // The wrapper built here is not thrown, so control leaves the catch block and
                // reaches the return of null below. The same shape recurs in most methods that
                // follow.
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Fills a DataSet from GetChequeIndDet for one token and cheque type, over a connection
        /// the method creates and disposes itself. A DataSet is disconnected, so it stays usable
        /// after the finally block disposes the connection. Returns null when the call throws.
        /// </summary>
        public DataSet GetChequeIndDet(long TokenNo, string chequetype)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[2];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@chequetype", SqlDbType.VarChar,8, ParameterDirection.Input, chequetype);

                // The finally block runs after this return value has been produced, so the
                // connection is disposed only once the DataSet has been filled.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetChequeIndDet",
                    ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }            
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return null;
        }

        /// <summary>
        /// Deletes through ChequeIndDel and reports success only when the procedure reports exactly
        /// one affected row. For example, a count of 1 gives true, a count of 0 (nothing matched)
        /// gives false, and a count of 2 also gives false. A caught exception gives false as well.
        /// </summary>
        public Boolean ChequeIndDel(long TokenNo,int MemberNo,string chequetype)
        {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[3];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                ipParameters[2] = ModHelper.CreateParameter("@chequetype", SqlDbType.VarChar, 8, ParameterDirection.Input, chequetype);

                // Status keeps the ExecuteNonQuery result, and the comparison below turns it into
                // the returned flag.
                Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIndDel",
                    ipParameters);
                if (Status == 1)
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
                Exception fe = new Exception(ex.Message, ex);
            }            
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }

        public Boolean ChequeIndIns(long TokenNo, int MemberNo, string MemberName1, long amt, string docode, string chequetype, string indcode)
        {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[7];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 2, ParameterDirection.Input, MemberNo);
                ipParameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 150, ParameterDirection.Input, MemberName1);
                ipParameters[3] = ModHelper.CreateParameter("@amount", SqlDbType.BigInt, 8, ParameterDirection.Input, amt);
                ipParameters[4] = ModHelper.CreateParameter("@docode", SqlDbType.VarChar, 5, ParameterDirection.Input, docode);
                ipParameters[5] = ModHelper.CreateParameter("@chequetype", SqlDbType.VarChar, 8, ParameterDirection.Input, chequetype);
                ipParameters[6] = ModHelper.CreateParameter("@Indcode", SqlDbType.VarChar, 5, ParameterDirection.Input, indcode);

                Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIndIns",
                    ipParameters);
                if (Status == 1)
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
                Exception fe = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Uses the same seven parameters as ChequeIndIns but runs ChequeIndUpd. The result follows
        /// the same rule: true for exactly one affected row, and false for zero, several, or a
        /// caught exception.
        /// </summary>
        public Boolean ChequeIndUpd(long TokenNo, int MemberNo, string MemberName, long amount, string docode, string chequetype,string Indcode)
        {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[7];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt,8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@MemberNo", SqlDbType.Int, 4, ParameterDirection.Input, MemberNo);
                ipParameters[2] = ModHelper.CreateParameter("@MemberName", SqlDbType.NVarChar, 150, ParameterDirection.Input, MemberName);
                ipParameters[3] = ModHelper.CreateParameter("@amount", SqlDbType.BigInt, 8, ParameterDirection.Input, amount);
                ipParameters[4] = ModHelper.CreateParameter("@docode", SqlDbType.VarChar, 5, ParameterDirection.Input, docode);
                ipParameters[5] = ModHelper.CreateParameter("@chequetype", SqlDbType.VarChar, 8, ParameterDirection.Input, chequetype);
                ipParameters[6] = ModHelper.CreateParameter("@Indcode", SqlDbType.VarChar, 5, ParameterDirection.Input, Indcode);

                Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeIndUpd",
                  ipParameters);
                if (Status == 1)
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
                Exception fe = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Inserts through ChequeBrIns the token, the number of cheques, and DdoorInd, which is
        /// sent as NVarChar with a declared size of 2. Returns true only when the procedure reports
        /// exactly one affected row, and false otherwise or on a caught exception.
        /// </summary>
        public Boolean ChequeBrIns(long TokenNo, int NoofCheques, string DdoorInd)
        {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[3];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@NoofCheques", SqlDbType.Int, 8, ParameterDirection.Input, NoofCheques);
                ipParameters[2] = ModHelper.CreateParameter("@DdoorInd", SqlDbType.NVarChar, 2, ParameterDirection.Input, DdoorInd);

                Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeBrIns",
                    ipParameters);
                if (Status == 1)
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
                Exception fe = new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            return false;
        }
          /// <summary>
          /// Despite the method name, the procedure run is GetSubTreasuryName. Returns an open
          /// reader for the TOCode, which the caller must close, or null when SqlHelper throws.
          /// </summary>
          public SqlDataReader GetTreasuryName(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetSubTreasuryName",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs GetSTOCode for the TOCode and returns its open reader, or null on a caught
        /// exception. It has the same shape as GetTreasuryName and differs only in the procedure
        /// called.
        /// </summary>
        public SqlDataReader GetSTOName(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetSTOCode",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs GetTreasuryCode. It is the third of the TOCode lookups that share one parameter and
        /// differ only in procedure name. Returns null on a caught exception.
        /// </summary>
        public SqlDataReader TreasuryName(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTreasuryCode",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        public long GetSumIndAmt(long TokenNo)
        {
            
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[2];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@sumamt", SqlDbType.BigInt, 8, ParameterDirection.ReturnValue);
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetSumIndAmt",
                    ipParameters);
                // If the returned value cannot be converted to a long (DBNull, for instance),
                // Convert throws. The catch absorbs that and the method returns 0, the same result
                // as a genuine total of zero.
                return  Convert.ToInt64(ipParameters[1].Value);

            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Returns an open reader over the bill details for a token as prepared for printing by
        /// GetBillDetailsByTokenNoForPrint, or null on a caught exception. The caller owns and
        /// closes the reader.
        /// </summary>
        public SqlDataReader GetBillDetailsByTokenNoForPrint(long TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillDetailsByTokenNoForPrint",
        ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception ex)
            {

                Exception fe = new Exception(ex.Message, ex);
            }

            return null;
        }

        /// <summary>
        /// Runs ChequeDoIns with no parameters and returns the affected-row count from
        /// ExecuteNonQuery. A result of 0 can mean either that nothing was affected or that the
        /// call threw.
        /// </summary>
        public int ChequeDOIns()
        {
            
            
            try
            {
                connection = new SqlConnection(connectionString);



                return SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeDoIns");
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        public int CountNoofChequesforPrint(string TOCode)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[2];
                ipParameters[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input,TOCode);
                
               ipParameters[1] = ModHelper.CreateParameter("@NoofCheques", SqlDbType.Int, 4, ParameterDirection.ReturnValue);
                SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "CountNoofChequesforPrintNew",
                    ipParameters);
               // A DBNull return value is mapped to 1 and any other value is converted to an int.
               // For example, a procedure return of 7 gives 7 and DBNull gives 1. A caught
               // exception gives 0 through the fallback below, so 0 signals a failed call rather
               // than an empty count.
               return (ipParameters[1].Value == DBNull.Value) ? 1 : Convert.ToInt32(ipParameters[1].Value); 
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
          /// Allocates the cheque number range startno to endno through ChequeAllocateNew, tagging
          /// it with the date text (NVarChar, declared size 10), the starting letters and the
          /// treasury code. Returns the affected-row count. It is the one method here that
          /// rethrows, so its callers must handle failures themselves.
          /// </summary>
          public int ChequeAllocate(long startno, long endno,string chequedate,string chqstartingalpha, string TOCode)
       {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[5];
                ipParameters[0] = ModHelper.CreateParameter("@startno", SqlDbType.BigInt, 8, ParameterDirection.Input, startno);
                ipParameters[1] = ModHelper.CreateParameter("@endno", SqlDbType.BigInt, 8, ParameterDirection.Input,endno);
                ipParameters[2] = ModHelper.CreateParameter("@chequedate", SqlDbType.NVarChar, 10, ParameterDirection.Input, chequedate);
                ipParameters[3] = ModHelper.CreateParameter("@chqstartingalpha", SqlDbType.NVarChar, 10, ParameterDirection.Input, chqstartingalpha);
                ipParameters[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeAllocateNew", ipParameters);
            }
            catch (Exception ex)
            {
                // The rethrown exception keeps the original as its inner exception. The finally
                // block still disposes the connection before the exception leaves the method.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
            // Reached only when ExecuteNonQuery succeeded, so Status holds the count that call
            // returned.
            return Status;
        }
        /// <summary>
        /// Looks up one cheque for revalidation by number, year and treasury code. The year is a
        /// short sent as SmallInt. Returns an open reader, or null on a caught exception.
        /// </summary>
        public SqlDataReader GetChequeDetailsForRevalidation(string ChequeNo, short Year, string TOCode)
        {
           try
           {
               return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeDetailsForRevalidation",
     ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo),
     ModHelper.CreateParameter("@ChequeYear", SqlDbType.SmallInt, 4, ParameterDirection.Input, Year),
     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
           }
           catch (Exception ex)
           {

               Exception fe = new Exception(ex.Message, ex);
           }

           return null;
        }
        /// <summary>
        /// Has the same inputs and shape as GetChequeDetailsForRevalidation but runs
        /// GetChequeDetailsForRealisation. Returns an open reader, or null on a caught exception.
        /// </summary>
        public SqlDataReader GetChequeDetailsForRealisation(string ChequeNo, short Year, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeDetailsForRealisation",
      ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo),
      ModHelper.CreateParameter("@ChequeYear", SqlDbType.SmallInt, 4, ParameterDirection.Input, Year),
      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {

                Exception fe = new Exception(ex.Message, ex);
            }

            return null;
        }
        /// <summary>
        /// Records a revalidation through ChequeRevalidationSP with the token, cheque number, bill
        /// status, user, treasury and reason. BillStatus is bound as TinyInt, which holds 0 to 255.
        /// Returns the affected-row count, or 0 on a caught exception.
        /// </summary>
        public int ChequeRevalidation(long TokenNo,string ChequeNo, short BillStatus, string UserId, string TOCode,string Reason)
        {
            int Status = 0;
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[6];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo);
                ipParameters[2] = ModHelper.CreateParameter("@BillStatus", SqlDbType.TinyInt, 3, ParameterDirection.Input, BillStatus);
                ipParameters[3] = ModHelper.CreateParameter("@UserId", SqlDbType.NVarChar, 20, ParameterDirection.Input, UserId);
                ipParameters[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                ipParameters[5] = ModHelper.CreateParameter("@Reason", SqlDbType.NVarChar, 200, ParameterDirection.Input, Reason);
                return SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeRevalidationSP", ipParameters);
              
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Returns an open reader from GetChequeRevalidation for the token, cheque number, DOCode
        /// (declared size 10 here) and treasury code, or null on a caught exception.
        /// </summary>
        public SqlDataReader GetChequeRevalidation(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeRevalidation", ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo),
               ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo),
               ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOCode),
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs ChequeRevalidationUpd with the same four keys as GetChequeRevalidation and returns
        /// the affected-row count. Returns 0 when nothing matched or when the call threw.
        /// </summary>
        public int ChequeRevalidationUpd(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[4];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo);
                ipParameters[2] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 10, ParameterDirection.Input, DOCode);
                ipParameters[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

             return  SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeRevalidationUpd",
                    ipParameters);     
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Stores the realisation date, passed as a DateTime parameter, against the token and
        /// cheque number within a treasury. Returns the count from ChequeRealisedDateUpd, or 0 on a
        /// caught exception.
        /// </summary>
        public int ChequeRealisedDateUpd(long TokenNo, string ChequeNo,  string TOCode,DateTime Date)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[5];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo);
                ipParameters[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                ipParameters[3] = ModHelper.CreateParameter("@ChequeRealisedDate", SqlDbType.DateTime, 10, ParameterDirection.Input, Date);
                
                
                return SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeRealisedDateUpd",
                       ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Runs ChequeRevalidationCancel for a single token and returns its affected-row count.
        /// Both zero rows and a caught exception give 0.
        /// </summary>
        public int ChequeRevalidationCancel(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[1];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);

                return SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeRevalidationCancel", ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Takes a cheque number range as strings and returns an open reader over the tokens
        /// GetChequeTokenNoForCancel finds for it in the treasury. Returns null on a caught
        /// exception.
        /// </summary>
        public SqlDataReader GetChequeTokenNoForCancel(string ChequeFrNo, string ChequeToNo, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeTokenNoForCancel",
               ModHelper.CreateParameter("@ChequeFrNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeFrNo),
               ModHelper.CreateParameter("@ChequeToNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeToNo),
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Has the same inputs as GetChequeTokenNoForCancel but runs GetChequeDOTokenNoForCancel,
        /// and it declares TOCode with size 10 instead of 4. Returns null on a caught exception.
        /// </summary>
        public SqlDataReader GetChequeDOTokenNoForCancel(string ChequeFrNo, string ChequeToNo, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeDOTokenNoForCancel",
               ModHelper.CreateParameter("@ChequeFrNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeFrNo),
               ModHelper.CreateParameter("@ChequeToNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeToNo),
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 10, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Returns an open reader from GetChequeDoTokenNo for the treasury code, or null on a
        /// caught exception.
        /// </summary>
        public SqlDataReader GetChequeDoTokenNo(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetChequeDoTokenNo",
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs ChequeCancel for a token and discards the row count. Because exceptions are caught
        /// without being rethrown, the caller learns neither how many rows changed nor whether the
        /// call failed.
        /// </summary>
        public void ChequeCancel(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[1];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeCancel",ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Has the same shape as ChequeCancel but runs ChequeDOCancel. There is no result and no
        /// exception reaches the caller.
        /// </summary>
        public void ChequeDOCancel(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[1];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeDOCancel", ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Runs ChequeDOUpd for a DOCode, declared with size 5 here compared with 10 in the
        /// revalidation methods, within a treasury. Nothing is returned and any exception is
        /// caught.
        /// </summary>
        public void ChequeDOUpd(string Docode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[2];
                ipParameters[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, Docode);
                ipParameters[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeDOUpd", ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Runs ChequeUpd for a token. The row count is discarded and any exception is caught, so
        /// the call gives no feedback.
        /// </summary>
        public void ChequeUpd(long TokenNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[1];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ChequeUpd", ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Records the print stage for a token. The int stat is widened to BigInt, and the user who
        /// printed the cheque and the treasury code are sent as VarChar. Nothing is returned and
        /// any exception is caught.
        /// </summary>
        public void CounterStagePrnUpd(long TokenNo, int stat, string ChqPrintedBy, string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[4];
                ipParameters[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                ipParameters[1] = ModHelper.CreateParameter("@stat", SqlDbType.BigInt, 8, ParameterDirection.Input, stat);
                ipParameters[2] = ModHelper.CreateParameter("@ChqPrintedBy", SqlDbType.VarChar, 10, ParameterDirection.Input, ChqPrintedBy);
                ipParameters[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 4, ParameterDirection.Input, TOCode);
               
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "CounterStagePrnUpd", ipParameters);
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        /// Returns an open reader from LineChequePrinting for the treasury code, obtained through
        /// the SqlHelper overload that takes no connection. Returns null on a caught exception.
        /// </summary>
        public SqlDataReader LineChequePrinting(string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "LineChequePrinting",
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs the LineChequeDOPrintingnew procedure rather than one named after the method.
        /// Returns an open reader for the treasury code, or null on a caught exception.
        /// </summary>
        public SqlDataReader LineChequeDOPrinting(string TOCode)
        {
            try
            {
               return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "LineChequeDOPrintingnew",
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));
            
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Returns an open reader from ChequeIssueExists for a cheque number range within a
        /// treasury, or null on a caught exception. What the rows mean is decided by the procedure,
        /// and the caller inspects the reader.
        /// </summary>
        public SqlDataReader ChqIssueExists(string ChequeFrNo, string ChequeToNo, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ChequeIssueExists",
               ModHelper.CreateParameter("@ChequeFrNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeFrNo),
               ModHelper.CreateParameter("@ChequeToNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeToNo),
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Runs ChequeNoExists for one cheque number and treasury code and returns its open reader,
        /// or null on a caught exception.
        /// </summary>
        public SqlDataReader Getchqname(string ChequeNo, string TOCode)
        {
          try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ChequeNoExists",
               ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo),
               ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
            }
            return null;
        }
        /// <summary>
        /// Replaces the name held for a cheque through UpdateChqName, with the name sent as
        /// NVarChar of declared size 150. Returns the affected-row count, so 1 means one cheque was
        /// updated. Zero rows and a caught exception both give 0.
        /// </summary>
        public int UpdateChqname(string ChequeNo,string Nname,string TOCode)
        {
            try
            {

                 connection = new SqlConnection(connectionString);
                SqlParameter[] ipParameters = new SqlParameter[3];
                ipParameters[0] = ModHelper.CreateParameter("@ChequeNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, ChequeNo);
                ipParameters[1] = ModHelper.CreateParameter("@Nname", SqlDbType.NVarChar, 150, ParameterDirection.Input, Nname);
                ipParameters[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                int Status = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateChqName",
                    ipParameters);

                return Status;
            }
            catch (Exception ex)
            {
                Exception fe = new Exception(ex.Message, ex);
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
        #endregion
    }

}
