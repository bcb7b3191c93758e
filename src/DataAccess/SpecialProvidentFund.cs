/*
 * Runs the GetSpfType stored procedure through SqlHelper and hands the open SqlDataReader to the
 * caller. Any failure is rethrown as a plain Exception that keeps the message and holds the
 * original as InnerException.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;




namespace bravoDor.DataAccess
{
    public class SpecialProvidentFund
    {
      
     
        public SpecialProvidentFund()
        {

        }

        public SqlDataReader GetSpfType()
        {
            try
            {

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetSpfType");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }

        }


    }
}
