using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    #region BillTypeMasDB Class

    /// <summary>
    /// This class denotes all the method related to BillTypeMas.
    /// </summary>
    public class BillTypeMasDB
    {
        #region Global Variables

        private string connectionString;
        private SqlConnection connection;

        #endregion Global Variables

        #region Constructors

        /// <summary>
        /// Constructor to initialize value method for BillType Master
        /// </summary>
        public BillTypeMasDB()
        {
            // The connection string is read once, when the object is built. Every method that
            // opens its own connection uses this value, so a change to the configured string
            // reaches only instances created afterwards.
            connectionString = SqlHelper.GetConnectionString;
        }

        #endregion Constructors

        #region Methods

        #region Methods - Public


        /// <summary>
        /// Fetches the Bill Description,FormNo and whether Budget is To be taken into suffcient acount 
        /// on the basis of Bill type
        /// </summary>
        /// <param name="BillType">Bill type for which bill description ,Form No and Is budget to be taken into acount has to be fetched</param>
        /// <returns>SqlDataReader having DataTuples of Bill description,Form No and Is Budget to be Taken into Acount</returns>
        public SqlDataReader GetBillDesc(string BillType)
        {
            try
            {
                // No connection is passed here, so SqlHelper supplies the connection behind the
                // returned reader.
                return SqlHelper.ExecuteReader(
                    CommandType.StoredProcedure,                        //Command Type
                    "GetBillDesc",                             //Stored Procedure Name
                    new SqlParameter[]                                  //Input Parameters
                    {
                        ModHelper.CreateParameter("@BillType",SqlDbType.NVarChar, 4, ParameterDirection.Input, BillType),
                        
                    });
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so the database error and
                // its stack trace are still there for whoever catches this.
                throw new Exception(e.Message, e);
            }
        }


        /// <summary>
        /// Fetches the last bill type
        /// </summary>
        ///<returns>Integer value representing the bill type</returns>
        public int GetLastBillType()
        {
            try
            {

                // This assigns the shared field rather than a local variable. Two calls on one
                // instance running at the same time would overwrite each other's connection, so
                // use each instance from one thread only.
                connection = new SqlConnection(connectionString);
                // The unboxing cast works only when the procedure returns an int. A NULL scalar,
                // for example from an empty table, fails with NullReferenceException. A bigint or
                // decimal result fails with InvalidCastException. Either failure is rethrown by
                // the catch below.
                return (int)SqlHelper.ExecuteScalar(
                    connection,                        //Connection
                    CommandType.StoredProcedure,                        //Command Type
                    "GetLastBillType");                             //Stored Procedure Name
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    // The dispose in finally releases the connection whether the call succeeds or
                    // throws.
                    connection.Dispose();
                }
            }
        }



        /// <summary>
        /// Updates a Bill type in bill_type_mas
        /// </summary>
        /// <param name="BillType">Bill type which is to be updated</param>
        /// <param name="BillDesc">Bill type description</param>
        /// <param name="FormNo">Form No  Description</param>
        /// <param name="Budget">Is budget to be taken into account Flag </param>
        /// <returns>bool value representing status</returns>
        public bool BillTypeMasUpd(string BillType, string BillDesc, string FormNo, string Budget)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                // Each size truncates longer input instead of failing. A 35-character description
                // keeps only its first 30 characters. Any Budget value is cut to its first
                // character.
                SqlParameter[] parameters = new SqlParameter[] 
								{		         
									new SqlParameter("@BillType",SqlDbType.NVarChar,4), //BillType
									new SqlParameter("@BillDesc",SqlDbType.NVarChar,30), //BillDesc
									new SqlParameter("@FormNo",SqlDbType.NVarChar,6), //Form No
									new SqlParameter("@Budget",SqlDbType.NVarChar,1) //Budget Flag

								};

                //Assign Param Values	
                parameters[0].Value = BillType;
                parameters[1].Value = BillDesc;
                parameters[2].Value = FormNo;
                parameters[3].Value = Budget;


                // Success means exactly one row was affected. If no row matches the bill type, 0
                // comes back and the method returns false. If the procedure affects more than one
                // row, the result is also false.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillTypeMasUpd", parameters);
                if (result == 1)
                    return (true);
                else
                    return (false);



            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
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
        /// Inserts a record in Bill type Master
        /// </summary>
        /// <param name="BillType">Bill type</param>
        /// <param name="BillDesc">Bill type description</param>
        /// <param name="FormNo">Form No  Description</param>
        /// <param name="Budget">Is budget to be taken into account Flag </param>
        /// <returns>bool value representing status</returns>
        public bool BillTypeMasIns(string BillType, string BillDesc, string FormNo, string Budget)
        {
            try
            {
                connection = new SqlConnection(connectionString);

                SqlParameter[] parameters = new SqlParameter[] 
								{		         
									new SqlParameter("@BillType",SqlDbType.NVarChar,4), //BillType
									new SqlParameter("@BillDesc",SqlDbType.NVarChar,30), //BillDesc
									new SqlParameter("@FormNo",SqlDbType.NVarChar,6), //Form No
									new SqlParameter("@Budget",SqlDbType.NVarChar,1) //Budget Flag

								};

                //Assign Param Values	
                parameters[0].Value = BillType;
                parameters[1].Value = BillDesc;
                parameters[2].Value = FormNo;
                parameters[3].Value = Budget;

                // This follows the same one-row rule as the update. If the procedure turns a
                // duplicate away without raising an error, the caller sees only false.
                int result = SqlHelper.ExecuteNonQuery(connection, CommandType.StoredProcedure, "BillTypeMasIns", parameters);
                if (result == 1)
                    return (true);
                else
                    return (false);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        #endregion Methods - Public

        #endregion Methods
    }

    #endregion BillTypeMasDB Class
}
