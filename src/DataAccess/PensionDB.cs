/*
 * Wraps calls to SQL Server stored procedures so that callers never build commands or parameters
 * themselves. Write methods fill a fixed-length SqlParameter array through
 * ModHelper.CreateParameter. They hand it, with a fresh SqlConnection built from the stored
 * connection string, to SqlHelper.ExecuteNonQuery, then turn the integer it returns into a bool by
 * comparing it with one fixed value per procedure. Read methods pass their parameters straight to
 * SqlHelper.ExecuteReader without a connection and return the open reader to the caller. The
 * existence checks consume the reader themselves, and the two count methods read a return-value
 * parameter. Most methods rethrow any exception as a plain Exception carrying the original, and
 * every method that creates a connection disposes it in a finally block.
 */
using System;

using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;
namespace bravoDor.DataAccess
{
    /// <summary>
    /// Keeps two pieces of instance state: the connection string read at construction and one
    /// working connection field. An instance can therefore serve many calls one after another. The
    /// reader-returning methods touch neither field.
    /// </summary>
    public class PensionDB
    {

        /// <summary>
        /// Nothing assigns this after the constructor, so an instance keeps the value it saw when
        /// it was created. It is used only to build the SqlConnection objects that the write and
        /// count methods pass to SqlHelper.ExecuteNonQuery.
        /// </summary>
        string connectionString;
        /// <summary>
        /// Shared by every method that calls ExecuteNonQuery. Each one replaces it with a new
        /// SqlConnection at the start of its try block and disposes it in its finally block, so the
        /// field carries nothing meaningful from one call to the next.
        /// </summary>
        SqlConnection connection;
        /// <summary>
        /// Converts a date string for CheckPensionArrearRecexists, the only method in this class
        /// that uses it. It is created once per PensionDB instance.
        /// </summary>
        Converttodate cvtdt = new Converttodate();

        /// <summary>
        /// Only captures the connection string. No SqlConnection is created until a write or count
        /// method runs.
        /// </summary>
        public PensionDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }


        //Starts for Festival
        public SqlDataReader GetFestival()
        {
            // Returns the GetFestival rows as an open SqlDataReader, which the caller must read
            // and close. There is no try/catch here, so an exception from SqlHelper.ExecuteReader
            // reaches the caller in its own type rather than wrapped, unlike the token-based
            // getters.
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFestival");
        }
        //Ends for Festival




        #region Pension Part A 2013
        public bool PensionFaIns
                                        (long TokenNo,
                                        string PpoNo,  
                                        string name,
                                        string FestivalCode,
                                        string BankCode,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID)
        {

            // Writes a record through the PensionFaIns procedure from ten values keyed by TokenNo,
            // and reports true only when SqlHelper.ExecuteNonQuery returns exactly 2. PensionFaUpt
            // binds the same ten parameters in the same slots and differs only in the procedure
            // name it calls.
            try
            {
                // A new SqlConnection, not yet opened, replaces whatever the shared field held.
                // The code in this method never calls Open on it itself.
                connection = new SqlConnection(connectionString);
                // The array length must equal the highest index filled plus one. Adding an
                // eleventh parameter without growing the array throws IndexOutOfRangeException,
                // which the catch block below then rewraps.
                SqlParameter[] Param = new SqlParameter[10];
                // Each CreateParameter call supplies the name, SQL type, length, direction and
                // value, and the names must match those the PensionFaIns procedure declares. The
                // slots keep their own order: BankCode sits in slot 3 ahead of FestivalCode in
                // slot 4, although the method takes them the other way round.
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo);
                Param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, name);
                Param[3] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[4] = ModHelper.CreateParameter("@FestivalCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FestivalCode);

                // pensionType is a C# int but is bound as TinyInt, which only holds 0 to 255, so
                // values outside that range do not fit the declared SQL type.
                Param[5] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[6] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[7] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                // UserTypeId is a 16-bit value and is likewise bound as TinyInt, so it must fit 0
                // to 255.
                Param[8] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[9] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                
                // The integer returned by SqlHelper.ExecuteNonQuery is the only result this method
                // looks at. Nothing else the procedure produces is read.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionFaIns", Param);
                // Success is tied to exactly 2: results of 0, 1 or 3 all yield false. Any change
                // to the procedure that alters the value returned here would therefore turn
                // successful saves into false results without raising an exception.
                if (returnValue == 2)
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
                // The new Exception keeps the message and puts the original, for example a
                // SqlException, in InnerException. Callers that catch SqlException directly will
                // not match at this level, and the wrapper's stack trace starts here.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // Runs on both the return path and the throw path. The null check only matters on
                // the first call of an instance, if the SqlConnection constructor throws before
                // the field has ever been assigned.
                if (connection != null)
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Sends the same ten values as PensionFaIns, bound to the PensionFaUpt procedure, and also
        /// treats only a returned 2 as success. This method does not check whether a record exists
        /// for the token, so the caller decides between insert and update.
        /// </summary>
        public bool PensionFaUpt
                                    (long TokenNo,
                                    string PpoNo,
                                    string name,
                                    string FestivalCode,
                                    string BankCode,
                                    int pensionType,
                                    string billSub1,
                                    string billSub2,
                                    Int16 UserTypeId,
                                    string UserID
                                    )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[10];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo);
                Param[2] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, name);
                Param[3] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[4] = ModHelper.CreateParameter("@FestivalCode", SqlDbType.NVarChar, 2, ParameterDirection.Input, FestivalCode);

                Param[5] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[6] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[7] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[8] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[9] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);


                // As in the insert, any value other than 2 gives false without an exception.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionFaUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns the PensionFaGet rows for one token as an open reader owned by the caller.
        /// </summary>
        public SqlDataReader PensionFaGet(long tokenNo)
        {
            try
            {
                // The surrounding catch only covers errors raised while the command runs and the
                // reader is obtained. Errors met later, while the caller reads rows, are not
                // wrapped here.
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionFaGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        } 
        #endregion


        #region DCRG
        /// <summary>
        /// Writes a DCRG record through the DcrgIns procedure from fourteen values, with success
        /// again meaning a returned 2. The three dates arrive as strings and are bound as NVarChar
        /// of length 10, so this method does no parsing or checking of their text.
        /// </summary>
        public bool DcrgIns(long TokenNo, string PPONumber, string SanctionOrderNo, string SanctionDate, string Name, string DateOfRetirement, string DateOfDeath,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                        Int64 Deduction,
                                        string DCRGType
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[14];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 4, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PPONumber", SqlDbType.NVarChar, 15, ParameterDirection.Input, PPONumber);
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[5] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                Param[6] = ModHelper.CreateParameter("@DateOfDeath", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfDeath);

                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType); 
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2); 
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                // Deduction is a 64-bit argument bound as SqlDbType.Int, so only values within the
                // 32-bit signed range, up to 2,147,483,647, fit the declared SQL type.
                // ComputationIns, by contrast, binds its deduction as BigInt.
                Param[12] = ModHelper.CreateParameter("@Deduction", SqlDbType.Int, 8, ParameterDirection.Input, Deduction);

                // DCRGType is bound as a single Char, so only a one-character value fits the
                // declared length of 1.
                Param[13] = ModHelper.CreateParameter("@DCRGType", SqlDbType.Char, 1, ParameterDirection.Input, DCRGType);
                
                // This call and the one in DcrgUpt differ only in the procedure name, and both
                // treat 2 as success.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DcrgIns", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }
        //Starts for Mail Module
        public bool UpdateTokenNoFinal_Settlement(long TokenNo, string TapalNo, string TapalDate, string Status, string TOCode)
        {
            // Records TapalNo, TapalDate, Status and TOCode for a token through
            // UpdateTokenNoFinal_Settlement. Unlike most write methods here, it treats a returned
            // 1 as success, so a result of 2 gives false.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[5];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 64, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@TapalNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, TapalNo);
                // TapalDate arrives as a string but is bound as SqlDbType.DateTime, so its text
                // must convert to a date when the command is prepared or run. A conversion failure
                // surfaces inside the try block and is rewrapped by the catch.
                Param[2] = ModHelper.CreateParameter("@TapalDate", SqlDbType.DateTime, 25, ParameterDirection.Input, TapalDate);
                // Status is a fixed-width Char of length 4, so a shorter code becomes a
                // space-padded four-character value on the SQL side.
                Param[3] = ModHelper.CreateParameter("@Status", SqlDbType.Char, 4, ParameterDirection.Input, Status);
                Param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);


                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "UpdateTokenNoFinal_Settlement", Param);
                // Exactly 1 means success; 0 or 2 both give false.
                if (returnValue == 1)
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
                    connection.Dispose();
            }

        }
        //Ends



        public bool DcrgUpt(long TokenNo, string PPONumber, string SanctionOrderNo, string SanctionDate, string Name, string DateOfRetirement, string DateOfDeath,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                        Int64 Deduction,
                                        string DCRGType
                                        )
        {

            // Updates through the DcrgUpt procedure with the identical fourteen parameters used by
            // DcrgIns. These include the 64-bit Deduction bound as Int and the one-character
            // DCRGType, and success is again a returned 2.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[14];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 4, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PPONumber", SqlDbType.NVarChar, 15, ParameterDirection.Input, PPONumber);
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[5] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                Param[6] = ModHelper.CreateParameter("@DateOfDeath", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfDeath);

                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                Param[12] = ModHelper.CreateParameter("@Deduction", SqlDbType.Int, 8, ParameterDirection.Input, Deduction);
                Param[13] = ModHelper.CreateParameter("@DCRGType", SqlDbType.Char, 1, ParameterDirection.Input, DCRGType);


                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "DcrgUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns the DcrgGet rows for a token as an open reader that the caller reads and closes.
        /// Only errors raised while obtaining the reader are wrapped.
        /// </summary>
        public SqlDataReader DcrgGet(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DcrgGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches the rows of GetTapalDetailsFromDCRG for a token. The shape of each row is
        /// defined by that procedure, and the caller reads it and closes the reader.
        /// </summary>
        public SqlDataReader GetTapalDetailsFromDCRG(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTapalDetailsFromDCRG",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
        #region EL
        /// <summary>
        /// Writes an EL record through the ELIns procedure from fifteen values. These are GpfNo and
        /// GpfSuffix, the name, the sanction order number and date, two day counts each with an
        /// amount, and the shared pensionType, billSub1, billSub2, UserTypeId and UserID. A
        /// returned 2 means success.
        /// </summary>
        public bool ELIns(long TokenNo, string GpfNo, string GpfSuffix, string Name,
                            string SanctionOrderNo, string SanctionDate, Int32 ELDays,
                            Int32 ELAmount, Int32 ELPADays, Int32 ELPAAmount,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[15];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Param[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[4] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[5] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                // The day counts and amounts are Int32 values bound as Int, so callers can supply
                // whole numbers only.
                Param[6] = ModHelper.CreateParameter("@ELDays", SqlDbType.Int, 4, ParameterDirection.Input, ELDays);
                Param[7] = ModHelper.CreateParameter("@ELAmount", SqlDbType.Int, 4, ParameterDirection.Input, ELAmount);
                Param[8] = ModHelper.CreateParameter("@ELPADays", SqlDbType.Int, 4, ParameterDirection.Input, ELPADays);
                Param[9] = ModHelper.CreateParameter("@ELPAAmount", SqlDbType.Int, 4, ParameterDirection.Input, ELPAAmount);
                Param[10] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[11] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[12] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[13] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[14] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ELIns", Param);
                // Same rule as the other inserts: exactly 2 is true, anything else is false.
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Updates through the ELUpt procedure with the same fifteen values in the same slots as
        /// ELIns. CheckELRecexists looks records up by GpfNo and GpfSuffix rather than by token,
        /// and can be called beforehand to tell whether a record already exists.
        /// </summary>
        public bool ELUpt(long TokenNo, string GpfNo, string GpfSuffix, string Name,
                                            string SanctionOrderNo, string SanctionDate, Int32 ELDays,
                                            Int32 ELAmount, Int32 ELPADays, Int32 ELPAAmount,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[15];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo);
                Param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                Param[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[4] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[5] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[6] = ModHelper.CreateParameter("@ELDays", SqlDbType.Int, 4, ParameterDirection.Input, ELDays);
                Param[7] = ModHelper.CreateParameter("@ELAmount", SqlDbType.Int, 4, ParameterDirection.Input, ELAmount);
                Param[8] = ModHelper.CreateParameter("@ELPADays", SqlDbType.Int, 4, ParameterDirection.Input, ELPADays);
                Param[9] = ModHelper.CreateParameter("@ELPAAmount", SqlDbType.Int, 4, ParameterDirection.Input, ELPAAmount);
                Param[10] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[11] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[12] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[13] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[14] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);


                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ELUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns the ELGet rows for a token as an open reader owned by the caller.
        /// </summary>
        public SqlDataReader ELGet(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ELGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Answers whether CheckElRecexists returns any row for the given GpfNo and GpfSuffix: true
        /// when the first Read succeeds, false on an empty result. The values in the row are never
        /// examined, so even a row of nulls counts as existing.
        /// </summary>
        public Boolean CheckELRecexists(string GpfNo, string GpfSuffix)
        {
            // The using block closes the reader on both return paths, so, unlike the getters,
            // nothing is left open for the caller. There is no catch, so errors reach the caller
            // unwrapped.
            using (SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckElRecexists",
                                                                    ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo),
                                                                    ModHelper.CreateParameter("@Gpfsuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix)
                                                                    ))
            {
                // Only the first row is read; any further rows change nothing.
                if (sqlDataReader.Read())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        #endregion
        #region Pension Computation
        /// <summary>
        /// Returns the ComputationGet rows for a token as an open reader owned by the caller.
        /// </summary>
        public SqlDataReader ComputationGet(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ComputationGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Writes a computation record through the ComputationIns procedure from twelve values.
        /// Besides the shared trailing values, it binds the token, a deduction, PpoNo, name, bank
        /// code, OriginalPension and CommutedPortion. A returned 2 means success.
        /// </summary>
        public bool ComputationIns(long TokenNo,
                                        long deduction,
                                        string PpoNo,
                                        string Name,
                                        string BankCode,
                                        Int32 OriginalPension,
                                        Int32 CommutedPortion,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[12];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                // deduction is a long bound as BigInt, so the full 64-bit range fits here, unlike
                // the Int binding used for Deduction in the DCRG methods.
                Param[1] = ModHelper.CreateParameter("@Deduction", SqlDbType.BigInt, 15, ParameterDirection.Input, deduction);
                Param[2] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo);
                Param[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[4] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                // OriginalPension and CommutedPortion are passed exactly as received. This method
                // does no arithmetic between them.
                Param[5] = ModHelper.CreateParameter("@OriginalPension", SqlDbType.Int, 4, ParameterDirection.Input, OriginalPension);
                Param[6] = ModHelper.CreateParameter("@CommutedPortion", SqlDbType.Int, 4, ParameterDirection.Input, CommutedPortion);
                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);

                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ComputationIns", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Updates through the ComputationUpt procedure with the same twelve values as
        /// ComputationIns, succeeding only on a returned 2. GetComputationReccnt gives a count
        /// keyed by PpoNo that a caller can check before choosing between insert and update.
        /// </summary>
        public bool ComputationUpt(long TokenNo,
                                      long deduction,
                                      string PpoNo,
                                      string Name,
                                      string BankCode,
                                      Int32 OriginalPension,
                                      Int32 CommutedPortion,
                                      int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                      string UserID
                                      )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[12];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@Deduction", SqlDbType.BigInt, 15, ParameterDirection.Input, deduction);
                Param[2] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo);
                Param[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[4] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[5] = ModHelper.CreateParameter("@OriginalPension", SqlDbType.Int, 4, ParameterDirection.Input, OriginalPension);
                Param[6] = ModHelper.CreateParameter("@CommutedPortion", SqlDbType.Int, 4, ParameterDirection.Input, CommutedPortion);
                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);


                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "ComputationUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the integer that the GetComputationReccnt procedure gives as its RETURN status
        /// for a PpoNo, instead of counting rows on the client.
        /// </summary>
        public Int32 GetComputationReccnt(string ppono)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];
                Params[0] = ModHelper.CreateParameter("@ppono", SqlDbType.NVarChar, 15, ParameterDirection.Input, ppono);
                // A parameter with ParameterDirection.ReturnValue receives the procedure's RETURN
                // status, and no input value is supplied for it. The name @cnt only labels the
                // parameter and does not have to appear among the procedure's own parameters.
                Params[1] = ModHelper.CreateParameter("@cnt", SqlDbType.Int, 4, ParameterDirection.ReturnValue);
                // The integer ExecuteNonQuery returns is discarded here. Only the return-value
                // parameter matters, and it holds the status once the call has completed.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetComputationReccnt", Params);
                // The value passes through Convert.ToInt16 before being widened to Int32. For
                // example, a RETURN of 7 yields 7, while anything above 32767 makes
                // Convert.ToInt16 throw OverflowException, which the catch rewraps. A null Value
                // converts to 0.
                return Convert.ToInt16(Params[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Follows the same return-value pattern as GetComputationReccnt, calling the GetDCRGReccnt
        /// procedure with the given ppono.
        /// </summary>
        public Int32 GetDCRGReccnt(string ppono)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Params = new SqlParameter[2];
                Params[0] = ModHelper.CreateParameter("@ppono", SqlDbType.NVarChar, 15, ParameterDirection.Input, ppono);
                Params[1] = ModHelper.CreateParameter("@cnt", SqlDbType.Int, 4, ParameterDirection.ReturnValue);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "GetDCRGReccnt", Params);
                // The same Int16 conversion applies: a RETURN of 1 gives 1, and values beyond
                // 32767 throw and are rewrapped.
                return Convert.ToInt16(Params[1].Value);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        #endregion
        #region pension
        /// <summary>
        /// Returns the PensionBRGet rows for a token as an open reader owned by the caller.
        /// PensionBRUpt and PensionBRUpt1 are the write methods that share its BR prefix.
        /// </summary>
        public SqlDataReader PensionBRGet(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionBRGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Reports whether CheckPensionRecexists returns any row for a PpoNo in a given month and
        /// year. month is bound as TinyInt (0 to 255) and year as SmallInt (up to 32767), so a
        /// month of 13 still fits the type and is left to the procedure to judge.
        /// </summary>
        public Boolean CheckPensionRecexists(string PpoNo,int month, int year)
        {
            
            // The using block disposes the reader on either outcome. There is no try/catch, so
            // errors propagate unwrapped.
            using (SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckPensionRecexists",
                                                                    ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo),
                                                                    ModHelper.CreateParameter("@Month", SqlDbType.TinyInt, 2, ParameterDirection.Input, month),
                                                                    ModHelper.CreateParameter("@year", SqlDbType.SmallInt, 4, ParameterDirection.Input, year)
                                                                    ))
            {
                // The first successful Read is enough for true; the row's contents are not
                // inspected.
                if (sqlDataReader.Read())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reports whether CheckPensionArrearRecexists returns any row for a PpoNo, a sanction
        /// order number and a sanction date. The write methods send SanctionDate as NVarChar text,
        /// but this one turns the string into a date through cvtdt.cvtdate and binds the result as
        /// SmallDateTime, so its input must be in a form that converter accepts.
        /// </summary>
        public Boolean CheckPensionArrearRecexists(string PpoNo, string SanctionOrder,string SanctionDate)
        {

            // The date conversion runs while the arguments are evaluated, before the procedure is
            // called. Any exception it raises reaches the caller unwrapped, because this method
            // has no catch.
            using (SqlDataReader sqlDataReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "CheckPensionArrearRecexists",
                                                                ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, PpoNo),
                                                                ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder),
                                                                ModHelper.CreateParameter("@SanctionDate", SqlDbType.SmallDateTime, 10, ParameterDirection.Input, cvtdt.cvtdate(SanctionDate))
                                                                ))
            {
                // A single row is enough for true; an empty result gives false.
                if (sqlDataReader.Read())
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns the GetAllBanks rows as an open reader owned by the caller. It uses the
        /// SqlHelper.ExecuteReader overload that takes only the procedure name, not the
        /// CommandType.StoredProcedure form its neighbours use.
        /// </summary>
        public SqlDataReader GetAllBanks()
        {
            return SqlHelper.ExecuteReader("GetAllBanks");
        }
        /// <summary>
        /// Returns the rows of GetBankBranchesByRBICode for an RBICode bound as NVarChar of length
        /// 6, as an open reader. There is no try/catch, so errors propagate unwrapped.
        /// </summary>
        public SqlDataReader GetBankBranchesByRBICode(string RBICode)
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBankBranchesByRBICode", ModHelper.CreateParameter("@RBICode", SqlDbType.NVarChar, 6, ParameterDirection.Input, RBICode));
        }
        /// <summary>
        /// Writes the full record through the PensionIns procedure from thirty-three values, with
        /// success meaning a returned 2. They cover identification, bank details, retirement and
        /// commencement dates, four one-character flags, DPBankCode and DPAccountNo, and the
        /// category. Also included are the pension month and year, ActualPension and
        /// TotalDeduction, the shared trailing values, six 64-bit amounts (PHF, PFSF, FA, IT, CR,
        /// Others) and a death date.
        /// </summary>
        public bool PensionIns
                                        (long TokenNo,
                                        string PenGroup,
                                        string SanctionOrderNo,
                                        string SanctionDate,
                                        string BankCode,
                                        string AccountNo,
                                        string PpoNo,
                                        string Name,
                                        string DateOfRetirement,
                                        string DateOfCommencement,
                                        string ReEmployed,
                                        string HealthFund,
                                        string Fsf,
                                        string DoublePension,
                                        string DPBankCode,
                                        string DPAccountNo,
                                        string Category,
                                        int PensionMonth,
                                        int PensionYear,
                                        int ActualPension,
                                        int TotalDeduction,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                         long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long Others,
                                        string deathdate
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                // Thirty-three slots, indexed 0 to 32. PensionBRUpt fills the same slots with the
                // same names, types and lengths.
                SqlParameter[] Param = new SqlParameter[33];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[5] = ModHelper.CreateParameter("@AccountNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, AccountNo);
                // PpoNo is declared here with length 10, while the Fa, computation and check
                // methods declare 15 for their PpoNo parameters.
                Param[6] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PpoNo);
                Param[7] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[8] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                Param[9] = ModHelper.CreateParameter("@DateOfCommencement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfCommencement);
                // ReEmployed, HealthFund, Fsf and DoublePension are single-character Char values.
                // The method sends whatever one-character codes the caller supplies and does not
                // check them.
                Param[10] = ModHelper.CreateParameter("@ReEmployed", SqlDbType.Char, 1, ParameterDirection.Input, ReEmployed);
                Param[11] = ModHelper.CreateParameter("@HealthFund", SqlDbType.Char, 1, ParameterDirection.Input, HealthFund);
                Param[12] = ModHelper.CreateParameter("@Fsf", SqlDbType.Char, 1, ParameterDirection.Input, Fsf);
                Param[13] = ModHelper.CreateParameter("@DoublePension", SqlDbType.Char, 1, ParameterDirection.Input, DoublePension);
                // DPBankCode and DPAccountNo use the same lengths as BankCode and AccountNo, 9 and
                // 15.
                Param[14] = ModHelper.CreateParameter("@DPBankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, DPBankCode);
                Param[15] = ModHelper.CreateParameter("@DPAccountNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPAccountNo);
                Param[16] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                // PensionMonth and PensionYear are bound as plain Int here, whereas
                // CheckPensionRecexists binds a month as TinyInt and a year as SmallInt.
                Param[17] = ModHelper.CreateParameter("@PensionMonth", SqlDbType.Int, 4, ParameterDirection.Input, PensionMonth);
                Param[18] = ModHelper.CreateParameter("@PensionYear", SqlDbType.Int, 4, ParameterDirection.Input, PensionYear);
                // ActualPension and TotalDeduction are passed as given. This method does not check
                // that TotalDeduction equals the sum of the six amounts bound below, nor derive
                // either value from the others.
                Param[19] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[20] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[21] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[22] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[23] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[24] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[25] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // The six amounts are long values bound as BigInt under lowercase names such as
                // @phf. PensionPAIns binds amounts with uppercase names and adds @FR.
                Param[26] = ModHelper.CreateParameter("@phf", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[27] = ModHelper.CreateParameter("@pfsf", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[28] = ModHelper.CreateParameter("@fa", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[29] = ModHelper.CreateParameter("@it", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[30] = ModHelper.CreateParameter("@cr", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[31] = ModHelper.CreateParameter("@others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);
                // deathdate is sent as NVarChar(10) text, like the other dates in this method.
                Param[32] = ModHelper.CreateParameter("@deathdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, deathdate);
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionIns", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }
         
        /// <summary>
        /// Adds an entry through the PensionECsIns procedure from a token, bank code, account
        /// number, name, bill amount and ppono. It is the only write method here that treats 4 as
        /// success, so results of 2 or 3 give false.
        /// </summary>
        public bool PensionECSIns(long TokenNo, string BankCode ,string AccountNo, string Name, double BillAmount,string ppono)
        {

            try
            {
                
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[6];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[2] = ModHelper.CreateParameter("@AccountNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, AccountNo);
                Param[3] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name); 
                // BillAmount is a double bound as Decimal under the name @ActualPension.
                // Fractional amounts therefore pass through a binary floating-point value before
                // they become decimal.
                Param[4] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Decimal, 8, ParameterDirection.Input, BillAmount);
                // ppono is sent under the name @ecode with length 10, and the procedure sees it
                // only by that name.
                Param[5] = ModHelper.CreateParameter("@ecode", SqlDbType.NVarChar,10,ParameterDirection.Input,ppono);
                 
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionECsIns", Param);
                // Exactly 4 means success; any other value, including 2, gives false.
                if (returnValue == 4)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Calls the PensionECSDel procedure with only the token as a BigInt, and reports success
        /// only when ExecuteNonQuery returns 3.
        /// </summary>
        public bool PensionECSDel(long TokenNo)
        {

            try
            {

                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                 
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionECSDel", Param);
                // Only 3 is accepted; 0, 2 or 4 all give false.
                if (returnValue == 3)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Writes through the PensionIns1 procedure with eighteen values: the token, PenGroup,
        /// Category, PensionMonth and PensionYear, ActualPension, TotalDeduction, the shared
        /// trailing values and the six 64-bit amounts. It leaves out the sanction, bank, PpoNo,
        /// name, date and flag values that PensionIns sends, including the death date. Success is a
        /// returned 2.
        /// </summary>
        public bool PensionIns1
                                        (long TokenNo,
                                        string PenGroup,
                                        string Category,
                                        int PensionMonth,
                                        int PensionYear,
                                        int ActualPension,
                                        int TotalDeduction,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                         long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long Others
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                // Eighteen slots. Where a value is also sent by PensionIns, the parameter name,
                // type and length match that method's.
                SqlParameter[] Param = new SqlParameter[18];

                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                Param[2] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                Param[3] = ModHelper.CreateParameter("@PensionMonth", SqlDbType.Int, 4, ParameterDirection.Input, PensionMonth);
                Param[4] = ModHelper.CreateParameter("@PensionYear", SqlDbType.Int, 4, ParameterDirection.Input, PensionYear);
                Param[5] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[6] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Param[12] = ModHelper.CreateParameter("@phf", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[13] = ModHelper.CreateParameter("@pfsf", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[14] = ModHelper.CreateParameter("@fa", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[15] = ModHelper.CreateParameter("@it", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[16] = ModHelper.CreateParameter("@cr", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[17] = ModHelper.CreateParameter("@others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);

                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionIns1", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Updates through the PensionBRUpt procedure with the same thirty-three values, names,
        /// types and lengths as PensionIns, including PpoNo at length 10 and deathdate as text.
        /// Success is a returned 2.
        /// </summary>
        public bool PensionBRUpt(long TokenNo,
            string PenGroup,
            string SanctionOrderNo,
            string SanctionDate,
            string BankCode,
            string AccountNo,
            string PpoNo,
            string Name,
            string DateOfRetirement,
            string DateOfCommencement,
            string ReEmployed,
            string HealthFund,
            string Fsf,
            string DoublePension,
            string DPBankCode,
            string DPAccountNo,
            string Category,
            int PensionMonth,
            int PensionYear,
            int ActualPension,
            int TotalDeduction,
            int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
            string UserID,
             long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long Others,
            string deathdate)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[33];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@BankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, BankCode);
                Param[5] = ModHelper.CreateParameter("@AccountNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, AccountNo);
                Param[6] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PpoNo);
                Param[7] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[8] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                Param[9] = ModHelper.CreateParameter("@DateOfCommencement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfCommencement);
                Param[10] = ModHelper.CreateParameter("@ReEmployed", SqlDbType.Char, 1, ParameterDirection.Input, ReEmployed);
                Param[11] = ModHelper.CreateParameter("@HealthFund", SqlDbType.Char, 1, ParameterDirection.Input, HealthFund);
                Param[12] = ModHelper.CreateParameter("@Fsf", SqlDbType.Char, 1, ParameterDirection.Input, Fsf);
                Param[13] = ModHelper.CreateParameter("@DoublePension", SqlDbType.Char, 1, ParameterDirection.Input, DoublePension);
                Param[14] = ModHelper.CreateParameter("@DPBankCode", SqlDbType.NVarChar, 9, ParameterDirection.Input, DPBankCode);
                Param[15] = ModHelper.CreateParameter("@DPAccountNo", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPAccountNo);
                Param[16] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                Param[17] = ModHelper.CreateParameter("@PensionMonth", SqlDbType.Int, 4, ParameterDirection.Input, PensionMonth);
                Param[18] = ModHelper.CreateParameter("@PensionYear", SqlDbType.Int, 4, ParameterDirection.Input, PensionYear);
                Param[19] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[20] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[21] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[22] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[23] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                Param[24] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[25] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Param[26] = ModHelper.CreateParameter("@phf", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[27] = ModHelper.CreateParameter("@pfsf", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[28] = ModHelper.CreateParameter("@fa", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[29] = ModHelper.CreateParameter("@it", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[30] = ModHelper.CreateParameter("@cr", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[31] = ModHelper.CreateParameter("@others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);
                Param[32] = ModHelper.CreateParameter("@deathdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, deathdate);
                // Only the procedure name distinguishes this call from the one in PensionIns.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionBRUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }
        /// <summary>
        /// The update counterpart of PensionIns1: it sends the same eighteen values to the
        /// PensionBRUpt1 procedure and treats a returned 2 as success.
        /// </summary>
        public bool PensionBRUpt1
                                        (long TokenNo,
                                        string PenGroup,
                                        string Category,
                                        int PensionMonth,
                                        int PensionYear,
                                        int ActualPension,
                                        int TotalDeduction,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                         long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long Others
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[18];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                Param[2] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                Param[3] = ModHelper.CreateParameter("@PensionMonth", SqlDbType.Int, 4, ParameterDirection.Input, PensionMonth);
                Param[4] = ModHelper.CreateParameter("@PensionYear", SqlDbType.Int, 4, ParameterDirection.Input, PensionYear);
                Param[5] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[6] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[7] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[8] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[9] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[10] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[11] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Param[12] = ModHelper.CreateParameter("@phf", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[13] = ModHelper.CreateParameter("@pfsf", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[14] = ModHelper.CreateParameter("@fa", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[15] = ModHelper.CreateParameter("@it", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[16] = ModHelper.CreateParameter("@cr", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[17] = ModHelper.CreateParameter("@others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);

                // No existence check is made before this call. For a token without a record, the
                // result depends only on the value the procedure makes ExecuteNonQuery return.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionBRUpt1", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Returns the rows of the parameterless GetCatagory procedure as an open reader owned by
        /// the caller. Errors are not wrapped.
        /// </summary>
        public SqlDataReader GetCatagory()
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCatagory");
        }
        #endregion
        #region Pension Part A
        /// <summary>
        /// Writes through the PensionPAIns procedure from twenty-nine values, with success meaning
        /// a returned 2. In place of bank and flag details it carries three amount and day-count
        /// pairs: PensionRS with PensionNoofdays, DA with DANoofDays and MA with MANoofDays. The
        /// rest are the category, ActualPension, TotalDeduction, the shared trailing values, seven
        /// 64-bit amounts including FR, and a death date.
        /// </summary>
        public bool PensionPAIns
                                        (long TokenNo,
                                        string PenGroup,
                                        string SanctionOrderNo,
                                        string SanctionDate,
                                        string PpoNo,
                                        string Name,
                                        string DateOfRetirement,
                                        Int32 PensionRS,
                                        Int32 PensionNoofdays,
                                        Int32 DA,
                                        Int32 DANoofDays,
                                        Int32 MA,
                                        Int32 MANoofDays,
                                        string Category,
                                        Int32 ActualPension,
                                        Int32 TotalDeduction,
                                        int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
                                        string UserID,
                                         long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long FR,
                                        long Others,
                                        string deathdate
                                        )
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[29];

                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                // SanctionOrderNo is declared with length 25 here and in PensionPAUpt, where the
                // other methods declare 50.
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 25, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PpoNo);
                Param[5] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[6] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                // Each amount is paired with a day count, and both are sent as given. The method
                // does no arithmetic combining an amount with its day count.
                Param[7] = ModHelper.CreateParameter("@PensionRS", SqlDbType.Int, 4, ParameterDirection.Input, PensionRS);
                // The procedure parameter is named @PensionNoofday, singular, although the C#
                // argument is PensionNoofdays. The name passed to CreateParameter is what the
                // procedure sees.
                Param[8] = ModHelper.CreateParameter("@PensionNoofday", SqlDbType.Int, 4, ParameterDirection.Input, PensionNoofdays);
                Param[9] = ModHelper.CreateParameter("@DA", SqlDbType.Int, 4, ParameterDirection.Input, DA);
                Param[10] = ModHelper.CreateParameter("@DANoofDays", SqlDbType.Int, 4, ParameterDirection.Input, DANoofDays);
                Param[11] = ModHelper.CreateParameter("@MA", SqlDbType.Int, 4, ParameterDirection.Input, MA);
                Param[12] = ModHelper.CreateParameter("@MANoofDays", SqlDbType.Int, 4, ParameterDirection.Input, MANoofDays);
                Param[13] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                Param[14] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[15] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[16] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[17] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[18] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[19] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[20] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // These amounts use uppercase names such as @PHF. @FR appears only in this method
                // and PensionPAUpt.
                Param[21] = ModHelper.CreateParameter("@PHF", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[22] = ModHelper.CreateParameter("@PFSF", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[23] = ModHelper.CreateParameter("@FA", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[24] = ModHelper.CreateParameter("@IT", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[25] = ModHelper.CreateParameter("@CR", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[26] = ModHelper.CreateParameter("@FR", SqlDbType.BigInt, 15, ParameterDirection.Input, FR);
                Param[27] = ModHelper.CreateParameter("@Others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);
                Param[28] = ModHelper.CreateParameter("@deathdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, deathdate);
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionPAIns", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }

        public bool PensionPAUpt(long TokenNo,
            string PenGroup,
            string SanctionOrderNo,
            string SanctionDate,
            string PpoNo,
            string Name,
            string DateOfRetirement,
            Int32 PensionRS,
            Int32 PensionNoofdays,
            Int32 DA,
            Int32 DANoofDays,
            Int32 MA,
            Int32 MANoofDays,
            string Category,
            Int32 ActualPension,
            Int32 TotalDeduction,
            int pensionType,
                                        string billSub1,
                                        string billSub2,
                                        Int16 UserTypeId,
            string UserID,
             long PHF,
                                        long PFSF,
                                        long FA,
                                        long IT,
                                        long CR,
                                        long FR,
                                        long Others,
        string deathdate)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                 SqlParameter[] Param = new SqlParameter[29];
                Param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 15, ParameterDirection.Input, TokenNo);
                Param[1] = ModHelper.CreateParameter("@PenGroup", SqlDbType.NVarChar, 1, ParameterDirection.Input, PenGroup);
                Param[2] = ModHelper.CreateParameter("@SanctionOrderNo", SqlDbType.NVarChar, 25, ParameterDirection.Input, SanctionOrderNo);
                Param[3] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                Param[4] = ModHelper.CreateParameter("@PpoNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, PpoNo);
                Param[5] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 40, ParameterDirection.Input, Name);
                Param[6] = ModHelper.CreateParameter("@DateOfRetirement", SqlDbType.NVarChar, 10, ParameterDirection.Input, DateOfRetirement);
                Param[7] = ModHelper.CreateParameter("@PensionRS", SqlDbType.Int, 4, ParameterDirection.Input, PensionRS);
                Param[8] = ModHelper.CreateParameter("@PensionNoofday", SqlDbType.Int, 4, ParameterDirection.Input, PensionNoofdays);
                Param[9] = ModHelper.CreateParameter("@DA", SqlDbType.Int, 4, ParameterDirection.Input, DA);
                Param[10] = ModHelper.CreateParameter("@DANoofDays", SqlDbType.Int, 4, ParameterDirection.Input, DANoofDays);
                Param[11] = ModHelper.CreateParameter("@MA", SqlDbType.Int, 4, ParameterDirection.Input, MA);
                Param[12] = ModHelper.CreateParameter("@MANoofDays", SqlDbType.Int, 4, ParameterDirection.Input, MANoofDays);
                Param[13] = ModHelper.CreateParameter("@Category", SqlDbType.Char, 2, ParameterDirection.Input, Category);
                Param[14] = ModHelper.CreateParameter("@ActualPension", SqlDbType.Int, 4, ParameterDirection.Input, ActualPension);
                Param[15] = ModHelper.CreateParameter("@TotalDeduction", SqlDbType.Int, 4, ParameterDirection.Input, TotalDeduction);

                Param[16] = ModHelper.CreateParameter("@PensionType", SqlDbType.TinyInt, 1, ParameterDirection.Input, pensionType);
                Param[17] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                Param[18] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                Param[19] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                Param[20] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                Param[21] = ModHelper.CreateParameter("@PHF", SqlDbType.BigInt, 15, ParameterDirection.Input, PHF);
                Param[22] = ModHelper.CreateParameter("@PFSF", SqlDbType.BigInt, 15, ParameterDirection.Input, PFSF);
                Param[23] = ModHelper.CreateParameter("@FA", SqlDbType.BigInt, 15, ParameterDirection.Input, FA);
                Param[24] = ModHelper.CreateParameter("@IT", SqlDbType.BigInt, 15, ParameterDirection.Input, IT);
                Param[25] = ModHelper.CreateParameter("@CR", SqlDbType.BigInt, 15, ParameterDirection.Input, CR);
                Param[26] = ModHelper.CreateParameter("@FR", SqlDbType.BigInt, 15, ParameterDirection.Input, FR);
                Param[27] = ModHelper.CreateParameter("@Others", SqlDbType.BigInt, 15, ParameterDirection.Input, Others);
                Param[28] = ModHelper.CreateParameter("@deathdate", SqlDbType.NVarChar, 10, ParameterDirection.Input, deathdate);
                // Only the procedure name differs from the call in PensionPAIns. Any value other
                // than 2 gives false without an exception.
                int returnValue = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PensionPAUpt", Param);
                if (returnValue == 2)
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
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Returns the PensionPABRGet rows for a token as an open reader. The reader stays open
        /// after this method returns, so the caller must close it to release it.
        /// </summary>
        public SqlDataReader PensionPABRGet(long tokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PensionPABRGet",
                    ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        #endregion
    }


   
}
