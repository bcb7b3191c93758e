/*
 * Business-layer facade over VenusDB for bill processing. Every method except checkNull passes its
 * arguments unchanged to the VenusDB method of the same name (the two LtcDetailed methods forward
 * to the LtcBill ones) and returns that method's result, adding no validation or conversion of its
 * own. The methods are grouped by bill kind: TPF, GPF/AISPF, grants, medical and LTC. Within a
 * group, the insert and update methods mostly take the same argument list, so one set of page
 * inputs can feed either. Methods typed SqlDataReader hand back a live reader that the caller must
 * read and close.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using bravoDor.DataAccess;
using System.Data.SqlClient;
namespace bravoDor.BusinessRules
{
    public class VenusBZ
    {
        /// <summary>
        /// Single data-access object created with each VenusBZ instance. Every delegating method
        /// below shares it, and the facade keeps no other state.
        /// </summary>
        VenusDB venus = new VenusDB();

        /// <summary>
        /// Nothing to set up here, because the venus field initializer has already built the
        /// VenusDB before this body runs.
        /// </summary>
        public VenusBZ()
        {
        }
        /// <summary>
        /// Returns true for null or the empty string and false otherwise. The text is not trimmed,
        /// so " " gives false while "" gives true. This is the only method in the class that does
        /// not call venus.
        /// </summary>
        public bool checkNull(string text)
        {
            if (text == null || text == "")
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Lookup lists such as GPF suffixes and relationships come back as the DataSets VenusDB
        /// returns, with nothing filtered or reshaped here.
        /// </summary>
        public System.Data.DataSet GetGpfSuffix()
        {
            return venus.GetGpfSuffix();
        }
        public System.Data.DataSet GetRelationShip()
        {
            return venus.GetRelationShip();
        }
        /// <summary>
        /// Returns a live SqlDataReader, which the caller must read and close because this layer
        /// never closes it.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader GetScale()
        {
            return venus.GetScale();
        }
        /// <summary>
        /// The count for the token is returned exactly as VenusDB computes it.
        /// </summary>
        public int CountBillReceivable(long TokenNo)
        {
            return venus.CountBillReceivable(TokenNo);
        }
        /// <summary>
        /// The retirement age is read through the data layer on each call rather than held here.
        /// </summary>
        public int GetRetirementAge()
        {
            return venus.GetRetirementAge();
        }
        public System.Data.SqlClient.SqlDataReader GetGpfCategory()
        {
            return venus.GetGpfCategory();
        }
        public System.Data.SqlClient.SqlDataReader GetGpfLoanNature()
        {
            return venus.GetGpfLoanNature();
        }
        public System.Data.SqlClient.SqlDataReader GetGpfLoanPurpose()
        {
            return venus.GetGpfLoanPurpose();
        }
        /// <summary>
        /// LTC advance lookups are keyed by token number. GetLtcAdvBr returns a reader, and
        /// GetLtcAdvBillEmpFamDet returns a DataSet.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader GetLtcAdvBr(long TokenNo)
        {
            return venus.GetLtcAdvBr(TokenNo);
        }
        public DataSet GetLtcAdvBillEmpFamDet(long TokenNo)
        {
            return venus.GetLtcAdvBillEmpFamDet(TokenNo);
        }
        #region TPF

        /// <summary>
        /// Inserts a TPF bill with the figures exactly as given. Unlike GpfAispfBillIns, the
        /// pending and consumed amounts come last, in pendamt-then-consamt order, and
        /// SanctionAmount is passed besides AmtSanctioned. Match arguments by position with care
        /// when moving a call between the two methods.
        /// </summary>
        public bool TPFBillInsert(long TokenNo, string TpfNo, string EmpName, string DOB, string DOR, int Basic, int AgAmt, int Subs, int Refund, int Ida, int wDrawal, string BillNature, string CommencementDt, string Category, int Purpose, int AmtSanctioned, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments, long SanctionAmount, long pendamt, long consamt)
        {

            return venus.TPFBillInsert(TokenNo, TpfNo, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt, Category, Purpose, AmtSanctioned, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, BalAmount, Admissiableamt, NoofInstallments, SanctionAmount, pendamt, consamt);

        }
        /// <summary>
        /// Both lookups take a long passed on as TokenNo; the second one's name mentions a TPF
        /// number, but its argument is still that token value.
        /// </summary>
        public System.Data.DataTable GetTPFDetails(long TokenNo)
        {
            return venus.GetTPFDetails(TokenNo);
        }
        public System.Data.DataTable GetTPFDetailsByTPFNumber(long TokenNo)
        {
            return venus.GetTPFDetailsByTPFNumber(TokenNo);
        }
        /// <summary>
        /// Deletes by the TPF row id, not by token number.
        /// </summary>
        public void DeleteTPFDetails(long tpfid)
        {
            venus.DeleteTPFDetails(tpfid);
        }
        /// <summary>
        /// Takes no amounts at all, only the token, the two bill subjects and the user fields.
        /// </summary>
        public void TPFSave(long TokenNo, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            venus.TPFSave(TokenNo, billSub1, billSub2, UserTypeId, UserID);
        }
        #endregion

        #region Gpf_Aispf
        /// <summary>
        /// Dates arrive as strings here, whereas GpfAispfBillUpt takes DateTime, so callers parse
        /// dates before an update but not before an insert. ConsAmt and PendAmt sit between
        /// AmtSanctioned and SanctionOrder.
        /// </summary>
        public bool GpfAispfBillIns(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, string DOB, string DOR, int Basic, int AgAmt, int Subs, int Refund, int Ida, int wDrawal, string BillNature, string CommencementDt, string Category, int Purpose, int AmtSanctioned, int ConsAmt, int PendAmt, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments)
        {
            return venus.GpfAispfBillIns(TokenNo, GpfNo, GpfSuffix, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt, Category, Purpose, AmtSanctioned, ConsAmt, PendAmt, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, BalAmount, Admissiableamt, NoofInstallments);
        }
        /// <summary>
        /// Count for the combination of GPF number, suffix, nature, token and sanction date,
        /// returned as VenusDB computes it.
        /// </summary>
        public int GetGPFReccnt(string GPFNo, string GPFSuffix, string GPFNature, long TokenNo, DateTime SanctionDate)
        {
            return venus.GetGPFReccnt(GPFNo, GPFSuffix, GPFNature, TokenNo, SanctionDate);

        }
        /// <summary>
        /// Tapal number, tapal date and status for a final-settlement token are all passed through
        /// as strings.
        /// </summary>
        public bool UpdateTokenNoFinal_Settlement(long TokenNo, string TapalNo, string TapalDate, string Status, string TOCode)
        {
            return venus.UpdateTokenNoFinal_Settlement(TokenNo, TapalNo, TapalDate, Status, TOCode);

        }
        public bool GpfAispfBillUpt(long TokenNo, string GpfNo, string GpfSuffix, string EmpName, DateTime DOB, DateTime DOR, int Basic, int AgAmt, int Subs, int Refund, int Ida, int wDrawal, string BillNature, DateTime CommencementDt, string Category, int Purpose, int AmtSanctioned, int ConsAmt, int PendAmt, string SanctionOrder, DateTime SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long BalAmount, long Admissiableamt, int NoofInstallments)
        {
            return venus.GpfAispfBillUpt(TokenNo, GpfNo, GpfSuffix, EmpName, DOB, DOR, Basic, AgAmt, Subs, Refund, Ida, wDrawal, BillNature, CommencementDt, Category, Purpose, AmtSanctioned, ConsAmt, PendAmt, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, BalAmount, Admissiableamt, NoofInstallments);
        }
        /// <summary>
        /// Returns a string rather than a DataSet for one GPF number and suffix under the given
        /// bill nature.
        /// </summary>
        public string GetIndividualGpfDetails(long TokenNo, string GpfNo, string GpfSuffix, string BillNature)
        {
            return venus.GetIndividualGpfDetails(TokenNo, GpfNo, GpfSuffix, BillNature);
        }
        public System.Data.SqlClient.SqlDataReader GpfAispfBillGet(long tokenNo)
        {
            return venus.GpfAispfBillGet(tokenNo);
        }
        #endregion
        /// <summary>
        /// To get statge of Token from Counter for the reopened token 
        /// </summary>
        public DataSet GetFromCounterStage(string Tokenno)
        {
            return venus.GetFromCounterStage(Tokenno);
        }
        public SqlDataReader GetTapalDetailsFromDCRG(long tokenNo)
        {
            return venus.GetTapalDetailsFromDCRG(tokenNo);
        }
        /// <summary>
        /// The true/false result for a GPF number and suffix pair comes straight from VenusDB.
        /// </summary>
        public bool GpfNoCheck(string GpfNo, string GpfSuffix)
        {
            return venus.GpfNoCheck(GpfNo, GpfSuffix);
        }


        #region GRANTS of BR/IR

        /// <summary>
        /// BR grants carry gross and deduction amounts, while the IR grants below carry total,
        /// drawn and balance amounts. The insert and update methods of each kind take identical
        /// argument lists.
        /// </summary>
        public bool GrantsBRIns(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long Grossamt, long Deductionamt)
        {
            return venus.GrantsBRIns(TokenNo, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Grossamt, Deductionamt);
        }
        public bool GrantsBRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long Grossamt, long Deductionamt)
        {
            return venus.GrantsBRUpt(TokenNo, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Grossamt, Deductionamt);
        }
        public bool GrantIRIns(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long Totalamt, long drawamt, long balance)
        {
            return venus.GrantIRIns(TokenNo, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Totalamt, drawamt, balance);
        }
        public bool GrantIRUpt(long TokenNo, string SanctionOrder, string SanctionDate, string billSub1, string billSub2, short UserTypeId, string UserID, long Totalamt, long drawamt, long balance)
        {
            return venus.GrantIRUpt(TokenNo, SanctionOrder, SanctionDate, billSub1, billSub2, UserTypeId, UserID, Totalamt, drawamt, balance);
        }
        /// <summary>
        /// Two reader-returning getters for BR grants by token. Both pass the token straight
        /// through, and each reader must be closed by its caller.
        /// </summary>
        public System.Data.SqlClient.SqlDataReader GrantsBRGet(long tokenNo)
        {
            return venus.GrantsBRGet(tokenNo);
        }
        public SqlDataReader GetGrantsBr(long tokenNo)
        {
            return venus.GetGrantsBr(tokenNo);

        }
        #endregion
        #region Medical Bill BR

        /// <summary>
        /// Returns the sanctioned amount for the token's medical BR as a long.
        /// </summary>
        public long MedicalBillGetBrAmtSanctioned(long TokenNo)
        {
            return venus.MedicalBillGetBrAmtSanctioned(TokenNo);
        }

        /// <summary>
        /// AmtClaimed and AmtSanctioned are int here, while the getter above returns a long.
        /// </summary>
        public bool MedicalBillBrIns(long TokenNo, int AmtClaimed, int AmtSanctioned, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return venus.MedicalBillBrIns(TokenNo, AmtClaimed, AmtSanctioned, billSub1, billSub2, UserTypeId, UserID);
        }
        public bool MedicalBillBrUpd(long TokenNo, int AmtClaimed, int AmtSanctioned, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return venus.MedicalBillBrUpd(TokenNo, AmtClaimed, AmtSanctioned, billSub1, billSub2, UserTypeId, UserID);
        }
        #endregion
        #region Medical Bill Emp
        /// <summary>
        /// Per-employee medical rows are keyed by token plus GPF number and suffix; the delete
        /// method needs only those three values.
        /// </summary>
        public bool MedicalBillEmpIns(long TokenNo, string GPFNo, string GpfSuffix, string EmpName, int Basic, int AmtClaimed, int AmtSanctioned)
        {
            return venus.MedicalBillEmpIns(TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned);
        }
        public bool MedicalBillEmpUpd(long TokenNo, string GPFNo, string GpfSuffix, string EmpName, int Basic, int AmtClaimed, int AmtSanctioned)
        {
            return venus.MedicalBillEmpUpd(TokenNo, GPFNo, GpfSuffix, EmpName, Basic, AmtClaimed, AmtSanctioned);
        }
        public bool MedicalBillEmpDel(long TokenNo, string GPFNo, string GpfSuffix)
        {
            return venus.MedicalBillEmpDel(TokenNo, GPFNo, GpfSuffix);
        }
        #endregion
        #region Medical Billr
        public System.Data.SqlClient.SqlDataReader MedicalBillGet(long TokenNo)
        {
            return venus.MedicalBillGet(TokenNo);
        }
        #endregion
        #region Medical Bill Emp
        /// <summary>
        /// Reader for one employee's medical bill row, using the same three-part key as
        /// MedicalBillEmpDel.
        /// </summary>
        public SqlDataReader GetMedicalBillDetails(long TokenNo, string GpfNo, string GpfSuffix)
        {
            return venus.GetMedicalBillDetails(TokenNo, GpfNo, GpfSuffix);
        }
        #endregion
        #region LTC Bill
        public System.Data.DataSet MedicalBillGetDet(long TokenNo)
        {
            return venus.MedicalBillGetDet(TokenNo);
        }

        public SqlDataReader LtcGet(long tokenNo)
        {
            return venus.LtcGet(tokenNo);
        }
        #endregion
        #region LTC Bill BR
        /// <summary>
        /// The BR insert and update methods share the same fourteen arguments. AdvDrawn is an int
        /// and Code comes last.
        /// </summary>
        public bool LtcBillBrIns(long TokenNo, string BillTypeCode, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, int Basic, string BlockYear, int AdvDrawn, string billSub1, string billSub2, short UserTypeId, string UserID, int Code)
        {
            return venus.LtcBillBrIns(TokenNo, BillTypeCode, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, BlockYear, AdvDrawn, billSub1, billSub2, UserTypeId, UserID, Code);
        }
        public bool LtcBillBrUpd(long TokenNo, string BillTypeCode, string GPFNo, string GpfSuffix, string SanctionOrder, string SanctionDate, int Basic, string BlockYear, int AdvDrawn, string billSub1, string billSub2, short UserTypeId, string UserID, int Code)
        {
            return venus.LtcBillBrUpd(TokenNo, BillTypeCode, GPFNo, GpfSuffix, SanctionOrder, SanctionDate, Basic, BlockYear, AdvDrawn, billSub1, billSub2, UserTypeId, UserID, Code);
        }
        #endregion
        #region LTC Bill EMPFAM
        /// <summary>
        /// Family members are keyed by token and MemberNo, and the delete method uses only that
        /// pair. TicketAmt is a long in these three methods.
        /// </summary>
        public bool LtcBillEmpFamIns(long TokenNo, int MemberNo, string MemberName, int Age, string Gender, int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, long TicketAmt)
        {
            return venus.LtcBillEmpFamIns(TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt);
        }
        public bool LtcBillEmpFamUpd(long TokenNo, int MemberNo, string MemberName, int Age, string Gender, int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, long TicketAmt)
        {
            return venus.LtcBillEmpFamUpd(TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt);
        }
        public bool LtcBillEmpFamDel(long TokenNo, int MemberNo)
        {
            return venus.LtcBillEmpFamDel(TokenNo, MemberNo);
        }
        //----------LTC Detailed-------------
        public bool LtcDetailedEmpFamIns(long TokenNo, int MemberNo, string MemberName, int Age, string Gender, int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, int TicketAmt)
        {
            // Reuses the same VenusDB insert as LtcBillEmpFamIns. The only difference in signature
            // is that TicketAmt arrives as an int.
            return venus.LtcBillEmpFamIns(TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt);
        }
        public bool LtcDetailedEmpFamUpd(long TokenNo, int MemberNo, string MemberName, int Age, string Gender, int RelationShip, string OneTwoWay, string JourneyDate, string TicketNo, int TicketAmt)
        {
            // Reuses the VenusDB update behind LtcBillEmpFamUpd, again with TicketAmt typed as
            // int.
            return venus.LtcBillEmpFamUpd(TokenNo, MemberNo, MemberName, Age, Gender, RelationShip, OneTwoWay, JourneyDate, TicketNo, TicketAmt);
        }

        /// <summary>
        /// Detailed LTC data for the token, returned as a DataSet.
        /// </summary>
        public DataSet GetLtcDetailed(long TokenNo)
        {
            return venus.GetLtcDetailed(TokenNo);
        }
        #endregion
    }
}
