/*
 * Forwards TA volume lookups, detail reads, inserts and deletes to TAVolumeDB and returns the
 * results unchanged, creating a new data-access object for each call. Every method wraps failures
 * in an ApplicationException that carries only the original message.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using bravoDor.DataAccess.PreAuditDB;
namespace bravoDor.BusinessRules.PreAuditBZ
{
    public class TAVolumeBZ
    {
        /// <summary>
        /// Overwritten on every call; no later call depends on what it holds.
        /// </summary>
        private TAVolumeDB _objTAVolume;
       
        public TAVolumeBZ()
        {
        }


        public DataTable SelectTAVolume(string m_idno, string m_idsuffix)
        {
            try
            {
                _objTAVolume = new TAVolumeDB();
                return _objTAVolume.SelectTAVolume(m_idno,m_idsuffix);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        /// <summary>
        /// The SqlDataReader is handed over as returned, and the caller must close it.
        /// </summary>
        public SqlDataReader SelectTADetails(string tokenno)
        {
            try
            {
                _objTAVolume = new TAVolumeDB();
                return _objTAVolume.SelectTADetails(tokenno);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

        /// <summary>
        /// Amount and dates arrive as strings and are forwarded without parsing; tokenno is the
        /// only numeric value.
        /// </summary>
        public void AddTAVolume(Int64 tokenno, string m_idno, string m_idsuffix, string date, string amount, string fromdate, string todate, string place)
        {

            try
            {
                _objTAVolume = new TAVolumeDB();
                _objTAVolume.AddTAVolume(tokenno, m_idno, m_idsuffix, date, amount, fromdate, todate, place);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }


        public void DeleteTAVolume(string m_idno, string m_idsuffix, Int64 tokenno)
        {
            try
            {
                _objTAVolume = new TAVolumeDB();
                _objTAVolume.DeleteTAVolume(m_idno, m_idsuffix, tokenno);
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message); }
        }

    }
}
