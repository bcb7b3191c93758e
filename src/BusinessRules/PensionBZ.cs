/*
 * Forwards pension-related bill work to a PensionDB instance and reads the festival list from a
 * separate AuditDB instance. The methods are grouped by bill kind: festival advance, DCRG, EL
 * arrear, computation, regular pension, pension arrear and pension ECS. Most kinds have insert,
 * update and token-based read calls, plus existence checks and record counts a caller can consult
 * before inserting. Most bill inserts and updates take pensionType, billSub1, billSub2, UserTypeId
 * and UserID together. Nothing is validated or computed here, and results and exceptions come
 * straight from the data-access objects.
 */
using System;
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class PensionBZ
    {
        /// <summary>
        /// The numbers are fixed explicitly from 1, so (int)PENSION_TYPE.EL is 4 and no member maps
        /// to 0. The pensionType parameters below are plain ints and accept any value, not only
        /// these five.
        /// </summary>
        public enum PENSION_TYPE
        {
            PENSION = 1,
            DCRG = 2,
            COMPUTATION = 3,
            EL = 4,
            FA = 5,
        }

        /// <summary>
        /// Used by every method in this class except GetFestival.
        /// </summary>
        PensionDB pension = new PensionDB();

        /// <summary>
        /// Only GetFestival uses this separate AuditDB object.
        /// </summary>
        AuditDB audit = new AuditDB();
        


        public SqlDataReader GetFestival()
        {
            return audit.GetFestival();
        }

        public bool PensionFaIns(long TokenNo, string PpoNo, string Name, string BankCode, string FestivalCode, int pensionType,
            string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            // Passes FestivalCode before BankCode, the reverse of this method's own parameter
            // order. Callers still supply BankCode fourth and FestivalCode fifth, as declared
            // here.
            return pension.PensionFaIns(TokenNo, PpoNo, Name, FestivalCode, BankCode, pensionType, billSub1, billSub2, UserTypeId, UserID);
        }

        // Festival Advance Search
        public SqlDataReader PensionFaGet(long tokenNo)
        {
            return pension.PensionFaGet(tokenNo);
        }

        public bool PensionFaUpt(long TokenNo, string PpoNo, string Name, string BankCode, string FestivalCode, int pensionType,
            string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            // Uses the same reordering as PensionFaIns: FestivalCode goes to PensionDB ahead of
            // BankCode.
            return pension.PensionFaUpt(TokenNo, PpoNo, Name, FestivalCode, BankCode, pensionType, billSub1, billSub2, UserTypeId, UserID);
        }



        
        // ----------------------------------- DCRG Methods-------------------------
        public SqlDataReader DcrgGet(long tokenNo)
        {
            return pension.DcrgGet(tokenNo);
        }
        public SqlDataReader GetTapalDetailsFromDCRG(long tokenNo)
        {
            return pension.GetTapalDetailsFromDCRG(tokenNo);
        }
        /// <summary>
        /// Deduction and DCRGType come after the shared bill fields, and DcrgUpt uses exactly the
        /// same order.
        /// </summary>
        public bool DcrgIns(long TokenNo, string GpfNo, string GpfSuffix, string SanctionOrderNo, string SanctionDate, string Name, string DateOfRetirement,
                                    int pensionType, string billSub1, string billSub2, short UserTypeId, string UserID, long Deduction, string DCRGType)
        {
            return pension.DcrgIns(TokenNo, GpfNo, GpfSuffix, SanctionOrderNo, SanctionDate, Name, DateOfRetirement,
                                       pensionType, billSub1, billSub2, UserTypeId, UserID, Deduction, DCRGType);
            
        }

        // insert tok and tapalentry for computation bill input
        public bool UpdateTokenNoFinal_Settlement(long TokenNo, string TapalNo, string TapalDate, string Status, string TOCode)
        {

            // Unlike the other writes here, it takes no pensionType or user fields. Status and
            // TOCode travel as strings with the tapal number and date.
            return pension.UpdateTokenNoFinal_Settlement(TokenNo, TapalNo, TapalDate, Status, TOCode);
        }

        public bool DcrgUpt(long TokenNo, string GpfNo, string GpfSuffix, string SanctionOrderNo, string SanctionDate, string Name, string DateOfRetirement,
                                    int pensionType, string billSub1, string billSub2, short UserTypeId, string UserID, long Deduction, string DCRGType)
        {
            return pension.DcrgUpt(TokenNo, GpfNo, GpfSuffix, SanctionOrderNo, SanctionDate, Name, DateOfRetirement,
                                       pensionType, billSub1, billSub2, UserTypeId, UserID, Deduction, DCRGType);
        }


        // -------------------------------End  DCRG------------------------------------------


        // -------------------------------EL Arrear From the Department------------------------------------------

        public bool ELIns(long TokenNo, string GpfNo, string GpfSuffix, string Name, string SanctionOrderNo,
            string SanctionDate, int ELDays, int ELAmount, int ELPADays, int ELPAAmount, int pensionType,
            string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return pension.ELIns(TokenNo, GpfNo, GpfSuffix, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount,
                ELPADays, ELPAAmount, pensionType, billSub1, billSub2, UserTypeId, UserID);
        }
        /// <summary>
        /// Keyed by GpfNo and GpfSuffix rather than by token number, and returns the PensionDB
        /// answer as a bool.
        /// </summary>
        public bool CheckELRecexists(string GpfNo, string GpfSuffix)
        {
            return pension.CheckELRecexists(GpfNo, GpfSuffix);
        }

        /// <summary>
        /// The EL and ELPA day counts and amounts are all ints, and ELUpt matches ELIns argument
        /// for argument.
        /// </summary>
        public bool ELUpt(long TokenNo, string GpfNo, string GpfSuffix, string Name, string SanctionOrderNo,
            string SanctionDate, int ELDays, int ELAmount, int ELPADays, int ELPAAmount, int pensionType,
            string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return pension.ELUpt(TokenNo, GpfNo, GpfSuffix, Name, SanctionOrderNo, SanctionDate, ELDays, ELAmount,
                ELPADays, ELPAAmount, pensionType, billSub1, billSub2, UserTypeId, UserID);
        }


        public SqlDataReader ELGet(long tokenNo)
        {
            return pension.ELGet(tokenNo);
        }

        // ---------------------------------COMPUTATION
        public SqlDataReader ComputationGet(long tokenNo)
        {
            return pension.ComputationGet(tokenNo);
        }

        /// <summary>
        /// deduction comes right after TokenNo here, unlike DcrgIns, where Deduction follows the
        /// user fields. OriginalPension and CommutedPortion are ints.
        /// </summary>
        public bool ComputationIns(long TokenNo, long deduction, string PpoNo, string Name, string BankCode, int OriginalPension,
            int CommutedPortion, int pensionType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return pension.ComputationIns(TokenNo, deduction, PpoNo, Name, BankCode, OriginalPension, CommutedPortion, pensionType,
                billSub1, billSub2, UserTypeId, UserID);
        }

        public bool ComputationUpt(long TokenNo, long deduction, string PpoNo, string Name, string BankCode, int OriginalPension,
            int CommutedPortion, int pensionType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return pension.ComputationUpt(TokenNo, deduction, PpoNo, Name, BankCode, OriginalPension, CommutedPortion, pensionType,
                billSub1, billSub2, UserTypeId, UserID);
        }

        /// <summary>
        /// Returns an Int32 count keyed by the ppono string, not a bool like the Check methods.
        /// GetDCRGReccnt below takes the same key.
        /// </summary>
        public Int32 GetComputationReccnt(string ppono)
        {
            return pension.GetComputationReccnt(ppono);
        }

        public Int32 GetDCRGReccnt(string ppono)
        {
            return pension.GetDCRGReccnt(ppono);
        }

        public SqlDataReader PensionBRGet(long tokenNo)
        {
            return pension.PensionBRGet(tokenNo);
        }

        public SqlDataReader GetAllBanks()
        {
            return pension.GetAllBanks();
        }

        public SqlDataReader GetBankBranchesByRBICode(string RBICode)
        {
            // Filters branches by the RBICode string, whereas GetAllBanks takes no filter.
            return pension.GetBankBranchesByRBICode(RBICode);
        }

        public SqlDataReader GetCatagory()
        {
            return pension.GetCatagory();
        }

        /// <summary>
        /// The widest write here, with 33 arguments in a fixed positional order that PensionBRUpt
        /// repeats exactly. Any new field must go into both methods and both PensionDB calls at the
        /// same position. The deduction parts PHF, PFSF, FA, IT, CR and Others are long, while
        /// ActualPension and TotalDeduction are int.
        /// </summary>
        public bool PensionIns(long TokenNo, string PenGroup, string SanctionOrderNo, string SanctionDate, string BankCode, string AccountNo,
                               string PpoNo, string Name, string DateOfRetirement, string DateOfCommencement, string ReEmployed,
                               string HealthFund, string Fsf, string DoublePension, string DPBankCode, string DPAccountNo, string Category,
                               int PensionMonth, int PensionYear, int ActualPension, int TotalDeduction, int pensionType,
                               string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF, long FA, long IT, long CR, long Others, string deathdate)
        {
            return pension.PensionIns(TokenNo, PenGroup, SanctionOrderNo, SanctionDate, BankCode, AccountNo, PpoNo, Name, DateOfRetirement,
                                DateOfCommencement, ReEmployed, HealthFund, Fsf, DoublePension, DPBankCode, DPAccountNo, Category,
                                PensionMonth, PensionYear, ActualPension, TotalDeduction, pensionType, billSub1, billSub2, UserTypeId,
                                UserID, PHF, PFSF, FA, IT, CR, Others, deathdate);
        }

        /// <summary>
        /// Named PensionBRUpt rather than PensionUpt. Its argument list matches PensionIns exactly.
        /// </summary>
        public bool PensionBRUpt(long TokenNo, string PenGroup, string SanctionOrderNo, string SanctionDate, string BankCode, string AccountNo,
                                string PpoNo, string Name, string DateOfRetirement, string DateOfCommencement, string ReEmployed,
                                string HealthFund, string Fsf, string DoublePension, string DPBankCode, string DPAccountNo, string Category,
                                int PensionMonth, int PensionYear, int ActualPension, int TotalDeduction, int pensionType,
                                string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF, long FA, long IT, long CR, long Others, string deathdate)
        {
            return pension.PensionBRUpt(TokenNo, PenGroup, SanctionOrderNo, SanctionDate, BankCode, AccountNo, PpoNo, Name, DateOfRetirement,
                                DateOfCommencement, ReEmployed, HealthFund, Fsf, DoublePension, DPBankCode, DPAccountNo, Category,
                                PensionMonth, PensionYear, ActualPension, TotalDeduction, pensionType, billSub1, billSub2, UserTypeId,
                                UserID, PHF, PFSF, FA, IT, CR, Others, deathdate);
        }


        /// <summary>
        /// A shorter form of PensionIns with 18 arguments. It drops the sanction, bank and account
        /// fields, PpoNo, Name, the two dates, the ReEmployed to DPAccountNo strings and deathdate.
        /// It keeps group, category, period, amounts, the bill fields and the deduction parts.
        /// </summary>
        public bool PensionIns1(long TokenNo, string PenGroup, string Category,
                               int PensionMonth, int PensionYear, int ActualPension, int TotalDeduction, int pensionType,
                               string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF,
                               long FA, long IT, long CR, long Others)
        {
            return pension.PensionIns1(TokenNo, PenGroup, Category, PensionMonth, PensionYear, ActualPension, TotalDeduction, pensionType,
                                      billSub1, billSub2, UserTypeId, UserID, PHF, PFSF, FA, IT, CR, Others);
        }
        /// <summary>
        /// Update counterpart of PensionIns1, with an identical argument list.
        /// </summary>
        public bool PensionBRUpt1(long TokenNo, string PenGroup, string Category,
                                   int PensionMonth, int PensionYear, int ActualPension, int TotalDeduction, int pensionType,
                                   string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF,
                                   long FA, long IT, long CR, long Others)
        {
            return pension.PensionBRUpt1(TokenNo, PenGroup, Category, PensionMonth, PensionYear, ActualPension, TotalDeduction, pensionType,
                                      billSub1, billSub2, UserTypeId, UserID, PHF, PFSF, FA, IT, CR, Others);
        }



        public bool CheckPensionRecexists(string txtPpoNo, int month, int year)
        {
            // Keys on the ppono string plus an int month and year. CheckPensionArrearRecexists
            // below keys on the sanction order and date instead of a period.
            return pension.CheckPensionRecexists(txtPpoNo, month, year);
        }
        public bool CheckPensionArrearRecexists(string txtPpoNo, string SanctionOrder, string SanctionDate)
        {
            return pension.CheckPensionArrearRecexists(txtPpoNo, SanctionOrder, SanctionDate);
        }


        // Pension ECS Insert

        public bool PensionECSIns(long TokenNo, string BranchCode, string BanckAccountNo, string txtName, double BillAmount, string ppono)
        {
            // BillAmount is a double, the only floating-point amount in this class, while every
            // other amount is int or long. A caller converting between them must round
            // deliberately.
            return pension.PensionECSIns(TokenNo, BranchCode, BanckAccountNo, txtName, BillAmount, ppono);
        }

        public bool PensionECSDel(long TokenNo)
        {
            // Takes only the token number, and this class has no ECS read or update method.
            return pension.PensionECSDel(TokenNo);
        }


        // --PENSION ARREAR


        public bool PensionPAIns(long TokenNo, string PenGroup, string SanctionOrderNo, string SanctionDate, string PpoNo, string Name, string DateOfRetirement,
                                int PensionRS, int PensionNoofdays, int DA, int DANoofDays, int MA, int MANoofDays, string Category, int ActualPension, int TotalDeduction, int pensionType,
                               string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF, long FA, long IT, long CR, long FR, long Others, string deathdate)
        {
            // Carries pension, DA and MA each as an amount plus a day count, and adds FR to the
            // deduction parts, which PensionIns lacks. There is no BankCode and no period month or
            // year.
            return pension.PensionPAIns(TokenNo, PenGroup, SanctionOrderNo, SanctionDate, PpoNo, Name, DateOfRetirement,
                                        PensionRS, PensionNoofdays, DA, DANoofDays, MA, MANoofDays, Category, ActualPension, TotalDeduction, pensionType,
                                       billSub1, billSub2, UserTypeId, UserID, PHF, PFSF, FA, IT, CR, FR, Others, deathdate);
        }

        public bool PensionPAUpt(long TokenNo, string PenGroup, string SanctionOrderNo, string SanctionDate, string PpoNo, string Name, string DateOfRetirement,
                                int PensionRS, int PensionNoofdays, int DA, int DANoofDays, int MA, int MANoofDays, string Category, int ActualPension, int TotalDeduction, int pensionType,
                               string billSub1, string billSub2, short UserTypeId, string UserID, long PHF, long PFSF, long FA, long IT, long CR, long FR, long Others, string deathdate)
        {
            // Matches PensionPAIns argument for argument, 29 in all.
            return pension.PensionPAUpt(TokenNo, PenGroup, SanctionOrderNo, SanctionDate, PpoNo, Name, DateOfRetirement,
                                        PensionRS, PensionNoofdays, DA, DANoofDays, MA, MANoofDays, Category, ActualPension, TotalDeduction, pensionType,
                                       billSub1, billSub2, UserTypeId, UserID, PHF, PFSF, FA, IT, CR, FR, Others, deathdate);
        }


        public SqlDataReader PensionPABRGet(long tokenNo)
        {
            // Reads the arrear by token number and returns an open reader, which the caller must
            // close.
            return pension.PensionPABRGet(tokenNo);
        }
    }
}
