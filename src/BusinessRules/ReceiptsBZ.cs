using System;
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess;
using bravoDor.SystemFrameworks;
using System.Web;

namespace bravoDor.BusinessRules
{
    /// <summary>
    /// Every public method here forwards to ReceiptsDB, CommonDB or CounterDB with the arguments
    /// unchanged; the class adds no validation of its own except in GetDPCode.
    /// </summary>
    public class ReceiptsBZ
    {

        /// <summary>
        /// One ReceiptsDB instance is created per ReceiptsBZ object and is shared by every method
        /// call made on that object.
        /// </summary>
        ReceiptsDB receipts = new ReceiptsDB();
        /// <summary>
        /// CommonDB is used here only by GetFullTokenNo.
        /// </summary>
        CommonDB commonDB = new CommonDB();

        /// <summary>
        /// Inserts Cheque Denomination Receipts Details()
        /// </summary>        
        /// <param name="VoucherNumber"></param>
        /// <param name="VoucherDate"></param>       
        /// <param name="DoCode"></param>
        /// <param name="ReceiptType"></param>
        /// <returns>reutns True or False value</returns>
        public bool ReceiptsIns(int VoucherNumber , DateTime VoucherDate , string DoCode,string ReceiptType)
        {         
           // The result is passed back exactly as ReceiptsDB returns it; no input is checked at
           // this layer.
           return receipts.ReceiptsIns(VoucherNumber, VoucherDate, DoCode, ReceiptType );
        }

        /// <summary>
        /// Inserts Cheque Transaction Receipt Details
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="dpcode"></param>        
        /// <param name="amount"></param>
        /// <returns>Returns True or False value</returns>
        public bool ReceiptTranIns(int voucherNo, string dpcode, double amount)
        {
             // The amount is a double, so fractional values reach the data layer as they are, with
             // no rounding here.
             return receipts.ReceiptTranIns(voucherNo, dpcode, amount);
        }

         /// <summary>
        /// Update Cehque Transaction Receipt Details
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="dpcode"></param>
        /// <param name="amount"></param>
        /// <returns></returns>
        public bool ReceiptTranUpd(int voucherNo, string dpcode, double amount)
        {
             // The parameters match ReceiptTranIns, so an update names its row by voucher number
             // and dpcode.
             return receipts.ReceiptTranUpd(voucherNo, dpcode, amount);
        }

        /// <summary>
        /// Delete Cheque Transaction Receipts Details
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <param name="DpCode"></param>
        /// <returns>Returns True or False value</returns>
        public bool ReceiptTranDel(int voucherNo, string DpCode)
        {
            // The row to delete is named only by voucher number and dpcode; no amount is passed.
            return receipts.ReceiptTranDel(voucherNo, DpCode);
        }

        /// <summary>
        /// Gets the cheque Transaction Receipt Details
        /// </summary>
        /// <param name="voucherNo"></param>
        /// <returns>Returns Dataset of tblCheqRTrand corresponding to voucherNo</returns>
        public DataSet GetReceiptTran(int voucherNo)
        {
            // The DataSet comes back from ReceiptsDB as it is, with no filtering or change at this
            // layer.
            return receipts.GetReceiptTran(voucherNo);
        }

        /// <summary>
        /// Gets DOTypes 
        /// </summary>
        /// <returns> a SqlDataReader object containing all DOCodes</returns>
        public SqlDataReader GetAllDoCodes()
        {
            // The caller owns the returned SqlDataReader and must close it, or its connection
            // stays open.
            return receipts.GetAllDoCodes();
        }

        /// <summary>
        /// Gets TypeCode
        /// </summary>        
        /// <returns> a SqlDataReader object containing all ReceiptType</returns>
        public SqlDataReader GetReceiptTypeMas()
        {
            // The caller owns the returned reader and must close it.
            return receipts.GetReceiptTypeMas();
        }

        /// <summary>
        /// To verify Expenditure Codes entered in Payment
        /// </summary>
        /// <param name="DPCode">DPCode</param>
        /// <returns>string</returns>
        public string GetDPCode(string DPCode)
        {
            // The check digit is tested before any lookup, so a code that fails the check never
            // reaches the database.
            CheckDigit ck = new CheckDigit() ;
            // The "P" argument selects which check-digit rule applies to the code.
            bool checkdigit=ck.DoCheckDigit(DPCode ,"P"); 
            if(!checkdigit)
            {
                // A null result means the code failed the check digit, which callers cannot tell
                // apart from a lookup that finds nothing.
                return null ;
            }
            // Only this method goes through CounterDB instead of the ReceiptsDB field.
            CounterDB counter = new CounterDB();
            // This lookup is reached only after the check digit has passed.
            return counter.GetDPCode(DPCode);
        }       

        /// <summary>
        /// Gets the budgetcodes from BUDGHDINFO using Datareader for the dropdownlist 
        /// </summary>
        /// <returns>Returns the SqlDataReader</returns>
        public  SqlDataReader ReceiptsFundsSaCodeGet( )
        {            
            // Returns an open reader for filling a drop-down list; the caller must close it.
            return receipts.ReceiptsFundsSaCodeGet();
        }

         /// <summary>
        /// GET BANK CODE
        /// </summary>
        /// <returns></returns>
        public SqlDataReader ReceiptSubTypeGet()
        {            
            // The caller owns the returned reader and must close it.
            return receipts.ReceiptSubTypeGet();
        }

        /// <summary>
        /// Gets the ReceiptsFundsCodes
        /// </summary>
        /// <returns> a SqlDataReader object containing all ReceiptsFundsCodes</returns>
        public SqlDataReader ReceiptFundsCodeGet()
        {
            // This overload takes no arguments and returns every funds code; the overload below
            // filters by one code.
            return receipts.ReceiptFundsCodeGet();
        }

        /// <summary>
        /// Gets the STOCodes
        /// </summary>
        /// <returns> a SqlDataReader object containing all STOCodes</returns>
        public SqlDataReader STOCodeGet()
        {
            // The caller owns the returned reader and must close it.
            return receipts.STOCodeGet();
        }

         /// <summary>
        /// Gets the ReceiptsFundsCodes for the given code
        /// </summary>
        /// <returns> a SqlDataReader object containing the ReceiptsFundsCodes</returns>
        public SqlDataReader ReceiptFundsCodeGet(String Code)
        {
            // The code is passed on without trimming or a null check.
            return receipts.ReceiptFundsCodeGet(Code );
        }

        /// <summary>
        /// Gets the ReceiptsFundsSACodes
        /// </summary>
         /// <returns> a SqlDataReader object containing all ReceiptsFundsSACodes</returns>
        public SqlDataReader ReceiptSACodeGet(String SANo)
        {
             // The SANo value is passed on without any checks.
             return receipts.ReceiptSACodeGet(SANo);
        }


        /// <summary>
        /// Inserts the AMReceiptsFunds 
        /// </summary>
        /// <returns>Returns true or false</returns>
        public  bool AMReceiptsFundsIns(String Type, String DoType, String Name, String DPCode, String SaNo, String SRCode, String Remarks, Int64 Amount, String PAY_NATURE, String ReceiptDate, String UserID, String FundsCode, String TOCode, String AMSign)
        {
            // The amount is Int64 and the receipt date is a string, so the data layer is left to
            // parse the date format.
            return receipts.AMReceiptsFundsIns(Type, DoType, Name, DPCode, SaNo, SRCode, Remarks, Amount, PAY_NATURE, ReceiptDate, UserID, FundsCode, TOCode, AMSign);
        }

        /// <summary>
        /// Updates in TRSRchallt
        /// </summary>
        /// <param name="ChallanNo"></param>
        /// <param name="Type"></param>
        /// <param name="Name"></param>
        /// <param name="DPCode"></param>
        /// <param name="SaNo"></param>
        /// <param name="SRCode"></param>
        /// <param name="Remarks"></param>
        /// <param name="Amount"></param>
        /// <param name="PAY_NATURE"></param>
        /// <param name="ReceiptDate"></param>
        /// <param name="UserID"></param>
        /// <param name="DoType"></param>
        /// <param name="FundsCode"></param>
        /// <param name="AMDate"></param>
        /// <param name="AMSign"></param>
        /// <returns></returns>
        public bool AMReceiptsFundsUpt(Int64 ChallanNo, String Type, String Name, String DPCode, String SaNo, String SRCode, String Remarks, Int64 Amount, String PAY_NATURE, String ReceiptDate, String UserID, String DoType, String FundsCode, String AMDate, String AMSign)
        {
            // The argument order here differs from AMReceiptsFundsIns, since DoType comes after
            // UserID; keep positions in step with the data layer signature.
            return receipts.AMReceiptsFundsUpt(ChallanNo,Type,Name,DPCode,SaNo,SRCode,Remarks,Amount,PAY_NATURE,ReceiptDate,UserID,DoType,FundsCode, AMDate, AMSign);            
        }

         /// <summary>
        /// Inserts the ReceiptsFunds 
        /// </summary>
        /// <returns>Returns true or false</returns>
        public bool ReceiptsFundsIns(String Type, String DoType, String Name, String DPCode, String SaNo, String SRCode, String Remarks, Int64 Amount, String PAY_NATURE, String ReceiptDate, String UserID, String FundsCode, String TOCode, String Docode)
        {
            // This has the same shape as AMReceiptsFundsIns, except that the last argument is
            // Docode rather than AMSign.
            return receipts.ReceiptsFundsIns(Type, DoType, Name, DPCode, SaNo, SRCode, Remarks, Amount, PAY_NATURE, ReceiptDate, UserID, FundsCode, TOCode, Docode);
        }

        /// <summary>
        /// Updates a funds challan named by ChallanNo; Docode is the last argument, after AMSign.
        /// </summary>
        public bool ReceiptsFundsUpt(Int64 ChallanNo, string Type, string Name, string DPCode, string SaNo, string SRCode, string Remarks, Int64 Amount, string PAY_NATURE, string ReceiptDate, string UserID, string DoType, string FundsCode, string AMDate, string AMSign , string Docode)
        {
            // Arguments are forwarded in declared order, so any reordering must be matched in
            // ReceiptsDB.
            return receipts.ReceiptsFundsUpt(ChallanNo, Type, Name, DPCode, SaNo, SRCode, Remarks, Amount, PAY_NATURE, ReceiptDate, UserID, DoType, FundsCode, AMDate, AMSign , Docode);            
        }

        /// <summary>
        /// Gets the ReceiptsFunds 
        /// </summary>
        /// <returns> a SqlDataReader object containing the ReceiptsFunds</returns>
        public  SqlDataReader ReceiptsFundsGet(Int64 ChallanNo)
        {
            // The caller owns the returned reader and must close it.
            return receipts.ReceiptsFundsGet(ChallanNo);
        }

        /// <summary>
        /// Gets the AMReceiptsFunds 
        /// </summary>
        /// <returns> a SqlDataReader object containing the AMReceiptsFunds</returns>
        public  SqlDataReader AMReceiptsFundsGet(Int64 ChallanNo)
        {
            // The caller owns the returned reader and must close it.
            return receipts.AMReceiptsFundsGet(ChallanNo);
        }

        /// <summary>
        /// Gets records from TRSREChallT and TREReceiptT
        /// </summary>
        /// <param name="challanNo"></param>
        /// <returns>SqlDataReader </returns>
        public SqlDataReader GetReceiptsDetailsByChallanNo(long challanNo)
        {
            // The challan number is taken as long, which is the same type as the Int64 used by the
            // other challan methods.
            return receipts.GetReceiptsDetailsByChallanNo(challanNo);
        }

        /// <summary>
        /// Gets records from TRSREChallT2 and TREReceiptT2
        /// </summary>
        /// <param name="challanNo"></param>
        /// <returns>SqlDataReader </returns>
        public SqlDataReader AMReceiptsRefundsGet(Int64 challanNo)
        {
            // The caller owns the returned reader and must close it.
            return receipts.AMReceiptsRefundsGet(challanNo);
        }

        /// <summary>
        /// Gets records from TRSREChallT and TREReceiptsRefundsT
        /// </summary>
        /// <param name="challanNo"></param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader ReceiptsRefundsGet(Int64 challanNo)
        {
            // The caller owns the returned reader and must close it.
            return receipts.ReceiptsRefundsGet(challanNo);
        }

        /// <summary>
        /// Gets DOType
        /// </summary>
        /// <param name="TOCode"></param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetAllDOCodes(string TOCode)
        {
            // This overload is filtered by TOCode, unlike GetAllDoCodes() above; the two names
            // differ only in letter case.
            return receipts.GetAllDOCodes(TOCode);
        }

        /// <summary>
        /// Displaying DOtype in Sorted Order Eg: MW,DW,GW,BW.
        /// </summary>
        /// <param name="TOCode">TOCode</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetAllDOCodesforReceipt(string TOCode)
        {
            // Any sort order comes from the data layer; nothing is reordered here.
            return receipts.GetAllDOCodesforReceipt(TOCode);  
        }

        /// <summary>
        /// Gets the Challan Details
        /// </summary>
        /// <returns> a SqlDataReader object containing the Challan Details</returns>
        public  SqlDataReader GetChallanDetails(Int64 challanNo)
        {
            // The caller owns the returned reader and must close it.
            return receipts.GetChallanDetails(challanNo);
        }

        /// <summary>
        /// Gets the Next ChallanNo
        /// </summary>
        /// <returns>Returns Next ChallanNo</returns>
        public Int64 GetNextAMChallanNo(string TOCode)
        {
            // The next number comes from the data layer for each TOCode; nothing here reserves it,
            // so two calls before an insert can return the same value.
            return receipts.GetNextAMChallanNo(TOCode);
        }

        /// <summary>
        /// Gets the Next  ChallanNo
        /// </summary>
        /// <returns>Returns Next challan no</returns>
        public Int64  GetNextChallanNo(string TOCode)
        {
           // The next number is read and is not reserved here, as in GetNextAMChallanNo.
           return receipts.GetNextChallanNo(TOCode);
        }

        /// <summary>
        /// Insert value in to Deposit Master
        /// </summary>
        /// <param name="remittersname"></param>
        /// <param name="deposit_type"></param>
        /// <param name="depositdate"></param>
        /// <param name="depositamount"></param>
        /// <param name="bankchallannumber"></param>
        /// <param name="Dpcode"></param>
        /// <param name="RefAuthority"></param>
        /// <param name="DepositPlace"></param>
        /// <param name="purpose"></param>
        /// <returns></returns>
        public Int64 depositmasterIns(string remittersname, string deposit_type, string depositdate, Int64 depositamount, string bankchallannumber, string Dpcode, string RefAuthority, string DepositPlace, string purpose , string TOCode)
        {
            // Returns the Int64 value given by depositmasterIns in the data layer, with the
            // deposit date still passed as a string.
            return receipts.depositmasterIns(remittersname, deposit_type, depositdate, depositamount, bankchallannumber, Dpcode, RefAuthority, DepositPlace, purpose, TOCode);

        }

        /// <summary>
        /// Gets the Invest1codes from TRCSTMASTER for Deposit Type
        /// </summary>
        /// <returns>Returns the SqlDataReader</returns>
        public SqlDataReader GETDDLDEPOSITTYPE()
        {
             // The caller owns the returned reader and must close it.
             return receipts.GETDDLDEPOSITTYPE();
        }

        /// <summary>
        /// Gets the Dpcode from vwMHBudgetHeadTree
        /// </summary>
        /// <param name="MHCode">MHCode</param>
        /// <returns>string</returns>
        public string GetRefdprDPCode(string MHCode)
        {
            // The MHCode value is passed on without checks; any null result comes from the data
            // layer.
            return receipts.GetRefdprDPCode(MHCode);
        }

        /// <summary>
        /// Inserts Refunds of records in Cheque Denominations in TRSREChallt2,TREReceiptsRefundsT 
        /// </summary>
        /// <param name="xmlText4r1r2">xmlText4r1r2</param>
        /// <param name="xmlText4r3">xmlText4r3</param>
        /// <param name="TOCode">TOCode</param>
        /// <returns>Returns true or false</returns>
        public bool AMRefundsReceiptsIns(string xmlText4r1r2, string xmlText4r3, string TOCode)
        {
            // The two XML strings are forwarded without parsing, so their format is set only by
            // the data layer.
            return receipts.AMRefundsReceiptsIns(xmlText4r1r2, xmlText4r3, TOCode);
        }

        /// <summary>
        /// Inserts Refunds of records in Cheque Denominations in TRSREChallt,TREReceiptsRefundsT 
        /// </summary>
        /// <param name="xmlText4r1r2">xmlText4r1r2</param>
        /// <param name="xmlText4r3">xmlText4r3</param>
        /// <returns>Returns true or false</returns>
        public bool RefundsReceiptsIns(string xmlText4r1r2, string xmlText4r3)
        {
            // Unlike the AM form, this takes no TOCode.
            return receipts.RefundsReceiptsIns(xmlText4r1r2, xmlText4r3);
        }

        /// <summary>
        /// Updates Refunds of records in Cheque Denominations in TRSREChallt2,TREReceiptsRefundsT
        /// </summary>
        /// <param name="xmlText4r1r2">xmlText4r1r2</param>
        /// <param name="xmlText4r3">xmlText4r3</param>
        /// <returns>Returns true or false</returns>
        public bool AMRefundsReceiptsUpt(string xmlText4r1r2, string xmlText4r3)
        {
            // The XML is forwarded as it is; the result comes from the data layer.
            return receipts.AMRefundsReceiptsUpt(xmlText4r1r2, xmlText4r3);
        }

        /// <summary>
        /// Updates Refunds of records in Cheque Denominations in TRSREChallt,TREReceiptsRefundsT
        /// </summary>
        /// <param name="xmlText4r1r2">xmlText4r1r2</param>
        /// <param name="xmlText4r3">xmlText4r3</param>
        /// <returns>Returns true or false</returns>
        public bool RefundsReceiptsUpt(string xmlText4r1r2, string xmlText4r3)
        {
            // The XML is forwarded as it is; the result comes from the data layer.
            return receipts.RefundsReceiptsUpt(xmlText4r1r2, xmlText4r3);
        }

        /// <summary>
        /// Gets the full Token from vwTokenNoStoGeneration
        /// </summary>
        /// <param name="TOCode">TOCode</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader GetFullTokenNo(string TOCode)
        {
            // Goes through CommonDB instead of ReceiptsDB; the caller must close the reader.
            return commonDB.GetFullTokenNo(TOCode);
        }

        /// <summary>
        /// Gets Paymentid from lucpaymentsmasteroutward table
        /// </summary>
        /// <param name="DPCode"></param>
        /// <returns></returns>
        public DataTable BindRecDPCode(string DPCode)
        {
            // Returns a DataTable rather than a reader, so no connection stays open for the
            // caller.
            return receipts.BindRecDPCode(DPCode);
        }
               
    }
}
