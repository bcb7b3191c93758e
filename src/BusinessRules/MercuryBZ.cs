/*
 * Forwards bill, wages, advance and cheque-issue operations to one MercuryDB instance created with
 * each MercuryBZ, and returns its bool, reader, DataSet or DataTable as it is. Most lookups are
 * keyed by a long token number. The cheque-issue insert and update instead take the delivered-to
 * name, the user and an amount, and the DDO listing takes a code string. Nothing is validated
 * here, so input reaches MercuryDB unchanged, and any exception it throws reaches the caller.
 */
using System.Data;
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class MercuryBZ
    {
        /// <summary>
        /// Created once per MercuryBZ and reused by every method, so all calls on one instance
        /// share it.
        /// </summary>
        MercuryDB Mercury = new MercuryDB();

        public SqlDataReader PayBillGet(long TokenNo)
        {
            return Mercury.PayBillGet(TokenNo);
        }

        /// <summary>
        /// Amounts are long here, whereas WagesBillIns and WagesBillUpt take int Gross and
        /// Deductions, so values above int.MaxValue (2,147,483,647) fit only on this path.
        /// </summary>
        public bool PayBillIns(long TokenNo, int BillMonth, int BillYear, long Gross, long Deductions, long PTax, long NSDTotal,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID, int Tomonth, int Toyear, int Days, int Rate)
        {
            return Mercury.PayBillIns(TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, billSub1, billSub2, UserTypeId, UserID, Tomonth, Toyear, Days, Rate);
        }

        /// <summary>
        /// Same argument list and order as PayBillIns; keep the two signatures in step when adding
        /// a field.
        /// </summary>
        public bool PayBillUpdate(long TokenNo, int BillMonth, int BillYear, long Gross, long Deductions, long PTax, long NSDTotal,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID, int Tomonth, int Toyear, int Days, int Rate)
        {
            return Mercury.PayBillUpdate(TokenNo, BillMonth, BillYear, Gross, Deductions, PTax, NSDTotal, BillType, billSub1, billSub2, UserTypeId, UserID, Tomonth, Toyear, Days, Rate);
        }

        public SqlDataReader WagesGet(long TokenNo)
        {
            return Mercury.WagesGet(TokenNo);
        }

        /* For setting PermanentAdvanceGet form */

        public SqlDataReader PermanentAdvanceGet(long TokenNo)
        {
            return Mercury.PermanentAdvanceGet(TokenNo);
        }

        public bool WagesBillIns(long TokenNo, int BillMonth, int BillYear, int Gross, int Deductions,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return Mercury.WagesBillIns(TokenNo, BillMonth, BillYear, Gross, Deductions, BillType, billSub1, billSub2, UserTypeId, UserID);
        }

        public bool WagesIns(long TokenNo, string Sacdate, int SacOrder,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return Mercury.WagesIns(TokenNo, Sacdate, SacOrder, BillType, billSub1, billSub2, UserTypeId, UserID);
        }

        public bool WagesUpt(long TokenNo, string Sacdate, int SacOrder,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return Mercury.WagesUpt(TokenNo, Sacdate, SacOrder, BillType, billSub1, billSub2, UserTypeId, UserID);
        }

        public bool WagesBillUpt(long TokenNo, int BillMonth, int BillYear, int Gross, int Deductions,
            char BillType, string billSub1, string billSub2, short UserTypeId, string UserID)
        {
            return Mercury.WagesBillUpt(TokenNo, BillMonth, BillYear, Gross, Deductions, BillType, billSub1, billSub2, UserTypeId, UserID);
        }

        /// <summary>
        /// Takes no token number, unlike the bill and wages writes, and the amount is a long.
        /// </summary>
        public bool ChequeIssueIns(string CqDeliveredTo, short UserTypeId, string UserID, long amt, string ChqDyDate)
        {
            return Mercury.ChequeIssueIns(CqDeliveredTo, UserTypeId, UserID, amt, ChqDyDate);
        }

        public DataSet GetChequeIssueDetails(long TokenNo)
        {
            return Mercury.GetChequeIssueDetails(TokenNo);
        }

        public DataSet GetChequeNumber(long TokenNo)
        {
            return Mercury.GetChequeNumber(TokenNo);
        }

        /// <summary>
        /// Needs both the cheque number and the token number. The reader comes back open, so the
        /// caller must close it.
        /// </summary>
        public SqlDataReader IssuedChequeDetails(string chequeNo, long TokenNo)
        {
            return Mercury.IssuedChequeDetails(chequeNo, TokenNo);
        }

        /// <summary>
        /// Returns an in-memory DataTable rather than a reader, so there is no open reader for the
        /// caller to close.
        /// </summary>
        public DataTable GetDDOChequeIssueDetails(string strDDOCode)
        {
            return Mercury.GetDDOChequeIssueDetails(strDDOCode);
        }

        /// <summary>
        /// Returns void, so unlike the other cheque updates it gives the caller no success flag.
        /// </summary>
        public void UptChequeIssue(long TokenNo, string chequeNo, string ChqDyDate, string ChqDeliveredTo, string ChqDeliveredBy, string chequedate)
        {
            Mercury.UptChequeIssue(TokenNo, chequeNo, ChqDyDate, ChqDeliveredTo, ChqDeliveredBy, chequedate);
        }

        public SqlDataReader ChequeIssueGet(long TokenNo)
        {
            return Mercury.ChequeIssueGet(TokenNo);
        }

        public bool ChequeIssueUpt(string CqDeliveredTo, short UserTypeId, string UserID, long amt, string ChqDyDate)
        {
            return Mercury.ChequeIssueUpt(CqDeliveredTo, UserTypeId, UserID, amt, ChqDyDate);
        }

        // For updating the ECS reference number and date
        public bool ChequeIssueUptNew(long tokenno, string ChqDyDate, string ecs, string TOCode)
        {
            // Forwards to the differently named UptChequeIssueNew, so search for that name when
            // tracing this call. It is the only cheque-issue call here that takes a TOCode.
            return Mercury.UptChequeIssueNew(tokenno, ChqDyDate, ecs, TOCode);
        }
    }
}
