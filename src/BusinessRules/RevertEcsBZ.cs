/*
 * Passes ECS reversal and password checks straight through to a RevertEcsDB instance created with
 * this object, adding no logic of its own.
 */
using System.Data.SqlClient;
using bravoDor.DataAccess;

namespace bravoDor.BusinessRules
{
    public class RevertEcsBZ
    {
        private bravoDor.DataAccess.RevertEcsDB revertecs = new RevertEcsDB();

        public string RevertEcs(string tokenno, string oldecsbatch, string newbillstatus, string username, string remarks, string BillAmount, string oldBillstatus, string oldSetdate , string machine)
        {
            return revertecs.RevertEcs(tokenno, oldecsbatch, newbillstatus,

                                username, remarks, BillAmount, oldBillstatus, oldSetdate, machine);


        }

        /// <summary>
        /// ErrorMessage is filled by RevertEcsDB.ValidatePassword; this layer neither sets nor
        /// checks it.
        /// </summary>
        public bool ValidatePassword(string password, out string ErrorMessage)
        {
            return revertecs.ValidatePassword(password, out ErrorMessage);
        }

        public RevertEcsBZ()
        {

        }
    }
}
