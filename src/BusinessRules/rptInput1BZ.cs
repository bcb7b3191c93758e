/*
 * Forwards input-report work to one rptInput1DB instance. Its methods fall into DataTable queries
 * keyed by a transaction date, often with a to-date and a TO code; amount lookups by token number
 * returned as float; description lookups that return a string for a code; and two bool methods
 * whose results come straight from Inp2DeleteOutput and TruncateMhAbst in the data layer. Nothing
 * is computed, validated or cached here, so the handling of empty or unknown codes is that of
 * rptInput1DB.
 */
namespace bravoDor.BusinessRules
{
    using System.Data;

    public class rptInput1BZ
    {
        private bravoDor.DataAccess.rptInput1DB rptInput = new bravoDor.DataAccess.rptInput1DB();

        public rptInput1BZ()
        { }

        public DataTable Input1Certify(string txtdateTr, string stocode)
        {
            return rptInput.Input1certify(txtdateTr, stocode);
        }

        public DataTable Input2Certify(string txtdateTr, string stocode)
        {
            return rptInput.Input2certify(txtdateTr, stocode);
        }


        /// <summary>
        /// The second argument is the to-date, so the order is from-date, to-date, TO code.
        /// </summary>
        public DataTable Getvalidateerr1(string txtdateTr, string todate, string stocode)
        {
            return rptInput.Getvalidateerr1(txtdateTr,todate, stocode);
        }

        public DataTable Get7610Records(string txtdateTr, string txttodate, string stocode)
        {
            return rptInput.Get7610Records(txtdateTr, txttodate, stocode);
        }

        public DataTable GetEcsamtwithp1amt(string txtdateTr,string TODate ,string stocode)
        {
            return rptInput.GetEcsamtwithp1amt(txtdateTr,TODate, stocode);
        }

        public DataTable Getp1amtchqamt(string txtdateTr, string TODate, string stocode)
        {
            return rptInput.Getp1amtchqamt(txtdateTr, TODate, stocode);
        }

        public DataTable GetInput1(string txtdateTr, string stocode)
        {
            return rptInput.GetInput1(txtdateTr, stocode);
        }

        /// <summary>
        /// Takes only the date; CalculateRBDTotalNew is the variant that also filters by TO code.
        /// </summary>
        public DataTable CalculateRBDTotal(string txtdateTr)
        {
            return rptInput.CalculateRBDTotal(txtdateTr);
        }

        public DataTable CalculateRBDTotalNew(string txtdateTr,string stocode)
        {
            return rptInput.CalculateRBDTotalNew(txtdateTr, stocode);
        }

        public DataTable GetInput1CRDetails(string txtdateTr,string stocode)
        {
            return rptInput.GetInput1CRDetails(txtdateTr, stocode);
        }


        /// <summary>
        /// The sum comes back as a float, which gives about seven significant digits.
        /// </summary>
        public float rptSumAmt4P4(long TokenNo)
        {
            return rptInput.rptSumAmt4P4(TokenNo);
        }

        /// <summary>
        /// Takes the token as a long, while rptPart2Text takes it as a string, so callers convert
        /// per method.
        /// </summary>
        public DataTable GetP2Details(long TokenNo, string dateTr)
        {
            return rptInput.GetP2Details(TokenNo, dateTr);
        }

        /// <summary>
        /// Forwards to the data layer's fnGetDODescrption, with DoCode before TOCode.
        /// </summary>
        public string fnGetDODescription(string DoCode, string TOCode)
        {
            return rptInput.fnGetDODescrption(DoCode, TOCode);
        }

        public string GetRefdppMajhDesc(string majh)
        {
            return rptInput.GetRefdppMajhDesc(majh);
        }

        public float rptPart2Amt(long TokenNo, string dateTr)
        {
            return rptInput.rptPart2Amt(TokenNo, dateTr);
        }

        public string rptPart2Text(string TokenNo)
        {
            return rptInput.rptPart2Text(TokenNo);
        }

        public string fnGetCnDesc(string TpCode)
        {
            return rptInput.fnGetCnDesc(TpCode);
        }

        public string fnGetrefp2Desc(string TpCode, string Natr)
        {
            return rptInput.fnGetrefp2Desc(TpCode, Natr);
        }

        public string fnGetrefp4Desc(string TpCode)
        {
            return rptInput.fnGetrefp4Desc(TpCode);
        }

        public string fnGetrefdeppDesc(string TpCode)
        {
            return rptInput.fnGetrefdeppDesc(TpCode);
        }
        public string fnGetLoanRef(string MhCode)
        {
            return rptInput.fnGetLoanRef(MhCode);
        }

        public DataTable GetSumCrOrAmt(string dateTr,string stocode)
        {
            return rptInput.GetSumCrOrAmt(dateTr, stocode);
        }

        public DataTable GetMhAbst()
        {
            return rptInput.GetMhAbst();
        }
        /// <summary>
        /// The result is whatever rptInput1DB reports; rptInput2BZ exposes the same two bool calls
        /// over its own data class.
        /// </summary>
        public bool Inp2DeleteOutput()
    {
            return rptInput.Inp2DeleteOutput();
        }
        public bool TruncateMhAbst()
        {
            return rptInput.TruncateMhAbst();
        }
    }
}
