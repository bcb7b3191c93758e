/*
 * Forwards loan and advance requests to a PlutoDB instance and returns its readers, bools,
 * DataSets and amounts unchanged. The advances are grouped by kind: COMP_MISC, education,
 * handloom, TANSI, warm cloth and motor car. Most kinds have a type lookup, an amount lookup, and
 * BRIns, BRUpt and BRGet methods keyed by a long token number. Every amount lookup returns a
 * string except GetCompMiscLoanAmt, which returns an int, so callers must parse most amounts
 * themselves. GetDesignationCodeMas swaps in a fresh PlutoDB, and every later call on the same
 * PlutoBZ uses that new instance.
 */
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class PlutoBZ
    {
        /// <summary>
        /// Not readonly: GetDesignationCodeMas reassigns it, so which object the other methods use
        /// depends on whether that method has run.
        /// </summary>
        PlutoDB pluto = new PlutoDB();

        public SqlDataReader GetCompMiscLoanType()
        {
            return pluto.GetCompMiscLoanType();
        }

        /// <summary>
        /// Returns int, unlike the string-returning amount lookups below.
        /// </summary>
        public int GetCompMiscLoanAmt(string LoanType)
        {
            return pluto.GetCompMiscLoanAmt(LoanType);
        }

        /// <summary>
        /// LoanAmount is int and Basic is long, and COMP_MISC_AdvBRUpt takes the same types in the
        /// same order.
        /// </summary>
        public bool COMP_MISC_AdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
            long Basic, string Name, string Designation, int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, int noofinstalments)
        {
            return pluto.COMP_MISC_AdvBRIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, Name, Designation, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, noofinstalments);
        }

        public bool COMP_MISC_AdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
            long Basic, string Name, string Designation, int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, int noofinstalments)
        {
            return pluto.COMP_MISC_AdvBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, Name, Designation, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, noofinstalments);
        }

        public SqlDataReader COMP_MISC_AdvBRGet(long tokenNo)
        {
            return pluto.COMP_MISC_AdvBRGet(tokenNo);
        }


        public DataSet GetDesignationCodeMas()
        {
            // Replaces the shared pluto field with a new PlutoDB before reading, so later calls on
            // this PlutoBZ go through the new object. Whatever the previous object held is no
            // longer reachable from here.
            pluto = new PlutoDB();
            return pluto.GetDesignationCodeMas();
        }

        //---------------------------------------EDUCATION_ADV------------------------------------

        public SqlDataReader GetEducationCourseType()
        {
            return pluto.GetEducationCourseType();
        }

        public string GetEducationCourseAmt(string CourseType)
        {
            return pluto.GetEducationCourseAmt(CourseType);
        }

        /// <summary>
        /// LoanAmount is int here but long in EducationAdvBRUpt, so an amount above int.MaxValue
        /// can be passed to the update but not to the insert. NoofInstallments is a string, unlike
        /// the int instalment counts of the COMP_MISC, handloom and motor car advances.
        /// </summary>
        public bool EducationAdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                                       string LoanNatureID, int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            return pluto.EducationAdvBRIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, NoofInstallments);
        }

        public bool EducationAdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            return pluto.EducationAdvBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, NoofInstallments);
        }

        public SqlDataReader EducationAdvBRGet(long tokenNo)
        {
            return pluto.EducationAdvBRGet(tokenNo);
        }

        public bool GetGpfNoCheck(string GpfNo, string GpfSuffix, string LoanNatureID)
        {
            // Checks GpfNo, GpfSuffix and LoanNatureID together, so the same GpfNo gives a
            // separate answer for each loan nature.
            return pluto.GetGpfNoCheck(GpfNo, GpfSuffix, LoanNatureID);
        }

        //---------------------------------------HANDLOOM_ADV------------------------------------

        public SqlDataReader GetHandLoomLoanType()
        {
            return pluto.GetHandLoomLoanType();
        }

        public bool HandLoomLoanBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, int LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, int noofinstallments, string authority, long basic)
        {
            // Also takes authority and a long basic after the instalment count. LoanAmount is int
            // here but long in HandLoomLoanBRUpt.
            return pluto.HandLoomLoanBRIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, noofinstallments, authority, basic);
        }

        public bool HandLoomLoanBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, int noofinstallments, string authority, long basic)
        {
            return pluto.HandLoomLoanBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, noofinstallments, authority, basic);
        }

        public SqlDataReader HandLoomLoanBRGet(long tokenNo)
        {
            return pluto.HandLoomLoanBRGet(tokenNo);
        }

        //---------------------------------------------TANSI_ADVANCE-----------------------------------
        public SqlDataReader GetTansiLoanType()
        {
            return pluto.GetTansiLoanType();
        }

        public string GetTansiLoanAmt(string LoanType)
        {
            return pluto.GetTansiLoanAmt(LoanType);
        }

        public string GetWarmClothLoanAmount(string LoanType)
        {
            return pluto.GetWarmClothLoanAmount(LoanType);
        }

        public string GetHandloomAdvance(string LoanType)
        {
            // This is the handloom amount lookup, although its name breaks the Get...LoanAmt
            // pattern. Like the others, it returns a string.
            return pluto.GetHandloomAdvance(LoanType);
        }

        public string GetHouseBuildingAdvance()
        {
            // Takes no loan type, unlike the other amount lookups, and GetComputerLoanAdvance
            // below has the same shape.
            return pluto.GetHouseBuildingAdvance();
        }

        public string GetComputerLoanAdvance()
        {
            return pluto.GetComputerLoanAdvance();
        }

        public bool TansiLoanBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            // LoanAmount is long in both the insert and the update here. NoofInstallments is a
            // string, as in the education advance.
            return pluto.TansiLoanBRIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, NoofInstallments);
        }

        public bool TansiLoanBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long LoanAmount, string billSub1, string billSub2, short UserTypeId, string UserID, string NoofInstallments)
        {
            return pluto.TansiLoanBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, LoanAmount, billSub1, billSub2, UserTypeId,
                                         UserID, NoofInstallments);
        }

        public SqlDataReader TansiLoanBRGet(long tokenNo)
        {
            return pluto.TansiLoanBRGet(tokenNo);
        }

        public SqlDataReader WarmClothLoanBRGet(long tokenNo)
        {
            // The warm cloth advance has only this read and the amount lookup above; this class
            // has no insert or update for it.
            return pluto.WarmClothLoanBRGet(tokenNo);
        }

        //---------------------------------------MOTOR_CAR_ADVANZE-------------------------
        public SqlDataReader GetMotorCarLoanType()
        {
            return pluto.GetMotorCarLoanType();
        }

        public string GetMotorCarLoanAmt(string VechicleType)
        {
            // Keyed by the VechicleType string and returns a string, like the other amount
            // lookups.
            return pluto.GetMotorCarLoanAmt(VechicleType);
        }

        public bool MotorCarAdvBRIns(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long Basic, string Name, string Designation, string billSub1, string billSub2, short UserTypeId, string UserID, string dtfundsbyCTA, int noofinstalments)
        {
            // Carries no LoanAmount, unlike the other advance writes. Instead it passes Basic,
            // Name and Designation, plus dtfundsbyCTA and an int instalment count.
            return pluto.MotorCarAdvBRIns(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, Basic, Name, Designation,
                                       billSub1, billSub2, UserTypeId, UserID, dtfundsbyCTA, noofinstalments);
        }

        public bool MotorCarAdvBRUpt(long TokenNo, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate,
                        string LoanNatureID, long Basic, string Name, string Designation, string billSub1, string billSub2, short UserTypeId, string UserID, string dtfundsbyCTA, int noofinstalments)
        {
            // Matches MotorCarAdvBRIns argument for argument.
            return pluto.MotorCarAdvBRUpt(TokenNo, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, LoanNatureID, Basic, Name, Designation,
                                       billSub1, billSub2, UserTypeId, UserID, dtfundsbyCTA, noofinstalments);
        }

        public SqlDataReader MotorCarAdvBRGet(long tokenNo)
        {
            // Returns an open reader by token number, which the caller must close.
            return pluto.MotorCarAdvBRGet(tokenNo);
        }

    }
}
