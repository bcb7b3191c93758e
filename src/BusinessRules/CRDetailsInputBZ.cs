/*
 * Sends challan detail inserts, updates and deletes straight to CRDetailsInputDB and returns its
 * success flag. AM-prefixed variants sit beside the plain ones, and the row data arrives as one
 * string per call. The audit-trail insert builds its own data-layer instance and rethrows any
 * failure as an ApplicationException that carries only the message; every other method uses the
 * shared field.
 */
using System;
using System.Data.SqlClient;

namespace bravoDor.BusinessRules
{
    public class CRDetailsInputBZ
    {
        bravoDor.DataAccess.CRDetailsInputDB CRdtls = new bravoDor.DataAccess.CRDetailsInputDB();

        /// <summary>
        /// Only the AM-prefixed insert also takes a TOCode. The plain insert and both update
        /// methods pass the string alone.
        /// </summary>
        public bool AMCRDetailsInputIns(string xmlText4R1R4, string TOCode)
        {
            return CRdtls.AMCRDetailsInputIns(xmlText4R1R4, TOCode);
        }
        public bool CRDetailsInputIns(string xmlText4R1R4)
        {
            return CRdtls.CRDetailsInputIns(xmlText4R1R4);
        }

        /// <summary>
        /// Each delete is keyed by a 64-bit challan number and returns the flag the data layer
        /// reports.
        /// </summary>
        public bool AMCRDetailsInputDelete(Int64 ChallanNo)
        {
            return CRdtls.AMCRDetailsInputDelete(ChallanNo);
        }
        public bool AMInputDelete(Int64 ChallanNo)
        {
            return CRdtls.AMInputDelete(ChallanNo);
        }
        public bool CRDetailsInputDelete(Int64 ChallanNo)
        {
            return CRdtls.CRDetailsInputDelete(ChallanNo);
        }
        //For All module
        public void InsertRecordinAATable_R1(string type, string TableName, string PK, string FieldName, string OldValue, string NewValue, string UpdateDate, string UserName)
        {
            try
            {
                bravoDor.DataAccess.CRDetailsInputDB CRdtls = new bravoDor.DataAccess.CRDetailsInputDB();
                CRdtls.InsertRecordinAATable_R1(type, TableName, PK, FieldName, OldValue, NewValue, UpdateDate, UserName);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        public bool AMCRDetailsInputUpt(string xmlText4R1R4)
        {
            return CRdtls.AMCRDetailsInputUpt(xmlText4R1R4);
        }
        public bool CRDetailsInputUpt(string xmlText4R1R4)
        {
            return CRdtls.CRDetailsInputUpt(xmlText4R1R4);
        }
    }
}
