/*
 * Wraps stored procedures for several kinds of loan and advance bills. Each method turns its C#
 * arguments into SqlParameter objects through ModHelper.CreateParameter and runs the procedure
 * through SqlHelper. There are three patterns: lookups that return an open SqlDataReader or a
 * DataSet, scalar queries that return one amount as int or string, and insert or update calls that
 * turn the affected-row count into a bool. The scalar and write methods build a fresh
 * SqlConnection from the string captured in the constructor, keep it in the shared connection
 * field and dispose it in finally, while the reader methods pass no connection of their own. Every
 * query method except GetHandLoomLoanType catches any exception and rethrows a plain
 * System.Exception with the same message and the original as InnerException. Each insert/update
 * pair has a Get method keyed by the same TokenNo.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess
{
    /// <summary>
    /// Each scalar or write call reassigns the connection field before using it and disposes it in
    /// finally. No method reads the field except to pass it to SqlHelper or to dispose it, so
    /// between calls it is either null or a connection that has already been disposed.
    /// </summary>
    public class PlutoDB
    {
        /// <summary>
        /// Set once in the constructor and never reassigned. Every SqlConnection this class creates
        /// is built from this value.
        /// </summary>
        string connectionString;
        /// <summary>
        /// Holds only the connection created by the method that is running now. It is null until
        /// the first scalar or write call; after that it keeps the last, already disposed,
        /// connection until the next call replaces it.
        /// </summary>
        SqlConnection connection;

        /// <summary>
        /// GetConnectionString is read as a property, and only here. The string is copied into the
        /// field, so a later change in what the property returns does not reach an instance that
        /// already exists.
        /// </summary>
        public PlutoDB()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Hands the reader from SqlHelper straight to the caller without reading it. The caller
        /// owns it and must dispose it, as GetGpfNoCheck does with its own reader through a using
        /// block.
        /// </summary>
        public SqlDataReader GetCompMiscLoanType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCompMiscLoanType");
            }
            catch (Exception ex)
            {
                // Wrapping keeps the message text and puts the original exception, such as a
                // SqlException from the procedure, in InnerException. A caller that catches a
                // specific exception type must look one level down to find it.
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns one amount for a loan type by unboxing the scalar the procedure yields. The
        /// connection exists only for the length of this call.
        /// </summary>
        public int GetCompMiscLoanAmt(String LoanType)
        {
            try
            {
                // A new connection is made on every call and stored in the shared field. The
                // finally block disposes it after the scalar has already been unboxed, so the
                // returned int does not depend on the connection.
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                // The array has one slot, matching the single @LoanType input declared as NVarChar
                // with length 5.
                param[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                // An (int) unbox needs the boxed value to be exactly an int. A null result throws
                // NullReferenceException, and a boxed long or decimal throws InvalidCastException;
                // the catch below wraps either one. For example, 5000 returned from a bigint
                // column arrives boxed as long, and this cast rejects it.
                return (int)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetCompMiscLoanAmt", param);

            }
            catch (Exception ex)
            {
                // The finally block still runs while this new exception leaves the method, so the
                // connection is disposed on the failure path too.
                throw new System.Exception(ex.Message, ex);
            }
            finally
            {
                // If new SqlConnection threw, the field still holds whatever the previous call
                // left there, which is null on this instance's first call. This check then decides
                // whether that older object is disposed.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        /// <summary>
        /// Sends fourteen input parameters, in a fixed order, to COMP_MISC_AdvBRIns and reports
        /// success through the affected-row count. Basic, Name and Designation go with the loan
        /// amount, and no loan nature is sent.
        /// </summary>
        public bool COMP_MISC_AdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
            string SanctionDate, long Basic, string Name, string Designation,
            int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID,int noofinstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                // The array length must equal the number of slots filled below. Any slot left
                // unfilled would be a null element passed to SqlHelper.
                SqlParameter[] param = new SqlParameter[14];
                // TokenNo is the key that COMP_MISC_AdvBRGet later takes to fetch this bill.
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                // SanctionDate travels as text with a declared length of 10, not as a SQL date
                // type. Its format is therefore whatever the caller supplies.
                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 8, ParameterDirection.Input, Basic);
                param[6] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
                param[7] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);

                // LoanAmount is an int here but is declared BigInt. That is a widening conversion,
                // so every int value passes unchanged.
                param[8] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, LoanAmount);
                param[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                // UserTypeId is a C# short declared as TinyInt, whose SQL range is 0 to 255. The
                // short type itself also admits values such as -1 or 300.
                param[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // The installment count is an int declared Int, so its C# and SQL types match.
                param[13] = ModHelper.CreateParameter("@noofinstallments", SqlDbType.Int, 4, ParameterDirection.Input, noofinstallments);
              

                // The count that SqlHelper.ExecuteNonQuery returns decides the result. No output
                // parameter or returned row is read.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "COMP_MISC_AdvBRIns", param);
                // Success means exactly two affected rows. A count of 2 returns true, while 0, 1
                // or 3 all return false. If the procedure changes how many rows it touches, this
                // result flips even though the call itself raised no error.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                // Any failure becomes a plain System.Exception here, never a false return. False
                // is left for the case where the procedure ran but the row count was not 2.
                throw new System.Exception(ex.Message, ex);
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
        /// Takes the same fourteen arguments in the same order as COMP_MISC_AdvBRIns and builds an
        /// identical parameter array. Only the procedure name differs, so callers can pass one
        /// argument list to either method.
        /// </summary>
        public bool COMP_MISC_AdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
            string SanctionDate, long Basic, string Name, string Designation,
            int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID,int noofinstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[14];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 8, ParameterDirection.Input, Basic);
                param[6] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);
                param[7] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);

                param[8] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, LoanAmount);
                param[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                param[13] = ModHelper.CreateParameter("@noofinstallments", SqlDbType.Int, 4, ParameterDirection.Input, noofinstallments);

                // The update procedure gets exactly the parameter names and types the insert used.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "COMP_MISC_AdvBRUpt", param);
                // Same rule as the insert: only a count of exactly 2 returns true.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Looks up a stored bill by TokenNo alone. The reader comes back before any row has been
        /// read, so the caller must call Read before accessing columns and must dispose it
        /// afterwards.
        /// </summary>
        public SqlDataReader COMP_MISC_AdvBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                // TokenNo is declared BigInt, which matches the long argument across its whole
                // range.
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "COMP_MISC_AdvBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns a DataSet, which holds its rows in memory. Disposing the connection in finally
        /// therefore does not affect the tables the caller receives.
        /// </summary>
        public DataSet GetDesignationCodeMas()
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

            
                // The procedure called is GetDesignationCodeMas1, a name that differs from this
                // method's by a trailing 1.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetDesignationCodeMas1");


            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Has the same shape as GetCompMiscLoanType: no parameters, no connection passed, and a
        /// reader that the caller must dispose.
        /// </summary>
        public SqlDataReader GetEducationCourseType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetEducationCourseType");
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the course amount as a string for a course type code declared NVarChar of length
        /// 5.
        /// </summary>
        public string GetEducationCourseAmt(String CourseType)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                param[0] = ModHelper.CreateParameter("@CourseType", SqlDbType.NVarChar, 5, ParameterDirection.Input, CourseType);
                // This is a reference cast, not a conversion. A null result becomes a null string
                // without error, but a numeric scalar such as an int of 12000 throws
                // InvalidCastException, which is then wrapped. GetHandloomAdvance instead calls
                // ToString and turns 12000 into "12000".
                return (String)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetEducationCourseAmt", param);

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Twelve parameters. Unlike the CompMisc writes, it sends LoanNatureID and no Basic, Name
        /// or Designation, and it takes the installment count as a string.
        /// </summary>
        public Boolean EducationAdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
            string SanctionDate, string LoanNatureID,
            int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[12];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                // LoanNatureID is a short text code declared NVarChar with length 5, the same
                // declaration used by the other methods that send it.
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);

                // Here LoanAmount is an int declared Int, so its C# and SQL types line up.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 4, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // NoofInstallments is a string declared NVarChar of length 10. This method does
                // not check that it holds a number.
                param[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, NoofInstallments);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "EducationAdvBRIns", param);
                // Success here is exactly one affected row, while EducationAdvBRUpt and every
                // other write method in this class look for two. A count of 2 from this procedure
                // returns false.
                if (result == 1)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Matches EducationAdvBRIns except that LoanAmount arrives as a long, and success requires
        /// two affected rows instead of one.
        /// </summary>
        public Boolean EducationAdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
            string SanctionDate, string LoanNatureID,
            long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[12];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);

                // The long is declared as Int, so callers must keep LoanAmount between
                // -2,147,483,648 and 2,147,483,647. A value of 3,000,000,000, for example, lies
                // outside the declared type's range.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 4, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, NoofInstallments);

                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "EducationAdvBRUpt", param);
                // Expects two affected rows. The matching insert, EducationAdvBRIns, expects one.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Fetches an education bill by TokenNo. The caller owns the returned reader and must
        /// dispose it.
        /// </summary>
        public SqlDataReader EducationAdvBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "EducationAdvBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Has no try/catch. A failure therefore reaches the caller with its original exception
        /// type, not the wrapped System.Exception the other methods throw.
        /// </summary>
        public SqlDataReader GetHandLoomLoanType()
        {

            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetHandLoomLoanType");

        }

        /// <summary>
        /// Fourteen parameters, with authority and basic added at the end. basic fills the last
        /// slot here, while the CompMisc writes send Basic as the sixth parameter.
        /// </summary>
        public Boolean HandLoomLoanBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID,int noofinstallments,string authority,long basic)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[14];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);

                // LoanAmount is a long declared Int, so the same range limit as in
                // EducationAdvBRUpt applies to values the caller passes.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 4, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // The installment count is an int declared Int, sent under the name
                // @Noofinstallments.
                param[11] = ModHelper.CreateParameter("@Noofinstallments", SqlDbType.Int, 10, ParameterDirection.Input, noofinstallments);
                // authority is text with a declared length of 50. No other write method in this
                // class sends it.
                param[12] = ModHelper.CreateParameter("@Authority", SqlDbType.NVarChar, 50, ParameterDirection.Input, authority);
                // basic is a long declared BigInt, so every long value fits the declared type.
                param[13] = ModHelper.CreateParameter("@basic", SqlDbType.BigInt, 8, ParameterDirection.Input, basic);

                
                // Runs HandLoomLoanBRIns. The affected-row count it returns is the only signal of
                // success.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "HandLoomLoanBRIns", param);
                // Success means exactly two affected rows. Any other count returns false.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Fetches a handloom bill by TokenNo. The reader stays with the caller, who must dispose
        /// it.
        /// </summary>
        public SqlDataReader HandLoomLoanBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "HandLoomLoanBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Signature and parameter list are identical to HandLoomLoanBRIns, so one argument list
        /// serves both. Only the procedure name differs.
        /// </summary>
        public Boolean HandLoomLoanBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID,int noofinstallments,string authority,long basic)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[14];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);

                // As in the insert, a long LoanAmount is declared Int and must lie within Int's
                // range.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 4, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@Noofinstallments", SqlDbType.Int, 10, ParameterDirection.Input, noofinstallments);
                param[12] = ModHelper.CreateParameter("@Authority", SqlDbType.NVarChar, 50, ParameterDirection.Input, authority);
                param[13] = ModHelper.CreateParameter("@basic", SqlDbType.BigInt, 8, ParameterDirection.Input, basic);

                // Runs the update procedure with the same fourteen parameters the insert sent.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "HandLoomLoanBRUpt", param);
                // Uses the same two-row success rule as the insert.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Returns the TANSI loan type list as a reader that the caller must dispose. Errors are
        /// wrapped as in the other lookups.
        /// </summary>
        public SqlDataReader GetTansiLoanType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetTansiLoanType");
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no parameters, so it calls the SqlHelper.ExecuteScalar overload that has no
        /// parameter array.
        /// </summary>
        public String GetComputerLoanAdvance()
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                // The string cast returns null for a null scalar and throws InvalidCastException
                // for a non-string one, such as an int. The catch then wraps that exception.
                return (String)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetComputerLoanAdvance");

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Converts the scalar with ToString instead of a cast, so any numeric type is accepted. An
        /// int of 25000, for example, comes back as "25000".
        /// </summary>
        public String GetHandloomAdvance(string LoanType)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                param[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                // If ExecuteScalar yields null, the ToString call throws NullReferenceException
                // inside the try, and the caller receives it as a wrapped System.Exception.
                return SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetHandloomAdvance", param).ToString();

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Takes no parameters and uses the same ToString conversion as GetHandloomAdvance. It
        /// therefore accepts any scalar type but fails on a null result.
        /// </summary>
        public String GetHouseBuildingAdvance()
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                return SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetHouseBuildingAdvance").ToString();

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Returns the warm cloth amount for a loan type code, cast to string.
        /// </summary>
        public String GetWarmClothLoanAmount(String LoanType)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                param[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                // The procedure run is GetWarmClothLoanType, not one named after the amount. Its
                // scalar is cast to string, so a non-string result throws InvalidCastException.
                return (String)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetWarmClothLoanType", param);

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Uses the same pattern as GetWarmClothLoanAmount: one NVarChar(5) loan type in, and a
        /// scalar cast to string out.
        /// </summary>
        public String GetTansiLoanAmt(String LoanType)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                param[0] = ModHelper.CreateParameter("@LoanType", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanType);
                return (String)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetTansiLoanAmt", param);

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Twelve parameters, laid out like EducationAdvBRIns, but LoanAmount is a long and success
        /// requires two affected rows.
        /// </summary>
        public Boolean TansiLoanBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string LoanNatureID,
         long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[12];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);
                // LoanAmount is declared BigInt here, so the full long range passes.
                // TansiLoanBRUpt declares the same argument as Int.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);

                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // The installment count is a string declared NVarChar of length 10, as in the
                // Education methods.
                param[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, NoofInstallments);

                // Runs TansiLoanBRIns, and the returned count decides the result.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TansiLoanBRIns", param);
                // Two affected rows count as success. Any other count returns false.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Signature is identical to TansiLoanBRIns, but the loan amount parameter is declared with
        /// a different SQL type.
        /// </summary>
        public Boolean TansiLoanBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string LoanNatureID,
        long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[12];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);

                // Here the long is declared Int, so LoanAmount must stay within -2,147,483,648 to
                // 2,147,483,647. The insert would accept a larger value.
                param[6] = ModHelper.CreateParameter("@LoanAmount", SqlDbType.Int, 4, ParameterDirection.Input, LoanAmount);
                param[7] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[8] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);

                param[9] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);
                param[10] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                param[11] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, NoofInstallments);

                // Runs the update procedure with the same parameter names the insert used.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "TansiLoanBRUpt", param);
                // Requires exactly two affected rows, the same rule as TansiLoanBRIns.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Fetches a TANSI bill by TokenNo. The caller disposes the returned reader.
        /// </summary>
        public SqlDataReader TansiLoanBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "TansiLoanBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetches a warm cloth bill by TokenNo. No warm cloth insert or update method appears in
        /// this class. The returned reader belongs to the caller.
        /// </summary>
        public SqlDataReader WarmClothLoanBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "WarmClothLoanBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns true when the procedure yields no rows and false when it yields at least one.
        /// Only the presence of a first row is checked, and no column value is read.
        /// </summary>
        public Boolean GetGpfNoCheck(String GpfNo, String GpfSuffix,String LoanNatureID)
        {
            try
            {
                SqlDataReader dr;

                // Passes the three parameters inline instead of through an array. GpfNo is
                // declared with length 10 here.
                dr = SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetGpfNoCheck", ModHelper.CreateParameter("@GpfNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, GpfNo),
                    ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix),
                   ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID));
                // The using block disposes the reader on both return paths. Unlike the
                // reader-returning methods, this method owns the reader it opens.
                using (dr)
                {
                    // Example: if the procedure returns one matching row, Read returns true and
                    // the method returns false. If the result is empty, Read returns false and the
                    // method returns true.
                    if (dr.Read())
                        return false;
                    else
                        return true;
                }
            }
            catch (Exception ex)
            {
                // A failure while running the procedure or reading the row is wrapped like
                // everywhere else, and the using block has already disposed the reader by then.
                throw new System.Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns the motor car loan type list as a reader that the caller must dispose.
        /// </summary>
        public SqlDataReader GetMotorCarLoanType()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetMotorCarLoanType");
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the amount for a vehicle type code as a string, following the same pattern as
        /// GetEducationCourseAmt.
        /// </summary>
        public String GetMotorCarLoanAmt(String VechicleType)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);
                SqlParameter[] param = new SqlParameter[1];

                // The parameter name @VechicleType is spelled as written here. The procedure's
                // parameter must carry the same spelling.
                param[0] = ModHelper.CreateParameter("@VechicleType", SqlDbType.NVarChar, 5, ParameterDirection.Input, VechicleType);
                // Uses a reference cast to string, so a null result becomes null and a numeric
                // result throws InvalidCastException before being wrapped.
                return (String)SqlHelper.ExecuteScalar(connection, CommandType.StoredProcedure, "GetMotorCarLoanAmt", param);

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Fifteen parameters and no loan amount. In its place it sends LoanNatureID, Basic, Name,
        /// Designation and the dtfundsbyCTA text.
        /// </summary>
        public Boolean MotorCarAdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
         string SanctionDate, string LoanNatureID, long Basic, string Name, string Designation,
          string billSub1, string billSub2, short UserTypeId, string UserID, string dtfundsbyCTA,int noofinstalments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[15];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);
                // Basic is a long declared BigInt and is passed with a size of 4.
                param[6] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 4, ParameterDirection.Input, Basic);
                param[7] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);

                param[8] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);
                param[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                param[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);

                param[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                // dtfundsbyCTA is text with a declared length of 10, sent under the parameter name
                // @dtFundByCTA.
                param[13] = ModHelper.CreateParameter("@dtFundByCTA", SqlDbType.NVarChar, 10, ParameterDirection.Input,dtfundsbyCTA);

                // The installment count is an int here but is declared NVarChar of length 10.
                param[14] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, noofinstalments);

                // Runs MotorCarAdvBRIns, and its affected-row count is the only outcome read.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MotorCarAdvBRIns", param);
                // Exactly two affected rows return true. Any other count returns false.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Signature and fifteen-parameter layout are identical to MotorCarAdvBRInsert's
        /// counterpart MotorCarAdvBRIns. Only the procedure name differs.
        /// </summary>
        public Boolean MotorCarAdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder,
        string SanctionDate, string LoanNatureID, long Basic, string Name, string Designation,
         string billSub1, string billSub2, short UserTypeId, string UserID, string dtfundsbyCTA, int noofinstalments)
        {
            try
            {
                connection = new SqlConnection(this.connectionString);

                SqlParameter[] param = new SqlParameter[15];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                param[1] = ModHelper.CreateParameter("@GPFNo", SqlDbType.NVarChar, 20, ParameterDirection.Input, GPFNo);
                param[2] = ModHelper.CreateParameter("@GpfSuffix", SqlDbType.NVarChar, 5, ParameterDirection.Input, GpfSuffix);
                param[3] = ModHelper.CreateParameter("@SanctionOrder", SqlDbType.NVarChar, 50, ParameterDirection.Input, SanctionOrder);

                param[4] = ModHelper.CreateParameter("@SanctionDate", SqlDbType.NVarChar, 10, ParameterDirection.Input, SanctionDate);
                param[5] = ModHelper.CreateParameter("@LoanNatureID", SqlDbType.NVarChar, 5, ParameterDirection.Input, LoanNatureID);
                param[6] = ModHelper.CreateParameter("@Basic", SqlDbType.BigInt, 4, ParameterDirection.Input, Basic);
                param[7] = ModHelper.CreateParameter("@Name", SqlDbType.NVarChar, 100, ParameterDirection.Input, Name);

                param[8] = ModHelper.CreateParameter("@Designation", SqlDbType.NVarChar, 100, ParameterDirection.Input, Designation);
                param[9] = ModHelper.CreateParameter("@billSub1", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub1);
                param[10] = ModHelper.CreateParameter("@billSub2", SqlDbType.NVarChar, 6, ParameterDirection.Input, billSub2);
                param[11] = ModHelper.CreateParameter("@UserTypeId", SqlDbType.TinyInt, 2, ParameterDirection.Input, UserTypeId);

                param[12] = ModHelper.CreateParameter("@UserID", SqlDbType.NVarChar, 10, ParameterDirection.Input, UserID);
                param[13] = ModHelper.CreateParameter("@dtFundByCTA", SqlDbType.NVarChar, 10, ParameterDirection.Input, dtfundsbyCTA);

                param[14] = ModHelper.CreateParameter("@NoofInstallments", SqlDbType.NVarChar, 10, ParameterDirection.Input, noofinstalments);

                // Runs the update procedure with exactly the parameters the insert sent.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "MotorCarAdvBRUpt", param);
                // Same two-row success rule as the insert.
                if (result == 2)
                    return true;
                else

                    return false;

            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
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
        /// Fetches a motor car bill by TokenNo. The returned reader is unread and belongs to the
        /// caller, who must dispose it.
        /// </summary>
        public SqlDataReader MotorCarAdvBRGet(long tokenNo)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[1];
                param[0] = ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "MotorCarAdvBRGet", param);
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
    }
}
