/*
 * Forwards DO master reads, inserts and updates to one shared DoMasDB instance and returns its
 * results unchanged.
 */
using System.Data.SqlClient;
using System.Data;


namespace bravoDor.BusinessRules
{
    public class DoMasBZ
    {
        bravoDor.DataAccess.DoMasDB doMas = new bravoDor.DataAccess.DoMasDB();

        public DataSet GetDoMasDesc()
        {
            return doMas.GetDoMasDesc();
        }
       
        /// <summary>
        /// Insert and update take the same seven strings in the same order and pass them through
        /// without validation.
        /// </summary>
        public bool DoMasIns(string DoCode, string DoDesc, string DoAdd1,
            string DoAdd2, string DoAdd3, string DoGaz, string DoLocn)
        {
            return doMas.DoMasIns(DoCode, DoDesc, DoAdd1
            , DoAdd2, DoAdd3, DoGaz, DoLocn);

        }
        public bool DoMasUpd(string DoCode, string DoDesc, string DoAdd1,
            string DoAdd2, string DoAdd3, string DoGaz, string DoLocn)
        {
            return doMas.DoMasUpd(DoCode, DoDesc, DoAdd1
            , DoAdd2, DoAdd3, DoGaz, DoLocn);

        }
    }
}
