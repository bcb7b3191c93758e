using System;
using System.Data.SqlClient;
using System.Security;
using bravoDor.DataAccess;
namespace bravoDor.BusinessRules
{
    /// <summary>
    /// this class is to implement all functions related to  billtype
    /// </summary>
    public class BillTypeMasBZ
    {
        /// <summary>
        /// One BillTypeMasDB is shared by all calls on this instance.
        /// </summary>
        BillTypeMasDB billTypeMas=new BillTypeMasDB();

        public BillTypeMasBZ()
        {

        }
        //gets billdesc based on bill type
        public SqlDataReader GetBillDesc(string BillType)
        {
            return billTypeMas.GetBillDesc(BillType);
        }
        // gets last bill type
        public string getLastBillType()
        {
            int x = billTypeMas.GetLastBillType()+1;
            string y = Convert.ToString(x);
            return y.PadLeft(4, '0');
        }
    // used to insert record in the table BillTypeMas
        public bool BillTypeMasIns(string BillType, string BillDesc, string FormNo, string Budget)
        {
            return billTypeMas.BillTypeMasIns(BillType, BillDesc, FormNo, Budget);
        }
   // used to update record in the table BillTypeMas
        public bool BillTypeMasUpd(string BillType, string BillDesc, string FormNo, string Budget)
        {
            return billTypeMas.BillTypeMasUpd(BillType, BillDesc, FormNo, Budget);
        }
    }
}
