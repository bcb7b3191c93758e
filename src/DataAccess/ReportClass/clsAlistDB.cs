/*
 * Wraps a set of SQL Server stored procedures for report screens behind typed methods. Each query
 * method builds an array of input parameters, creates a connection from the stored connection
 * string, runs one named procedure through SqlHelper, and hands back nothing, the first result
 * table, a bool, or a scalar turned into a string. Date-range arguments arrive as strings and pass
 * through the shared Converttodate instance before they are bound as DateTime values. Any failure
 * inside a query method comes back to the caller as an ApplicationException that carries only the
 * original message. The connection field is shared state that each call reassigns, so one instance
 * should serve one call at a time.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.SystemFrameworks;

namespace bravoDor.DataAccess.ReportClass
{
    public class clsAlistDB
    {
        /// <summary>
        /// Set once in the constructor and never changed afterwards, so every call on this instance
        /// builds its connection from this same string.
        /// </summary>
        string connectionString;
        /// <summary>
        /// Each query method reassigns this field at its start, and most dispose it in a finally
        /// block, so it only ever refers to the latest call's connection. Calls on one instance
        /// must not overlap, because a finally block disposes whatever the field holds at that
        /// moment, which could be another call's connection.
        /// </summary>
        SqlConnection connection;

        /// <summary>
        /// One converter is shared by all the date-taking methods below. Each fromdate and todate
        /// string goes through its cvtdate method before it is bound as a DateTime parameter.
        /// </summary>
        Converttodate cvtdt = new Converttodate();
        public clsAlistDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Runs AllocateVnoAList as a non-query and returns nothing. It takes the same five
        /// arguments, in the same order, as GetDataforAList below, so a caller can pass identical
        /// values to both.
        /// </summary>
        public void AllocateVnoAList(String sacno, String sfromdate, String stodate, String dotype, String TOCode)
        {
            try
            {
                // A new connection is created on every call. This code never opens it itself;
                // SqlHelper receives the object as it is.
                connection = new SqlConnection(connectionString);

                // The array length must equal the number of slots filled below. A slot left
                // unfilled would be a null entry in the array passed to SqlHelper.
                SqlParameter[] Param = new SqlParameter[5];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                // Both dates are converted inside the try block. Whatever cvtdate throws for an
                // unusable string is therefore caught and rewrapped below, in the same way as a
                // database error.
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                // dotype is declared as a one-character VarChar. TOCode is declared as a
                // four-character NVarChar, as it is in every method of this class that sends it.
                Param[3] = ModHelper.CreateParameter("@dotype", SqlDbType.VarChar, 1, ParameterDirection.Input, dotype);
                Param[4] = ModHelper.CreateParameter("@TOCode",SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                SqlHelper.ExecuteNonQuery(this.connection, CommandType.StoredProcedure, "AllocateVnoAList", Param);

            }
            catch (Exception ex)
            {
                // Only the message survives, because the new ApplicationException gets no inner
                // exception. Callers cannot tell a SqlException from a conversion error by its
                // type, and the original stack trace is not carried along.
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                // If the SqlConnection constructor itself throws, the field still holds an earlier
                // call's connection, or null on the first call. The null check covers the null
                // case, and disposing an already disposed SqlConnection again has no effect.
                if (connection != null)
                {
                    connection.Dispose();
                }

            }
        }
        /// <summary>
        /// Returns the A-list rows for the same SANo, date range, dotype and TOCode inputs that
        /// AllocateVnoAList takes.
        /// </summary>
        public DataTable GetDataforAList(String sacno, String sfromdate, String stodate, String dotype, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[5];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@dotype", SqlDbType.VarChar, 1, ParameterDirection.Input, dotype);
                Param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                // Only the first table of the DataSet is returned, and any further result sets are
                // dropped. If the procedure produces no result set, Tables[0] throws, and the
                // caller gets an ApplicationException rather than an empty table.
                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetDataforAList", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Follows the allocate pattern of AllocateVnoAList but has no dotype. The procedure
        /// receives only SANo, the date range and TOCode.
        /// </summary>
        public void AllocateVnoBListNG(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // Four slots, indexed 0 to 3, because dotype is absent.
                SqlParameter[] Param = new SqlParameter[4];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3]  = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                SqlHelper.ExecuteNonQuery(this.connection, CommandType.StoredProcedure, "AllocateVnoBListNG", Param);

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same parameter set as AllocateVnoBListNG; only the procedure name differs. Its inputs
        /// match those of GetBListDataforNonGazOffPWD below.
        /// </summary>
        public void AllocateVnoBListNGPWD(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[4];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                SqlHelper.ExecuteNonQuery(this.connection, CommandType.StoredProcedure, "AllocateVnoBListNGPWD", Param);

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// The procedure run is GetDataforBListNonGazPWD, whose name differs from the method's.
        /// Like GetDataforAList, it returns the first table only.
        /// </summary>
        public DataTable GetBListDataforNonGazOffPWD(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[4];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetDataforBListNonGazPWD", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Sends no SANo, only the date range and TOCode. The array therefore has three slots, and
        /// Fromdate moves to index 0.
        /// </summary>
        public void AllocateVnoBListNG27D(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[3];
                Param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[2]  = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode); 

                SqlHelper.ExecuteNonQuery(this.connection, CommandType.StoredProcedure, "AllocateVnoBListNG27D", Param);

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Binds subcode, p2dpcode and docode, which no other method in this class sends. subcode1
        /// is a two-character NVarChar and both codes are eleven-character NVarChar. No SANo or
        /// TOCode is passed.
        /// </summary>
        public DataTable GetBchq27DAbst(String tempsubcode1, String sfromdate, String stodate, String p2dpcode11, String docode1)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[5];
                Param[0] = ModHelper.CreateParameter("@subcode1", SqlDbType.NVarChar, 2, ParameterDirection.Input, tempsubcode1);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@p2dpcode", SqlDbType.NVarChar, 11, ParameterDirection.Input, p2dpcode11);
                Param[4] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 11, ParameterDirection.Input, docode1);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetBchq27DAbst", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Sends only the date range, as two parameters, with no account, office or code filter
        /// from this side.
        /// </summary>
        public DataTable GetBchq27DAbst2(String sfromdate, String stodate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[2];
                Param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetBchq27DAbst2", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Counterpart of GetBListDataforNonGazOffPWD, with the same four inputs. It runs the
        /// procedure GetDataforBListNonGaz.
        /// </summary>
        public DataTable GetBListDataforNonGazOff(String sacno, String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[4];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetDataforBListNonGaz", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// The period arrives as separate integer month and year values instead of date strings, so
        /// cvtdt is not used here. mon and yr are bound as Int exactly as given, with no range
        /// check, so a month of 13 reaches the procedure unchanged. stocode is a five-character
        /// VarChar.
        /// </summary>
        public DataTable GetPayRecpt(String stocode, Int32 mon, Int32 yr)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[3];
                Param[0] = ModHelper.CreateParameter("@stocode", SqlDbType.VarChar, 5, ParameterDirection.Input, stocode);
                Param[1] = ModHelper.CreateParameter("@mon", SqlDbType.Int, 4, ParameterDirection.Input, mon);
                Param[2] = ModHelper.CreateParameter("@yr", SqlDbType.Int, 4, ParameterDirection.Input, yr);
                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetPayRecpt", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Takes the same three inputs as AllocateVnoBListNG27D: the date range and TOCode. It runs
        /// the procedure GetBlist27DforNonGazOff and returns its first table.
        /// </summary>
        public DataTable GetBListData27DforNonGazOff(String sfromdate, String stodate, String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[3];
                Param[0] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[1] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetBlist27DforNonGazOff", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// A lookup with no inputs. SqlHelper is called without a parameter array, and the
        /// procedure run is GetRefP3Subject.
        /// </summary>
        public DataTable GetRefp3()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetRefP3Subject").Tables[0];

            }
            catch (Exception ex)
            {

                throw new System.ApplicationException(ex.Message);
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
        /// Tests existence through a scalar. It returns true for any non-null value, whatever that
        /// value is, so a zero or an empty string also counts as present. DBNull.Value is not null
        /// in C#, so it yields true as well; only a null scalar gives false. DPCode is sent as an
        /// eleven-character VarChar.
        /// </summary>
        public bool SPF26CExists(String DPCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@DPCode", SqlDbType.VarChar, 11, ParameterDirection.Input, DPCode);
                Object OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "SPF26CExists", Param);
                return ((OBJ != null) ? true : false);

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Reads one scalar keyed by a 64-bit token number, which is bound as BigInt. The result is
        /// returned as text instead of a typed number.
        /// </summary>
        public string GetCRAmount(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                // The assignment inside the condition captures the scalar and tests it in one
                // expression. For example, a scalar of 1500 comes back as "1500", and a null
                // scalar comes back as "". If the value is numeric, ToString formats it using the
                // current culture.
                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetCRAmount", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same token-keyed scalar pattern as GetCRAmount, with null mapped to the empty string; it
        /// runs the procedure GetFAAmount.
        /// </summary>
        public string GetFAAmount(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetFAAmount", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same token-keyed scalar pattern as GetCRAmount; it runs the procedure GetORAmount.
        /// </summary>
        public string GetORAmount(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetORAmount", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// One of three B-list NG amount reads that take only a token number. It returns the
        /// GetFBFAmountforBListNG scalar as a string, or "" when that scalar is null.
        /// </summary>
        public string GetFBFAmountforBListNG(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);
                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetFBFAmountforBListNG", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same pattern as GetFBFAmountforBListNG; it runs the procedure GetMiscAmountforBListNG.
        /// </summary>
        public string GetMiscAmountforBListNG(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetMiscAmountforBListNG", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same pattern as GetFBFAmountforBListNG; it runs the procedure GetITAmountforBListNG.
        /// </summary>
        public string GetITAmountforBListNG(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetITAmountforBListNG", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// One of three token-keyed amount reads with names ending in BListNGPWD. It returns the
        /// scalar as a string, or "" when the scalar is null.
        /// </summary>
        public string GetGPFAmountforBListNGPWD(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetGPFAmountforBListNGPWD", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same pattern as GetGPFAmountforBListNGPWD; it runs the procedure
        /// GetCPSAmountforBListNGPWD.
        /// </summary>
        public string GetCPSAmountforBListNGPWD(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetCPSAmountforBListNGPWD", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Same pattern as GetGPFAmountforBListNGPWD; it runs the procedure
        /// GetITCESSAmountforBListNGPWD.
        /// </summary>
        public string GetITCESSAmountforBListNGPWD(Int64 TokenNo)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@tokenno", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetITCESSAmountforBListNGPWD", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// dpcode is bound as a fifteen-character VarChar, wider than the eleven characters
        /// SPF26CExists allows for DPCode. The scalar is returned as a string, with null mapped to
        /// "".
        /// </summary>
        public string GetOrderforDPCode(String dpcode)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@dpcode", SqlDbType.VarChar, 15, ParameterDirection.Input, dpcode);


                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetOrderforDPCode", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Takes the same four inputs as the B-list reads: SANo, the date range and TOCode. It
        /// returns the first table of GetMHCodeforMHAbst.
        /// </summary>
        public DataTable GetMHCodeforMHAbst(String sacno, String sfromdate, String stodate,String TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[4];
                Param[0] = ModHelper.CreateParameter("@SANo", SqlDbType.VarChar, 3, ParameterDirection.Input, sacno);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));
                Param[3] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetMHCodeforMHAbst", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Runs the procedure named GetP2FundsAmtforConsAbstract. sano is bound as NVarChar of
        /// length 3, unlike the VarChar SANo parameters elsewhere in this class, and no TOCode is
        /// sent.
        /// </summary>
        public DataTable GetP3FundsAmtforConsAbstract(String sano, String sfromdate, String stodate)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[3];
                Param[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                Param[1] = ModHelper.CreateParameter("@Fromdate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(sfromdate));
                Param[2] = ModHelper.CreateParameter("@Todate", SqlDbType.DateTime, 8, ParameterDirection.Input, cvtdt.cvtdate(stodate));

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetP2FundsAmtforConsAbstract", Param).Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }
        public string Getrefp4Desc(String mhcode)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@DPcode", SqlDbType.VarChar, 15, ParameterDirection.Input, mhcode);
                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetRefp4description", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        public string Getrefp3Desc(String mhcode)
        {
            Object OBJ = new Object();
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] Param = new SqlParameter[1];
                Param[0] = ModHelper.CreateParameter("@DPcode", SqlDbType.VarChar, 15, ParameterDirection.Input, mhcode);
                return ((OBJ = SqlHelper.ExecuteScalar(this.connection, CommandType.StoredProcedure, "GetRefp3description", Param)) == null ? "" : OBJ.ToString());
            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
        /// Takes no inputs, unlike GetP3FundsAmtforConsAbstract, so no SANo or date range is passed
        /// from here. It returns the first table of GetR1AmtforConsAbstract.
        /// </summary>
        public DataTable GetR1AmtforConsAbstract()
        {
            try
            {
                connection = new SqlConnection(connectionString);

                return SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "GetR1AmtforConsAbstract").Tables[0];

            }
            catch (Exception ex)
            {
                throw new System.ApplicationException(ex.Message);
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
