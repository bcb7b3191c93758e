/*
 * Passes rent, water, electricity and telephone bill requests, plus voucher, meter, marriage-loan
 * and advance records, from the page layer to the one EarthDB object held in the earth field.
 * Nearly every method forwards its arguments unchanged and returns what EarthDB returns. Only
 * RentIns and WaterIns run a check first, and GetDesignationCodeMas replaces the shared instance
 * before use. Readers come back as live SqlDataReader objects for the caller to read and dispose;
 * tables and data sets come back already filled. No state is kept here beyond the earth field, so
 * the methods may be called in any order.
 */
namespace bravoDor.BusinessRules {
    using System;
    using System.Data;
    using bravoDor.DataAccess;
    using System.Data.SqlClient;

    public class EarthBZ
    {
        #region Members
        /// <summary>
        /// Built with the object and shared by every method; GetDesignationCodeMas swaps in a fresh
        /// EarthDB, which all later calls on this object then use.
        /// </summary>
        EarthDB earth = new EarthDB();
        #endregion

        /// <summary>
        /// The constructor has no body; the earth field is filled by its initializer as each
        /// instance is created.
        /// </summary>
        public EarthBZ(){}
        //retrieve Rent
        public string GetRentForOffice(string OfficeCode)
        {
            // Returns the rent exactly as the data layer gives it, as a string, so any conversion
            // to a number is left to the caller.
            return earth.GetRentForOffice(OfficeCode);
        }
        //Get Office Name from TO Code
        public string GetOfficeName(string TOCode)
        {
            return earth.GetOfficeName(TOCode);
        }
        //Get Office Code from Telephonecalldetails Table 
        public SqlDataReader GetOfficeCode()
        {
            // The reader is still open when it is returned; the caller reads and disposes it, as
            // with every SqlDataReader method in this class.
            return earth.GetOfficeCode();
        }
        //Get Office Code to fill combo from Officemas table
        public DataTable GetDeptlist(string DOCode, string TOCode)
        {
            // The argument order is DOCode then TOCode, the same as in the telephone, water and
            // electricity variants below; both are strings, so a swapped pair still compiles.
            return earth.GetDeptlist(DOCode, TOCode);
        }
        //Get Deptcode,Deptname based on DDOCode & TreasuryCode from TelephoneCallDetails Table To Fill Combo
        public DataTable GetTeleDeptlist(string DOCode, string TOCode)
        {
            return earth.GetTeleDeptlist(DOCode, TOCode);
        }
        //Get Deptcode,Deptname based on DDOCode & TreasuryCode from WaterCallDetails Table To Fill Combo
        public DataTable GetWaterDeptlist(string DOCode, string TOCode)
        {
            return earth.GetWaterDeptlist(DOCode, TOCode);
        }
        //Get Deptcode,Deptname based on DDOCode & TreasuryCode from EBCallDetails Table To Fill Combo
        public DataTable GetEBDeptlist(string DOCode, string TOCode)
        {
            return earth.GetEBDeptlist(DOCode, TOCode);
        }
        
        //Insert
        public bool RentIns(long TokenNo, string OfficeCode, int MonthFrom, int YearFrom, int MonthTo, int YearTo, int Itax, int rentamt, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            // A false RentCheck stops here with an exception, so nothing is inserted and the
            // caller must catch it to show the message; only a true result reaches RentIns.
            if (!earth.RentCheck(OfficeCode, MonthFrom, YearFrom, MonthTo, YearTo))
            { throw new Exception("Rent Bill for this month already accepted"); }
            return earth.RentIns(TokenNo, OfficeCode, MonthFrom, YearFrom, MonthTo, YearTo, Itax, rentamt, billSub1, billSub2, UserTypeId, UserID);
        }
        //Update
        public bool RentUpt(long TokenNo, string OfficeCode, int MonthFrom, int YearFrom, int MonthTo, int YearTo, int Itax, int rentamt, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            // RentCheck is not run on update, so the months and years change without the check
            // that RentIns applies.
            return earth.RentUpt(TokenNo, OfficeCode, MonthFrom, YearFrom, MonthTo, YearTo, Itax, rentamt, billSub1, billSub2, UserTypeId, UserID);
        }
        //Get
         public SqlDataReader RentGet(long tokenNo)
         {
             return earth.RentGet(tokenNo);
         }

         //Get Department name from deptcode
         public SqlDataReader DeptGet(string DepartmentCode)
         {
             return earth.DeptGet(DepartmentCode);
         }

         /// <summary>
         /// Takes no key, unlike DeptGet above, which looks up one department code.
         /// </summary>
         public SqlDataReader GetDept()
         {
             return earth.GetDept();
         }

         //Get Office Code from WaterCallDetails Table 
         public SqlDataReader GetWaterOfficeCode(string OfficeCode)
         {
             // Takes an office code, where GetOfficeCode above takes none.
             return earth.GetWaterOfficeCode(OfficeCode);
         }

         //Insert
         public bool WaterIns(long TokenNo, string OfficeCode, string MeterNo, int PaidMonth, int PaidYear, int PreviousReading, int CurrentReading, string BillDate, string billSub1, string billSub2, short UserTypeId, string UserID)
         {
             // Unlike RentIns, a failed WaterCheck returns false instead of throwing, so a false
             // result covers both a refused check and whatever EarthDB.WaterIns reports. The check
             // receives the office, meter, month, year and bill date but not the readings.
             if (!earth.WaterCheck(OfficeCode, MeterNo, PaidMonth, PaidYear, BillDate))
             { return false; }
             return earth.WaterIns(TokenNo, OfficeCode, MeterNo, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, billSub1, billSub2, UserTypeId, UserID);
         }
         //Update
         public bool WaterUpt(long TokenNo, string OfficeCode, string MeterNo, int PaidMonth, int PaidYear, int PreviousReading, int CurrentReading, string BillDate, string billSub1, string billSub2, short UserTypeId, string UserID)
         {
             // No WaterCheck runs on update.
             return earth.WaterUpt(TokenNo, OfficeCode, MeterNo, PaidMonth, PaidYear, PreviousReading, CurrentReading, BillDate, billSub1, billSub2, UserTypeId, UserID);
         }
         //Get
         public SqlDataReader WaterGet(long tokenNo)
         {
             return earth.WaterGet(tokenNo);
         }

        //Get Office Code for Electricity
         public SqlDataReader GetElectricityOfficeCode(string OfficeCode)
         {
             return earth.GetElectricityOfficeCode(OfficeCode);
         }

         //Get Electricity Rates
         public DataTable GetEBRates()
         {
             return earth.GetEBRates();
         }

         //Check Electricity bill
         public bool ElectricityCheck(string OfficeCode, int FromMonth, int ToMonth, int PaidYear, string BillDate, string MeterNo)
         {
             // ElectricityIns does not call this check, so a caller that needs it must call it
             // first and act on the result.
             return earth.ElectricityCheck(OfficeCode, FromMonth, ToMonth, PaidYear, BillDate, MeterNo);
         }

         //Check Electricity bill for update
         public int ElectricityCheckUpd(string OfficeCode, int PaidMonth, int PaidYear, string BillDate, string MeterNo)
         {
             // Takes a single PaidMonth where the insert check takes FromMonth and ToMonth, and
             // returns an int from EarthDB rather than a bool.
             return earth.ElectricityCheckUpd(OfficeCode, PaidMonth, PaidYear, BillDate, MeterNo);
         }

         //Insert
         public bool ElectricityIns(long TokenNo, string OfficeCode, int FromMonth, int ToMonth, int PaidYear, int PreviousReading, int CurrentReading, string BillDate, string MeterNo, string billSub1, string billSub2, short UserTypeId, string UserID, string DeptCode, double Amount)
         {
             // Forwards without any check; Amount is the only double among this class's amount
             // parameters.
             return earth.ElectricityIns(TokenNo, OfficeCode, FromMonth, ToMonth, PaidYear, PreviousReading, CurrentReading, BillDate, MeterNo, billSub1, billSub2, UserTypeId, UserID, DeptCode, Amount);
         }
         //Update
         public bool ElectricityUpt(long TokenNo, string OfficeCode, int FromMonth, int ToMonth, int PaidYear, int PreviousReading, int CurrentReading, string BillDate, string MeterNo, string billSub1, string billSub2, short UserTypeId, string UserID, string DeptCode, double Amount)
         {
             return earth.ElectricityUpt(TokenNo, OfficeCode, FromMonth, ToMonth, PaidYear, PreviousReading, CurrentReading, BillDate, MeterNo, billSub1, billSub2, UserTypeId, UserID, DeptCode, Amount);
         }
         //Get
         public SqlDataReader ElectricityGet(long tokenNo)
         {
             return earth.ElectricityGet(tokenNo);
         }

        //Fill Vouchers
         public DataTable DisplayVouchers(long TokenNo)
         {
             return earth.DisplayVouchers(TokenNo);
         }
         //Insert Vouchers
         public void InsertVouchers(long TokenNo, long Amount, string Voucherno, string OfficeName)
         {
             // Returns nothing, so a failed insert can surface only as an exception from EarthDB;
             // DeleteVouchers below works the same way.
             earth.InsertVouchers(TokenNo, Amount, Voucherno, OfficeName);
         }
         //Delete Vouchers
         public void DeleteVouchers(long TokenNo, long VoucherId)
         {
             // The voucher is identified by its token number and voucher id together.
             earth.DeleteVouchers(TokenNo, VoucherId);
         }

         //Powers and Optionsal Offices
         public SqlDataReader GetPAOSTO(string TOCode)
         {
             return earth.GetPAOSTO(TOCode);
         }
         //Get Electricity Meter Details
         public System.Data.DataSet ElectricityMeterGet(long TokenNo)
         {
             // Meter details come back as a DataSet keyed by token number; the telephone version
             // below is called the same way.
             return earth.ElectricityMeterGet(TokenNo);
         }

        //Get Telephone Meter Details
         public System.Data.DataSet TelephoneMeterGet(long TokenNo)
         {
             return earth.TelephoneMeterGet(TokenNo);
         }
         //Delete Electricity Meter Details
         public bool ElectricityMeterDel(long TokenNo, string MeterNo)
         {
             // Deletes by the token number and meter number together.
             return earth.ElectricityMeterDel(TokenNo, MeterNo);
         }

         //Insert/Update MeterDetails
         public bool MeterDetailsIns(long TokenNo, string MeterNo, long PrevRng, long CurrRng, long Amount)
         {
             return earth.MeterDetailsIns(TokenNo, MeterNo, PrevRng, CurrRng, Amount);
         }
         /// <summary>
         /// Takes the same arguments as MeterDetailsIns; the caller must choose insert or update,
         /// since nothing here looks for an existing row.
         /// </summary>
         public bool MeterDetailsUpd(long TokenNo, string MeterNo, long PrevRng, long CurrRng, long Amount)
         {
             return earth.MeterDetailsUpd(TokenNo, MeterNo, PrevRng, CurrRng, Amount);
         }
         //Get Office Code from TelephoneCallDetails Table 
         public SqlDataReader GetTelephoneOfficeCode(string Deptcode)
         {
             return earth.GetTelephoneOfficeCode(Deptcode);
         }

         //Insert
         public bool TelephoneIns(long TokenNo, string OfficeCode, int PaidMonth, int PaidYear, long PreviousReading,
             long CurrentReading, string BillDate, string ChallanNo, string ChallanDate,
             long ChallanAmount, string TelephoneNo, string DuplicateFlag, string ChallanFlag, string billSub1, string billSub2, short UserTypeId, string UserID)
         {
             // No check runs before the telephone insert, unlike RentIns and WaterIns.
             // DuplicateFlag and ChallanFlag pass through as strings, and the readings are long
             // here where the water readings are int.
             return earth.TelephoneIns(TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading,
             CurrentReading, BillDate, ChallanNo, ChallanDate, ChallanAmount, TelephoneNo, DuplicateFlag, ChallanFlag, billSub1, billSub2, UserTypeId, UserID);
         }
         //Update
         public bool TelephoneUpt(long TokenNo, string OfficeCode, int PaidMonth, int PaidYear, long PreviousReading,
             long CurrentReading, string BillDate, string ChallanNo, string ChallanDate,
             long ChallanAmount, string TelephoneNo, string DuplicateFlag, string ChallanFlag, string billSub1, string billSub2, short UserTypeId, string UserID)
         {
             return earth.TelephoneUpt(TokenNo, OfficeCode, PaidMonth, PaidYear, PreviousReading,
             CurrentReading, BillDate, ChallanNo, ChallanDate, ChallanAmount, TelephoneNo, DuplicateFlag, ChallanFlag, billSub1, billSub2, UserTypeId, UserID);
         }
         //Get
         public SqlDataReader TelephoneGet(long tokenNo)
         {
             return earth.TelephoneGet(tokenNo);
         }
         //Prepaid mobile bill
         public SqlDataReader GetTelephoneCallDetails(string docode, string officecode)
         {
             // Keyed by DDO code and office code, in that order.
             return earth.GetTelephoneCallDetails(docode, officecode);
         }
         // Marriage Loan
         /* Method Name : GetMarrriageReccnt
          * Comments: To Check Duplication gpfno Entry */
         public int GetMarrriageReccnt(string GPFNo, string GpfSuffix)
         {
             // GPFNo and GpfSuffix together form the lookup, and the count is returned as EarthDB
             // gives it.
             return earth.GetMarrriageReccnt(GPFNo, GpfSuffix);
         }
           #region To ckech maximum limit for marriage loan
        /* Method Name : GetMarriageLoanAmount
          * Comments: To Check Loan amount limit */


         public string GetMarriageLoanAmount(string sex)
         {
             // The limit comes back as a string, so the caller must convert it before comparing it
             // with the long Amt that MarriageIns takes.
             return earth.GetMarriageLoanAmount(sex);
         }
        #endregion

         #region MarriageLoan INs and UPDATE
       /* Method Name : MarriageIns
                        MarriageUpt
         * Comments: To  insert and update Entry */
        public bool MarriageIns(long TokenNo, string GpfNo, string GpfSuffix, string Name, string Designation, string SanctionOrderNo,
           string SanctionDate, string Sex, int ToWhom, string MarriageDate, long Amt, int Installments, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
               // No limit or duplicate check runs here; GetMarriageLoanAmount and
               // GetMarrriageReccnt are separate calls that the caller makes first if it needs
               // them.
               return earth.MarriageIns(TokenNo, GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo,
           SanctionDate, Sex, ToWhom, MarriageDate, Amt, Installments, billSub1, billSub2, UserTypeId, UserID);
        }
        public bool MarriageUpt(long TokenNo, string GpfNo, string GpfSuffix, string Name, string Designation, string SanctionOrderNo,
            string SanctionDate, string Sex, int ToWhom, string MarriageDate, long Amt, int Installments, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return earth.MarriageUpt(TokenNo, GpfNo, GpfSuffix, Name, Designation, SanctionOrderNo,
           SanctionDate, Sex, ToWhom, MarriageDate, Amt, Installments, billSub1, billSub2, UserTypeId, UserID);
        }
       #endregion

        #region Get designation catgory from Designation Master
        //Get designation catgory from Designation Master
        public DataSet GetDesignationCodeMas()
        {
            // Replaces the shared earth field with a fresh EarthDB, so this call and every later
            // call on this object use the new instance.
            earth = new EarthDB();
            return earth.GetDesignationCodeMas();

        }
        #endregion

         //retrieve Marriage Loan
         public SqlDataReader MarriageLoanGet(long tokenNo)
         {
             return earth.MarriageLoanGet(tokenNo);
         }
         #region Person Advance UPDATE,INSERT and GET
        /* Method Name : Per_advanceIns
                          Per_AdvanceUpt
                          Per_AdvanceGet
          * Comments: To Perform person advance insert, update and retrieve Entry */
         //Insert
         public bool Per_advanceIns(long TokenNo, string SanctionOrderNo, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99, string WorkCode)
         {
             // Article99 and WorkCode come after UserID both here and in Per_AdvanceUpt; keep that
             // order, because the neighbouring arguments are all strings and a swap still
             // compiles.
             return earth.Per_AdvanceIns(TokenNo, SanctionOrderNo, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Article99, WorkCode);
         }
         //Update
         public bool Per_AdvanceUpt(long TokenNo, string SanctionOrderNo, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, string Article99, string WorkCode)
         {
             return earth.Per_AdvanceUpt(TokenNo, SanctionOrderNo, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Article99, WorkCode);
         }
         //Get
         public SqlDataReader Per_AdvanceGet(long tokenNo)
         {
             return earth.Per_AdvanceGet(tokenNo);
         }
         #endregion
    }
}
