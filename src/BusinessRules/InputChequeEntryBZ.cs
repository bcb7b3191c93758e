/*
 * Forwards cheque-entry work to InputChequeEntryDB: a head-code check, storing, updating and
 * listing rows by token number, and fetching a new token number. Each method builds a fresh
 * InputChequeEntryDB into m_objinput before its call, so no data-layer object carries over between
 * calls. Each method also rewraps any exception as an ApplicationException that holds only the
 * original message.
 */
namespace bravoDor.BusinessRules {

    using System;
    using System.Web.UI.WebControls;
    using System.Data;
    using bravoDor.DataAccess;

    public class InputChequeEntryBZ
    {
        #region Members
        protected InputChequeEntryDB m_objinput = null;
        #endregion

        public InputChequeEntryBZ(){}
		public bool checkMHCode4chqinput(string mhcode)
		{
			try
			{
				m_objinput = new InputChequeEntryDB();

				// The if/else returns the same bool that checkMHCode4chqinput gave.
				if (m_objinput.checkMHCode4chqinput(mhcode))
				{
					return true;
				}
				else
					return false;
			}
			catch (Exception ex)
			{
				// Only ex.Message survives here; the original exception type and stack trace are
				// not passed on, so callers catch ApplicationException.
				throw new ApplicationException(ex.Message);
			}
		}
		public void StoreRecordsinPTable(long TokenNo,string chequeno, string docode, string dpcode,double amount, string CheqDate,string nature,string paymenttype)
		{
			try
			{
				m_objinput = new InputChequeEntryDB();
				m_objinput.StoreRecordsinPTable(TokenNo,chequeno,docode,dpcode,amount, CheqDate, nature, paymenttype);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);			}
		}
		public void UpdateRecordsinPTable(long TokenNo,string chequeno, string docode, string dpcode,double amount, string Dt, string nature, string paymenttype)
		{
			try
			{
				m_objinput = new InputChequeEntryDB();
				m_objinput.UpdateRecordsinPTable(TokenNo,chequeno,docode,dpcode,amount, Dt, nature, paymenttype);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message );
			}
		}
		public DataTable GetRecordsfromPTable(long TokenNo)
		{
			try
			{
				m_objinput = new InputChequeEntryDB();
				return m_objinput.GetRecordsfromPTable(TokenNo);
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message);
			}
		}
        public long getNewTokenNumber(string TOCode)
        {
            try
            {
                m_objinput = new InputChequeEntryDB();
                return m_objinput.getNewTokenNumber(TOCode);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

    }
}
