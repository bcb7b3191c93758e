/*
 * Calls stored procedures that keep per-office master records for building rent, telephones,
 * electricity and water, keyed mostly by TOCode, DOCode and OfficeCode. Each write method packs
 * its arguments into typed parameters, runs the named procedure through SqlHelper, and returns
 * true only when the helper reports exactly one affected row. Read methods return a DataSet, its
 * first DataTable or an open SqlDataReader. The serial-number helpers read the procedure's RETURN
 * value through a ReturnValue parameter instead of a result set. Several methods assign the
 * class's connection field, so each such call replaces the instance the previous one left there,
 * and every failure is rethrown as a plain Exception wrapping the original.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace bravoDor.DataAccess
{
    public partial class MasterDB
    {
        /// <summary>
        /// Updates one building-rent record, mapping the twelve arguments by name onto the
        /// procedure's parameters. Most arguments are strings, so swapping two at a call site still
        /// compiles but sends values to the wrong columns. Sqft goes out as Decimal, Rent and It as
        /// Int, and the rental period as two NVarChar fields of declared length 10, so the date
        /// format is whatever text the caller passes.
        /// </summary>
        public bool BuildingRentMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1,string OfficeAdd2,string OfficeAdd3, double Sqft,int Rent,int It,string PeriodFrom,string PeriodTo,string TOCode)
        {
            try
            {
                int intRetVal;
                // This helper overload takes no connection, unlike the delete and serial-number
                // methods further down, which build one from connectionString themselves.
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "BuildingRentMasUpt",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, System.Data.ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@Sqft", SqlDbType.Decimal, 8, System.Data.ParameterDirection.Input, Sqft),
                                                      ModHelper.CreateParameter("@Rent", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, Rent),
                                                      ModHelper.CreateParameter("@It", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, It),
                                                      ModHelper.CreateParameter("@PeriodFrom", SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, PeriodFrom),
                                                      ModHelper.CreateParameter("@PeriodTo", SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, PeriodTo),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode)
                                                      );
                // The returned count is compared with 1. A value of 1 gives true, while 0, 2 or -1
                // all give false, so a call that changed several rows is still reported as a
                // failure.
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Rewraps with the same message and keeps the original as InnerException. Callers
                // therefore see a plain Exception and must inspect InnerException to tell a
                // SqlException, such as a constraint violation, from any other failure; the
                // original stack trace survives only there.
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Removes a building-rent entry through the DelBuilding procedure, keyed by DOCode,
        /// OfficeCode and TOCode. BuildingRentMasDel below takes the same three keys but calls a
        /// different procedure over a connection it creates and disposes itself.
        /// </summary>
        public bool BuildingRentMasDelt(string DOCode, string OfficeCode,string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "DelBuilding",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, System.Data.ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode)
                                                      );
                // A call that affects no rows returns false rather than throwing, so callers must
                // check the result to know whether anything was deleted.
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Returns the building-rent rows the procedure yields for one TOCode.
        /// BuildingRentMasGetOnDDO narrows the same lookup by a DOCode as well.
        /// </summary>
        public DataSet BuildingRentMasGet(string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "BuildingRentMasGet",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode));
            }
            catch(Exception exc)
            {
                throw new Exception(exc.Message,exc);
            }
        }

        /// <summary>
        /// Takes TOCode first and DOCode second, the reverse of GetBRMDetail. Both values bind by
        /// parameter name, so only this method's signature fixes their order.
        /// </summary>
        public DataSet BuildingRentMasGetOnDDO(string TOCode,string DOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "BuildingRentMasGetOnDDO",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4,System.Data.ParameterDirection.Input,TOCode),
                    ModHelper.CreateParameter("@DOCode",SqlDbType.NVarChar,5,ParameterDirection.Input,DOCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Returns an open SqlDataReader over the procedure's rows for one DOCode and TOCode. The
        /// caller owns the reader and must close or dispose it when done, because nothing in this
        /// method does.
        /// </summary>
        public SqlDataReader GetBRMDetail(string DOCode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteReader(System.Data.CommandType.StoredProcedure, "GetBRMDetail", ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode),
                                                                                                        ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode));
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }

        }

        /// <summary>
        /// Gets a serial number for a building record from the procedure's RETURN value, delivered
        /// through the fourth parameter rather than a result set. TableName is chosen by the caller
        /// and sent as NVarChar of declared length 25.
        /// </summary>
        public Int32 fnGetMaxSNo(string DOCode, string TOCode, string TableName)
        {
            try
            {
                
                // The class-level connection field is overwritten here and disposed in finally.
                // The helper receives this instance instead of the connectionless overload used by
                // the update methods.
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);
                param[2] = ModHelper.CreateParameter("@TableName", SqlDbType.NVarChar, 25, System.Data.ParameterDirection.Input, TableName);
                // A ReturnValue parameter carries no input. After execution its Value holds the
                // integer the procedure returned, for example 7 when the procedure ends with
                // RETURN 7.
                param[3] = ModHelper.CreateParameter("@ReturnVal", SqlDbType.SmallInt, 3, System.Data.ParameterDirection.ReturnValue);
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.StoredProcedure, "fnGetMaxSNoBuilding", param);
                // Convert.ToInt16 narrows to short before the implicit widening to Int32, so the
                // result must lie within -32768..32767. A larger value throws OverflowException,
                // which the catch below rewraps, and a null Value converts to 0.
                return Convert.ToInt16(param[3].Value);
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                // The finally runs after both success and failure, releasing the connection made
                // for this call.
                if (connection != null)
                {
                    connection.Dispose();
                }
            }

        }

        /// <summary>
        /// Deletes by DOCODE, officecode and TOCode through the BuildingRentMasDel procedure. The
        /// array lists TOCode second, unlike the method's argument order. This does no harm,
        /// because stored-procedure parameters bind by name rather than by position.
        /// </summary>
        public bool BuildingRentMasDel(string DOCODE, string officecode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCODE);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);
                param[2] = ModHelper.CreateParameter("@OFFICECODE", SqlDbType.NVarChar, 11, System.Data.ParameterDirection.Input, officecode);
                int intRetVal;
                // The count from the helper decides the result: exactly one row gives true, any
                // other count gives false.
                intRetVal = SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.StoredProcedure, "BuildingRentMasDel", param);
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        #region TelephoneMas
        /// <summary>
        /// Inserts a telephone master record. OfficeCode is declared with length 20 here, while the
        /// building, electricity and water methods use 11. The telephone number travels as NVarChar
        /// text of length 10, so leading zeros are kept. Group_Ind and Resi_Office_Cell are each
        /// sent as a single NChar character.
        /// </summary>
        public bool TelephoneMasIns(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string TelephoneNo, int MaxCalls, int MaxAmount, string Group_Ind, string Resi_Office_Cell, int No_of_telephones, string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "TelephoneMasIns",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@TelephoneNo", SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, TelephoneNo),
                                                      ModHelper.CreateParameter("@MaxCalls", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, MaxCalls),
                                                      ModHelper.CreateParameter("@MaxAmount", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, MaxAmount),
                                                      ModHelper.CreateParameter("@Group_Ind", SqlDbType.NChar, 1, System.Data.ParameterDirection.Input, Group_Ind),
                                                      ModHelper.CreateParameter("@Resi_Office_Cell", SqlDbType.NChar, 1, System.Data.ParameterDirection.Input, Resi_Office_Cell),
                                                      ModHelper.CreateParameter("@No_of_telephones", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, No_of_telephones),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode)
                                                      );
                // Success means the insert procedure reported exactly one affected row; any other
                // count, including 0, returns false without an exception.
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Sends the same record shape as TelephoneMasIns to the TelephoneMasUptnew procedure. Its
        /// parameter list matches the insert name for name, so a change to the telephone record
        /// touches both methods.
        /// </summary>
        public bool TelephoneMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string TelephoneNo, int MaxCalls, int MaxAmount, string Group_Ind, string Resi_Office_Cell, int No_of_telephones, string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "TelephoneMasUptnew",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@TelephoneNo", SqlDbType.NVarChar, 10, System.Data.ParameterDirection.Input, TelephoneNo),
                                                      ModHelper.CreateParameter("@MaxCalls", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, MaxCalls),
                                                      ModHelper.CreateParameter("@MaxAmount", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, MaxAmount),
                                                      ModHelper.CreateParameter("@Group_Ind", SqlDbType.NChar, 1, System.Data.ParameterDirection.Input, Group_Ind),
                                                      ModHelper.CreateParameter("@Resi_Office_Cell", SqlDbType.NChar, 1, System.Data.ParameterDirection.Input, Resi_Office_Cell),
                                                      ModHelper.CreateParameter("@No_of_telephones", SqlDbType.Int, 8, System.Data.ParameterDirection.Input, No_of_telephones),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode)
                                                      );
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Returns telephone master rows with no filter. TelephoneMasGetnew and
        /// TelephoneMasGetOnDDO below add a TO code and then a DO code as filters.
        /// </summary>
        public DataSet TelephoneMasGet()
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "TelephoneMasGet");
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// The tocode parameter is declared as VarChar of length 5 and spelled in lower case,
        /// unlike the NVarChar length-4 TOCode used by most methods in this file.
        /// </summary>
        public DataSet TelephoneMasGetnew(string tocode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "TelephoneMasGetnew",
                    ModHelper.CreateParameter("@tocode", SqlDbType.VarChar, 5, System.Data.ParameterDirection.Input, tocode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Narrows the telephone listing to one TOCode and DOCode, both declared as VarChar of
        /// length 5, with TOCode first in the signature.
        /// </summary>
        public DataSet TelephoneMasGetOnDDO(string TOCode, string DOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "TelephoneMasGetOnDDO",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.VarChar, 5,System.Data.ParameterDirection.Input, TOCode),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.VarChar, 5,System.Data.ParameterDirection.Input,DOCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }




        /// <summary>
        /// Deletes one telephone entry keyed by DOCODE, officecode (length 20, matching the insert)
        /// and TOCode. It uses a connection built here and disposed in finally, and a single
        /// affected row is the only success.
        /// </summary>
        public bool TelephoneMasDel(string DOCODE, string officecode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCODE);
                param[1] = ModHelper.CreateParameter("@officecode", SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, officecode);
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.StoredProcedure, "TelephoneMasDel", param);
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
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
        /// Runs TelephoneMasCheck for one office and returns only the first result table; any
        /// further tables the procedure yields are dropped. If the procedure yields no result set,
        /// Tables[0] throws IndexOutOfRangeException, which comes back wrapped like any other
        /// error.
        /// </summary>
        public DataTable TelephoneMascheck(string DOCODE, string officecode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCODE);
                param[1] = ModHelper.CreateParameter("@officecode", SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, officecode);
                param[2] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);

                // The DataTable holds its rows in memory, so it stays readable after the finally
                // block disposes the connection it was filled over.
                return SqlHelper.ExecuteDataset(connection, System.Data.CommandType.StoredProcedure, "TelephoneMasCheck", param).Tables[0];
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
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
        /// Returns an open reader over the departments the procedure lists, and the caller must
        /// close it. GetAllDeptTelephoneMas follows the same pattern against a different procedure.
        /// </summary>
        public SqlDataReader GetAllDept()
        {
            try
            {
                return SqlHelper.ExecuteReader(System.Data.CommandType.StoredProcedure, "GetAllDept");
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        public SqlDataReader GetAllDeptTelephoneMas()
        {
            try
            {
                return SqlHelper.ExecuteReader(System.Data.CommandType.StoredProcedure, "GetAllDeptTelephoneMas");
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Filters departments by a deptcode declared as VarChar of length 4, the same length as
        /// the dept argument of the electricity and water methods. The returned reader must also be
        /// closed by the caller.
        /// </summary>
        public SqlDataReader GetAllDeptnew(string deptcode)
        {
            try
            {
                return SqlHelper.ExecuteReader(System.Data.CommandType.StoredProcedure, "GetAllDeptnew",
                    ModHelper.CreateParameter("@deptcode", SqlDbType.VarChar, 4, System.Data.ParameterDirection.Input, deptcode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Gets a serial number for a telephone record from the procedure's RETURN value. The value
        /// is read through a parameter declared as NVarChar of length 11 and then parsed as text.
        /// </summary>
        public long GettelephoneSrno(string docode,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[3];
                param[0] = ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, docode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);
                param[2] = ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, System.Data.ParameterDirection.ReturnValue);
                // The scalar that ExecuteScalar returns is discarded; only the return-value
                // parameter is read afterwards.
                SqlHelper.ExecuteScalar(connection, System.Data.CommandType.StoredProcedure, "fnGetMaxSNoTelePhone", param);
                // Value.ToString() followed by Convert.ToInt64 turns a return of 15 into "15" and
                // then 15L. A DBNull Value becomes an empty string, which throws FormatException
                // and is rewrapped by the catch.
                string strval = param[2].Value.ToString();
                return Convert.ToInt64(strval);
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }


        /// <summary>
        /// Returns the first table from GetWaterSrno for one docode and TOCode. Unlike the two
        /// serial-number methods above, it gives back rows as a DataTable rather than a single
        /// number.
        /// </summary>
        public DataTable GetWaterSrno(string docode, string TOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "GetWaterSrno",
                    ModHelper.CreateParameter("@docode", SqlDbType.NVarChar, 5, ParameterDirection.Input, docode),
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)).Tables[0];
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        #endregion

        #region Electricity
        /// <summary>
        /// Inserts one electricity connection for an office. Besides the office name and three
        /// address lines shared with the other master records, it carries a meter number (length
        /// 10), a service connection number (length 50) and a four-character dept code.
        /// </summary>
        public bool ElectricityMasIns(string DOCode,string OfficeCode,string OfficeName,string OfficeAdd1,string OfficeAdd2,string OfficeAdd3,string MeterNo,string ServiceConnNo,string dept,string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "ElectricityMasIns",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo),
                                                      ModHelper.CreateParameter("@ServiceConnNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, ServiceConnNo),
                                                      ModHelper.CreateParameter("@dept", SqlDbType.NVarChar, 4, ParameterDirection.Input, dept),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                                                      );
                // Exactly one affected row yields true; every other count yields false.
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }


        /// <summary>
        /// Sends the same parameter list as ElectricityMasIns to ElectricityMasUpt. Keys and
        /// changed fields travel together, so which columns act as the match key is up to the
        /// procedure.
        /// </summary>
        public bool ElectricityMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo, string ServiceConnNo, string dept, string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "ElectricityMasUpt",
                                                      ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo),
                                                      ModHelper.CreateParameter("@ServiceConnNo", SqlDbType.NVarChar, 50, ParameterDirection.Input, ServiceConnNo),
                                                      ModHelper.CreateParameter("@dept", SqlDbType.NVarChar, 4, ParameterDirection.Input, dept),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                                                      );
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Lists electricity rows for one TOCode, declared here as NVarChar of length 5, and passes
        /// the parameter array to the helper as a whole.
        /// </summary>
        public DataSet ElectricityMasGet(string TOCode)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[10];
                param[0] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, TOCode);

                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "ElectricityMasGet", param);

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Narrows the electricity listing to one DOCode under a TOCode. TOCode comes first in the
        /// signature, and both bind by name.
        /// </summary>
        public DataSet ElectricityMasGetOnDDO(string TOCode,string DOCode)
        {
            try
            {
                return SqlHelper.ExecuteDataset(CommandType.StoredProcedure, "ElectricityMasGetOnDDO",
                    ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode),
                    ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DOCode));
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Deletes one electricity entry. Besides DOCODE, officecode and TOCode, the caller must
        /// also supply MeterNo and dept, and all five values go to the procedure.
        /// </summary>
        public bool ElectricityMasDel(string DOCODE, string officecode,string MeterNo,string dept,string TOCode)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[5];
                param[0] = ModHelper.CreateParameter("@DOCODE", SqlDbType.NVarChar, 5,ParameterDirection.Input, DOCODE);
                param[1] = ModHelper.CreateParameter("@OFFICECODE", SqlDbType.NVarChar, 11,ParameterDirection.Input ,officecode);
                param[2] = ModHelper.CreateParameter("@METERNO",SqlDbType.NVarChar,10,ParameterDirection.Input,MeterNo);
                param[3] = ModHelper.CreateParameter("@dept",SqlDbType.NVarChar,4,ParameterDirection.Input,dept);
                param[4] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4,ParameterDirection.Input,TOCode);
                int intRetVal;
                // The connection built above goes to the helper, and the count it returns decides
                // the result: 1 gives true, anything else false.
                intRetVal = SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.StoredProcedure, "ElectricityMasDel", param);
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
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
        /// Uses the same return-value technique as fnGetMaxSNo against the fnGetMaxSNoElectricity
        /// procedure. The result passes through Int16, so it must lie within -32768..32767, and the
        /// connection made here is disposed in finally.
        /// </summary>
        public Int32 fnGetMaxSNoElectricity(string DOCode, string TOCode, string TableName)
        {
            try
            {
                connection = new SqlConnection(connectionString);
                SqlParameter[] param = new SqlParameter[4];
                param[0] = ModHelper.CreateParameter("@DOCode", SqlDbType.NVarChar, 5, System.Data.ParameterDirection.Input, DOCode);
                param[1] = ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, System.Data.ParameterDirection.Input, TOCode);
                param[2] = ModHelper.CreateParameter("@TableName", SqlDbType.NVarChar, 25, System.Data.ParameterDirection.Input, TableName);
                param[3] = ModHelper.CreateParameter("@ReturnVal", SqlDbType.SmallInt, 3, System.Data.ParameterDirection.ReturnValue);
                SqlHelper.ExecuteNonQuery(connection, System.Data.CommandType.StoredProcedure, "fnGetMaxSNoElectricity", param);
                return Convert.ToInt16(param[3].Value);
            }
            catch (System.Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
            }
        }

        #endregion

        #region Water
        public bool WaterMasIns(string DoCode,string OfficeCode,string OfficeName,string OfficeAdd1,string OfficeAdd2,string OfficeAdd3,string MeterNo,string dept,string TOCode)
        {
            try
            {
                int intRetVal;
                intRetVal = SqlHelper.ExecuteNonQuery(System.Data.CommandType.StoredProcedure, "WaterMasIns",
                                                      ModHelper.CreateParameter("@DoCode", SqlDbType.NVarChar, 5, ParameterDirection.Input, DoCode),
                                                      ModHelper.CreateParameter("@OfficeCode", SqlDbType.NVarChar, 11, ParameterDirection.Input, OfficeCode),
                                                      ModHelper.CreateParameter("@OfficeName", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeName),
                                                      ModHelper.CreateParameter("@OfficeAdd1", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd1),
                                                      ModHelper.CreateParameter("@OfficeAdd2", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd2),
                                                      ModHelper.CreateParameter("@OfficeAdd3", SqlDbType.NVarChar, 50, ParameterDirection.Input, OfficeAdd3),
                                                      ModHelper.CreateParameter("@MeterNo", SqlDbType.NVarChar, 10, ParameterDirection.Input, MeterNo),
                                                      ModHelper.CreateParameter("@dept", SqlDbType.NVarChar, 4, ParameterDirection.Input, dept),
                                                      ModHelper.CreateParameter("@TOCode", SqlDbType.NVarChar, 4, ParameterDirection.Input, TOCode)
                                                      );
                // As with the other inserts, only a reported count of exactly one row returns
                // true, and errors arrive wrapped with the original as InnerException.
                if (intRetVal == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message, exc);
            }
        }
        #endregion
    }

}
