/*
 * Wraps SQL Server stored procedures that read and maintain reference data: allotment lookups,
 * education course types, sub-account/MH code pairs, the refp2, refp3 and refp4 tables, Acctpen
 * entries, ECS batch rows and token dates. Results come back in three forms: a bool for inserts
 * and updates, set from the affected-row count; a DataSet for full lists; and a SqlDataReader for
 * filtered lookups the caller reads row by row. Most methods build a fresh SqlConnection from
 * connectionString into the shared connection field. The DataSet and non-query methods dispose it
 * in their finally block, while the reader methods leave it alone. Failures are rethrown as a
 * plain Exception with the original as InnerException. No method depends on another having run
 * first.
 */
using System;
using System.Data.SqlClient;
using System.Data;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        /// <summary>
        /// Streams the rows of the DoAllotGet procedure, filtered by the four codes. It uses the
        /// helper overload that takes no connection, so it neither touches the connection field nor
        /// disposes anything, and the caller must close the returned reader.
        /// </summary>
        public SqlDataReader DoAllotGet(string DoCode, string DpCode, string Fin_Year, string TOCode)
        {
            // Each CreateParameter call gives the procedure parameter name, SQL type, maximum
            // length and value. For example, DoCode is sent as NVarChar with length 5.
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DoAllotGet",
                new SqlParameter[]{
                        ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
                        ModHelper.CreateParameter("@DpCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DpCode),
                        ModHelper.CreateParameter("@Fin_year", SqlDbType.NVarChar, 9, ParameterDirection.Input, Fin_Year),
                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                        });
        }


        /// <summary>
        /// Narrower form of DoAllotGet: only the DoCode and TOCode filters. It also uses the
        /// connectionless helper overload and returns an open reader the caller has to close.
        /// </summary>
        public SqlDataReader DoAllotGetDetail(string DoCode, string TOCode)
        {
            return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "DoAllotGetDetail",
                new SqlParameter[]{
                        ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                        });
        }

        /// <summary>
        /// Inserts a course type. It returns true only when the procedure reports exactly one
        /// affected row, and false for any other count.
        /// </summary>
        public bool EducationCourseTypeIns(string CourseType, string CourseDesc, int Amount)
        {
            try
            {
                // Because connection is a field of the instance, each call replaces whatever an
                // earlier call left there. The finally block below disposes this new object once
                // the command has finished.
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@CourseType", SqlDbType.NVarChar, 5, ParameterDirection.Input, CourseType),
                        ModHelper.CreateParameter("@CourseDesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, CourseDesc),
                        ModHelper.CreateParameter("@Amount", SqlDbType.Int, 8, ParameterDirection.Input, Amount)
                    };

                // ExecuteNonQuery returns the number of rows changed by the procedure's insert,
                // update and delete statements. It returns -1 if the procedure switches row
                // counting off, and that value also leads to false below.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "EducationCourseTypeIns", parms);
                // Worked case: one row inserted gives 1 and returns true. A procedure that skips
                // the insert gives 0, and one that touches a second row gives 2; both return false
                // without raising an error.
                if (intRetVal == 1)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // The message is kept and the original exception, with its stack trace, becomes
                // InnerException. Callers therefore catch Exception rather than SqlException and
                // must look inside to see the database error.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                // If the SqlConnection constructor threw, the field still holds the connection
                // from an earlier call, which has already been disposed. Disposing it again has no
                // effect, so this block is harmless in that case.
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Same flow as EducationCourseTypeIns but runs EducationCourseTypeUpt. A false result
        /// means the procedure changed zero rows or more than one.
        /// </summary>
        public bool EducationCourseTypeUpt(string CourseType, string CourseDesc, int Amount)
        {
            try
            {
                // A new connection replaces the shared field; the finally block disposes it after
                // the update has run.
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@CourseType", SqlDbType.NVarChar, 5, ParameterDirection.Input, CourseType),
                        ModHelper.CreateParameter("@CourseDesc", SqlDbType.NVarChar, 50, ParameterDirection.Input, CourseDesc),
                        ModHelper.CreateParameter("@Amount", SqlDbType.Int, 8, ParameterDirection.Input, Amount)
                    };

                // The affected-row count decides the bool result, exactly as in the insert path.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "EducationCourseTypeUpt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Returns every course type the procedure yields, as a DataSet with no parameters.
        /// </summary>
        public DataSet EducationCourseTypeGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // ExecuteDataset fills the DataSet before the finally block runs, and a DataSet
                // holds its rows in memory. Disposing the connection afterwards therefore leaves
                // the returned data usable.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "EducationCourseTypeGet");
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
        /// Adds a SUBACCOUNT and MHCODE pair, with lengths 3 and 11. It returns true only when
        /// exactly one row is affected.
        /// </summary>
        public bool SAMHCodeIns(string SUBACCOUNT, string MHCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@SUBACCOUNT", SqlDbType.NVarChar, 3, ParameterDirection.Input, SUBACCOUNT),
                        ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCODE)
                    };

                // The row count returned by the procedure drives the true or false result.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SAMHCodeIns", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Runs SAMHCodeUpt with the same two values as the insert. As elsewhere, true only for a
        /// single affected row.
        /// </summary>
        public bool SAMHCodeUpt(string SUBACCOUNT, string MHCODE)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@SUBACCOUNT", SqlDbType.NVarChar, 3, ParameterDirection.Input, SUBACCOUNT),
                        ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 11, ParameterDirection.Input, MHCODE)
                    };

                // A count of 0, for example when the procedure finds nothing to change, makes this
                // method return false rather than throw.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SAMHCodeUpt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Loads all rows from SAMHCodeGet into a DataSet and disposes the connection once filling
        /// is done.
        /// </summary>
        public DataSet SAMHCodeGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "SAMHCodeGet");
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
        /// Loads the SAMHCodeGet rows for one sub-account code into a DataSet.
        /// </summary>
        public DataSet SAMHCodeGetbyCode(string SUBACCOUNT)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // The sub-account code here is sent as VarChar with length 3.
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@SUBACCOUNT", SqlDbType.VarChar, 3, ParameterDirection.Input, SUBACCOUNT)
                    };
                // An unmatched code gives a DataSet whose table has no rows rather than an
                // exception, unless the procedure itself raises one.
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "SAMHCodeGetbyCode", parms);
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
        /// Deletes a sub-account/MH code pair. It returns nothing, so the caller cannot tell
        /// whether any row matched.
        /// </summary>
        public void DeleteSAMHCode(string SubAccount, string MHCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@SUBACCOUNT", SqlDbType.VarChar, 3, ParameterDirection.Input, SubAccount),
                        ModHelper.CreateParameter("@MHCODE", SqlDbType.VarChar, 11, ParameterDirection.Input, MHCode)
                    };

                // The affected-row count is discarded. Deleting a pair that does not exist
                // completes normally unless the procedure raises an error.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "SAMHCodeDelete", parms);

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
        /// Inserts a refp2 row: CODE up to 3 characters, NATR a single character, SUBJECT up to 10,
        /// and an integer SortOrderNo.
        /// </summary>
        public bool refp2Ins(string CODE, string NATR, string SUBJECT, int SortOrderNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                // Parameter order in this array does not need to match the procedure, because
                // parameters are bound by name.
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@CODE", SqlDbType.NVarChar, 3, ParameterDirection.Input, CODE),
                    ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR),
                    ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 10, ParameterDirection.Input, SUBJECT),
                    ModHelper.CreateParameter("@SortOrderNo", SqlDbType.Int, 8, ParameterDirection.Input, SortOrderNo)
                 
                   
			};
                // True only when the insert affects exactly one row.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp2Ins", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Inserts an Acctpen entry keyed by CCode and DPCode, with a description of up to 20
        /// characters, a 3-character Fild and a 1-character Subject.
        /// </summary>
        public bool AcctpenIns1(string CCode, string DPCode, string Desc, string Fild, string Subject)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@CCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, CCode),
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 20, ParameterDirection.Input, Desc),
                        ModHelper.CreateParameter("@Fild", SqlDbType.NVarChar, 3, ParameterDirection.Input, Fild),
                        ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 1, ParameterDirection.Input, Subject)
			};
                // A count other than 1, including -1 when row counting is off, returns false.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AcctpenIns1", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Updates a refp2 row through refp2Upt, using the same four values and lengths as
        /// refp2Ins.
        /// </summary>
        public bool refp2Upt(string CODE, string NATR, string SUBJECT, int SortOrderNo)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@CODE", SqlDbType.NVarChar, 3, ParameterDirection.Input, CODE),
                    ModHelper.CreateParameter("@NATR", SqlDbType.NVarChar, 1, ParameterDirection.Input, NATR),
                    ModHelper.CreateParameter("@SUBJECT", SqlDbType.NVarChar, 10, ParameterDirection.Input, SUBJECT),
                    ModHelper.CreateParameter("@SortOrderNo", SqlDbType.Int, 8, ParameterDirection.Input, SortOrderNo)
                 
                   
			};
                // The bool result reflects whether exactly one row changed.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp2Upt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Updates an Acctpen entry with the same five values as AcctpenIns1; true for a single
        /// affected row.
        /// </summary>
        public bool AcctpenUpt(string CCode, string DPCode, string Desc, string Fild, string Subject)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@CCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, CCode),
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 20, ParameterDirection.Input, Desc),
                        ModHelper.CreateParameter("@Fild", SqlDbType.NVarChar, 3, ParameterDirection.Input, Fild),
                        ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 1, ParameterDirection.Input, Subject)
			};
                // Zero matched rows returns false; the caller decides whether that is an error.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AcctpenUpt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }
        /// <summary>
        /// Loads the whole refp2 list into a DataSet; the connection is disposed once filling is
        /// done.
        /// </summary>
        public DataSet refp2Get()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "refp2Get");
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
        /// Streams ECS batch rows for one TOCode. There is no finally block, because the returned
        /// reader still needs its connection while the caller reads; closing the reader is the
        /// caller's job.
        /// </summary>
        public SqlDataReader GetECSBatchData(string TOCode)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                    };

                // The connection is created after the parameters and handed to the helper, which
                // runs the procedure on it.
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "getecsbatchdata", parms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads all Acctpen entries into a DataSet and disposes the connection afterwards.
        /// </summary>
        public DataSet AcctpenGet()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "AcctpenGet");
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
        /// Removes an Acctpen entry identified by CCode and DPCode. Both are sent as VarChar with
        /// length 15.
        /// </summary>
        public void AcctpenDelete(string CCode, string DPCode)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@CCode", SqlDbType.VarChar, 15, ParameterDirection.Input, CCode),
                        ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 15, ParameterDirection.Input, DPCode)
                    };

                // The row count is ignored, so a delete that matches nothing still returns
                // normally.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "AcctpenDelete", parms);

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
        /// Streams Acctpen rows matching a DPCode and description. The connection stays undisposed
        /// so the open reader can keep reading from it.
        /// </summary>
        public SqlDataReader GetAcctpen(string DPCode, string Desc)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 20, ParameterDirection.Input, Desc)
                    };

                connection = new SqlConnection(connectionString);

                // The caller owns the returned reader and should close it once done.
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetAcctpen", parms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a reader over GetDPCode1, which takes no parameters. The reader comes from the
        /// helper overload that takes no connection argument.
        /// </summary>
        public SqlDataReader GetDPCode1()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode1");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetCodep3. It uses the same connectionless helper overload as
        /// GetDPCode1.
        /// </summary>
        public SqlDataReader GetCodep3()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCodep3");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetDPCode4P3; the caller closes the reader.
        /// </summary>
        public SqlDataReader GetDPCode4P3()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode4P3");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetDPCode4P4, following the same pattern.
        /// </summary>
        public SqlDataReader GetDPCode4P4()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode4P4");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Parameterless reader over GetDPCode4Pen.
        /// </summary>
        public SqlDataReader GetDPCode4Pen()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode4Pen");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetDPCode4Depr.
        /// </summary>
        public SqlDataReader GetDPCode4Depr()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode4Depr");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetDPCode4Depp.
        /// </summary>
        public SqlDataReader GetDPCode4Depp()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetDPCode4Depp");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Parameterless reader over GetCodep2.
        /// </summary>
        public SqlDataReader GetCodep2()
        {
            try
            {
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetCodep2");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads the refp3 list into a DataSet, then disposes the connection in the finally block.
        /// </summary>
        public DataSet refp3Get()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "refp3Get");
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
        /// Inserts a refp3 row with seven values: a 2-character Code, a DPCode of up to 15,
        /// 3-character RsaNo and SubDisp, an 8-character Subject, an integer Order, and a
        /// description of up to 25.
        /// </summary>
        public bool refp3Ins(string Code, string DPCode, string RsaNo, string SubDisp, string Subject, int Order, string Desc)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@Code", SqlDbType.NVarChar, 2, ParameterDirection.Input, Code),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@RsaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, RsaNo),
                    ModHelper.CreateParameter("@SubDisp", SqlDbType.NVarChar, 3, ParameterDirection.Input, SubDisp),
                    ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 8, ParameterDirection.Input, Subject),
                    ModHelper.CreateParameter("@Order", SqlDbType.Int, 1, ParameterDirection.Input, Order),
                    ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc)

			};
                // True only when the procedure reports exactly one inserted row.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp3Ins", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Updates the ECS batch for one token number. Unlike the other write methods, this one
        /// expects two affected rows.
        /// </summary>
        public bool UpdateBatch(long Tokenno)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[1];
                // The token is sent as BigInt, matching the long argument.
                parms[0] = ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input, Tokenno);

                // The count adds up rows changed by every statement in Updateecsbatch. One row
                // changed in each of two statements, or two rows in one, both give 2.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "Updateecsbatch", parms);
                // Worked case: 2 returns true. A count of 1, when only part of the expected change
                // happened, or 0, when the token matched nothing, returns false.
                if (intRetVal == 2)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Runs refp3Upt with the same seven values as refp3Ins; true for exactly one affected row.
        /// </summary>
        public bool refp3Upt(string Code, string DPCode, string RsaNo, string SubDisp, string Subject, int Order, string Desc)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@Code", SqlDbType.Int, 2, ParameterDirection.Input, Code),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@RsaNo", SqlDbType.NVarChar, 3, ParameterDirection.Input, RsaNo),
                    ModHelper.CreateParameter("@SubDisp", SqlDbType.NVarChar, 3, ParameterDirection.Input, SubDisp),
                    ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 8, ParameterDirection.Input, Subject),
                    ModHelper.CreateParameter("@Order", SqlDbType.Int, 1, ParameterDirection.Input, Order),
                    ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc)

			};
                // The row count decides the result, as in refp3Ins.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp3Upt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Deletes refp3 rows by Code alone, sent as VarChar with length 15. The void return hides
        /// how many rows went.
        /// </summary>
        public void refp3Delete(string Code)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 15, ParameterDirection.Input, Code)
                    };

                // The affected-row count is dropped, so a missing code is not reported.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp3Delete", parms);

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
        /// Streams refp3 rows matching a DPCode and a description of up to 25 characters. The
        /// connection is left undisposed while the caller reads.
        /// </summary>
        public SqlDataReader GetRefp3(string DPCode, string Desc)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc)
                    };

                connection = new SqlConnection(connectionString);

                // The caller must close the returned reader.
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetRefp3", parms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the GetP1Date rows for one token number as a DataSet. The connection is disposed
        /// after filling, which leaves the in-memory result intact.
        /// </summary>
        public DataSet TNDate(long Tokenno)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@Tokenno", SqlDbType.BigInt, 15, ParameterDirection.Input, Tokenno)
                    };
                connection = new SqlConnection(connectionString);
                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "GetP1Date", parms);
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


        // refp4Ins
        // Code	
        // DPCode	
        // Subject	
        // Desc	
        // Order	

        public bool refp4Ins(int Code, string DPCode, string Subject, string Desc, string Order)
        {
            // The listed fields are the procedure's inputs. Here Code is an int sent as Int, and
            // Order is a single-character NVarChar string, not a number as in refp3Ins.
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@Code", SqlDbType.Int, 2, ParameterDirection.Input, Code),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 8, ParameterDirection.Input, Subject),
                    ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc),
                    ModHelper.CreateParameter("@Order", SqlDbType.NVarChar, 1, ParameterDirection.Input, Order)
                    

			};
                // True only when exactly one row is inserted.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp4Ins", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }


        /// <summary>
        /// Loads the refp4 list into a DataSet and disposes the connection once filling is done.
        /// </summary>
        public DataSet refp4Get()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(connection, CommandType.StoredProcedure, "refp4Get");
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
        /// Deletes refp4 rows by Code and returns nothing, so callers cannot see whether any row
        /// matched.
        /// </summary>
        public void refp4Delete(string Code)
        {
            try
            {

                connection = new SqlConnection(connectionString);

                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@Code", SqlDbType.VarChar, 15, ParameterDirection.Input, Code)
                    };

                // The affected-row count is discarded here.
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp4Delete", parms);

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
        /// Runs refp4Upt with the same five inputs as refp4Ins, except that Code arrives as a
        /// string.
        /// </summary>
        public bool refp4Upt(string Code, string DPCode, string Subject, string Desc, string Order)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] parms = new SqlParameter[]{
                    ModHelper.CreateParameter("@Code", SqlDbType.Int, 2, ParameterDirection.Input, Code),
                    ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                    ModHelper.CreateParameter("@Subject", SqlDbType.NVarChar, 8, ParameterDirection.Input, Subject),
                    ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc),
                    ModHelper.CreateParameter("@Order", SqlDbType.NVarChar, 1, ParameterDirection.Input, Order)

			};
                // A single affected row returns true; any other count returns false.
                int intRetVal = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "refp4Upt", parms);
                if (intRetVal == 1)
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
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Streams refp4 rows matching a DPCode and description. The connection stays undisposed
        /// for the reader's lifetime.
        /// </summary>
        public SqlDataReader GetRefp4(string DPCode, string Desc)
        {
            try
            {
                SqlParameter[] parms = new SqlParameter[]{
                        ModHelper.CreateParameter("@DPCode", SqlDbType.NVarChar, 15, ParameterDirection.Input, DPCode),
                        ModHelper.CreateParameter("@Desc", SqlDbType.NVarChar, 25, ParameterDirection.Input, Desc)
                    };

                connection = new SqlConnection(connectionString);

                // The caller owns the returned reader and should close it once done.
                return SqlHelper.ExecuteReader(connection, CommandType.StoredProcedure, "GetRefp4", parms);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }



    }
}
