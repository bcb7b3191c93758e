/*
 * Produces the next post, LTC and objection numbers for an employee identified by m_idno and
 * m_idsuffix. It takes the value clsAutoGenerationDB returns and adds one, with 0 mapped to 1.
 * GenerateSerialNo instead returns the data layer's reader untouched. Each method builds a new
 * clsAutoGenerationDB first, and failures come back as an ApplicationException with the original
 * message only.
 */
#region ***NameSpaces***
using bravoDor.DataAccess.PreAuditDB;
using System;
using System.Data.SqlClient;
#endregion

namespace bravoDor.BusinessRules.PreAuditBZ
{
    public class clsAutoGenerationBZ
    {
        clsAutoGenerationDB _objAuto;

        public clsAutoGenerationBZ()
        {

        }
        #region Generate POST NO
        /*================================================
        * Purpose:To Auto Generate posting Number
        * Return Type:int
        * ================================================*/
        public int GeneratePostNo(string m_idno, string m_idsuffix)
        {

            try
            {
                _objAuto = new clsAutoGenerationDB();
                int serialno = 0;
              

                // The number is only computed here; nothing in this method stores or reserves it.
                serialno = _objAuto.GenerataPost(m_idno, m_idsuffix);

                // Worked values: a result of 0 gives 1, and a result of 4 gives 5. Since 0 + 1 is
                // also 1, both branches yield serialno + 1 for every input.
                if (serialno == 0)
                {
                    return 1;
                }
                else
                    return (serialno + 1);

            }
            catch (Exception ex)
            {
               
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

        #region Generate LTC NO
        /*================================================
        * Purpose:To Auto Generate ltc Number
        * Return Type:int
        * ================================================*/
        public int GenerateLtcNo(string m_idno, string m_idsuffix)
        {

            try
            {
                _objAuto = new clsAutoGenerationDB();
                int serialno = 0;


                // Applies the same rule as GeneratePostNo to the value GenerateLtc returns.
                // AddLtcDetails in clsLTCDetailsBZ takes m_ltcno as a string, so this int result
                // needs converting to text before it is passed there.
                serialno = _objAuto.GenerateLtc(m_idno, m_idsuffix);

                if (serialno == 0)
                {
                    return 1;
                }
                else
                    return (serialno + 1);

            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }

        }
        #endregion
        #region Generate Objection NO
        /*================================================
        * Purpose:To Auto Generate objection Number
        * Return Type:int
        * ================================================*/
        public int GenerateObjectionNo(string m_idno, string m_idsuffix)
        {

            try
            {
                _objAuto = new clsAutoGenerationDB();
                int serialno = 0;


                // Applies the same rule again. AddObjections and DeleteObjections in
                // clsObjectionsBZ take the objection number as an int, so this result fits them
                // without conversion.
                serialno = _objAuto.GenerateObjectionNo(m_idno, m_idsuffix);

                if (serialno == 0)
                {
                    return 1;
                }
                else
                    return (serialno + 1);

            }
            catch (Exception ex)
            {

                throw new ApplicationException(ex.Message);
            }

        }
        #endregion



        #region Generate Sr No
        /*================================================
        * Purpose:To Auto Generate serial Number
        * Return Type:SqlDataReader
        * ================================================*/
        public SqlDataReader GenerateSerialNo(string m_idno, string m_idsuffix)
        {

            try
            {
                _objAuto = new clsAutoGenerationDB();
                // Unlike the three methods above, this one applies no increment. The caller gets
                // the open reader and must read and close it, and errors raised while reading fall
                // outside this try block.
                return _objAuto.GenerateSerialNo(m_idno, m_idsuffix);

               

            }
            catch (Exception ex)
            {
               
                throw new ApplicationException(ex.Message);
            }

        }
        #endregion

    }
    
}
