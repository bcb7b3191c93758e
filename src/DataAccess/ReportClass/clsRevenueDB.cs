/*
 * Fetches revenue rows for reports as forward-only SqlDataReader streams from stored procedures.
 * Each method passes a procedure name, plus three NChar inputs for the dated queries, to
 * SqlHelper.ExecuteReader and hands the open reader straight back. The caller therefore owns the
 * reader and must close it once the rows are read. Errors are rethrown as a plain Exception that
 * keeps the original as its inner exception.
 */
using System;
using System.Data.SqlClient;
using System.Data;


namespace bravoDor.DataAccess.ReportClass
{
    public class clsRevenueDB
    {
        /// <summary>
        /// The constructor loads the connection string, but the reader methods call
        /// SqlHelper.ExecuteReader without passing it or this connection.
        /// </summary>
        private string connectionString;
        private SqlConnection connection;

        public clsRevenueDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }
        /// <summary>
        /// Takes no filter, so the GetAllRevenueRec procedure alone decides which rows come back.
        /// </summary>
        public SqlDataReader GetAllRevenueRecords()
        {
            try
            {
                SqlDataReader objSQLReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                                     "GetAllRevenueRec");
                return objSQLReader;

            }
            catch (Exception exc)
            {
                // The failure is thrown on to the caller, with the original exception kept as the
                // inner exception.
                throw new Exception(exc.Message, exc);
            }

            // Not reached: the try block either returns a reader or the catch block throws.
            return null;
        }

         /// <summary>
         /// mhcode goes as NChar(4) and both dates as NChar(10) text. The caller must format the
         /// dates itself, because no DateTime conversion happens here.
         /// </summary>
         public SqlDataReader GetRevenueRecfromR2(string mhcode,string fromdate,string todate)
        {
            try
            {
                SqlDataReader objSQLReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                                     "GetRevenueRecpt", new SqlParameter[]{
                                                                        ModHelper.CreateParameter("@mhcode",SqlDbType.NChar,4,ParameterDirection.Input,mhcode),
                                                                        ModHelper.CreateParameter("@Fromdate",SqlDbType.NChar,10, ParameterDirection.Input,fromdate),
                                                                        ModHelper.CreateParameter("@Todate",SqlDbType.NChar,10, ParameterDirection.Input,todate)}        );
                // The reader is returned open; until the caller closes it, the connection behind
                // it stays in use.
                return objSQLReader;

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

            return null;
        }

        /// <summary>
        /// Same parameters and failure behaviour as GetRevenueRecfromR2: an open reader on success,
        /// an exception on any error.
        /// </summary>
        public SqlDataReader GetRevenueRefund(string mhcode, string fromdate, string todate)
         {
             try
             {
                 // Differs from GetRevenueRecfromR2 only in the procedure it calls.
                 SqlDataReader objSQLReader = SqlHelper.ExecuteReader(CommandType.StoredProcedure,
                                                                      "GetRevenueRefund", new SqlParameter[]{
                                                                        ModHelper.CreateParameter("@mhcode",SqlDbType.NChar,4,ParameterDirection.Input,mhcode),
                                                                        ModHelper.CreateParameter("@Fromdate",SqlDbType.NChar,10, ParameterDirection.Input,fromdate),
                                                                        ModHelper.CreateParameter("@Todate",SqlDbType.NChar,10, ParameterDirection.Input,todate)}        );
                 return objSQLReader;

             }
             catch (Exception exc)
             {
                 throw new Exception(exc.Message, exc);
             }

             return null;
         }
    }
}
