/*
 * Does the receipt-side work the payment wrapper does for payments. Each method builds its own
 * AMModuleDB, forwards the challan number or date, and rethrows any data-layer failure as an
 * ApplicationException that holds just the message.
 */
using System;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
	/// <summary>
	/// Summary description for AMReceiptModuleBZ.
	/// </summary>
	public class AMReceiptModuleBZ
	{
		public AMReceiptModuleBZ()
		{
		}
	
		
		public int CheckReceiptBill4AMProcess(string AMDate,long ChallanNo)
		{
			// No data-layer object is kept between calls; each request gets a new one.
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				return amModuleDB.CheckReceiptBill4AMProcess(AMDate,ChallanNo);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
		public void InsertReceiptBillRecord2AMTable(string AMDate,long ChallanNo,string AMDestSign)
		{
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				amModuleDB.InsertReceiptBillRecord2AMTable(AMDate,ChallanNo,AMDestSign);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
		public string GetReceiptBillNature(long ChallanNo)
		{
			AMModuleDB amModuleDB = new AMModuleDB();
			try
			{
				// The string is returned exactly as AMModuleDB gives it, including null.
				return amModuleDB.GetReceiptBillNature(ChallanNo);
			}
			catch(Exception err)
			{
				throw new System.ApplicationException(err.Message);
			}
		}
		
	}
}
