/*
 * Forwards second input report work to one rptInput2Db instance, mixing reads with writes. The
 * DataTable and string methods return query results and office or head descriptions. The bool
 * methods (Inp2DeleteOutput, OutputCashIns, OutputGrossIns, TruncateMhAbst, MhAbstIns) each return
 * the data layer's flag unchanged. Only GetRefOpBal alters a value, converting the opening balance
 * to long.
 */
namespace bravoDor.BusinessRules
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class rptInput2BZ
    {
        private bravoDor.DataAccess.rptInput2Db rptInput = new bravoDor.DataAccess.rptInput2Db();

        public rptInput2BZ()
        { }

        public DataTable GetInput2(string txtdatTr, string stocode)
        {
            return rptInput.GetInput2(txtdatTr, stocode);
        }
        /// <summary>
        /// Converted through Convert.ToInt64, so a balance anywhere in the long range is returned
        /// as stored.
        /// </summary>
        public long GetRefOpBal(string datTr)
        {
            return Convert.ToInt64(rptInput.GetRefOpBal(datTr));
        }
        public bool Inp2DeleteOutput()
        {
            return rptInput.Inp2DeleteOutput();
        }

        /// <summary>
        /// order goes down unchanged next to the cash amount, so any ordering rule lives in
        /// rptInput2Db.
        /// </summary>
        public bool OutputCashIns(int order, long cash)
        {
            return rptInput.OutputCashIns(order, cash);

        }
        public bool TruncateMhAbst()
        {
            return rptInput.TruncateMhAbst();
        }
        /// <summary>
        /// Int64 and long are the same type, so all five amounts are 64-bit integers, passed in the
        /// order mgross, mtrans, mcash, mvoc, mtotal.
        /// </summary>
        public bool MhAbstIns(string sano, string mhcode, Int64 mgross, Int64 mtrans, Int64 mcash, long mvoc, Int64 mtotal)
        {
            return rptInput.MhAbstIns(sano, mhcode, mgross, mtrans, mcash, mvoc, mtotal);
        }
        public DataTable GetMhAbst()
        {
            return rptInput.GetMhAbst();
        }
        public DataTable GetRefund(string txtdateTr, string stocode)
        {
            return rptInput.GetRefund(txtdateTr, stocode);
        }
        public DataTable GetCashRecoveryFA(string txtdateTr, string stocode)
        {
            return rptInput.GetCashRecoveryFA(txtdateTr, stocode);
        }
        public DataTable GetSumCrOrAmt(string dateTr,string stocode)
        {
            return rptInput.GetSumCrOrAmt(dateTr, stocode);
        }

        /// <summary>
        /// Same 64-bit amounts as MhAbstIns, but with mhtot before mvoc, so the argument order
        /// differs between the two inserts.
        /// </summary>
        public bool OutputGrossIns(int order, Int64 gross, Int64 trans, Int64 cash, Int64 mhtot, long mvoc)
        {
            return rptInput.OutputGrossIns(order, gross, trans, cash, mhtot, mvoc);
        }

        public string GetControlMasOfficeName(String TOCode)
        {
            return rptInput.GetControlMasOfficeName(TOCode);
        }

        public string GetControlMasPaoSto(String TOCode)
        {
            return rptInput.GetControlMasPaoSto(TOCode);
        }

        public string GetControlMasSubType(String TOCode)
        {
            return rptInput.GetControlMasSubType(TOCode);
        }

        public string GetRefdprMajhDesc(string majh)
        {
            return rptInput.GetRefdprMajhDesc(majh);
        }

        /// <summary>
        /// GetRefdppMajhDescription and GetRefdppMajhDesc call separate data-layer methods for the
        /// same majh argument.
        /// </summary>
        public string GetRefdppMajhDescription(string majh)
        {
            return rptInput.GetRefdppMajhDescription(majh);
        }

        public string GetRefdppMajhDesc(string majh)
        {
            return rptInput.GetRefdppMajhDesc(majh);
        }
        public string GetRefp3MhCodDesc(string mhcod)
        {
            return rptInput.GetRefp3MhCodDesc(mhcod);
        }
        public string fnGetDODescrption(string DoCode, string TOCode)
        {
            return rptInput.fnGetDODescrption(DoCode, TOCode);
        }
    }
}
