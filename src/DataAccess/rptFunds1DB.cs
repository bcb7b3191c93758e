/*
 * Supplies the funds report with detail, subtotal, total, deduction and grant tables, each from
 * its own stored procedure. Every method follows the same steps: store a new SqlConnection in the
 * connection field, build the input parameters, call SqlHelper.ExecuteDataset, return Tables[0],
 * and dispose the connection in finally. Beyond that field and the connection string the methods
 * share no state, so they can be called in any order. This class returns each table separately and
 * does not combine them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class rptFunds1DB
    {
        private string connectionString;
        private SqlConnection connection;
        public rptFunds1DB()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }
        /// <summary>
        /// Returns the first table from funds_rpt; no parameters are sent.
        /// </summary>
        public DataTable Funds()
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_rpt");


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                // Every catch in this class rethrows with the same message and the caught
                // exception as inner exception; the finally block still runs and disposes the
                // connection.
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Runs funds_subtotal1 for one sano and mhcode. sano is sent as NVarChar(3) and mhcode as
        /// NVarChar(15); every method here uses these sizes except Funds_lcode, which sends mhcode
        /// with size 4.
        /// </summary>
        public DataTable Funds_SubTotal1(String sano, String mhcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, mhcode);

                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_subtotal1", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Same two parameters and sizes as Funds_SubTotal1, but runs funds_subtotal2, so the two
        /// methods differ only in the procedure they call.
        /// </summary>
        public DataTable Funds_SubTotal2(String sano, String mhcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, mhcode);

                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_subtotal2", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Runs funds_sano_mhcode_total rather than a funds_subtotal procedure, passing the same
        /// sano and mhcode parameters as the subtotal methods.
        /// </summary>
        public DataTable Funds_SubTotal1a(String sano, String mhcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, mhcode);

                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_sano_mhcode_total", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }




        /// <summary>
        /// Runs funds_total1 with only sano; no mhcode is sent.
        /// </summary>
        public DataTable Funds_Total1(String sano)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[1];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_total1", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }

        }

        /// <summary>
        /// Runs funds_sano_mhcode_total1 and passes only sano, although mhcode appears in the
        /// procedure name.
        /// </summary>
        public DataTable Funds_Total1a(String sano)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[1];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_sano_mhcode_total1", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }

        }


        /// <summary>
        /// Runs funds_total2 with the same single sano parameter as Funds_Total1.
        /// </summary>
        public DataTable Funds_Total2(String sano)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[1];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_total2", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Runs funds_deduction for one sano, mhcode and lcode; lcode is sent as NVarChar with size
        /// 7.
        /// </summary>
        public DataTable Funds_Deduction(String sano, String mhcode, String lcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[3];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, mhcode);
                parms[2] = ModHelper.CreateParameter("@lcode", SqlDbType.NVarChar, 7, ParameterDirection.Input, lcode);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_deduction", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }
        /// <summary>
        /// Runs funds_mhdeduction with sano and mhcode only, without the lcode that Funds_Deduction
        /// sends.
        /// </summary>
        public DataTable Funds_MHDeduction(String sano, String mhcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 15, ParameterDirection.Input, mhcode);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_mhdeduction", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }


        /// <summary>
        /// Runs funds_subdeduction with sano as the only parameter.
        /// </summary>
        public DataTable Funds_SubDeduction(String sano)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[1];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_subdeduction", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }
        /// <summary>
        /// Runs funds_grantdeduction; no parameters are sent.
        /// </summary>
        public DataTable Funds_GrantDeduction()
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);
                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_grantdeduction");


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Runs funds_checklcode with sano, mhcode and lcode. Here mhcode is declared with size 4,
        /// not 15, so the same value goes out with a different declared length than in
        /// Funds_Deduction.
        /// </summary>
        public DataTable Funds_lcode(String sano, String mhcode, String lcode)
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[3];

                parms[0] = ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano);
                parms[1] = ModHelper.CreateParameter("@mhcode", SqlDbType.NVarChar, 4, ParameterDirection.Input, mhcode);
                parms[2] = ModHelper.CreateParameter("@lcode", SqlDbType.NVarChar, 7, ParameterDirection.Input, lcode);


                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_checklcode", parms);


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Parameterless call to funds_grant_total1, returning its first table.
        /// </summary>
        public DataTable FundsGrant1()
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_grant_total1");


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }

        /// <summary>
        /// Parameterless call to funds_grant_total2, returning its first table.
        /// </summary>
        public DataTable FundsGrant2()
        {
            try
            {
                this.connection = new SqlConnection(this.connectionString);

                DataSet dataset;

                dataset = SqlHelper.ExecuteDataset(this.connection, CommandType.StoredProcedure, "funds_grant_total2");


                return dataset.Tables[0];
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (this.connection != null)
                    this.connection.Dispose();
            }
        }
    }
}
