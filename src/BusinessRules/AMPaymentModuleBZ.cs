/*
 * Forwards payment-bill and indmas requests to a new AMModuleDB for each call and returns its
 * result unchanged. Any exception from the data call is replaced by an ApplicationException that
 * carries only the original message.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
	/// <summary>
	/// Summary description for AMPaymentModuleBZ.
	/// </summary>
	public class AMPaymentModuleBZ
	{
		public AMPaymentModuleBZ()
		{
		}
		public int CheckPaymentBill4AMProcess(string AMDate,long TokenNo)
		{
			// This is created outside the try, so an exception thrown while constructing
			// AMModuleDB reaches the caller unwrapped.
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				return amModuleDB.CheckPaymentBill4AMProcess(AMDate,TokenNo);
			}
			catch(Exception err)
			{
				// Only the message is kept. The original exception type, inner exception and stack
				// trace are not attached to the new exception.
				throw new System.ApplicationException(err.Message);
			}
		}
		public void InsertPaymentBillRecord2AMTable(string AMDate,long TokenNo,string AMDestSign)
		{
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				amModuleDB.InsertPaymentBillRecord2AMTable(AMDate,TokenNo,AMDestSign);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
		public int insertindmas(string indcode, string description, string chq1, string chq2,string TOCode,string mode)
		{
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				return amModuleDB.insertindmas(indcode,description,chq1,chq2,TOCode,mode);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
		public int Delindmas(string indcode,string TOCode)
		{
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				return amModuleDB.Delindmas(indcode,TOCode);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
	}
}
