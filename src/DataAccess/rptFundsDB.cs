/*
 * Refreshes the funds payment and receipt data for a date and TOCode, and opens readers over a set
 * of funds summary procedures. The two refresh methods run ExecuteNonQuery on a new connection
 * held in the connection field and dispose it afterwards. The reader methods call the
 * SqlHelper.ExecuteReader overload that takes no connection and return its SqlDataReader
 * unchanged, so the caller has to read and close it. Every method wraps failures in an Exception
 * with the original as inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class rptFundsDB
    {
        private string connectionString;
        private SqlConnection connection;

        public rptFundsDB()
        {
            this.connectionString = SqlHelper.GetConnectionString;
        }

        //-----------------------------------update funds payment table---------------------------//
        public void getfundsData(string txtdateTr,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                // Convert.ToDateTime parses with the current culture; text it cannot parse throws
                // FormatException before the procedure runs. A null string becomes
                // DateTime.MinValue, which lies below the SQL Server datetime range and is
                // rejected when the command executes.
                parms[0] = ModHelper.CreateParameter("@cdate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtdateTr));
                parms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "funds_payments",parms);

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        //-----------------------------------update funds receipt table---------------------------//
        public void getreceiptsData(string txtdateTr,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parms;

                parms = new SqlParameter[2];

                // Parameters are built exactly as in getfundsData; only the procedure,
                // funds_receipts, differs.
                parms[0] = ModHelper.CreateParameter("@cdate", SqlDbType.DateTime, 8, ParameterDirection.Input, Convert.ToDateTime(txtdateTr));
                parms[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode);
                SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "funds_receipts", parms);

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
        }

        /// <summary>
        /// Opens a reader over SP_GET_SUBJECT_REFP3 with no parameters.
        /// </summary>
        public SqlDataReader SP_GET_SUBJECT_REFP3()
        {
            try
            {


                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "SP_GET_SUBJECT_REFP3");

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        public SqlDataReader sp_nfunds_rpt()
        {
            try
            {


                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_nfunds_rpt");

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }


        /// <summary>
        /// flag is sent as a one-character NVarChar and MHCODE with size 4; the parameters go
        /// straight into ExecuteReader instead of a prepared array.
        /// </summary>
        public SqlDataReader sp_funds_mhdesc(string flag, string MHCODE)
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_funds_mhdesc",
                   ModHelper.CreateParameter("@flag", SqlDbType.NVarChar, 1, ParameterDirection.Input, flag),
                    ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCODE));

            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Month and Year arrive as Int32 but are bound as SmallInt, so a value above 32767 fails
        /// when the command runs; a month such as 12 or a four-digit year fits.
        /// </summary>
        public SqlDataReader ExportData(Int32 Month, Int32 Year, string TOCode)
        {
            try
            {


                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "ExportData",
                     ModHelper.CreateParameter("@Month", SqlDbType.SmallInt, 2, ParameterDirection.Input, Month),
                     ModHelper.CreateParameter("@Year", SqlDbType.SmallInt, 4, ParameterDirection.Input, Year),
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// LCODE is a string bound as BigInt, so it must hold integer text such as "1234"; other
        /// text fails when the value is converted for the command, and the catch rethrows it.
        /// </summary>
        public SqlDataReader sp_miscfunds_rpt(string LCODE)
        {
            try
            {



                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_miscfunds_rpt",
                     ModHelper.CreateParameter("@LCODE", SqlDbType.BigInt, 8, ParameterDirection.Input, LCODE));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Runs sp_funds_summiscfundsnew with MHCODE (size 4) and sano (size 3).
        /// </summary>
        public SqlDataReader sp_funds_summiscfunds(string MHCODE,string sano)
        {
            try
            {

      	
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_funds_summiscfundsnew",
                     ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCODE),
                    ModHelper.CreateParameter("@sano", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        public SqlDataReader sp_funds_sumnfunds(string MHCODE, string sano)
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_funds_sumnfunds",
                     ModHelper.CreateParameter("@MHCODE", SqlDbType.NVarChar, 4, ParameterDirection.Input, MHCODE),
                     ModHelper.CreateParameter("@SANO", SqlDbType.NVarChar, 3, ParameterDirection.Input, sano));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }


        }

        /// <summary>
        /// Runs sp_SANO_sumnfunds with SANO as the only parameter.
        /// </summary>
        public SqlDataReader sp_SANO_sumnfunds(string SANO)
        {
            try 
            { 

      	
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_SANO_sumnfunds",
                     ModHelper.CreateParameter("@SANO", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANO));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Runs sp_SANO_summiscfunds and sends TOCode as well as SANO.
        /// </summary>
        public SqlDataReader sp_SANO_summiscfunds(string SANO, string TOCode)
        {
            try
            {

      	
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_SANO_summiscfunds",
                     ModHelper.CreateParameter("@SANO", SqlDbType.NVarChar, 3, ParameterDirection.Input, SANO),
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Runs sp_sumnfunds with TOCode as the only parameter.
        /// </summary>
        public SqlDataReader sp_sumnfunds(string TOCode)
        {
            try
            {

      	
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_sumnfunds",
                     ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode));

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Runs sp_summiscfunds with no parameters.
        /// </summary>
        public SqlDataReader sp_summiscfunds()
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "sp_summiscfunds");

            }

            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }

        }





    }
}
