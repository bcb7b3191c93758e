// A small stand-in for SQL Server, used because SQL Server can't be had here.
// This file answers SqlBulkCopy: the metadata batch (3 result sets), then the bulk-load packet (0x07)
// whose rows become multi-row INSERTs into the MariaDB table named by the preceding "insert bulk".
using System;
using System.Collections.Generic;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    sealed partial class Session
    {
        // "select @@trancount; SET FMTONLY ON select * from dbo.T SET FMTONLY OFF exec ..sp_tablecollations_100 N'[dbo].[T]'"
        void BulkMetadata(string sql)
        {
            int from = sql.IndexOf("select * from ", StringComparison.OrdinalIgnoreCase) + 14;
            int to = sql.IndexOf(" SET FMTONLY OFF", from, StringComparison.OrdinalIgnoreCase);
            string table = LastNamePart(sql.Substring(from, to - from));
            List<TypeInfo> tableCols;
            try
            {
                using (var cmd = new MySqlCommand("SELECT * FROM `" + table.Replace("`", "``") + "` LIMIT 0", db))
                using (MySqlDataReader r = cmd.ExecuteReader())
                    tableCols = MapColumns(r.GetColumnSchema());
            }
            catch (MySqlException ex)
            {
                SendError(ex, "", 0xFD);
                return;
            }

            // 1: the transaction count
            var count = new List<TypeInfo> { TypeInfo.Int("", 4) };
            w.ColMetadata(count);
            w.Row(count, new object[] { inTransaction ? 1 : 0 });
            w.Done(0xFD, 0x11, 0xC1, 1);

            // 2: the table's columns, no rows
            w.ColMetadata(tableCols);
            w.Done(0xFD, 0x01, 0xC1, 0);

            // 3: the collation of each column (colid, name, tds_collation, collation)
            var collations = new List<TypeInfo> {
                TypeInfo.Int("colid", 4), TypeInfo.NVarChar("name", 128),
                new TypeInfo { Name = "tds_collation", Type = 0xA5, Length = 5 }, TypeInfo.NVarChar("collation", 128) };
            w.ColMetadata(collations);
            for (int i = 0; i < tableCols.Count; i++)
            {
                bool text = tableCols[i].IsString;
                w.Row(collations, new object[] { i + 1, tableCols[i].Name, text ? TypeInfo.Collation : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null });
            }
            w.Done(0xFF, 0x11, 0xC1, tableCols.Count);
            w.ReturnStatus(0);
            w.Done(0xFD, 0, 0, 0);
            w.End();
        }

        // The bulk-load message: COLMETADATA, ROWs, DONE.
        void BulkLoad(TdsReader m)
        {
            if (m.ReadByte() != 0x81) throw new NotSupportedException("Bulk load without COLMETADATA.");
            int count = m.ReadUInt16();
            var cols = new List<TypeInfo>();
            for (int i = 0; i < count; i++)
            {
                m.ReadInt32();      // user type
                m.ReadUInt16();     // flags
                TypeInfo t = m.ReadTypeInfo(true);
                t.Name = m.ReadBVarChar();
                cols.Add(t);
            }
            var rows = new List<object[]>();
            while (!m.AtEnd && m.ReadByte() == 0xD1)
            {
                object[] row = new object[count];
                for (int i = 0; i < count; i++) row[i] = m.ReadValue(cols[i], true);
                rows.Add(row);
            }

            var names = new StringBuilder();
            foreach (TypeInfo c in cols) names.Append(names.Length == 0 ? "`" : ", `").Append(c.Name.Replace("`", "``")).Append('`');
            string insert = "INSERT INTO `" + bulkTable.Replace("`", "``") + "` (" + names + ") VALUES ";
            try
            {
                // one load is one transaction, as in SQL Server, unless the client has its own
                if (!inTransaction) Execute("START TRANSACTION");
                for (int start = 0; start < rows.Count; start += 500)
                {
                    using (var cmd = new MySqlCommand("", db))
                    {
                        var sql = new StringBuilder(insert);
                        for (int r = start; r < Math.Min(start + 500, rows.Count); r++)
                        {
                            sql.Append(r == start ? "(" : ", (");
                            for (int i = 0; i < count; i++)
                            {
                                string p = "@b" + (r - start) + "_" + i;
                                sql.Append(i == 0 ? p : ", " + p);
                                cmd.Parameters.AddWithValue(p, rows[r][i] ?? DBNull.Value);
                            }
                            sql.Append(')');
                        }
                        cmd.CommandText = sql.ToString();
                        cmd.ExecuteNonQuery();
                    }
                }
                if (!inTransaction) Execute("COMMIT");
            }
            catch (MySqlException ex)
            {
                if (!inTransaction) Execute("ROLLBACK");
                SendError(ex, "", 0xFD);
                return;
            }
            w.Done(0xFD, 0x10, 0, rows.Count);
            w.End();
        }
    }
}
