using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;
namespace bravoDor.BusinessRules
{
    // <summary>
    // Summary description for AuditBZ
    // </summary>
   
    public class AuditBZ
    {
        /// <summary>
        /// One AuditDB is shared by every call on this instance; none of these methods catch
        /// exceptions, so data-layer errors reach the caller unchanged.
        /// </summary>
        AuditDB audit = new AuditDB();
        public AuditBZ()
        {
        }
        /// <summary>
        /// Every method here that returns SqlDataReader hands back an open reader, so the caller
        /// owns it and must close it to free the connection.
        /// </summary>
        public SqlDataReader GetFestival()
        {
            return audit.GetFestival();
        }
     public SqlDataReader SearchDPCode(string DPCode, string DOCode, string TOCode)
   {
       return audit.SearchDPCode(DPCode, DOCode, TOCode);
   }
        public SqlDataReader FestivalBRGet(long TokenNo)
        {
            return audit.FestivalBRGet(TokenNo);
        }
        // this method is used to get date based on festival code
        public string GetFestivalDate(int FestivalCode)
        {
            return audit.GetFestivalDate(FestivalCode);
        }
    /// <summary>
    /// this method is used to get Festival advance amount
    /// </summary>
    /// <param name="Tocode"></param>
    /// <returns></returns>
         public int GetFestivalAdvanceAmount(string Tocode)
         {
             return audit.GetFestivalAdvanceAmount(Tocode);
         }
    //1.this method is used to insert the festival advance details into FestivalAdvMas
    public bool FestivalMasIns(long TokenNo, string SanctionOrder, string SanctionDate, string festivalcode, int NumberofPersons, string billSub1, string billSub2, short UserTypeId, string UserID,string CAuthority,string Department)
    {
        return audit.FestivalMasIns(TokenNo, SanctionOrder, SanctionDate, festivalcode, NumberofPersons, billSub1, billSub2, UserTypeId, UserID, CAuthority, Department);
    }
    // this method is used to update festival data in FestivalAdvMas
    public bool FestivalBRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string festivalcode, int NumberofPersons, string billSub1, string billSub2, short UserTypeId, string UserID, string CAuthority, string Department)
    {
        return audit.FestivalBRUpt(TokenNo, SanctionOrder, SanctionDate, festivalcode, NumberofPersons, billSub1, billSub2, UserTypeId, UserID, CAuthority, Department);
    }
    //this method is used to get special pf details
    public SqlDataReader SpecialProvidentFundBRGet(long TokenNo)
    {
        return audit.SpecialProvidentFundBRGet(TokenNo);
    }
    //this method is used to get special pf type
    public SqlDataReader GetSpfType()
    {
        return audit.GetSpfType();
    }
    //this method is used  to get claim type
    public SqlDataReader GetTypeWD(string spfid)
    {
        return audit.GetTypeWD(spfid);
    }
    //this method is used to insert spf data in Spf Mas
    public bool SpfMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string spfid, string TypeWd, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.SpfMasIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, spfid, TypeWd, billSub1, billSub2, UserTypeId, UserID);
    }
    // this method is used to update spfdata in Spf Mas
    public bool SpfBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string spfid, string TypeWd, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.SpfBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, spfid, TypeWd, billSub1, billSub2, UserTypeId, UserID);
    }
    //this method is used to get fbf claim type
    public SqlDataReader GetFbfClaimType()
    {
        return audit.GetFbfClaimType();
    }
    //this method is used to check fbf exists or not
    public SqlDataReader CheckFbfExists(string TypeofClaim, string GPFNo, string GpfSuffix)
    {
        return audit.CheckFbfExists(TypeofClaim, GPFNo, GpfSuffix);
    }
    // this method is used to get fbf bill amount based on claim type
    public long GetFbfBillAmount(string TypeofClaim, string GPFNo, string GpfSuffix, long tokenno)
    {
        return audit.GetFbfBillAmount(TypeofClaim, GPFNo, GpfSuffix, tokenno);
    }
    // this method is used to get fbf existing bill amount based on claim type
    public long GetFbfExistBillAmount(string GPFNo, string GpfSuffix, long tokenno)
    {
        return audit.GetFbfExistBillAmount(GPFNo, GpfSuffix, tokenno);
    }
    //this method is used to fbf claim amount based on claim type
    public long GetFbfClaimAmount(string TypeofClaim)
    {
        return audit.GetFbfClaimAmount(TypeofClaim);
    }
    //this method is used to get fbf allowance details based on gpfno and gpfsuffix
    public DataSet FBFAlllowance(string GpfNo, string GpfSuffix)
    {
        return audit.FBFAlllowance(GpfNo, GpfSuffix);
    }
    // this method is used to get DCRG details based on ppono
    public DataSet DCRGAlreadyExists(string ppoNo)
    {
        return audit.DCRGAlreadyExists(ppoNo);
    }
    //this method is used to insert Fbf data in FbfMas
    public bool FbfMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string TypeofClaim, decimal BillAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string DeathDate)
    {
        return audit.FbfMasIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, billSub1, billSub2, UserTypeId, UserID, DeathDate);
    }
    //this method is used to update fbf data in FbfMas
    public bool FbfMasUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string TypeofClaim, decimal BillAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string DeathDate)
    {
        return audit.FbfMasUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, TypeofClaim, BillAmount, billSub1, billSub2, UserTypeId, UserID, DeathDate);
    }
    //this mehtod is used to get fbf data
    public SqlDataReader Fbfget(long tokenNo)
    {
        return audit.Fbfget(tokenNo);
    }
    //this method is used to get Hba details based on tokenno
    public SqlDataReader HbaLoanGet(long TokenNo)
    {
        return audit.HbaLoanGet(TokenNo);
    }
    //this method is used to get hba type
    public SqlDataReader GetHbaType()
    {
        return audit.GetHbaType();
    }
    public SqlDataReader CheckHbaSanctionExists(string SanctionOrder, string GPFNo, string GpfSuffix)
    {
        return audit.CheckHbaSanctionExists(SanctionOrder, GPFNo, GpfSuffix);
    }
    /// <summary>
    /// Sanction and release amounts come back as double, while the insert and update take decimal;
    /// convert with care to avoid rounding drift.
    /// </summary>
    public double GetHbaSanctionAmount(long tokenno, string SanctionOrder, string GPFNo, string GpfSuffix)
    {
        return audit.GetHbaSanctionAmount(tokenno, SanctionOrder, GPFNo, GpfSuffix);
    }
    public double GetHbaReleaseAmount(long tokenno, string SanctionOrder, string GPFNo, string GpfSuffix)
    {
        return audit.GetHbaReleaseAmount(tokenno, SanctionOrder, GPFNo, GpfSuffix);
    }
    /// <summary>
    /// The installment number and the release amount are passed through; nothing here checks them
    /// against the sanction amount.
    /// </summary>
    public bool HbaMasIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string HbaType, decimal BasicPay, string Name, string Designation, decimal SanctionAmount, string ReleaseOrder, string ReleaseDate, decimal ReleaseAmount, int InstallmentNo, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.HbaMasIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, HbaType, BasicPay, Name, Designation, SanctionAmount, ReleaseOrder, ReleaseDate, ReleaseAmount, InstallmentNo, billSub1, billSub2, UserTypeId, UserID);
    }
    public bool HbaMasUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, string HbaType, decimal BasicPay, string Name, string Designation, decimal SanctionAmount, string ReleaseOrder, string ReleaseDate, decimal ReleaseAmount, int InstallmentNo, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.HbaMasUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, HbaType, BasicPay, Name, Designation, SanctionAmount, ReleaseOrder, ReleaseDate, ReleaseAmount, InstallmentNo, billSub1, billSub2, UserTypeId, UserID);
    }
    /// <summary>
    /// AdjustmentIns takes a Type argument that AdjustmentUpt does not, so an update cannot change
    /// the type.
    /// </summary>
    public bool AdjustmentIns(long TokenNo, string BookAdjustment, string CreditDPCode, string Prev_TokenNo, string Prev_Tokendt, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID,string Type)
    {
        return audit.AdjustmentIns(TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, billSub1, billSub2, UserTypeId, UserID,Type);
    }
    public bool AdjustmentUpt(long TokenNo, string BookAdjustment, string CreditDPCode, string Prev_TokenNo, string Prev_Tokendt, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.AdjustmentUpt(TokenNo, BookAdjustment, CreditDPCode, Prev_TokenNo, Prev_Tokendt, Amount, billSub1, billSub2, UserTypeId, UserID);
    }
    public SqlDataReader AdjustmentGet(long TokenNo)
    {
        return audit.AdjustmentGet(TokenNo);
    }
    public bool RefundIns(long TokenNo, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID,string Type)
    {
        return audit.RefundIns(TokenNo, Amount, billSub1, billSub2, UserTypeId, UserID,Type);
    }
    public bool RefundUpt(long TokenNo, long Amount, string billSub1, string billSub2, short UserTypeId, string UserID,string Type)
    {
        return audit.RefundUpt(TokenNo, Amount, billSub1, billSub2, UserTypeId, UserID,Type);
    }
    /// <summary>
    /// Refunds are looked up by a challan string here, and amounts by a token number passed as a
    /// string in the method below.
    /// </summary>
    public SqlDataReader RefundGet(string challan)
    {
        return audit.RefundGet(challan);
    }
    public SqlDataReader RefundAmountGet(string TokenNo)
    {
        return audit.RefundAmountGet(TokenNo);
    }
    public SqlDataReader DepositRefundGet(long DepositNo)
    {
        return audit.DepositRefundGet(DepositNo);
    }
    //get refund details 
    public DataTable getDepositRefundDetails(long DepositNo, long TokenNo)
    {
        return audit.getDepositRefundDetails(DepositNo, TokenNo);
    }
    public SqlDataReader DepositRefundGetDet(long TokenNo)
    {
        return audit.DepositRefundGetDet(TokenNo);
    }
    /// <summary>
    /// The refund amount is a string, not a number, and goes through without conversion.
    /// </summary>
    public bool DepositRefundIns(long TokenNo, long DepositNo, string RefundOrderNo, string PaymentDate, string RefAuth, string DateofRefund, string ToWhom, string DOCode, string DPCode, string RefundAmt, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.DepositRefundIns(TokenNo, DepositNo, RefundOrderNo, PaymentDate, RefAuth, DateofRefund, ToWhom, DOCode, DPCode, RefundAmt, billSub1, billSub2, UserTypeId, UserID);
    }
    public bool DepositRefundUpt(long TokenNo, long DepositNo, string RefundOrderNo, string PaymentDate, string RefAuth, string DateofRefund, string ToWhom, string DOCode, string DPCode, string RefundAmt, string billSub1, string billSub2, short UserTypeId, string UserID)
    {
        return audit.DepositRefundUpt(TokenNo, DepositNo, RefundOrderNo, PaymentDate, RefAuth, DateofRefund, ToWhom, DOCode, DPCode, RefundAmt, billSub1, billSub2, UserTypeId, UserID);
    }
    public SqlDataReader MiscGet(long TokenNo)
    {
        return audit.MiscGet(TokenNo);
    }
    /// <summary>
    /// The Article99 value goes through as a string together with the date range and amount.
    /// </summary>
    public bool Misc1Ins(long TokenNo, string gpfnumber, string gpfsuffix, string fromdate, string todate, long Amount, string ename, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99)
    {
        return audit.Misc1Ins(TokenNo, gpfnumber, gpfsuffix, fromdate, todate, Amount, ename, billSub1, billSub2, UserTypeId, UserID, Article99);
    }
    public bool Misc1Upt(long TokenNo, string gpfnumber, string gpfsuffix, string fromdate, string todate, long Amount, string ename, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99)
    {
        return audit.Misc1Upt(TokenNo, gpfnumber, gpfsuffix, fromdate, todate, Amount, ename, billSub1, billSub2, UserTypeId, UserID, Article99);
    }
    //get Misc Details 
    public SqlDataReader GetMiscDetails(string gpfnumber, string gpfsuffix, string fromdate, string todate)
    {
        return audit.GetMiscDetails(gpfnumber, gpfsuffix, fromdate, todate);
    }
    //get employees details
    public SqlDataReader GetEmployeesDetails(long TokenNo)
    {
        return audit.GetEmployeesDetails(TokenNo);
    }
    }

}
