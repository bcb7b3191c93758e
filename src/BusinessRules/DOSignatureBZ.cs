/*
 * Reads, inserts, updates and deletes a DO code's signature image, and lists DO codes, all scoped
 * by TOCode through one shared DOSignatureDB instance. Results come back unchanged.
 */
using System.Data.SqlClient;


namespace bravoDor.BusinessRules
{
    public class DOSignatureBZ
    {
        bravoDor.DataAccess.DOSignatureDB sign = new bravoDor.DataAccess.DOSignatureDB();
        public SqlDataReader DOSignatureGet(string DOCode, string TOCode)
        {
            return sign.DOSignatureGet(DOCode, TOCode);
        }
        /// <summary>
        /// The image arrives as raw bytes with its type string and is forwarded as is; no size or
        /// format check happens here.
        /// </summary>
        public bool DOSignatureIns(string docode, byte[] image, string imageType, string TOCode)
        {
            return sign.DOSignatureIns(docode, image, imageType,TOCode);
        }
        public bool DOSignatureUpt(string docode, byte[] image, string imageType, string TOCode)
        {
           return sign.DOSignatureUpt(docode, image, imageType,TOCode);
        }
        public bool DOSignatureMasDel(string DOCODE, string TOCode)
        {
            return sign.DOSignatureMasDel(DOCODE, TOCode);
        }

        public SqlDataReader GetAllDOCodes(string TOCode)
        {

            return sign.GetAllDOCodes(TOCode);
        }

    }
}
