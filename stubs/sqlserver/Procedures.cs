// A small stand-in for SQL Server, used because SQL Server can't be had here.
// This file hands a stored-procedure RPC on to MariaDB: parameters matched by name (omitted ones NULL),
// OUT/INOUT through user variables, RETURN through @__ret (wider than an int: as a scalar function's result), result sets and row counts sent back as SQL Server does,
// and SqlCommandBuilder.DeriveParameters (sp_procedure_params_100_managed) answered from information_schema.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using MySqlConnector;

namespace SqlServerStandIn
{
    sealed class ProcParam
    {
        public string Name, Mode, DataType, Dtd;
        public long? CharLength, Precision, Scale, DateTimePrecision;
    }

    sealed class ProcInfo
    {
        public string Name;
        public bool NoCount;            // the procedure's COMMENT says NOCOUNT: no row counts, ExecuteNonQuery gives -1
        public List<ProcParam> Params = new List<ProcParam>();
    }

    // A parameter as the client sent it.
    sealed class RpcArg
    {
        public int Ordinal;
        public string Name;
        public bool ByRef;
        public TypeInfo Type;
        public object Value;
    }

    sealed partial class Session
    {
        static readonly ConcurrentDictionary<string, ProcInfo> procCache = new ConcurrentDictionary<string, ProcInfo>();

        void Rpc(TdsReader m)
        {
            m.SkipAllHeaders();
            int nameLength = m.ReadUInt16();
            int special = nameLength == 0xFFFF ? m.ReadUInt16() : 0;
            // Only special procedure id 10, sp_executesql, is run by this stub; SQL Server also
            // takes the other special procedure ids, such as those of sp_prepare and sp_execute.
            if (nameLength == 0xFFFF && special != 10)
                throw new NotSupportedException("The stand-in runs named stored procedures and sp_executesql only (special procedure id " + special + ").");
            string[] parts = special == 10 ? null : NameParts(m.ReadUnicode(nameLength));
            // The option flags are read and dropped, so asking for recompilation or for no
            // metadata changes nothing here; SQL Server honours those flags.
            m.ReadUInt16();     // option flags
            var args = new List<RpcArg>();
            while (!m.AtEnd)
            {
                var a = new RpcArg { Ordinal = args.Count, Name = m.ReadBVarChar() };
                a.ByRef = (m.ReadByte() & 0x01) != 0;
                a.Type = m.ReadTypeInfo(false);
                a.Value = m.ReadValue(a.Type, false);
                if (!a.Name.StartsWith("@")) a.Name = "@" + a.Name;
                args.Add(a);
            }
            // The second argument, sp_executesql's parameter declaration list, is skipped unread.
            // The remaining arguments are bound by the names they arrive with, without the type
            // checks SQL Server makes against that list.
            if (special == 10) { ExecuteSql((string)args[0].Value, args.GetRange(Math.Min(2, args.Count), Math.Max(0, args.Count - 2))); return; }
            string proc = parts[parts.Length - 1];
            if (proc.Equals("sp_procedure_params_100_managed", StringComparison.OrdinalIgnoreCase)) { DeriveParameters(args); return; }
            CallProcedure(string.Join(".", parts), proc, args);
        }

        // Procedure and parameters from information_schema, cached; refresh = read again (the procedure may have been reloaded).
        ProcInfo FindProcedure(string name, bool refresh)
        {
            string key = db.Database.ToLowerInvariant() + "." + name.ToLowerInvariant();
            ProcInfo info;
            if (!refresh && procCache.TryGetValue(key, out info)) return info;
            info = new ProcInfo();
            using (var cmd = new MySqlCommand("SELECT ROUTINE_NAME, ROUTINE_COMMENT FROM information_schema.ROUTINES WHERE ROUTINE_SCHEMA = DATABASE() AND ROUTINE_TYPE = 'PROCEDURE' AND ROUTINE_NAME = @n", db))
            {
                cmd.Parameters.AddWithValue("@n", name);
                using (var r = cmd.ExecuteReader())
                {
                    if (!r.Read()) { procCache.TryRemove(key, out info); return null; }
                    info.Name = r.GetString(0);
                    info.NoCount = r.GetString(1).IndexOf("NOCOUNT", StringComparison.OrdinalIgnoreCase) >= 0;
                }
            }
            using (var cmd = new MySqlCommand("SELECT PARAMETER_MODE, PARAMETER_NAME, DATA_TYPE, DTD_IDENTIFIER, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, DATETIME_PRECISION " +
                "FROM information_schema.PARAMETERS WHERE SPECIFIC_SCHEMA = DATABASE() AND SPECIFIC_NAME = @n AND ROUTINE_TYPE = 'PROCEDURE' ORDER BY ORDINAL_POSITION", db))
            {
                cmd.Parameters.AddWithValue("@n", name);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        info.Params.Add(new ProcParam
                        {
                            Mode = r.GetString(0), Name = r.GetString(1), DataType = r.GetString(2).ToLowerInvariant(), Dtd = r.GetString(3).ToLowerInvariant(),
                            CharLength = Nullable(r, 4), Precision = Nullable(r, 5), Scale = Nullable(r, 6), DateTimePrecision = Nullable(r, 7)
                        });
            }
            procCache[key] = info;
            return info;
        }

        static long? Nullable(DbDataReader r, int i) { return r.IsDBNull(i) ? (long?)null : Convert.ToInt64(r.GetValue(i)); }

        // Parameter names match without regard to case (and to a missing "@").
        static bool SameName(string a, string b) { return string.Equals(a.TrimStart('@'), b.TrimStart('@'), StringComparison.OrdinalIgnoreCase); }

        static RpcArg Match(List<RpcArg> args, string paramName) { return args.Find(a => SameName(a.Name, paramName)); }

        void CallProcedure(string displayName, string name, List<RpcArg> args)
        {
            bool refreshed = false;
            while (true)
            {
                ProcInfo info = FindProcedure(name, refreshed);
                if (info == null)
                {
                    w.Error(2812, 62, 16, "Could not find stored procedure '" + displayName + "'.", "", 1);
                    w.Done(0xFE, 0x0002, 0, 0);
                    w.End();
                    return;
                }
                RpcArg unknown = null;
                foreach (RpcArg a in args)
                    if (info.Params.Find(p => SameName(p.Name, a.Name)) == null) unknown = a;
                if (unknown != null && !refreshed) { refreshed = true; continue; }
                if (unknown != null)
                {
                    w.Error(8145, 2, 16, unknown.Name + " is not a parameter for procedure " + info.Name + ".", info.Name, 1);
                    w.Done(0xFE, 0x0002, 0, 0);
                    w.End();
                    return;
                }
                bool retry;
                RunProcedure(info, args, !refreshed, out retry);
                if (!retry) return;
                refreshed = true;
            }
        }

        // SET @__ret = NULL, @_oN = <in value>; CALL name(...); then SELECT @__ret, @_oN...
        void RunProcedure(ProcInfo info, List<RpcArg> args, bool mayRetry, out bool retry)
        {
            retry = false;
            bool wrote = false;
            var cmd = new MySqlCommand("", db);
            var set = new StringBuilder("SET @__ret = NULL");
            var call = new StringBuilder("CALL `" + info.Name + "`(");
            var outs = new List<string>();
            for (int i = 0; i < info.Params.Count; i++)
            {
                ProcParam p = info.Params[i];
                RpcArg a = Match(args, p.Name);
                // An omitted parameter is passed as NULL even when the procedure gives it a
                // default. SQL Server uses that default, and fails the call with an error when the
                // parameter has none.
                string value = a == null ? "NULL" : "@p" + i;
                if (a != null) cmd.Parameters.AddWithValue("@p" + i, a.Value ?? DBNull.Value);
                if (i > 0) call.Append(", ");
                if (p.Mode == "IN") { call.Append(value); continue; }
                set.Append(", @_o" + i + " = " + value);
                call.Append("@_o" + i);
                outs.Add("@_o" + i);
            }
            cmd.CommandText = set + "; " + call + ")";
            try
            {
                long affected;
                using (cmd) affected = SendResults(cmd, info.NoCount ? 0x01 : 0x11, ref wrote);
                object[] results = new object[outs.Count + 1];
                using (var read = new MySqlCommand("SELECT @__ret" + (outs.Count > 0 ? ", " + string.Join(", ", outs) : ""), db))
                using (MySqlDataReader r = read.ExecuteReader())
                {
                    r.Read();
                    r.GetValues(results);
                }
                // The whole CALL gets one DONEINPROC with MariaDB's affected-row total, besides
                // one per result set. SQL Server sends one for each counting statement inside the
                // procedure.
                if (!info.NoCount) w.Done(0xFF, 0x11, 0xC3, affected);
                string text = results[0] as string;
                if (text != null && !long.TryParse(text, out _))
                {
                    // a procedure standing for a scalar function sets @__ret to its text result
                    w.ReturnStatus(0);
                    w.FunctionResult(text);
                }
                else
                {
                    long ret = results[0] is DBNull ? 0 : Convert.ToInt64(results[0]);
                    w.ReturnStatus(ret >= int.MinValue && ret <= int.MaxValue ? (int)ret : 0);
                    if (ret < int.MinValue || ret > int.MaxValue) w.FunctionResult(ret);
                }
                foreach (RpcArg a in args)
                {
                    if (!a.ByRef) continue;
                    int k = info.Params.FindIndex(p => SameName(p.Name, a.Name));
                    // A by-reference argument for a parameter declared IN gets its own input value
                    // sent back here. SQL Server refuses such a call, because the parameter is not
                    // declared OUTPUT.
                    object value = info.Params[k].Mode == "IN" ? a.Value : results[1 + outs.IndexOf("@_o" + k)];
                    w.ReturnValue(a.Ordinal, a.Name, a.Type, value);
                }
                w.Done(0xFE, 0, 0xE0, 0);
                w.End();
            }
            catch (Exception ex) when (!(ex is System.IO.IOException))
            {
                // wrong number of arguments / no such procedure: the procedure was reloaded since it was cached
                var my = ex as MySqlException;
                if (!wrote && mayRetry && my != null && (my.Number == 1318 || my.Number == 1305)) { retry = true; return; }
                // The error carries MariaDB's own error number, kept to its low 16 bits, not the
                // number SQL Server gives the same fault.
                SendError(ex, info.Name, 0xFE);
            }
        }

        // sp_executesql: SQL text the code itself sends, run as it is on MariaDB with its @parameters (a T-SQL batch translated: Batch.cs).
        void ExecuteSql(string sql, List<RpcArg> args)
        {
            try
            {
                using (var cmd = new MySqlCommand(TSqlBatch.Applies(sql) ? TSqlBatch.ToMariaDb(sql) : sql, db))
                {
                    foreach (RpcArg a in args) cmd.Parameters.AddWithValue(a.Name, a.Value ?? DBNull.Value);
                    bool wrote = false;
                    w.Done(0xFF, 0x11, 0xC3, SendResults(cmd, 0x11, ref wrote));
                    w.ReturnStatus(0);
                    w.Done(0xFE, 0, 0xE0, 0);
                    w.End();
                }
            }
            catch (Exception ex) when (!(ex is System.IO.IOException))
            {
                SendError(ex, "sp_executesql", 0xFE);
            }
        }

        // Runs the command and sends each result set with its DONEINPROC (the given status); wrote = a result set was begun.
        // Gives the rows affected.
        long SendResults(MySqlCommand cmd, int doneStatus, ref bool wrote)
        {
            using (MySqlDataReader r = cmd.ExecuteReader())
            {
                do
                {
                    if (r.FieldCount == 0) continue;
                    List<TypeInfo> cols = MapColumns(r.GetColumnSchema());
                    w.ColMetadata(cols);
                    wrote = true;
                    object[] values = new object[cols.Count];
                    long rows = 0;
                    while (r.Read()) { r.GetValues(values); w.Row(cols, values); rows++; }
                    w.Done(0xFF, doneStatus, 0xC1, rows);
                } while (r.NextResult());
                return Math.Max(0, r.RecordsAffected);
            }
        }

        // MariaDB result columns → SQL Server column types.
        static List<TypeInfo> MapColumns(IReadOnlyList<DbColumn> schema)
        {
            var cols = new List<TypeInfo>();
            foreach (DbColumn c in schema)
            {
                var t = new TypeInfo { Name = c.ColumnName ?? "" };
                if (c.IsAutoIncrement == true) t.Flags |= 0x0010;
                int size = c.ColumnSize ?? 0;
                switch (((MySqlDbColumn)c).ProviderType)
                {
                    case MySqlDbType.UByte: t.Type = 0x26; t.Length = 1; break;
                    case MySqlDbType.Byte: case MySqlDbType.Int16: t.Type = 0x26; t.Length = 2; break;
                    case MySqlDbType.UInt16: case MySqlDbType.Int24: case MySqlDbType.UInt24: case MySqlDbType.Int32: case MySqlDbType.Year: case MySqlDbType.Null:
                        t.Type = 0x26; t.Length = 4; break;
                    case MySqlDbType.UInt32: case MySqlDbType.Int64: case MySqlDbType.UInt64: t.Type = 0x26; t.Length = 8; break;
                    case MySqlDbType.Bit: if (size == 1) { t.Type = 0x68; t.Length = 1; } else { t.Type = 0x26; t.Length = 8; } break;
                    case MySqlDbType.Bool: t.Type = 0x68; t.Length = 1; break;
                    case MySqlDbType.Decimal: case MySqlDbType.NewDecimal:
                        {
                            // wider than 38 digits: SQL Server's own rule, the scale gives way down to 6
                            int p = Math.Max(c.NumericPrecision ?? 38, 1), s = c.NumericScale ?? 0;
                            if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
                            t.Type = 0x6A; t.Precision = (byte)Math.Max(p, s); t.Scale = (byte)s;
                            break;
                        }
                    case MySqlDbType.Double: t.Type = 0x6D; t.Length = 8; break;
                    case MySqlDbType.Float: t.Type = 0x6D; t.Length = 4; break;
                    case MySqlDbType.DateTime: case MySqlDbType.Timestamp: case MySqlDbType.Newdate: t.Type = 0x6F; t.Length = 8; break;
                    case MySqlDbType.Date: t.Type = 0x28; break;
                    // Every time column is declared with scale 7, whatever precision the column
                    // has. SQL Server declares the scale the column was defined with.
                    case MySqlDbType.Time: t.Type = 0x29; t.Scale = 7; break;
                    case MySqlDbType.Guid: t.Type = 0x24; t.Length = 16; break;
                    case MySqlDbType.Binary: case MySqlDbType.VarBinary: case MySqlDbType.TinyBlob: case MySqlDbType.Blob:
                    case MySqlDbType.MediumBlob: case MySqlDbType.LongBlob: case MySqlDbType.Geometry:
                        t.Type = 0xA5; t.Length = size > 0 && size <= 8000 ? size : 0xFFFF; break;
                    default:
                        // Any other column type, text types included, is declared as nvarchar of
                        // twice the reported size, or as nvarchar(max) past 4000 characters or
                        // with no size. SQL Server reports each column's own type instead.
                        t.Type = 0xE7; t.Length = size > 4000 || size <= 0 ? 0xFFFF : size * 2; break;
                }
                cols.Add(t);
            }
            return cols;
        }

        // SqlCommandBuilder.DeriveParameters: the columns its reader asks for, one row per parameter, @RETURN_VALUE first.
        void DeriveParameters(List<RpcArg> args)
        {
            RpcArg nameArg = Match(args, "@procedure_name");
            ProcInfo info = nameArg == null || nameArg.Value == null ? null : FindProcedure((string)nameArg.Value, true);
            var cols = new List<TypeInfo> {
                TypeInfo.NVarChar("PARAMETER_NAME", 128), TypeInfo.Int("PARAMETER_TYPE", 2), TypeInfo.Int("MANAGED_DATA_TYPE", 2),
                TypeInfo.Int("CHARACTER_MAXIMUM_LENGTH", 4), TypeInfo.Int("NUMERIC_PRECISION", 2), TypeInfo.Int("NUMERIC_SCALE", 2),
                TypeInfo.NVarChar("TYPE_CATALOG_NAME", 128), TypeInfo.NVarChar("TYPE_SCHEMA_NAME", 128), TypeInfo.NVarChar("TYPE_NAME", 128),
                TypeInfo.NVarChar("XML_CATALOGNAME", 128), TypeInfo.NVarChar("XML_SCHEMANAME", 128), TypeInfo.NVarChar("XML_SCHEMACOLLECTIONNAME", 128),
                TypeInfo.Int("SS_DATETIME_PRECISION", 4) };
            w.ColMetadata(cols);
            int rows = 0;
            if (info != null)
            {
                w.Row(cols, new object[] { "@RETURN_VALUE", 4, 8, null, 10, 0, null, null, "int", null, null, null, null });
                rows++;
                foreach (ProcParam p in info.Params)
                {
                    object length = null, precision = null, scale = null;
                    int type = ManagedType(p);
                    if (type == 5) { precision = p.Precision; scale = p.Scale; }
                    else if (type == 3 || type == 10 || type == 12 || type == 22 || type == 21 || type == 1)
                        length = p.CharLength.HasValue && p.CharLength <= 8000 ? (object)p.CharLength.Value : 0;
                    else if (type == 11) length = 0;
                    string name = p.Name.StartsWith("@") ? p.Name : "@" + p.Name;
                    w.Row(cols, new object[] { name, p.Mode == "IN" ? 1 : 2, type, length, precision, scale, null, null, p.DataType, null, null, null, p.DateTimePrecision });
                    rows++;
                }
            }
            w.Done(0xFF, 0x11, 0xC1, rows);
            w.ReturnStatus(0);
            w.Done(0xFE, 0, 0xE0, 0);
            w.End();
        }

        // MariaDB parameter type → SqlDbType number.
        static int ManagedType(ProcParam p)
        {
            switch (p.DataType)
            {
                case "bigint": return 0;                                                        // BigInt
                case "int": case "mediumint": return 8;                                         // Int
                case "smallint": return 16;                                                     // SmallInt
                // A signed tinyint is reported as SmallInt because SQL Server's tinyint holds only
                // 0 to 255; tinyint(1) is reported as Bit.
                case "tinyint": return p.Dtd.Contains("unsigned") ? 20 : p.Dtd == "tinyint(1)" ? 2 : 16;   // TinyInt, Bit, SmallInt
                case "bit": return 2;                                                           // Bit
                case "decimal": return 5;                                                       // Decimal
                case "double": return 6;                                                        // Float
                case "float": return 13;                                                        // Real
                case "datetime": case "timestamp": return 4;                                    // DateTime
                case "date": return 31;                                                         // Date
                case "time": return 32;                                                         // Time
                case "char": return 10;                                                         // NChar
                case "tinytext": case "text": case "mediumtext": case "longtext": return 11;    // NText
                case "binary": return 1;                                                        // Binary
                case "varbinary": case "tinyblob": case "blob": case "mediumblob": case "longblob": return 21;   // VarBinary
                case "uuid": return 14;                                                         // UniqueIdentifier
                default: return 12;                                                             // NVarChar
            }
        }
    }
}
