/*
 * Passes calls from the pre-audit screens straight to two data-access classes and returns their
 * tables, data sets, readers, counts or success flags unchanged. Lookup, bill-distribution,
 * bill-detail and count calls go to clsFillDropDownList. Final-settlement and master-list calls go
 * to TAVolumeDB. Nearly every method builds a fresh data-access object into a field just before
 * using it, so nothing carries between calls beyond the last object left in each field. The two
 * reader methods do not wrap failures. Every other method in the FillDropDownList region wraps any
 * failure in an ApplicationException that keeps only the message.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using bravoDor.DataAccess.PreAuditDB;

namespace bravoDor.BusinessRules.PreAuditBZ
{
    public class PreCommonBZ
    {
        /// <summary>
        /// Shared by all clsFillDropDownList calls. Each call replaces it, except
        /// UpdateBillDistribution, which reuses whatever instance an earlier call left.
        /// </summary>
        private clsFillDropDownList _objfilldrop;
        /// <summary>
        /// Public, and overwritten by each settlement or master-list method, so after a call it
        /// holds the TAVolumeDB instance that served that call.
        /// </summary>
        public TAVolumeDB objTAVolume;

        #region FillDropDownList
        /// <summary>
        /// Rethrowing as ApplicationException(ex.Message) drops the original exception type, inner
        /// exception and stack trace, so callers can only match on the message text. Every wrapped
        /// method below follows the same pattern.
        /// </summary>
        public DataTable FillEmpIdSuffix()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillEmpIdSuffix();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
        public DataTable FillPayBreakUp()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillPayBreakUp();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        public DataTable FillDeductionCode()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillDeductionCode();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
        public DataTable FillDpcode()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillDpcode();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
        public DataTable FillPayScale()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillPayScale();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
        public DataTable FillLoancode()
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillLoancode();
                
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        public DataTable FillBillDistribution(string UserId, string TOCode)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.FillBillDistribution(UserId, TOCode);

            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        /// <summary>
        /// Creates the data-access object only while the field is still null; otherwise the
        /// instance left by a previous call is reused. Dates arrive as strings, and this layer does
        /// no conversion or validation before forwarding them in the same order.
        /// </summary>
        public void UpdateBillDistribution(long TokenNo, string docode, string dpcode, string date, long amount, int status,string datereceive)
        {
            try
            {
                if (_objfilldrop == null)
                    _objfilldrop = new clsFillDropDownList();
                _objfilldrop.UpdateBillDistribution(TokenNo, docode, dpcode, date, amount, status,datereceive);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        public DataTable BillDetails(int month, int year)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.BillDetails(month,year);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        public DataTable PayBillDetails(int month, int year)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.PayBillDetails(month, year);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        /// <summary>
        /// GetOB and the three count methods below (GetRecive, GetDispose, GetReturn) forward the
        /// string date bounds and the flag untouched and return the data layer's long as is. No
        /// date parsing or range check happens here, so a bad date surfaces only as the wrapped
        /// message.
        /// </summary>
        public long GetOB(string fromdate,int flag)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.GetOB(fromdate,flag);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        public long GetRecive(string fromdate,string todate,int flag, string TOCode)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.GetRecive(fromdate, todate,flag, TOCode);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }


        public long GetDispose(string fromdate, string todate, int flag, string TOCode)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.GetDispose(fromdate, todate, flag, TOCode);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
        public long GetReturn(string fromdate, string todate,int flag, string TOCode)
        {
            try
            {
                _objfilldrop = new clsFillDropDownList();
                return _objfilldrop.GetReturn(fromdate, todate,flag, TOCode);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }
              

        
        /// <summary>
        /// Unlike the methods above, there is no try block, so failures reach the caller unwrapped.
        /// The caller receives the SqlDataReader as returned and must close it.
        /// </summary>
        public SqlDataReader GetGPFDetails(string tokenno)
        {
            _objfilldrop = new clsFillDropDownList();
            return _objfilldrop.GetGPFDetails(tokenno);
        }

        public SqlDataReader GetGPFNO(string tokenno)
        {
            _objfilldrop = new clsFillDropDownList();
            return _objfilldrop.GetGPFNO(tokenno);
        }

        #endregion

        /// <summary>
        /// The settlement methods have no exception wrapping, so data-layer exceptions propagate
        /// with their original type. All twelve values, including amount and dates, travel as
        /// strings, and the bool result is returned as is.
        /// </summary>
        public bool InsertDCRAFinal_Settlement(string DDOCode, string TapalNo, string TapalDate, string AGAuthNo, string AGAuthDate, string Amount, string Name, string Des, string PPONo, string DOR, string Status, string TOCode)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.InsertDCRAFinal_Settlement(DDOCode, TapalNo, TapalDate, AGAuthNo, AGAuthDate, Amount, Name, Des, PPONo, DOR, Status, TOCode);
        }


        public bool UPDATEDCRAFinal_Settlement(string DDOCode, string TapalNo, string TapalDate, string AGAuthNo, string AGAuthDate, string Amount, string Name, string Des, string PPONo, string DOR, string Status, string TOCode)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.UPDATEDCRAFinal_Settlement(DDOCode, TapalNo, TapalDate, AGAuthNo, AGAuthDate, Amount, Name, Des, PPONo, DOR, Status, TOCode);
        }


        /// <summary>
        /// Deletion is keyed by tapal number, tapal date, PPOGPFNo, status and TOCode; no DDO code
        /// is passed, unlike insert and update.
        /// </summary>
        public bool DELETEDCRAFinal_Settlement(string TapalNo, string TapalDate, string PPOGPFNo, string Status, string TOCode)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.DELETEDCRAFinal_Settlement(TapalNo, TapalDate, PPOGPFNo, Status, TOCode);
        }

        public DataSet GetDCRAFinal_Settlement(string Status, string TOCode)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetDCRAFinal_Settlement(Status, TOCode);
        }


        public DataSet GetDCRAGsearch(string Tapal, string Status, string TOCode)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetDCRAGsearch(Tapal, Status, TOCode);
        }

        /// <summary>
        /// None of the master-list getters takes a filter except GetDesignationCodeMas, which
        /// passes the department string through.
        /// </summary>
        public DataSet GetGpfSuffixMas()
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetGpfSuffixMas();
        }
        public DataSet GetDesignationCodeMas(string Dept)
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetDesignationCodeMas(Dept);
        }
        public DataSet GetAllDepartments()
        {
            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetAllDepartments();
        }

        public DataSet GetDDOCodeMas()
        {

            objTAVolume = new TAVolumeDB();
            return objTAVolume.GetDDOCodeMas();
        }


    }
}
