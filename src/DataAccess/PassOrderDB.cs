/*
 * Wraps the stored procedures behind a pass order: listing token numbers, fetching a bill's
 * details, inserting the order and reading it back. The readers come from the
 * SqlHelper.ExecuteReader overload that takes no connection. The insert builds, uses and disposes
 * its own SqlConnection through the shared field, as the other data access classes here do.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public class PassOrderDB
    {

        String connectionString;

        SqlConnection connection;
        public PassOrderDB()
        {
            connectionString = SqlHelper.GetConnectionString;
        }

        /// <summary>
        /// Lists token numbers from GetFullTokenNo with no parameters, and a failure is rethrown
        /// wrapped.
        /// </summary>
        public SqlDataReader GetFullTokenNo()
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetFullTokenNo");
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            return null;
        }

        public SqlDataReader GetBillDetails4PassOrder(Int64 tokenNo)
        {
            try
            {
                SqlParameter objParams1 = new SqlParameter();
                objParams1 = ModHelper.CreateParameter("@tokenNO", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);

                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "GetBillDetails4PassOrder", objParams1);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Inserts the pass order via PassOrderIns and returns true only when exactly one row is
        /// reported. The cash and transfer amounts go as BigInt, and the done-by value is limited
        /// to six characters.
        /// </summary>
        public bool PassOrderIns(Int64 tokenNo, string NPA_NPB, string NPA_NPB_Date,
          Int64 ByCashAmount, Int64 ByTransferAmount, Int32 NoofCheques, string NPA_NPBDoneBy)
        {

            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] objParams1 = new SqlParameter[8];
                objParams1[0] = ModHelper.CreateParameter("@tokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, tokenNo);
                // NPA_NPB is sent as a single character.
                objParams1[1] = ModHelper.CreateParameter("@NPA_NPB", SqlDbType.NVarChar, 1, ParameterDirection.Input, NPA_NPB);
                // The date travels as a 10-character string, and nothing here parses it.
                objParams1[3] = ModHelper.CreateParameter("@NPA_NPB_Date", SqlDbType.NVarChar, 10, ParameterDirection.Input, NPA_NPB_Date);
                objParams1[4] = ModHelper.CreateParameter("@ByCashAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, ByCashAmount);
                objParams1[5] = ModHelper.CreateParameter("@ByTransferAmount", SqlDbType.BigInt, 8, ParameterDirection.Input, ByTransferAmount);
                objParams1[6] = ModHelper.CreateParameter("@NoofCheques", SqlDbType.Int, 4, ParameterDirection.Input, NoofCheques);
                objParams1[7] = ModHelper.CreateParameter("@NPA_NPBDoneBy", SqlDbType.NVarChar, 6, ParameterDirection.Input, NPA_NPBDoneBy);


                int iRowAffected = 0;

                // A count other than 1, including 0, makes the method return false rather than
                // throw.
                iRowAffected = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "PassOrderIns", objParams1);
                if (iRowAffected == 1)
                {
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                if (null != connection)
                    connection.Dispose();
            }

        }

        /// <summary>
        /// Reads the stored pass order for a token through PassOrderGet, with failures rewrapped.
        /// </summary>
        public SqlDataReader PassOrderGet(Int64 TokenNo)
        {
            try
            {
                return SqlHelper.ExecuteReader(CommandType.StoredProcedure, "PassOrderGet",
                            ModHelper.CreateParameter("@TokenNo", SqlDbType.BigInt, 8, ParameterDirection.Input, TokenNo));
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }


    }
}
