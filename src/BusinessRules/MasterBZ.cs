/*
 * Forwards create, update, list, detail and delete calls for many master tables to one MasterDB
 * instance, grouped in regions by table, and returns each result unchanged; no method but the
 * report code checks or changes any value on the way through. Readers, DataSets, DataTables and
 * flags all come straight from the data layer, so a returned SqlDataReader is left open for the
 * caller to close. The ECS report path is the only part with logic of its own: GenerateEcsReport
 * fetches rows, builds a fixed-width text layout with per-docode subtotals and a grand total, and
 * stores it for ReportText. Its text, heading and totals live in instance fields that the shown
 * code only appends to or adds to, apart from the per-docode total. Call GenerateEcsReport first
 * and then read ReportText.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Text;

using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class MasterBZ
    {
        /// <summary>
        /// One data-access object is created per MasterBZ instance, and every method below routes
        /// through this single instance.
        /// </summary>
        MasterDB db = new MasterDB();
        /// <summary>
        /// Collects the report body across GenerateEcsReport; nothing in this class clears it, so
        /// text from an earlier call on the same instance stays in front.
        /// </summary>
        StringBuilder strrpttext = new StringBuilder();
        /// <summary>
        /// Holds the rows from the last GenerateEcsReport fetch; only that method reads it.
        /// </summary>
        DataTable dtreport;
        /// <summary>
        /// Starts as null and is grown with += by ReportColumnHeading; C# treats the null as empty
        /// in the first concatenation.
        /// </summary>
        string m_rptcolhead;
        /// <summary>
        /// Subtotal of BillAmount for the docode group being written; set back to 0 each time a new
        /// docode group starts.
        /// </summary>
        long DoTotal;
        /// <summary>
        /// Sum of BillAmount over every row written; the shown code never resets it, so it keeps
        /// adding across calls on one instance.
        /// </summary>
        long GDoTotal;
        /// <summary>
        /// Backing value for ReportText; written by the setter or by GenerateEcsReport, and by the
        /// latter only when the fetch returned rows.
        /// </summary>
        string m_rptText;
        /// <summary>
        /// The docode of the previous row; the empty string means no group has been opened yet,
        /// which keeps a subtotal from printing before the first group.
        /// </summary>
        string tempdocode = "";

        /// <summary>
        /// The body does no work; db and strrpttext are already set up by the field initialisers by
        /// the time it runs.
        /// </summary>
        public MasterBZ()
        { }

        /// <summary>
        /// Plain get and set over m_rptText; after GenerateEcsReport with at least one row it holds
        /// the whole report, otherwise it keeps whatever it held before, which is null on a new
        /// instance.
        /// </summary>
        public string ReportText
        {
            get
            {
                return m_rptText;
            }
            set
            {
                m_rptText = value;
            }
        }

        #region DDO MAS SCREEN CODE STARTS HERE
        //call to DDOMAS ins procedure.
        public bool DdoMasIns(string DOCODE, string DODESC, string ADD1, string ADD2, string ADD3, string SUBCODE, string MAIN_DOCODE, string STO, string CHEQUE1, string CHEQUE2, int SactionID, string NG, int LOGID, string TANNo, string Address4, string City, string State, string PinCode, string Multiple)
        {
            // All nineteen arguments go to MasterDB in the same order and the flag comes back
            // unchanged; nothing is trimmed, checked or defaulted here, so empty or null strings
            // reach the data layer as given.
            return db.DdoMasIns(DOCODE, DODESC, ADD1, ADD2, ADD3, SUBCODE, MAIN_DOCODE, STO, CHEQUE1, CHEQUE2, SactionID, NG, LOGID, TANNo, Address4, City, State, PinCode, Multiple);
        }
        //call to DDOMAS upt procedure.
        public bool DdoMasUpt(string DOCODE, string DODESC, string ADD1, string ADD2, string ADD3, string SUBCODE, string MAIN_DOCODE, string STO, string CHEQUE1, string CHEQUE2, int SactionID, string NG, int LOGID, string TANNo, string Address4, string City, string State, string PinCode, string Multiple)
        {
            // Takes the same nineteen arguments in the same order as DdoMasIns, so a screen can
            // build one argument list for either call.
            return db.DdoMasUpt(DOCODE, DODESC, ADD1, ADD2, ADD3, SUBCODE, MAIN_DOCODE, STO, CHEQUE1, CHEQUE2, SactionID, NG, LOGID, TANNo, Address4, City, State, PinCode, Multiple);
        }
        //call to DDOMAS list procedure.
        public System.Data.DataSet DdoMasGet(string TOCode)
        {
            // Returns the DataSet that MasterDB builds for the given TOCode, with no filtering in
            // this class.
            return db.DdoMasGet(TOCode);
        }
        //call to DDOMAS del procedure.
        public bool DdoMasDel(string DOCODE, string TOCode)
        {
            // The delete is keyed on the DOCODE and TOCode pair; the only report of success is the
            // returned flag.
            return db.DdoMasDel(DOCODE, TOCode);
        }
        //call to DDOMAS detail procedure.
        public SqlDataReader DdoGet(string DoCode, string TOCode)
        {
            // Returns a live SqlDataReader that this class neither reads nor closes, so the caller
            // owns it and should dispose it when done.
            return db.DdoGet(DoCode, TOCode);
        }
        #endregion

        #region TNBANK
        /// <summary>
        /// Insert and update here carry TOCode, while BankDel below is keyed on RBICODE alone.
        /// </summary>
        public bool BankIns(string RBICODE, string BAN_NAME, string SER_CH, string TOCode)
        {
            return db.BankIns(RBICODE, BAN_NAME, SER_CH, TOCode);
        }

        /// <summary>
        /// Same four arguments in the same order as BankIns.
        /// </summary>
        public bool BankUpt(string RBICODE, string BAN_NAME, string SER_CH, string TOCode)
        {
            return db.BankUpt(RBICODE, BAN_NAME, SER_CH, TOCode);
        }

        /// <summary>
        /// The reader is handed back open; the caller closes it.
        /// </summary>
        public SqlDataReader BankGet(string TOCode)
        {
            return db.BankGet(TOCode);
        }

        /// <summary>
        /// Only RBICODE is passed, so no TOCode is part of this delete.
        /// </summary>
        public bool BankDel(string RBICODE)
        {
            return db.BankDel(RBICODE);
        }

        /// <summary>
        /// Looks up by RBICode together with BAN_NAME; the open reader belongs to the caller.
        /// </summary>
        public SqlDataReader BankMasGet(string RBICode, string BAN_NAME)
        {
            return db.BankMasGet(RBICode, BAN_NAME);
        }

        #endregion

        #region MasBillStatus

        //call to Billstatus_mas ins procedure.
        public bool BillStatusMasIns(int BillStatus, string BillStatusDesc)
        {
            // BillStatus is the integer key and BillStatusDesc its text; the data layer's flag is
            // returned as is.
            return db.BillStatusMasIns(BillStatus, BillStatusDesc);
        }
        //call to Billstatus_mas upt procedure.
        public bool BillStatusMasUpt(int BillStatus, string BillStatusDesc)
        {
            // Same two values as the insert, keyed on the same integer status.
            return db.BillStatusMasUpt(BillStatus, BillStatusDesc);
        }
        //call to Billstatus_mas list procedure.
        public SqlDataReader BillStatusMasGet()
        {
            // Takes no filter; the returned reader is left open for the caller.
            return db.BillStatusMasGet();
        }
        /// <summary>
        /// Filters by UserTypeID, passed as a short; the reader is returned open.
        /// </summary>
        public SqlDataReader AvailableBillStatus(short UserTypeID)
        {
            return db.AvailableBillStatus(UserTypeID);
        }
        #endregion

        #region BILL TYPE MASTER CODE STARTS HERE
        //call to BLLTYPE_MAS ins procedure.
        public bool BillTypeMasIns(string BillType, string BillDesc, string FormNo, string Budget, int FormCategory, string FormUrl, string InputUrl, string BillNature, string NATR)
        {
            // Nine values pass through in order, with FormCategory the only non-string; no URL or
            // code is checked here.
            return db.BillTypeMasIns(BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR);
        }
        /// <summary>
        /// Same nine arguments and order as BillTypeMasIns.
        /// </summary>
        public bool BillTypeMasUpt(string BillType, string BillDesc, string FormNo, string Budget, int FormCategory, string FormUrl, string InputUrl, string BillNature, string NATR)
        {
            return db.BillTypeMasUpt(BillType, BillDesc, FormNo, Budget, FormCategory, FormUrl, InputUrl, BillNature, NATR);
        }
        /// <summary>
        /// Returns an open reader over the bill types with no filter argument.
        /// </summary>
        public SqlDataReader BillTypeMasGet()
        {
            return db.BillTypeMasGet();
        }
        #endregion

        #region BRANCH
        //call to Branch ins procedure.
        public bool BranchIns(string RBI_CODE, string BR_NAME, string BR_CITY, string TOCode)
        {
            // RBI_CODE, BR_NAME, BR_CITY and TOCode pass through unchanged; the flag comes from
            // MasterDB.
            return db.BranchIns(RBI_CODE, BR_NAME, BR_CITY, TOCode);
        }
        //call to Branch upt procedure.
        public bool BranchUpt(string RBI_CODE, string BR_NAME, string BR_CITY, string TOCode)
        {
            // Same four arguments in the same order as BranchIns.
            return db.BranchUpt(RBI_CODE, BR_NAME, BR_CITY, TOCode);
        }
        //call to Branch list procedure.
        public SqlDataReader BranchGet(string TOCode)
        {
            // Scoped by TOCode; the open reader belongs to the caller.
            return db.BranchGet(TOCode);
        }
        //call to Branch del procedure.
        public bool BranchDel(string RBICODE)
        {
            // Keyed on RBICODE only, without TOCode, unlike the insert and update.
            return db.BranchDel(RBICODE);
        }
        //call to Branch detail procedure.
        public SqlDataReader BranchMasGet(string RBICode, string BR_NAME)
        {
            // Looks up by code and branch name together; the reader is returned open.
            return db.BranchMasGet(RBICode, BR_NAME);
        }
        #endregion

        #region Bud_Det
        //call to BudDet ins procedure.
        public bool BudDetIns(string DH_SDH, string Desc1, string Desc2, string Desc3)
        {
            // DH_SDH is passed as the key with up to three description strings.
            return db.BudDetIns(DH_SDH, Desc1, Desc2, Desc3);
        }
        //call to BudDet upt procedure.
        public bool BudDetUpt(string DH_SDH, string Desc1, string Desc2, string Desc3)
        {
            // Same four arguments in the same order as BudDetIns.
            return db.BudDetUpt(DH_SDH, Desc1, Desc2, Desc3);
        }
        //call to BudDet list procedure.
        public System.Data.SqlClient.SqlDataReader BudDetGet()
        {
            // No filter argument; the caller owns the returned reader.
            return db.BudDetGet();
        }
        #endregion

        #region Bud_Mini

        //call to Budmini ins procedure.
        public bool BudMiniIns(string MH_SM_MI, string Descr1, string Descr2, string Descr3)
        {
            // MH_SM_MI is the key, followed by three description strings.
            return db.BudMiniIns(MH_SM_MI, Descr1, Descr2, Descr3);
        }
        //call to Budmini upt procedure.
        public bool BudMiniUpt(string MH_SM_MI, string Descr1, string Descr2, string Descr3)
        {
            // Same four arguments in the same order as BudMiniIns.
            return db.BudMiniUpt(MH_SM_MI, Descr1, Descr2, Descr3);
        }
        //call to Budmini list procedure.
        public System.Data.DataSet BudMiniGet()
        {
            // Returns the DataSet from MasterDB as built there.
            return db.BudMiniGet();
        }

        #endregion

        #region Bud_Sub
        //call to Budsub ins procedure.
        public bool BudSubIns(string MHCODE, string DESC, string DESC1, string DESC2, string ADHD)
        {
            // MHCODE leads, then three descriptions and ADHD, all passed as strings.
            return db.BudSubIns(MHCODE, DESC, DESC1, DESC2, ADHD);
        }
        //call to Budsub upt procedure.
        public bool BudSubUpt(string MHCODE, string DESC, string DESC1, string DESC2, string ADHD)
        {
            // Same five arguments in the same order as BudSubIns.
            return db.BudSubUpt(MHCODE, DESC, DESC1, DESC2, ADHD);
        }
        //call to Budsub list procedure.
        public System.Data.DataSet BudSubGet(string mhcode)
        {
            // Filtered by the given mhcode.
            return db.BudSubGet(mhcode);
        }
        /// <summary>
        /// Returns nothing, so a failed delete can reach the caller only as an exception from
        /// MasterDB.
        /// </summary>
        public void DeleteBudSub(string MHCode)
        {
            db.DeleteBudSub(MHCode);
        }
        #endregion

        #region TNDEPT

        //call to DEPT_G ins procedure.
        public bool DeptIns(string DepartmentCode, string DepartmentName)
        {
            // Code and name pass straight through; the flag is MasterDB's.
            return db.DeptIns(DepartmentCode, DepartmentName);
        }
        /// <summary>
        /// Same two arguments as DeptIns.
        /// </summary>
        public bool DeptUpt(string DepartmentCode, string DepartmentName)
        {
            return db.DeptUpt(DepartmentCode, DepartmentName);
        }
        //call to Dept list procedure.
        public System.Data.DataSet DeptGet(string DepartmentCode)
        {
            // Returns a DataSet for the given code, while GetDept below returns an open reader
            // with no filter.
            return db.DeptGet(DepartmentCode);
        }
        public SqlDataReader GetDept()
        {
            // The reader is left open for the caller to close.
            return db.GetDept();
        }
        public bool DeptDel(string DeptCode)
        {
            // Keyed on the department code alone.
            return db.DeptDel(DeptCode);
        }
        #endregion

        #region BillAudit

        //call to BAS_MAS ins procedure.
        public bool BillAuditSectionINS(string DESC, string TOCode)
        {
            // The insert takes only a description and TOCode; the BASCode used by update and
            // delete is not passed here.
            return db.BillAuditSectionINS(DESC, TOCode);
        }
        //call to BAS_MAS upt procedure.
        public bool BillAuditSectionUPT(string BASCode, string DESC, string TOCode)
        {
            // BASCode is a string here, although BindSearchByBASCode takes it as an int.
            return db.BillAuditSectionUPT(BASCode, DESC, TOCode);
        }

        //call to BAS_MAS del procedure.
        public bool BillAuditSectionDEL(string BASCode, string TOCode)
        {
            // Keyed on BASCode and TOCode together.
            return db.BillAuditSectionDEL(BASCode, TOCode);
        }

        //call to DataSet.
        public System.Data.DataSet BillAuditMasGet(string TOCode)
        {
            // Scoped by TOCode; the DataSet comes back as MasterDB built it.
            return db.BillAuditMasGet(TOCode);
        }

        //call to DataSet.
        public System.Data.DataSet BindSearchByBASCode(int BASCode,string BASDESC,string TOCode)
        {
            // BASCode is an int in this search, unlike the string used by update and delete.
            return db.BindSearchByBASCode(BASCode, BASDESC, TOCode);
        }
        #endregion

        #region TNTCUnitMaster

        //call to UNIT_MAS ins procedure.
        public bool UnitMasterINS(string DESC, string TOCode)
        {
            // As with the audit sections, the insert passes no UnitCode, only the description and
            // TOCode.
            return db.UnitMasterINS(DESC, TOCode);
        }
        public bool UnitMasterUPT(string UnitCode, string DESC, string TOCode)
        {
            // UnitCode is a string key here, while BindSearchByUNITCode takes an int.
            return db.UnitMasterUPT(UnitCode, DESC, TOCode);
        }

        public bool UnitMasterDEL(string UnitCode, string TOCode)
        {
            // Keyed on UnitCode and TOCode.
            return db.UnitMasterDEL(UnitCode, TOCode);
        }

        //call to DataSet.
        public System.Data.DataSet UnitMasterGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.UnitMasterGet(TOCode);
        }

        //call to DataSet.
        public System.Data.DataSet UnitCodeGet()
        {
            // Takes no arguments, so it is not scoped by TOCode.
            return db.UnitCodeGet();
        }

        public System.Data.DataSet BASGet()
        {
            // Also unscoped, with no TOCode argument.
            return db.BASGet();
        }

        //call to DataSet.
        public System.Data.DataSet BindSearchByUNITCode(int UNITCode, string DESC, string TOCode)
        {
            // UNITCode is an int here, together with the description and TOCode.
            return db.BindSearchByUNITCode(UNITCode, DESC, TOCode);
        }

        public System.Data.DataSet UnitMasterLoadDDLBasCode(string TOCode)
        {
            // Scoped by TOCode; the name suggests use for a drop-down, but the DataSet is returned
            // as MasterDB built it.
            return db.UnitMasterLoadDDLBasCode(TOCode);
        }


        #endregion

        #region TNTC70AMAster BAS_UNIT
        public System.Data.DataSet TNTC70AMasGet(string TOCode)
        {
            // Each read in this region takes TOCode and returns MasterDB's DataSet unchanged.
            return db.TNTC70AMasGet(TOCode);
        }
        public System.Data.DataSet TNTC70AMasDOCodeGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.TNTC70AMasDOCodeGet(TOCode);
        }

        public System.Data.DataSet DOCodeGet(string TOCode)
        {
            // Scoped by TOCode, with no other filter.
            return db.DOCodeGet(TOCode);
        }

        public System.Data.DataSet TNTC70AMasBASGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.TNTC70AMasBASGet(TOCode);
        }

        public System.Data.DataSet UnitGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.UnitGet(TOCode);
        }

        public System.Data.DataSet TNTC70AMasBASGetforDDO(string TOCode)
        {
            // Scoped by TOCode.
            return db.TNTC70AMasBASGetforDDO(TOCode);
        }

        public System.Data.DataSet TNTC70AMasUNITGet(string BAS, string TOCode)
        {
            // Narrows by the BAS value as well as TOCode.
            return db.TNTC70AMasUNITGet(BAS, TOCode);
        }

        //call to tntc70uit_mas ins procedure.
        public bool TNTC70AMasINS(string BASCode, string UnitCode, string TOCode)
        {
            // The pairing row is created from BASCode, UnitCode and TOCode; no ID is passed, while
            // update and delete need one.
            return db.TNTC70AMasINS(BASCode, UnitCode, TOCode);
        }

        //call to tntc70uit_mas upt procedure.
        public bool TNTC70AMasUPT(string ID, string BASCode, string UnitCode, string TOCode)
        {
            // ID picks the row to change; all four values are strings.
            return db.TNTC70AMasUPT(ID, BASCode, UnitCode, TOCode);
        }

        public bool TNTC70AMasDEL(string ID, string TOCode)
        {
            // Keyed on ID and TOCode only.
            return db.TNTC70AMasDEL(ID, TOCode);
        }

        public System.Data.DataSet TNTC70ABindSearchBy(string BASCode, string UnitCode, string TOCode)
        {
            // Searches by BASCode and UnitCode within TOCode.
            return db.TNTC70ABindSearchBy(BASCode, UnitCode, TOCode);
        }
        #endregion

        #region TNTCDETAILS OPENINGBALANCE
        public System.Data.DataSet GetDetailsOB(string TOCode)
        {
            // Opening-balance rows for one TOCode, returned as MasterDB builds them.
            return db.GetDetailsOB(TOCode);
        }
        public System.Data.DataSet GetDPCodeDesc()
        {
            // Takes no TOCode, so it is not scoped to one office.
            return db.GetDPCodeDesc();
        }
        public bool DELETEDetailsOB(string DOCode, string Month, string Year, string TOCode)
        {
            // Keyed on DOCode, Month, Year and TOCode without DPCode, while update and insert also
            // carry DPCode.
            return db.DELETEDetailsOB(DOCode, Month, Year, TOCode);
        }
        public bool UpdateDetailsOB(string DPCode, string DOCode, string Month, string Year, decimal OpenBal, string TOCode)
        {
            // Month and Year stay strings and OpenBal is a decimal; no range or format check is
            // made here.
            return db.UpdateDetailsOB(DPCode, DOCode, Month, Year, OpenBal, TOCode);
        }
        public bool InsertDetailsOB(string DPCode, string DOCode, string Month, string Year, decimal OpenBal, string TOCode)
        {
            // Same six arguments in the same order as UpdateDetailsOB.
            return db.InsertDetailsOB(DPCode, DOCode, Month, Year, OpenBal, TOCode);
        }
        #endregion TNTCDETAILS OPENINGBALANCE

        #region TNTCECSCREDITDETAILS
        public System.Data.DataSet ECSCreditDetailsGet(string ECSBatch, string TOCode)
        {
            // Reads credit details for one ECS batch within TOCode.
            return db.ECSCreditDetailsGet(ECSBatch, TOCode);
        }

        public bool UpdateDateECSCreditDetails(string BatchNo, string SetDate, string TOCode)
        {
            // SetDate is passed as a string; it is not parsed or checked in this class.
            return db.UpdateDateECSCreditDetails(BatchNo, SetDate, TOCode);
        }

        public void ECSCreditDetailsUpt(string BatchNo, string NewSetDate, string TotalRecords, string TotalAmount, string User, string TOCode)
        {
            // All counts and amounts arrive as strings and pass through unparsed; nothing is
            // returned.
            db.ECSCreditDetailsUpt(BatchNo, NewSetDate, TotalRecords, TotalAmount, User, TOCode);
        }

        public void ECSCreditHistoryINS(string BatchNo, string OldDate, string NewDate, string Reason, string User)
        {
            // Records an old and new date with a reason and user; takes no TOCode and returns
            // nothing.
            db.ECSCreditHistoryINS(BatchNo, OldDate, NewDate, Reason, User);
        }
        #endregion TNTCECSCREDITDETAILS

        #region TNTCModifyAndPrintFin_YearForm
        public System.Data.DataSet Fin_YearGetForManage()
        {
            // No arguments; returns MasterDB's DataSet.
            return db.Fin_YearGetForManage();
        }
        public bool Fin_YearInsForManage(string Fin_Year)
        {
            // The year value is passed as one string with no format check here.
            return db.Fin_YearInsForManage(Fin_Year);
        }
        #endregion

        #region TNTCRBI_CONT

        public System.Data.DataSet RBIContGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.RBIContGet(TOCode);
        }
        public bool RBIContIns(string ECSCODE, string USER_NO, string USER_NAME, string SPON_BBCOD, string USERACTNO, string LEDGERNO, string TOCode, string IFSCCODE)
        {
            // IFSCCODE comes last, after TOCode, in both this signature and the forwarded call.
            return db.RBIContIns(ECSCODE, USER_NO, USER_NAME, SPON_BBCOD, USERACTNO, LEDGERNO, TOCode,IFSCCODE);
        }
        #endregion

        #region TNTCFestivalHoliday
        //call to tnfest_mas ins procedure.
        public bool FestivalIns(String festivalcode, String festivalname, String festivaldate)
        {
            // The festival date is a string and is not parsed here.
            return db.FestivalIns(festivalcode, festivalname, festivaldate);
        }
        //call to tnfest_mas upt procedure.
        public bool FestivalUpt(String festivalcode, String festivalname, String festivaldate)
        {
            // Same three strings in the same order as FestivalIns.
            return db.FestivalUpt(festivalcode, festivalname, festivaldate);
        }
        //call to tnfest_mas list procedure.
        public System.Data.DataSet FestivalGet()
        {
            // No arguments, so it is not scoped by TOCode.
            return db.FestivalGet();
        }
        public bool FestivalDel(string FestivalCode)
        {
            // Keyed on the festival code alone.
            return db.FestivalDel(FestivalCode);
        }
        #endregion TNTCFestivalHoliday

        #region TNALLOTFUND
        //call to DoAllotmentMas ins procedure.
        public bool DoAllotmentMasIns(string Docode, string Dpcode, string Fin_year, long Amt_sanc, long Quarter1, long Quarter2, long Quarter3, long Quarter4, long Revised, long Fma, long rele1, long rele2, long rele3, long rele4, string BillType, long Addl_allot, long reserv15per, string gonumber, string govaliddate, string authorisedby, string TOCode)
        {
            // Twenty-one values pass through in order, with the amounts as long; no sum or
            // comparison between the quarterly and release values and the sanctioned amount is
            // made here.
            return db.DoAllotmentMasIns(Docode, Dpcode, Fin_year, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, rele1, rele2, rele3, rele4, BillType, Addl_allot, reserv15per, gonumber, govaliddate, authorisedby, TOCode);
        }
        //call to DoAllotmentMas upt procedure.
        public bool DoAllotmentMasUpt(string Docode, string Dpcode, string Fin_year, long Amt_sanc, long Quarter1, long Quarter2, long Quarter3, long Quarter4, long Revised, long Fma, long rele1, long rele2, long rele3, long rele4, string BillType, long Addl_allot, long reserv15per, string gonumber, string govaliddate, string authorisedby, string TOCode)
        {
            // Same twenty-one arguments and order as DoAllotmentMasIns.
            return db.DoAllotmentMasUpt(Docode, Dpcode, Fin_year, Amt_sanc, Quarter1, Quarter2, Quarter3, Quarter4, Revised, Fma, rele1, rele2, rele3, rele4, BillType, Addl_allot, reserv15per, gonumber, govaliddate, authorisedby, TOCode);
        }

        //call to DoAllotmentMas list procedure.
        public System.Data.DataSet DoAllotmentMasGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.DoAllotmentMasGet(TOCode);
        }
        //call to DoAllotmentMas del procedure.
        public bool DoAllotmentMasDel(string DOCODE, string DPCode, string Fin_year, string TOCode)
        {
            // Keyed on the DO code, DP code, financial year and TOCode together.
            return db.DoAllotmentMasDel(DOCODE, DPCode, Fin_year, TOCode);
        }
        //call to DoAllotmentMas detail procedure.
        public SqlDataReader DoAllotGet(string DoCode, string DpCode, string Fin_year, string TOCode)
        {
            // Narrowest lookup, by the same four values that key the delete; the reader is
            // returned open.
            return db.DoAllotGet(DoCode,DpCode,Fin_year,TOCode);
        }
        //call to DoAllotmentMas detail procedure.
        public SqlDataReader DoAllotGetDetail(string DoCode, string TOCode)
        {
            // Looks up by DoCode and TOCode only; the open reader is the caller's to close.
            return db.DoAllotGetDetail(DoCode, TOCode);
        }

        public SqlDataReader getChecklist(string BillType)
        {
            // Filtered by BillType; returns an open reader.
            return db.getChecklist(BillType);
        }
        #endregion

        #region EDUCATION COURSE TYPE MASTER

        public bool EducationCourseTypeIns(String CourseType, String CourseDesc, int Amount)
        {
            // Amount is an int; CourseType and CourseDesc pass through as given.
            return db.EducationCourseTypeIns(CourseType, CourseDesc, Amount);
        }

        public bool EducationCourseTypeUpt(String CourseType, String CourseDesc, int Amount)
        {
            // Same three arguments as EducationCourseTypeIns.
            return db.EducationCourseTypeUpt(CourseType, CourseDesc, Amount);
        }
        //call to Education course Type list procedure.
        public System.Data.DataSet EducationCourseTypeGet()
        {
            // No filter argument.
            return db.EducationCourseTypeGet();
        }
        #endregion EDUCATION COURSE TYPE MASTER REGION

        #region TNTCSUBACCTMHCD MASTER

        public bool SAMHCodeIns(string SUBACCOUNT, string MHCODE)
        {
            // SUBACCOUNT and MHCODE pass through as strings.
            return db.SAMHCodeIns(SUBACCOUNT, MHCODE);
        }

        public bool SAMHCodeUpt(string SUBACCOUNT, string MHCODE)
        {
            // Same two arguments as SAMHCodeIns.
            return db.SAMHCodeUpt(SUBACCOUNT, MHCODE);
        }
        //call to SAS_MH_CODE list procedure.
        public System.Data.DataSet SAMHCodeGet()
        {
            // Returns all rows, with no filter argument.
            return db.SAMHCodeGet();
        }
        public System.Data.DataSet SAMHCodeGetbyCode(string SUBACCOUNT)
        {
            // Filters by SUBACCOUNT only.
            return db.SAMHCodeGetbyCode(SUBACCOUNT);
        }


        public void DeleteSAMHCode(string SubAccount, string MHCode)
        {
            // Keyed on both values and returns nothing, so a failure can only surface as an
            // exception.
            db.DeleteSAMHCode(SubAccount, MHCode);
        }


        #endregion

        #region TNREF P2CODES MASTER

        public bool refp2Ins(string CODE, string NATR, string SUBJECT, int SortOrderNo)
        {
            // SortOrderNo is the only non-string; CODE, NATR and SUBJECT pass as given.
            return db.refp2Ins(CODE, NATR, SUBJECT, SortOrderNo);
        }

        public bool refp2Upt(string CODE, string NATR, string SUBJECT, int SortOrderNo)
        {
            // Same four arguments and order as refp2Ins.
            return db.refp2Upt(CODE, NATR, SUBJECT, SortOrderNo);
        }
        //call to refp2 list procedure.
        public System.Data.DataSet refp2Get()
        {
            // No filter argument.
            return db.refp2Get();
        }

        public void DeleteRefp2(string Code, string Nature)
        {
            // Keyed on code and nature and returns nothing.
            db.DeleteRefp2(Code, Nature);
        }

        #endregion

        #region TNACCTPEN MASTER

        public bool AcctpenIns1(string CCode, string DPCode, string Desc, string Fild, string Subject)
        {
            // The forwarded call is named AcctpenIns1 in MasterDB too.
            return db.AcctpenIns1(CCode, DPCode, Desc, Fild,Subject);
        }

        public bool AcctpenUpt(string CCode, string DPCode, string Desc, string Fild, string Subject)
        {
            // Same five arguments in the same order as the insert.
            return db.AcctpenUpt(CCode, DPCode, Desc, Fild,Subject);
        }
        //call to acctpen list procedure.
        public System.Data.DataSet AcctpenGet()
        {
            // No filter argument.
            return db.AcctpenGet();
        }


        public void AcctpenDelete(string CCode, string DPCode)
        {
            // Keyed on CCode and DPCode; returns nothing.
            db.AcctpenDelete(CCode, DPCode);
        }

        public SqlDataReader GetAcctpen(string DPCode, string Desc)
        {
            // Looks up by DPCode and description; the reader is returned open.
            return db.GetAcctpen(DPCode, Desc);
        }

        #endregion

        #region TNREFP3 MASTER
        public System.Data.DataSet refp3Get()
        {
            // No filter argument.
            return db.refp3Get();
        }

 

        public bool refp3Ins(string Code, string DPCode, string RsaNo, string SubDisp, string Subject, int Order, string Desc)
        {
            // Order is an int, while the other six values are strings.
            return db.refp3Ins(Code, DPCode, RsaNo, SubDisp, Subject, Order, Desc);
        }

        /// <summary>
        /// Sits in this region but is keyed on a token number, not a refp3 code; the flag is
        /// MasterDB's.
        /// </summary>
        public bool UpdateBatch(long Tokenno)
        {

            return db.UpdateBatch(Tokenno);
            
        }
        public bool refp3Upt(string Code, string DPCode, string RsaNo, string SubDisp, string Subject, int Order, string Desc)
        {
            // Same seven arguments and order as refp3Ins.
            return db.refp3Upt(Code, DPCode, RsaNo, SubDisp, Subject, Order, Desc);
        }

        public void refp3Delete(string Code)
        {
            // Keyed on Code alone, although insert and update also carry DPCode.
            db.refp3Delete(Code);
        }

        public System.Data.SqlClient.SqlDataReader GetRefp3(string DPCode, string Desc)
        {
            // Looks up by DPCode and description; the caller owns the open reader.
            return db.GetRefp3(DPCode, Desc);
        }

        #endregion

        #region TNTN DATE
        public System.Data.DataSet TNDate(long Tokenno)
        {
            // Looks up by token number and returns a DataSet.
            return db.TNDate(Tokenno);
        }
        #endregion

        #region TNREFP4 MASTER
        public System.Data.DataSet refp4Get()
        {
            // No filter argument.
            return db.refp4Get();
        }



        public bool refp4Ins(int Code, string DPCode, string Subject, string Desc, string Order)
        {
            // Code is an int here but a string in refp4Upt, and Order is a string in both.
            return db.refp4Ins(Code, DPCode, Subject, Desc, Order);
        }

        public bool refp4Upt(string Code, string DPCode, string Subject, string Desc, string Order)
        {
            // Same argument order as refp4Ins, with Code as a string.
            return db.refp4Upt(Code, DPCode, Subject, Desc, Order);
        }

        public System.Data.SqlClient.SqlDataReader GetECSBatchData(string TOCode)
        {
            // Sits in this region but reads ECS batch data for a TOCode; the reader is returned
            // open.
            return db.GetECSBatchData(TOCode);
        }

        public void refp4Delete(string Code)
        {
            // Keyed on Code alone; returns nothing.
            db.refp4Delete(Code);
        }

        public System.Data.SqlClient.SqlDataReader GetRefp4(string DPCode, string Desc)
        {
            // Looks up by DPCode and description.
            return db.GetRefp4(DPCode, Desc);
        }

        #endregion

        #region TNREFPEN MASTER
        public System.Data.DataSet refpenGet()
        {
            // No filter argument.
            return db.refpenGet();
        }

        public void refpenDelete(string DPCode, int ID)
        {
            // The integer ID picks the row together with DPCode.
            db.refpenDelete(DPCode, ID);
        }

        public bool refpenIns( string DPCode, string Subject, string Desc)
        {
            // No ID is passed on insert; update and delete both need one.
            return db.refpenIns(DPCode, Subject, Desc);
        }

        public bool refpenUpt(string DPCODE, string SUBJECT, string DESC, int ID)
        {
            // ID comes last and selects the row whose DP code, subject and description are
            // replaced.
            return db.refpenUpt(DPCODE, SUBJECT, DESC, ID);
        }

        public System.Data.SqlClient.SqlDataReader GetRefpen(string DPCODE, string Desc)
        {
            // Looks up by DP code and description; the reader is returned open.
            return db.GetRefpen(DPCODE, Desc);
        }

        #endregion

        #region TNREFDEPR MASTER
        public System.Data.DataSet refdeprGet()
        {
            // No filter argument.
            return db.refdeprGet();
        }

        public void refdeprDelete(string DPCode, int ID)
        {
            // Keyed on DPCode and the integer ID; returns nothing.
            db.refdeprDelete(DPCode, ID);
        }

        public bool RefdeprIns(string DPCODE, string SUBJECT, string DESC)
        {
            // No ID is passed; update and delete take one.
            return db.RefdeprIns(DPCODE, SUBJECT, DESC);
        }

        public bool refdeprUpt(string DPCODE, string SUBJECT, string DESC, Int32 ID)
        {
            // ID is declared as Int32, the same type as int.
            return db.refdeprUpt(DPCODE, SUBJECT, DESC, ID);
        }

        public System.Data.SqlClient.SqlDataReader GetRefdepr(string DPCODE, string Desc)
        {
            // Looks up by DP code and description; the reader stays open for the caller.
            return db.GetRefdepr(DPCODE, Desc);
        }
        #endregion

        #region To Get Dpcode From Various Tables
        public System.Data.SqlClient.SqlDataReader GetDPCode1()
        {
            // Each reader in this region takes no argument and is left open for the caller to
            // close.
            return db.GetDPCode1();
        }
        public System.Data.SqlClient.SqlDataReader GetCodep3()
        {
            // Open reader with no filter argument.
            return db.GetCodep3();
        }

        public System.Data.SqlClient.SqlDataReader GetDPCode4P3()
        {
            // Open reader with no filter argument.
            return db.GetDPCode4P3();

        }

        public System.Data.SqlClient.SqlDataReader GetDPCode4P4()
        {
            // Open reader with no filter argument.
            return db.GetDPCode4P4();
        }

        public System.Data.SqlClient.SqlDataReader GetDPCode4Pen()
        {
            // Open reader with no filter argument.
            return db.GetDPCode4Pen();
        }
        public System.Data.SqlClient.SqlDataReader GetDPCode4Depr()
        {
            // Open reader with no filter argument.
            return db.GetDPCode4Depr();
        }
        public System.Data.SqlClient.SqlDataReader GetDPCode4Depp()
        {
            // Open reader with no filter argument.
            return db.GetDPCode4Depp();
        }

        public System.Data.SqlClient.SqlDataReader GetCodep2()
        {
            // Open reader with no filter argument.
            return db.GetCodep2();
        }

        #endregion

        #region TNTCCONTROL

        public bool ControlMasIns(string Office, string Fin_year, string Officer1, string Officer2, string paoSto,
                                  int SPF_Amt, int SPF_Refund, double Cycle_Advance, int FA, string bpbudget,
                                  int RetirementAge, int TokenYear, string STOCode, string SubType, int Audit_Level,
                                  int HBAIns, int KhadiIns, string hillflag, string AcctDate, long LastTokenNo)
        {
            // Twenty values pass through in order; Cycle_Advance is a double, LastTokenNo a long
            // and several limits are ints, and none is range-checked here.
            return
                db.ControlMasIns(Office, Fin_year, Officer1, Officer2, paoSto, SPF_Amt, SPF_Refund, Cycle_Advance, FA,
                                 bpbudget, RetirementAge, TokenYear, STOCode, SubType, Audit_Level, HBAIns, KhadiIns,
                                 hillflag, AcctDate, LastTokenNo);
        }

        public bool ControlMasUpt(string OfficeId, string Office, string Fin_year, string Officer1, string Officer2, string paoSto,
                                  int SPF_Amt, int SPF_Refund, double Cycle_Advance, int FA, string bpbudget,
                                  int RetirementAge, int TokenYear, string STOCode, string SubType, int Audit_Level,
                                  int HBAIns, int KhadiIns, string hillflag, string AcctDate, long LastTokenNo)
        {
            // Same values as ControlMasIns with OfficeId put first to pick the row.
            return
                db.ControlMasUpt(OfficeId, Office, Fin_year, Officer1, Officer2, paoSto, SPF_Amt, SPF_Refund,
                                 Cycle_Advance, FA, bpbudget, RetirementAge, TokenYear, STOCode, SubType, Audit_Level,
                                 HBAIns, KhadiIns, hillflag, AcctDate, LastTokenNo);
        }

        public bool ControlMasDateUpdation(string ecsdate, string ecsbatch,string EcsBatchChange, string TOCode)
        {
            // Both dates and batch values pass as strings, scoped by TOCode.
            return db.ControlMasDateUpdation(ecsdate, ecsbatch, EcsBatchChange, TOCode);
        }
        
        public System.Data.SqlClient.SqlDataReader ControlMasGet(string TOCode)
        {
            // Scoped by TOCode; the reader stays open for the caller.
            return db.ControlMasGet(TOCode);
        }

        public System.Data.SqlClient.SqlDataReader GetChallan_Details(string TOCode)
        {
            // Scoped by TOCode; returns an open reader.
            return db.GetChallan_Details(TOCode);
        }

        public bool Challan_DetailsUpt(int ChallanYear, Int64 LastChallanNo, string STOCode, Int64 LastTokenNo)
        {

            // LastChallanNo and LastTokenNo are Int64; the same four values as Challan_DetailsIns
            // are passed.
            return db.Challan_DetailsUpt(ChallanYear, LastChallanNo, STOCode, LastTokenNo);
        }

        public bool Challan_DetailsIns(int ChallanYear, Int64 LastChallanNo, string STOCode, Int64 LastTokenNo)
        {
            // Same four arguments and order as Challan_DetailsUpt.
            return db.Challan_DetailsIns(ChallanYear, LastChallanNo, STOCode, LastTokenNo);
        }

        public int ValidateNewBatchNumber(string ecsbatch, string TOCode)
        {
            // The int from MasterDB is returned as is; this class gives it no meaning of its own.
            return db.ValidateNewBatchNumber(ecsbatch, TOCode);
        }
        #endregion

        #region FBF CLAIM MASTER CODE STARTS HERE
        //call to FbFClaim ins procedure.
        public bool FbfClaimMasIns(string TypeofClaim, string Cdesc, int ClaimAmount)
        {
            // ClaimAmount is an int; the type and description pass as strings.
            return db.FbfClaimMasIns(TypeofClaim, Cdesc, ClaimAmount);
        }
        //call to FbFClaim upt procedure.
        public bool FbfClaimMasUpt(string TypeofClaim, string Cdesc, int ClaimAmount)
        {
            // Same three arguments as FbfClaimMasIns.
            return db.FbfClaimMasUpt(TypeofClaim, Cdesc, ClaimAmount);
        }
        //call to FbFClaim lst procedure.
        public System.Data.DataSet FbfClaimMasGet()
        {
            // No filter argument.
            return db.FbfClaimMasGet();
        }
        #endregion

        #region MOTORCARLOANMASTER CODE STARTS HERE
        //call to MotorCar ins procedure.
        public bool MotorCarTypeIns(string VechicleType, string VechicleDesc, int LoanAmount)
        {
            // LoanAmount is an int; the type and description pass as given.
            return db.MotorCarTypeIns(VechicleType, VechicleDesc, LoanAmount);
        }
        //call to MotorCar upt procedure.
        public bool MotorCarTypeUpt(string VechicleType, string VechicleDesc, int LoanAmount)
        {
            // Same three arguments as MotorCarTypeIns.
            return db.MotorCarTypeUpt(VechicleType, VechicleDesc, LoanAmount);
        }
        //call to MotorCar lst procedure.
        public System.Data.DataSet MotorCarTypeGet()
        {
            // No filter argument.
            return db.MotorCarTypeGet();
        }
        #endregion

        #region TANSIATLOAN
        public bool TansiLoanTypeIns(string LoanType, string LoanDesc, int LoanAmount)
        {
            // LoanAmount is an int, with the type and description as strings.
            return db.TansiLoanTypeIns(LoanType, LoanDesc, LoanAmount);
        }

        public bool TansiLoanTypeUpt(string LoanType, string LoanDesc, int LoanAmount)
        {
            // Same three arguments as TansiLoanTypeIns.
            return db.TansiLoanTypeUpt(LoanType, LoanDesc, LoanAmount);
        }
        public System.Data.DataSet TansiLoanTypeGet()
        {
            // No filter argument.
            return db.TansiLoanTypeGet();
        }

        #endregion

        #region SUFFIXMASTER CODE STARTS HERE
        //call to Suffix ins procedure.
        public bool SuffixIns(string SANO, string SUFFIX, string DPCODE)
        {
            // SANO, SUFFIX and DPCODE pass through as strings.
            return db.SuffixIns(SANO, SUFFIX,DPCODE);
        }
        //call to Suffix upt procedure.
        public bool SuffixUpt(string SANO, string SUFFIX, string DPCODE)
        {
            // Same three arguments as SuffixIns.
            return db.SuffixUpt(SANO, SUFFIX,DPCODE);
        }
        //call to Suffix detailed procedure.
        public SqlDataReader SuffixGetDetail(string SANO)
        {
            // Looks up by SANO; the reader is returned open.
            return db.SuffixGetDetail(SANO);
        }
        //call to Suffix list procedure.
        public System.Data.DataSet SuffixGet()
        {
            // No filter argument.
            return db.SuffixGet();
        }
        public void DeleteSuffix(string SANo)
        {
            // Keyed on SANo alone; returns nothing.
            db.DeleteSuffix(SANo);
        }
        #endregion 

        #region TNREFDEPP_MASTER

        public bool RefdeppIns(string DPCODE, string SUBJECT, string DESC)
        {
            // DPCODE, SUBJECT and DESC pass through as given.
            return db.RefdeppIns(DPCODE, SUBJECT, DESC);
        }

        public bool RefdeppUpt(string DPCODE, string SUBJECT, string DESC)
        {
            // Same three arguments as RefdeppIns; no ID is involved, unlike the refpen and refdepr
            // tables.
            return db.RefdeppUpt(DPCODE, SUBJECT, DESC);
        }

        public void DeleteRefDepp(string DPCode)
        {
            // Forwards to MasterDB's DeleteRefdepp, whose casing differs from this method's name;
            // keyed on DPCode only.
            db.DeleteRefdepp(DPCode);
        }

        public System.Data.DataSet RefdeppGet()
        {
            // No filter argument.
            return db.RefdeppGet();
        }
        #endregion

        #region TNTR_COUNTER

        public bool CounterStageIns(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID)
        {
            // BillAmount is a long and CounterID an int; no ecs value is passed on insert, while
            // CounterStageUpt takes one.
            return db.CounterStageIns(TokenNo, DPCode, DOCode, BillType, BillAmount, CounterID);
        }

        public bool CounterBillStatusHistoryIns(long TokenNo, Int16 BillStatus, Int16 New_BillStatus, string New_UId,
                                                string TOCode, string DPCode, string DOCode, string BillType,
                                                long BillAmount, int CounterID, string ecs)
        {
            // BillStatus and New_BillStatus are Int16; all eleven values go through in the order
            // declared.
            return db.CounterBillStatusHistoryIns(TokenNo, BillStatus, New_BillStatus, New_UId, TOCode, DPCode, DOCode,
                                                  BillType, BillAmount, CounterID, ecs);
        }

        public bool Resetbillforcheque(long TokenNo, Int16 BillStatus, Int16 New_BillStatus, string New_UId,
                                                string TOCode, string DPCode, string DOCode, string BillType,
                                                long BillAmount, int CounterID, string ecs)
        {
            // Same eleven-argument signature as CounterBillStatusHistoryIns, forwarded to a
            // separate MasterDB method.
            return db.Resetbillforcheque(TokenNo, BillStatus, New_BillStatus, New_UId, TOCode, DPCode, DOCode,
                                                  BillType, BillAmount, CounterID, ecs);
        }

        public bool CounterStageUpt(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID,string ecs)
        {
            // Takes the same values as CounterStageIns plus ecs.
            return db.CounterStageUpt(TokenNo, DPCode, DOCode, BillType, BillAmount, CounterID,ecs);
        }


        public void AdminCounterStageUpt(long TokenNo, string DPCode, string DOCode, string BillType, long BillAmount, int CounterID, string ecs)
        {
            // Forwards to MasterDB's CounterStageUptAdmin and returns nothing, so unlike
            // CounterStageUpt the caller gets no flag.
            db.CounterStageUptAdmin(TokenNo, DPCode, DOCode, BillType, BillAmount, CounterID,ecs);
        }


        public System.Data.SqlClient.SqlDataReader CounterStageGet(long TokenNo)
        {
            // Looks up by token number; the reader is returned open.
            return db.CounterStageGet(TokenNo);
        }

        public SqlDataReader CounterGet(long TokenNo)
        {
            // Also keyed on the token number; the caller owns the open reader.
            return db.CounterGet(TokenNo);
        }

        #endregion

        #region DPCODEMASTER
        //call to dpcode_mas ins procedure.
        public bool DPCodeMasIns(string docode, string dpcode, string BillType, string TOCode)
        {
            // docode, dpcode, BillType and TOCode pass through in this order.
            return db.DPCodeMasIns(docode, dpcode, BillType, TOCode);
        }
        //call to dpcode_mas upt procedure.
        public bool DPCodeMasUpt(string docode, string dpcode, string BillType, string TOCode)
        {
            // Same four arguments as DPCodeMasIns.
            return db.DPCodeMasUpt(docode, dpcode, BillType, TOCode);
        }
        //call to dpcode_mas list procedure.
        public System.Data.DataSet DPCodeMasGetOnDDO(string TOCode, string DOCode)
        {
            // TOCode comes before DOCode in this signature.
            return db.DPCodeMasGetOnDDO(TOCode, DOCode);
        }
        //call to dpcode_mas list procedure.
        public System.Data.DataSet DPCodeMasGet(string tocode)
        {
            // Scoped by the given tocode.
            return db.DPCodeMasGet(tocode);
        }

        public System.Data.SqlClient.SqlDataReader GetBillNature()
        {
            // No filter argument; returns an open reader.
            return db.GetBillNature();
        }
        public System.Data.SqlClient.SqlDataReader GetFinYear(string TOCode)
        {
            // Scoped by TOCode; the reader is returned open.
            return db.GetFinYear(TOCode);
        }

        public bool DpcodeMasDel(string DOCODE, string DPCode)
        {
            // Keyed on DOCODE and DPCode, without TOCode.
            return db.DpcodeMasDel(DOCODE, DPCode);
        }
        public SqlDataReader DpCodeGet(string DOCODE, string DPCode)
        {
            // Looks up by the same pair as the delete.
            return db.DpCodeGet(DOCODE, DPCode);
        }
        #endregion

        #region MOST COMMONLY USED SCREEN TO MAINTAIN COMMON DP CODES-POPULATED THRU HELPSCREEN
        public System.Data.DataTable GetCommonDPCodeList()
        {
            // Returns a DataTable rather than a DataSet or reader.
            return db.GetCommonDPCodeList();
        }

        public System.Data.DataTable GetBillNatureList()
        {
            // Returns a DataTable with no filter argument.
            return db.GetBillNatureList();
        }

        public void DeleteCommonDPCode(string DPCode, string BillType)
        {
            // Keyed on DPCode and BillType together; returns nothing.
            db.DeleteCommonDPCode(DPCode, BillType);
        }
        public void SaveCommonDPCode(string DPCode,  string strdesc, string BillType)
        {
            // Save takes a description besides the two key values; returns nothing.
            db.SaveCommonDPCode(DPCode, strdesc, BillType);
        }

        public System.Data.SqlClient.SqlDataReader GetCommonDPCodeDetail(string DPCode)
        {
            // Looks up by DPCode alone; the reader is returned open.
            return db.GetCommonDPCodeDetail(DPCode);
        }
        #endregion

        #region MOST COMMONLY USED SCREEN TO MAINTAIN GPF LOAN NATURE-POPULATED THRU HELPSCREEN
        
        public System.Data.DataTable GetGPFLoanNature()
        {
            // Only the first table of the returned DataSet is passed on, and indexing a DataSet
            // with no tables throws.
            return db.GetGPFLoanNature().Tables[0];
        }
        
        public void DeleteGPFLoanNature(string NatureCode)
        {
            // Keyed on NatureCode alone; returns nothing.
            db.DeleteGPFLoanNature(NatureCode);
        }

        public void SaveGPFLoanNature(string NatureCode,string Natdesc,string AdmPercent)
        {
            // Forwards to MasterDB's GPFLoanNatureIns; AdmPercent stays a string and is not parsed
            // here.
            db.GPFLoanNatureIns(NatureCode, Natdesc,AdmPercent);
        }

        public bool GPFLoanNatureUpt(string Naturecode,string Natdesc,string AdmPercent)
        {
            // Same three strings as the save, returning MasterDB's flag.
            return db.GPFLoanNatureUpt(Naturecode, Natdesc,AdmPercent); 
        }

        #endregion

        #region MOST COMMONLY USED SCREEN TO MAINTAIN RECEIPTMAJORHEAD-POPULATED THRU HELPSCREEN

        public System.Data.DataTable GetReceiptMajorHeadList()
        {
            // Returns a DataTable with no filter argument.
            return db.GetReceiptMajorHeadList();
        }

        public void DeleteReceiptMajorHead(string MHCode)
        {
            // Keyed on MHCode alone; returns nothing.
            db.DeleteReceiptMajorHead(MHCode);
        }
        public void SaveReceiptMajorHead(string BillType,string MHCode,string strdesc1, string strdesc2, string strdesc3, string strdesc4)
        {
            // BillType comes before MHCode, then four description strings.
            db.SaveReceiptMajorHead(BillType, MHCode, strdesc1,strdesc2, strdesc3, strdesc4);
        }
        #endregion

        #region DEPOSIT_MASTER
        public long depositmasterIns(string remittersname, string deposit_type, string depositdate, long depositamount, string bankchallannumber, string Dpcode, string RefAuthority, string DepositPlace,string purpose,string TOCode)
        {
            // Returns a long rather than a flag, taken as is from MasterDB; depositdate stays a
            // string.
            return db.depositmasterIns(remittersname, deposit_type, depositdate, depositamount, bankchallannumber, Dpcode, RefAuthority, DepositPlace, purpose, TOCode );
        }
        //call to deposit Mas upt procedure.
        public bool depositmasterUpt(long depositnumber, string remittersname, string deposit_type, string depositdate, long depositamount, string bankchallannumber, string Dpcode, string RefAuthority, string DepositPlace, string purpose, string TOCode)
        {
            // depositnumber leads and picks the row; the rest follow the order of
            // depositmasterIns.
            return db.depositmasterUpt(depositnumber, remittersname, deposit_type, depositdate, depositamount, bankchallannumber, Dpcode, RefAuthority, DepositPlace, purpose, TOCode);
        }
        //call to deposit Mas list procedure.
        public System.Data.DataSet depositmasterGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.depositmasterGet(TOCode);
        }
        public SqlDataReader GetDepositType()
        {
            // No filter argument; returns an open reader.
            return db.GetDepositType();
        }

        public bool DepositMasterDel(long DepositNumber)
        {
            // Keyed on the long deposit number alone.
            return db.DepositMasterDel(DepositNumber);
        }
        public SqlDataReader DepositGet(long DepositNumber)
        {
            // Looks up by the same number; the caller closes the reader.
            return db.DepositGet(DepositNumber);
        }
        #endregion

        #region Vendor_Master
        //call to vendor mas ins procedure.
        public bool VendorMasterIns(Double code, String name, String address1, String address2, String address3, String city, String pincode)
        {
            // code is a Double while every other value is a string.
            return db.VendorMasterIns(code, name, address1, address2, address3, city, pincode);
        }
        //call to vendor mas upt procedure.
        public bool VendorMasterUpt(Double code, String name, String address1, String address2, String address3, String city, String pincode)
        {
            // Same seven arguments as VendorMasterIns.
            return db.VendorMasterUpt(code, name, address1, address2, address3, city, pincode);
        }
        //call to vendor mas list procedure.
        public System.Data.DataSet VendorMasterGet()
        {
            // No filter argument.
            return db.VendorMasterGet();
        }

        #endregion

        #region QUERYTABLE
        // call to tnquery ins procedure
        public bool QueryIns(string Billtype,string Descr,string Descr1,string Descr2,string Descr3,string Rules,int Orders,string display,string Stage)
        {
            // Billtype is a string here, while QueryUpt takes it as an int.
            return db.QueryIns(Billtype,Descr,Descr1,Descr2,Descr3,Rules,Orders,display,Stage);
        }
        public bool QueryUpt(int Billtype, string Descr, string Descr1, string Descr2, string Descr3, string Rules, int Orders, string display, string Stage)
        {
            // Same argument order as QueryIns apart from the int Billtype.
            return db.QueryUpt(Billtype, Descr, Descr1, Descr2, Descr3, Rules, Orders, display, Stage);
        }
        public System.Data.DataSet QueryGet()
        {
            // No filter argument.
            return db.QueryGet();
        }
        //call to getbilltype procedure.
        public SqlDataReader GetBillType()
        {
            // No filter argument; returns an open reader.
            return db.GetBillType();
        }
        #endregion

        #region DDOSERIALNUMBER
        public bool SerialNumber1Ins(string DoCode, long FromNumber, long ToNumber, string Prefix)
        {
            // FromNumber and ToNumber are longs; no check that the first is not above the second
            // is made here.
            return db.SerialNumber1Ins(DoCode, FromNumber, ToNumber, Prefix);
        }

        public bool SerialNumber1Upt(string DoCode, long FromNumber, long ToNumber, string Prefix)
        {
            // Same four arguments as SerialNumber1Ins.
            return db.SerialNumber1Upt(DoCode, FromNumber, ToNumber, Prefix);
        }
        public System.Data.DataSet SerialNumber1Get(string docode)
        {
            // Filtered by docode.
            return db.SerialNumber1Get(docode);
        }
        //call to serial_no_1 ins
        public void InsertSerialNumber(String DoCode, Int64 Number, String Prefix)
        {
            // Records a single number with its prefix; returns nothing.
            db.InsertSerialNumber(DoCode, Number, Prefix);
        }

        public bool SerialNoDel(string DOCODE, long FromNumber, string Prefix)
        {
            // Keyed on DO code, starting number and prefix.
            return db.SerialNoDel(DOCODE, FromNumber, Prefix);
        }


        #endregion

        #region TNTCBUILDING RENT- LANDLORD MASTER
        public bool BuildingRentMasIns(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, double Sqft, int Rent, int It, string PeriodFrom, string PeriodTo, string TOCode)
        {
            // Sqft is a double, Rent and It ints, and the period dates strings; all twelve values
            // pass in order.
            return db.BuildingRentMasIns(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode);
        }
        //call to Building Rent mas upt procedure.
        public bool BuildingRentMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, double Sqft, int Rent, int It, string PeriodFrom, string PeriodTo, string TOCode)
        {
            // Same twelve arguments in the same order as BuildingRentMasIns.
            return db.BuildingRentMasUpt(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, Sqft, Rent, It, PeriodFrom, PeriodTo, TOCode);
        }

        //call to Building Rent mas Delete procedure.
        public bool BuildingRentMasDelt(string DOCode, string OfficeCode, string TOCode)
        {
            // Takes the same key as BuildingRentMasDel below but forwards to a different MasterDB
            // method, BuildingRentMasDelt.
            return db.BuildingRentMasDelt(DOCode, OfficeCode, TOCode);
           
        }
        public DataSet BuildingRentMasGet(string TOCode)
        {
             // Scoped by TOCode.
             return db.BuildingRentMasGet(TOCode);
        }

        public System.Data.DataSet BuildingRentMasGetOnDDO(string TOCode, string DOCode)
        {
            // Narrows by DOCode within TOCode.
            return db.BuildingRentMasGetOnDDO(TOCode, DOCode);
        }


        public int fnGetMaxSNo(string DOCode, string TOCode, string TableName)
        {
            // TableName is passed on as a plain string; this class does not check it against any
            // list.
            return db.fnGetMaxSNo(DOCode, TOCode, TableName);
        }
        public SqlDataReader  GetBRMDetail(string DOCode, string TOCode)
        {
            // Looks up by DOCode and TOCode; returns an open reader.
            return db.GetBRMDetail(DOCode, TOCode);

        }
        public bool BuildingRentMasDel(string DOCODE, string officecode, string TOCode)
        {
            // Keyed on DO code, office code and TOCode, forwarding to MasterDB's
            // BuildingRentMasDel.
            return db.BuildingRentMasDel(DOCODE, officecode, TOCode);
        }
        #endregion

        #region TNTCTELE PHONE



        public bool TelephoneMasIns(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string TelephoneNo, int MaxCalls, int MaxAmount, string Group_Ind, string Resi_Office_Cell, int No_of_telephones, string TOCode)
        {
            // Thirteen values pass in order; MaxCalls, MaxAmount and No_of_telephones are ints and
            // are not range-checked here.
            return db.TelephoneMasIns(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones, TOCode);
        }
        //call to Telephone mas upt procedure.
        public bool TelephoneMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string TelephoneNo, int MaxCalls, int MaxAmount, string Group_Ind, string Resi_Office_Cell, int No_of_telephones, string TOCode)
        {
            // Same thirteen arguments in the same order as TelephoneMasIns.
            return db.TelephoneMasUpt(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, TelephoneNo, MaxCalls, MaxAmount, Group_Ind, Resi_Office_Cell, No_of_telephones, TOCode);
        }
        //call to Telephone mas list procedure.
        public System.Data.DataSet TelephoneMasGet()
        {
            // Takes no TOCode, unlike TelephoneMasGetnew below.
            return db.TelephoneMasGet();
        }
        public System.Data.DataSet TelephoneMasGetnew(string tocode)
        {
            // Scoped by the given tocode.
            return db.TelephoneMasGetnew(tocode);
        }

        public System.Data.DataSet TelephoneMasGetOnDDO(string TOCode, string DOCode)
        {
            // Narrows by DOCode within TOCode.
            return db.TelephoneMasGetOnDDO(TOCode, DOCode);
        }

        public bool TelephoneMasDel(string DOCODE, string officecode, string TOCode)
        {
            // Keyed on DO code, office code and TOCode.
            return db.TelephoneMasDel(DOCODE, officecode, TOCode);
        }

        public DataTable TelephoneMasCheck(string DOCODE, string officecode, string TOCode)
        {
            // Forwards to MasterDB's TelephoneMascheck, whose casing differs, and returns its
            // DataTable.
            return db.TelephoneMascheck(DOCODE, officecode, TOCode);
        }
				

        #endregion

        #region GetAllDepartments

        public SqlDataReader GetAllDept()
        {
            // No filter argument; returns an open reader.
            return db.GetAllDept();
        }


        public SqlDataReader GetAllDeptTelephoneMas()
        {
            // No filter argument; returns an open reader.
            return db.GetAllDeptTelephoneMas();
        }

        public SqlDataReader GetAllDeptnew(string deptcode)
        {
            // Filtered by deptcode; the caller closes the reader.
            return db.GetAllDeptnew(deptcode);
        }

        public long GetTelephoneSrno(string docode , string TOCode)
        {
            // Forwards to MasterDB's GettelephoneSrno and returns a long, while the water
            // counterpart below returns a DataTable.
            return db.GettelephoneSrno(docode, TOCode);
        }

        public DataTable GetWaterSrno(string docode,string TOCode)
        {
            // Returns a DataTable for the DO code and TOCode.
            return db.GetWaterSrno(docode, TOCode);
        }
        #endregion

        #region TNTCELECTRICITY

        public bool ElectricityMasIns(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo, string ServiceConnNo, string dept, string TOCode)
        {
            // Ten strings pass in order, with dept and TOCode last.
            return db.ElectricityMasIns(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode);
        }
        //call to Electricity mas upt procedure.
        public bool ElectricityMasUpt(string DOCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo, string ServiceConnNo, string dept, string TOCode)
        {
            // Same ten arguments in the same order as ElectricityMasIns.
            return db.ElectricityMasUpt(DOCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo, ServiceConnNo, dept, TOCode);
        }
        //call to Electricity mas list procedure.
        public System.Data.DataSet ElectricityMasGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.ElectricityMasGet(TOCode);
        }

        public System.Data.DataSet ElectricityMasGetOnDDO(string TOCode, string DOCode)
        {
            // Narrows by DOCode within TOCode.
            return db.ElectricityMasGetOnDDO(TOCode, DOCode);
        }

        public bool ElectricityMasDel(string DOCODE, string officecode, string MeterNo, string dept, string TOCode)
        {
            // Keyed on DO code, office code, meter number, dept and TOCode, a wider key than the
            // telephone and building deletes.
            return db.ElectricityMasDel(DOCODE, officecode, MeterNo, dept, TOCode);
        }


        public int fnGetMaxSNoElectricity(string DOCode, string TOCode, string TableName)
        {
            // TableName passes through as a plain string.
            return db.fnGetMaxSNoElectricity(DOCode, TOCode, TableName);
        }

        #endregion

        #region WATER METER
        public bool WaterMasIns(string DoCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo, string dept, string TOCode)
        {
            // Nine strings pass in order; unlike electricity there is no service connection
            // number.
            return db.WaterMasIns(DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo,  dept, TOCode);
        }
        //call to Water mas upt procedure.
        public bool WaterMasUpt(string DoCode, string OfficeCode, string OfficeName, string OfficeAdd1, string OfficeAdd2, string OfficeAdd3, string MeterNo,  string dept, string TOCode)
        {
            // Same nine arguments as WaterMasIns.
            return db.WaterMasUpt(DoCode, OfficeCode, OfficeName, OfficeAdd1, OfficeAdd2, OfficeAdd3, MeterNo,  dept, TOCode);
        }
        //call to Water mas list procedure.
        public System.Data.DataSet WaterMasGet(string TOCode)
        {
            // Scoped by TOCode.
            return db.WaterMasGet(TOCode);
        }

        public System.Data.DataSet WaterMasGetonDDO(string TOCode, string DOCode)
        {
            // Narrows by DOCode within TOCode.
            return db.WaterMasGetonDDO(TOCode, DOCode);
        }
        public bool WaterMasDel(string DOCode,string OfficeCode, string MeterNo,string TOCode )
        {
            // Keyed on DO code, office code, meter number and TOCode, without dept.
            return db.WaterMasDel( DOCode,OfficeCode, MeterNo, TOCode );
        }
        public SqlDataReader WaterDetGet(string DOCode, string TOCode)
        {
            // Returns an open reader for the DO code and TOCode.
            return db.WaterDetGet(DOCode, TOCode);
        }

        public int fnGetMaxSNoWater(string DOCode, string TOCode, string TableName)
        {
            // TableName passes through as a plain string.
            return db.fnGetMaxSNoWater(DOCode, TOCode, TableName);
        }
        #endregion

        #region TNTCECS
       
        public string GetBatchNumber(string ecstype, string TOCode)
        {
            // Returns MasterDB's string for the ECS type and TOCode without parsing it.
            return db.GetBatchNumber(ecstype, TOCode);
        }

        public string GetEcsNet(string ecstype, string batchnumber, string TOCode)
        {
            // Returns a string, not a number, so any arithmetic on it is left to the caller.
            return db.GetEcsNet(ecstype, batchnumber, TOCode);
        }

        public System.Data.DataTable GetTokenNoforECS(string batchnumber, string TOCode)
        {

            // Returns a DataTable for the batch within TOCode.
            return db.GetTokenNoforECS(batchnumber, TOCode);
        }

        public void InputDateUpdEcsBills(Int64 tokenno,string chqDyDate,string userid)
        {

            // The date is a string and the token an Int64; nothing is returned.
            db.InputDateUpdEcsBills(tokenno, chqDyDate,userid);
        }

        public void EcsBatchinChequeDo(string Batchno,Int64 Ecsamt)
        {
            // Ecsamt is an Int64; nothing is returned.
            db.EcsBatchinChequeDo(Batchno, Ecsamt);
        }

        public void ECSCreditDetailsIns(string Batchno, string SetDate, string NoOfRecords, string Amount, string User, string TOCode)
        {
            // Counts and amounts are strings and pass through unparsed; nothing is returned.
            db.ECSCreditDetailsIns(Batchno, SetDate, NoOfRecords, Amount, User, TOCode);
        }

        public void sp_send_dbmail(string ProfileName, string recipients, string subject, string body, string body_format)
        {
            // All five strings, including recipients and body, go through unchanged to the
            // MasterDB method of the same name; nothing is returned.
            db.sp_send_dbmail(ProfileName, recipients, subject, body, body_format);
        }
        public System.Data.DataTable ECSCreditDetailsGetBAtchNo(string batchnumber, string TOCode)
        {
            // Returns a DataTable for the batch within TOCode.
            return db.ECSCreditDetailsGetBAtchNo(batchnumber, TOCode);
        }

        #region  ECS BILL/CHEQUE STATUS REPORT
            /// <summary>
            /// Fetches the rows, writes the column heading, then one line per row, a subtotal
            /// whenever docode changes, a last subtotal and a grand total, and finally copies the
            /// text to m_rptText. For example, rows (A, 1001, 500), (A, 1002, 700) and (B, 1003,
            /// 300) give group A with two lines and total 1,200, then group B with one line and
            /// total 300.
            /// </summary>
            public void GenerateEcsReport(string ecs, string batchnumber, string TOCode) 
            {
             
                // Any exception inside, such as a FormatException from a BillAmount that is not
                // whole-number text, ends in the catch below.
                try
                {
                    // If this comes back null, the Rows access below throws and the catch turns
                    // that into an ApplicationException.
                    dtreport = db.GetEcsReportData(ecs, batchnumber, TOCode);
                    // The heading has to be built before it is appended; each call adds another
                    // copy to m_rptcolhead.
                    ReportColumnHeading();
                    // The heading goes into the builder even when no rows follow, though only a
                    // run with rows copies the builder to m_rptText.
                    strrpttext.Append(m_rptcolhead);
                    // With zero rows the method ends without setting m_rptText, so ReportText
                    // keeps its earlier value.
                    if (dtreport.Rows.Count > 0)
                    {
                        // Grouping relies on rows for one docode arriving together; a docode that
                        // appears again after another gets a second heading and a second subtotal.
                        foreach (DataRow drdo in dtreport.Rows)
                        {
                            // Docodes are compared as strings, so a change in text, even in case
                            // or spacing, starts a new group.
                            if (drdo["docode"].ToString() != tempdocode)
                            {
                                // The empty string marks that no group is open yet, so the first
                                // docode gets no subtotal above it.
                                if (tempdocode != "")
                                {
                                    // Closes the previous group: a line of 70 dashes, the label
                                    // right-aligned in 30 characters and the subtotal in 20 with
                                    // the #,### format, so 1234567 prints as 1,234,567 and 0
                                    // prints as blank.
                                    strrpttext.Append("\r\n\t");
                                    strrpttext.Append("-".PadLeft(70, '-'));
                                    strrpttext.Append(string.Format("\r\n\t{0,30}{1,20}", "Total Bill Amount", string.Format("{0:#,###}", DoTotal)));
                                    strrpttext.Append("\r\n\t");
                                    strrpttext.Append("-".PadLeft(70, '-'));
                                }
                                // The new docode is left-aligned and padded to 10 characters on a
                                // fresh tab-indented line.
                                strrpttext.Append(string.Format("\r\n\t{0,-10}", drdo["docode"].ToString()));
                                // The reset comes after the previous subtotal has been written;
                                // done earlier, that subtotal would print as blank.
                                DoTotal = 0;

                            }
                          
                            // Each row line is 10 blanks, the token left-aligned in 15 and the raw
                            // BillAmount text right-aligned in 15, without thousands separators,
                            // so token 1001 with 500 shows 500 at the right edge.
                            strrpttext.Append(string.Format("\r\n\t{0,10}{1,-15}{2,15}", "", drdo["tokenno"].ToString(), drdo["BillAmount"].ToString()));
                            // BillAmount is parsed from its string form; "500" adds 500, while
                            // "12.50", an empty value or a DBNull, whose text is empty, throws
                            // FormatException.
                            DoTotal = DoTotal + Convert.ToInt64(drdo["BillAmount"].ToString());
                            // Every row adds here too, and the method never resets this total.
                            GDoTotal = GDoTotal + Convert.ToInt64(drdo["BillAmount"].ToString());

                            // Set after the row is written, so the next row compares against this
                            // row's docode.
                            tempdocode = drdo["docode"].ToString();
                        }
                        // The loop closes a group only when the next one begins, so the final
                        // group's subtotal has to be written here.
                        strrpttext.Append("\r\n\t");
                        strrpttext.Append("-".PadLeft(70, '-'));
                        strrpttext.Append(string.Format("\r\n\t{0,30}{1,20}", "Total Bill Amount", string.Format("{0:#,###}", DoTotal)));
                        strrpttext.Append("\r\n\t");
                        strrpttext.Append("-".PadLeft(70, '-'));
                        // The last office's total and then the grand total are written after the loop. The grand total is the sum of every
                        // row, for example rows of 500 and 1500 under two offices give "2,000".
                        strrpttext.Append(string.Format("\r\n\t{0,30}{1,20}", "Grand ECS Net", string.Format("{0:#,###}", GDoTotal)));
                        strrpttext.Append("\r\n\t");
                        strrpttext.Append("-".PadLeft(70, '-'));
                        // The one place the finished text reaches m_rptText, and with it
                        // ReportText.
                        m_rptText = strrpttext.ToString();
                    }
                }
                catch (Exception e)
                {
                    // Only the message is kept; the original exception type and stack trace are
                    // not attached to the new one.
                    throw new ApplicationException(e.Message);
                }
            }

            /// <summary>
            /// Appends to m_rptcolhead with += instead of assigning, so the heading text grows by
            /// one copy per call on the same instance.
            /// </summary>
            private void ReportColumnHeading()
            {
                m_rptcolhead += "\r\n\t";
                m_rptcolhead += "-".PadLeft(70, '-');
                // Writes "  DO Code" left-aligned in 15, "   Token No." in 12, which it fills
                // exactly, and " Bill Amount" right-aligned in 25, between two 70-dash rules.
                m_rptcolhead += string.Format("\r\n\t{0,-15}{1,-12}{2,25}", "  DO Code", "   Token No.", " Bill Amount");
                m_rptcolhead += "\r\n\t";
                m_rptcolhead += "-".PadLeft(70, '-');
            }
            #endregion

        #endregion

        #region TN_GO_MAS
        public SqlDataReader GetDOCODE()
        {
            // No filter argument; returns an open reader.
            return db.GetDOCODE();
        }

        public bool GOMASIns(string Dep, string Docode, string gono)
        {
            // Dep, Docode and gono pass through in this order.
            return db.GOMASIns( Dep, Docode,  gono);
        }

        public bool GOMASDel(string Dep, string Docode, string gono)
        {
            // Keyed on all three values used by the insert.
            return db.GOMASDel(Dep, Docode, gono);
        }
        public string GetGONO(string dep, string docode)
        {
            // Returns MasterDB's string for the dep and docode pair unchanged.
            return db.GetGONO(dep, docode);
        }

        #endregion

        #region TNPRBILL

        public SqlDataReader GetDesig()
        {
            // No filter argument; returns an open reader.
            return db.GetDesig();
        }

        public bool NGPayIns(string BAS, string Unit, string Dep, string DOCode, string GONo , string Desig, string Scale, string NOPost)
        {
            // All eight values, including Scale and NOPost, are strings and are not parsed here.
            return db.NGPayIns( BAS,  Unit,  Dep,  DOCode,  GONo,  Desig, Scale,  NOPost);
                
        }

        public System.Data.DataSet NGPayGet( string BAS, string Unit, string Dep, string DOCode, string GONo)
        {
            // Filtered by the first five values of NGPayIns, without Desig, Scale or NOPost.
            return db.NGPayGet(BAS, Unit, Dep, DOCode, GONo);
        }

        public bool NGPayDel(string BAS, string Unit, string Dep, string DOCode, string GONo)
        {
            // Keyed on the same five values as NGPayGet, so it can cover several designation rows
            // at once.
            return db.NGPayDel(BAS, Unit, Dep, DOCode, GONo);
        }


        #endregion
    }
}
