// A small stand-in for SQL Server, used because SQL Server can't be had here.
// This file is one client connection: PRELOGIN, LOGIN7, the request loop, SQL batches the client itself sends,
// transaction-manager requests, attention and the pooled-connection reset. Its MariaDB connection lives as long as the socket.
using System;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    sealed partial class Session
    {
        readonly TcpClient client;
        readonly string mysqlConnectionString;
        NetworkStream stream;
        TdsWriter w;
        MySqlConnection db;
        string homeDatabase;        // the database chosen at login, restored on reset
        bool inTransaction;
        long transactionId;
        string bulkTable;           // the table named by the last "insert bulk"

        public Session(TcpClient client, string mysqlConnectionString)
        {
            this.client = client;
            this.mysqlConnectionString = mysqlConnectionString;
        }

        public void Run()
        {
            try
            {
                stream = client.GetStream();
                w = new TdsWriter(stream);
                while (true)
                {
                    TdsReader m = TdsReader.Read(stream);
                    if (m == null) break;
                    if (m.Type == 0x12) { PreLogin(); continue; }
                    if (m.Type == 0x10) { if (!Login(m)) break; continue; }
                    if (m.Type == 0x06) { w.Done(0xFD, 0x0020, 0, 0); w.End(); continue; }
                    try
                    {
                        if (db.State != ConnectionState.Open) db.Open();
                        if (m.ResetConnection) Reset();
                        if (m.Type == 0x01) Batch(m);
                        else if (m.Type == 0x03) Rpc(m);
                        else if (m.Type == 0x0E) TransactionRequest(m);
                        else if (m.Type == 0x07) BulkLoad(m);
                        else throw new NotSupportedException("The stand-in does not take TDS message type 0x" + m.Type.ToString("X2") + ".");
                    }
                    catch (Exception ex) when (!(ex is IOException))
                    {
                        SendError(ex, "", 0xFD);
                    }
                }
            }
            catch (IOException) { }
            catch (Exception ex) { Console.Error.WriteLine(ex); }
            finally
            {
                if (db != null) db.Dispose();
                client.Close();
            }
        }

        // ERROR token (class 16) and a DONE/DONEPROC with the error flag; the connection stays usable.
        void SendError(Exception ex, string proc, int doneToken)
        {
            var my = ex as MySqlException;
            Console.Error.WriteLine("error" + (proc.Length > 0 ? " in " + proc : "") + ": " + ex.Message);
            w.Error(my != null ? my.Number & 0xFFFF : 50000, 1, 16, ex.Message, proc, 1);
            if (doneToken == 0xFE) w.ReturnStatus(-6);
            w.Done(doneToken, 0x0002, 0, 0);
            w.End();
        }

        void PreLogin()
        {
            // VERSION 15.0.2000, ENCRYPTION = NOT_SUP, INSTOPT 0, THREADID empty, MARS off.
            w.Bytes(new byte[] {
                0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
                0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
                0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00 });
            w.End();
        }

        // LOGIN7: any SQL login is accepted; its database (Initial Catalog), if given, selects the MariaDB database.
        bool Login(TdsReader m)
        {
            int packetSize = BitConverter.ToInt32(m.Data, 8);
            int dbOffset = BitConverter.ToUInt16(m.Data, 68), dbLength = BitConverter.ToUInt16(m.Data, 70);
            string database = Encoding.Unicode.GetString(m.Data, dbOffset, dbLength * 2);
            var csb = new MySqlConnectionStringBuilder(mysqlConnectionString);
            if (database.Length > 0) csb.Database = database;
            csb.Pooling = false;                // one MariaDB connection per TDS connection, really closed with it
            csb.AllowUserVariables = true;      // @__ret and the OUT parameters go through user variables
            csb.UseAffectedRows = false;        // CLIENT_FOUND_ROWS: an UPDATE counts matched rows, as SQL Server does
            csb.TreatTinyAsBoolean = false;     // only BIT(1) comes back as bit
            csb.GuidFormat = MySqlGuidFormat.None;
            csb.ConvertZeroDateTime = true;
            try
            {
                db = new MySqlConnection(csb.ConnectionString);
                db.Open();
            }
            catch (MySqlException ex)
            {
                w.Error(4060, 1, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed. " + ex.Message, "", 1);
                w.Done(0xFD, 0x0002, 0, 0);
                w.End();
                return false;
            }
            homeDatabase = db.Database;
            if (packetSize < 512 || packetSize > 32767) packetSize = 4096;
            w.EnvChange(1, homeDatabase, "");
            w.Bytes(new byte[] { 0xE3, 0x08, 0x00, 0x07, 0x05 }); w.Bytes(TypeInfo.Collation); w.Byte(0);
            w.EnvChange(4, packetSize.ToString(), packetSize.ToString());
            w.LoginAck();
            w.Done(0xFD, 0, 0, 0);
            w.End();
            w.PacketSize = packetSize;
            return true;
        }

        // A pooled connection taken again: roll back, drop temporary tables and variables, go back to the login database.
        void Reset()
        {
            db.ResetConnectionAsync().AsTask().GetAwaiter().GetResult();
            inTransaction = false;
            if (!string.Equals(db.Database, homeDatabase, StringComparison.OrdinalIgnoreCase)) db.ChangeDatabase(homeDatabase);
        }

        void Execute(string sql)
        {
            using (var cmd = new MySqlCommand(sql, db)) cmd.ExecuteNonQuery();
        }

        // SQL batches: only those the client library sends by itself.
        void Batch(TdsReader m)
        {
            m.SkipAllHeaders();
            string sql = m.ReadRestAsUnicode().Trim();
            if (sql.StartsWith("select @@trancount;", StringComparison.OrdinalIgnoreCase)) { BulkMetadata(sql); return; }
            if (sql.StartsWith("insert bulk ", StringComparison.OrdinalIgnoreCase))
            {
                string target = sql.Substring(12);
                bulkTable = LastNamePart(target.Substring(0, target.IndexOf(" (", StringComparison.Ordinal)));
                w.Done(0xFD, 0, 0, 0);
                w.End();
                return;
            }
            if (sql.StartsWith("use ", StringComparison.OrdinalIgnoreCase))
            {
                string name = LastNamePart(sql.Substring(4).Trim());
                string old = db.Database;
                db.ChangeDatabase(name);
                w.EnvChange(1, name, old);
                w.Done(0xFD, 0, 0, 0);
                w.End();
                return;
            }
            foreach (string statement in sql.Split(';'))
            {
                string s = statement.Trim().ToUpperInvariant();
                if (s.Length > 0 && !s.StartsWith("SET FMTONLY ") && !s.StartsWith("SET NO_BROWSETABLE "))
                    throw new NotSupportedException("The stand-in runs stored procedures only; this SQL batch is not taken: " + sql);
            }
            w.Done(0xFD, 0, 0, 0);
            w.End();
        }

        // Transaction manager requests (SqlTransaction): 5 begin, 7 commit, 8 rollback on the session's MariaDB connection.
        void TransactionRequest(TdsReader m)
        {
            m.SkipAllHeaders();
            int request = m.ReadUInt16();
            byte[] descriptor = BitConverter.GetBytes(transactionId);
            if (request == 5)
            {
                int isolation = m.ReadByte();
                string[] levels = { null, "READ UNCOMMITTED", "READ COMMITTED", "REPEATABLE READ", "SERIALIZABLE", "REPEATABLE READ" };
                if (isolation > 0 && isolation < levels.Length) Execute("SET TRANSACTION ISOLATION LEVEL " + levels[isolation]);
                Execute("START TRANSACTION");
                inTransaction = true;
                transactionId++;
                w.EnvChangeBytes(8, BitConverter.GetBytes(transactionId), new byte[0]);
            }
            else if (request == 7 || request == 8)
            {
                Execute(request == 7 ? "COMMIT" : "ROLLBACK");
                inTransaction = false;
                w.EnvChangeBytes(request == 7 ? 9 : 10, new byte[0], descriptor);
            }
            else throw new NotSupportedException("The stand-in does not take transaction request " + request + ".");
            w.Done(0xFD, 0, 0, 0);
            w.End();
        }

        // "[db].[dbo].[Name]", "dbo.Name", "Name" → the parts without brackets or quotes.
        static string[] NameParts(string name)
        {
            var parts = new System.Collections.Generic.List<string>();
            var part = new StringBuilder();
            bool quoted = false;
            foreach (char c in name.Trim())
            {
                if (c == '[' || c == ']' || c == '"') { quoted = c == '[' || (c == '"' && !quoted); continue; }
                if (c == '.' && !quoted) { parts.Add(part.ToString()); part.Length = 0; continue; }
                part.Append(c);
            }
            parts.Add(part.ToString());
            return parts.ToArray();
        }

        static string LastNamePart(string name)
        {
            string[] parts = NameParts(name);
            return parts[parts.Length - 1];
        }
    }
}
