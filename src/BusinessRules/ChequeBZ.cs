/*
 * Gives the cheque workflow one entry point by forwarding each call to a single ChequeDB owned by
 * the object. That workflow covers individual cheque entries, number-range allocation, printing,
 * cancellation, name correction, revalidation and realisation. Nothing is validated, transformed
 * or caught here: return values, open SqlDataReader objects and exceptions all come straight from
 * ChequeDB. Readers returned by the lookup methods stay open until the caller closes them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;
namespace bravoDor.BusinessRules
{
    // Summary description for ChequeBZ
    public class ChequeBZ
    {
        /// <summary>
        /// Shared by every method of this instance; each new ChequeBZ gets its own ChequeDB.
        /// </summary>
        ChequeDB cheque = new ChequeDB();
        public ChequeBZ()
        {
        }
      
       
        public long GetSumIndAmt(long TokenNo)
        {
            return cheque.GetSumIndAmt(TokenNo);
        }
        public SqlDataReader ChequeBrGet(long TokenNo)
        {
            return cheque.ChequeBrGet(TokenNo);
        }
        public SqlDataReader GetBillDetailsByTokenNoForPrint(long TokenNo)
        {
            return cheque.GetBillDetailsByTokenNoForPrint(TokenNo);
        }
        /// <summary>
        /// TokenNo and chequetype are the keys this method shares with ChequeIndIns, ChequeIndUpd
        /// and ChequeIndDel; those three also take MemberNo.
        /// </summary>
        public DataSet GetChequeIndDet(long TokenNo, string chequetype)
        {
            return cheque.GetChequeIndDet(TokenNo, chequetype);
        }
        public bool ChequeIndDel(long TokenNo, int MemberNo, string chequetype)
        {
            return cheque.ChequeIndDel(TokenNo, MemberNo, chequetype);
        }
        /// <summary>
        /// MemberName1 and amt map, in that order, to ChequeDB's name and amount arguments; the
        /// amount is a whole number held in a long.
        /// </summary>
        public bool ChequeIndIns(long TokenNo, int MemberNo, string MemberName1, long amt, string docode, string chequetype, string Indcode)
        {
            return cheque.ChequeIndIns(TokenNo, MemberNo, MemberName1, amt, docode, chequetype, Indcode);
        }
        public bool ChequeIndUpd(long TokenNo, int MemberNo, string MemberName, long amount, string docode, string chequetype, string Indcode)
        {
            return cheque.ChequeIndUpd(TokenNo, MemberNo, MemberName, amount, docode, chequetype, Indcode);
        }
        public bool ChequeBrIns(long TokenNo, int NoofCheques, string DdoorInd)
        {
            return cheque.ChequeBrIns(TokenNo, NoofCheques, DdoorInd);
        }
        /// <summary>
        /// Takes no arguments, so what gets inserted is decided entirely inside ChequeDB; the int
        /// is returned as is.
        /// </summary>
        public int ChequeDOIns()
        {
            return cheque.ChequeDOIns();
        }
        public int CountNoofChequesforPrint(string TOCode)
        {
            return cheque.CountNoofChequesforPrint(TOCode);
        }
        /// <summary>
        /// The range bounds are longs here, while the cancel and issue lookups below take cheque
        /// numbers as strings. Callers convert between the two forms themselves, and
        /// chqstartingalpha travels separately from the numeric range.
        /// </summary>
        public int ChequeAllocate(long startno, long endno, string chequedate, string chqstartingalpha, string TOCode)
        {
            return cheque.ChequeAllocate(startno, endno, chequedate, chqstartingalpha, TOCode);
        }
        public SqlDataReader GetChequeTokenNoForCancel(string ChequeFrNo, string ChequeToNo, string TOCode)
        {
            return cheque.GetChequeTokenNoForCancel(ChequeFrNo, ChequeToNo, TOCode);
        }
        public SqlDataReader GetChequeDOTokenNoForCancel(string ChequeFrNo, string ChequeToNo, string TOCode)
        {
            return cheque.GetChequeDOTokenNoForCancel(ChequeFrNo, ChequeToNo, TOCode);
        }
        public SqlDataReader GetChequeDoTokenNo(string TOCode)
        {
            return cheque.GetChequeDoTokenNo(TOCode);
        }
        public void ChequeCancel(long TokenNo)
        {
            cheque.ChequeCancel(TokenNo);
        }
        public void ChequeDOCancel(long TokenNo)
        {
            cheque.ChequeDOCancel(TokenNo);
        }
        public void ChequeDOUpd(string Docode, string TOCode)
        {
            cheque.ChequeDOUpd(Docode, TOCode);
        }
        public void ChequeUpd(long TokenNo)
        {
            cheque.ChequeUpd(TokenNo);
        }
        public void CounterStagePrnUpd(long TokenNo, int stat, string ChqPrintedBy, string TOCode)
        {
            cheque.CounterStagePrnUpd(TokenNo, stat, ChqPrintedBy, TOCode);
        }
        public SqlDataReader LineChequePrinting(string TOCode)
        {
            return cheque.LineChequePrinting(TOCode);
        }
        public SqlDataReader LineChequeDOPrinting(string TOCode)
        {
            return cheque.LineChequeDOPrinting(TOCode);
        }
        public SqlDataReader ChqueIssueExists(string ChqFromNo, string ChqToNo, string TOCode)
        {
            // The ChequeDB method called here is named ChqIssueExists, not ChqueIssueExists; use
            // that name when tracing this path.
            return cheque.ChqIssueExists(ChqFromNo, ChqToNo, TOCode);
        }
//check cheque name
        public SqlDataReader ChqueNoExists(string ChqNo, string TOCode)
        {
            // Despite the Exists name, this returns the reader from ChequeDB.Getchqname. Callers
            // get whatever rows that method yields, not a boolean.
            return cheque.Getchqname(ChqNo, TOCode);
        }
        public int UpdateChqname(string chqno, string Nname, string TOCode)
        {
            // Keys the cheque the same way ChqueNoExists does, by cheque number and TOCode.
            return cheque.UpdateChqname(chqno, Nname, TOCode);
        }
        public SqlDataReader GetSTOName(string TOCode)
        {
            return cheque.GetSTOName(TOCode);
        }
        public SqlDataReader GetTreasuryName(string TOCode)
        {
            return cheque.GetTreasuryName(TOCode);
        }
        public SqlDataReader TreasuryName(string TOCode)
        {
            // Calls ChequeDB.TreasuryName, a separate data-layer method from GetTreasuryName
            // above, although both take only TOCode.
            return cheque.TreasuryName(TOCode);
        }
        //ceheck for revalidation
        public SqlDataReader GetChequeDetailsForRevalidation(string ChequeNo, short Year, string TOCode)
        {
            // Year is a short, so it must fit in -32768 to 32767; it is passed through without any
            // range check.
            return cheque.GetChequeDetailsForRevalidation(ChequeNo, Year, TOCode);
        }
        public SqlDataReader GetChequeDetailsForRealisation(string ChequeNo, short Year, string TOCode)
        {
            return cheque.GetChequeDetailsForRealisation(ChequeNo, Year, TOCode);
        }
        public int ChequeRevalidation(long TokenNo, string ChequeNo, short BillStatus, string UserId, string TOCode, string Reason)
        {
            // BillStatus and Reason go straight to ChequeDB; this layer gives the status number no
            // meaning of its own.
            return cheque.ChequeRevalidation(TokenNo, ChequeNo, BillStatus, UserId, TOCode, Reason);
        }

        public SqlDataReader GetChequeRevalidation(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            return cheque.GetChequeRevalidation(TokenNo, ChequeNo, DOCode, TOCode);
        }
        public int ChequeRevalidationUpd(long TokenNo, string ChequeNo, string DOCode, string TOCode)
        {
            return cheque.ChequeRevalidationUpd(TokenNo, ChequeNo, DOCode, TOCode);
        }
        public int ChequeRealisedDateUpd(long TokenNo, string ChequeNo, string TOCode, DateTime Date)
        {
            // Takes a DateTime, while ChequeAllocate takes its date as a string, so the caller
            // parses the date before calling.
            return cheque.ChequeRealisedDateUpd(TokenNo, ChequeNo, TOCode, Date);
        }
        public int ChequeRevalidationCancel(long TokenNo)
        {
            return cheque.ChequeRevalidationCancel(TokenNo);
        }
    }
}
