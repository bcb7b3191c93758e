/*
 * Decrypts the connectionstring app setting once per instance and opens a new SqlConnection each
 * time GetdbConnection is called. Only the latest connection is kept in a field, and
 * ClosedbConnection disposes that one.
 */
using System;
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using static bravoDor.SystemFrameworks.Security;


namespace bravoDor.DataAccess.PreAuditDB
{
    public class clsdbConnection
    {
        private SqlConnection m_sqldbcon;
        private string m_sqlconstr;


        public clsdbConnection()
        {
            try
            {
                
                // A missing setting makes the indexer return null and ToString throw, which
                // surfaces as an ApplicationException whose message ends in SQLDBConnection.
                m_sqlconstr = EncryptionHelper.Decrypt(ConfigurationManager.AppSettings["connectionstring"].ToString());
              
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + " SQLDBConnection");
            }
        }
        public SqlConnection GetdbConnection()
        {
            try
            {
                m_sqldbcon = new SqlConnection(m_sqlconstr);
                // A newly constructed connection is always closed, so this check always leads to
                // Open.
                if (m_sqldbcon.State != ConnectionState.Open)
                {
                    m_sqldbcon.Open();
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + " GetdbConnection ");
            }
            return m_sqldbcon;
        }
        public void ClosedbConnection()
        {
            try
            {
                // Disposes only the most recently opened connection; earlier connections from this
                // instance are not tracked.
                m_sqldbcon.Dispose();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + " CloseDBConnection");
            }
        }
    }
}
