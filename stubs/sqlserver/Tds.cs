// A small stand-in for SQL Server, used because SQL Server can't be had here.
// This file reads TDS messages from the client (packets, TYPE_INFO, values) and writes the server's tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    // A column of a result set, or the type of a parameter (TDS TYPE_INFO).
    sealed class TypeInfo
    {
        public string Name = "";
        public ushort Flags = 0x0009;        // nullable, updateable unknown; 0x0010 = identity
        public byte Type;
        public int Length;                   // max length in bytes; 0xFFFF = (max), sent as PLP
        public byte Precision, Scale;
        public byte[] Raw;                   // the TYPE_INFO bytes exactly as the client sent them

        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };   // SQL_Latin1_General_CP1_CI_AS

        public bool IsPlp { get { return Length == 0xFFFF && (Type == 0xE7 || Type == 0xA7 || Type == 0xA5 || Type == 0xAD || Type == 0xAF || Type == 0xEF); } }
        public bool IsString { get { return Type == 0xE7 || Type == 0xA7 || Type == 0xAF || Type == 0xEF || Type == 0x63 || Type == 0x23; } }

        public static TypeInfo Int(string name, int size) { return new TypeInfo { Name = name, Type = 0x26, Length = size }; }
        public static TypeInfo NVarChar(string name, int chars) { return new TypeInfo { Name = name, Type = 0xE7, Length = chars > 4000 ? 0xFFFF : Math.Max(chars, 1) * 2 }; }
    }

    // One whole client message (all its packets joined), read front to back.
    sealed class TdsReader
    {
        public static readonly Encoding Ansi = Encoding.GetEncoding(1252);
        public byte Type, Status;
        public byte[] Data;
        public int Pos;

        public bool AtEnd { get { return Pos >= Data.Length; } }
        /// <summary>
        /// Only this status bit is looked at. SQL Server also resets the session on the status bit
        /// that asks to keep the open transaction, and this stub ignores that bit.
        /// </summary>
        public bool ResetConnection { get { return (Status & 0x08) != 0; } }

        // Reads one message; null when the client has closed the socket.
        public static TdsReader Read(Stream s)
        {
            var body = new MemoryStream();
            byte[] head = new byte[8];
            TdsReader m = null;
            while (true)
            {
                if (!Fill(s, head, 8)) return null;
                int len = (head[2] << 8) | head[3];
                byte[] part = new byte[len - 8];
                if (!Fill(s, part, part.Length)) return null;
                if (m == null) m = new TdsReader { Type = head[0], Status = head[1] };
                body.Write(part, 0, part.Length);
                if ((head[1] & 0x01) != 0) break;
            }
            m.Data = body.ToArray();
            return m;
        }

        static bool Fill(Stream s, byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = s.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        public byte ReadByte() { return Data[Pos++]; }
        public ushort ReadUInt16() { ushort v = BitConverter.ToUInt16(Data, Pos); Pos += 2; return v; }
        public int ReadInt32() { int v = BitConverter.ToInt32(Data, Pos); Pos += 4; return v; }
        public long ReadInt64() { long v = BitConverter.ToInt64(Data, Pos); Pos += 8; return v; }
        public byte[] ReadBytes(int n) { byte[] b = new byte[n]; Array.Copy(Data, Pos, b, 0, n); Pos += n; return b; }
        public string ReadUnicode(int chars) { string s = Encoding.Unicode.GetString(Data, Pos, chars * 2); Pos += chars * 2; return s; }
        public string ReadBVarChar() { return ReadUnicode(ReadByte()); }
        public string ReadUsVarChar() { return ReadUnicode(ReadUInt16()); }
        public string ReadRestAsUnicode() { return ReadUnicode((Data.Length - Pos) / 2); }

        // ALL_HEADERS in front of SQL batch, RPC and TM requests: only skipped.
        public void SkipAllHeaders() { int total = BitConverter.ToInt32(Data, Pos); Pos += total; }

        // TYPE_INFO of an RPC parameter or of a bulk-load column (bulk: text types carry a table name).
        public TypeInfo ReadTypeInfo(bool bulk)
        {
            int start = Pos;
            var t = new TypeInfo { Type = ReadByte() };
            switch (t.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
                    t.Length = ReadByte(); break;
                case 0x6A: case 0x6C:
                    t.Length = ReadByte(); t.Precision = ReadByte(); t.Scale = ReadByte(); break;
                case 0x28:
                    break;
                case 0xE7: case 0xA7: case 0xAF: case 0xEF:
                    // The five collation bytes are skipped, and all non-Unicode text is read as
                    // code page 1252 (Ansi). SQL Server decodes it with the code page of the
                    // collation that was sent.
                    t.Length = ReadUInt16(); Pos += 5; break;
                case 0xA5: case 0xAD:
                    t.Length = ReadUInt16(); break;
                case 0x63: case 0x23: case 0x22:
                    t.Length = ReadInt32();
                    if (t.Type != 0x22) Pos += 5;
                    if (bulk) { int parts = ReadByte(); for (int i = 0; i < parts; i++) ReadUsVarChar(); }
                    break;
                // Any type not listed, such as the time type that the writer sends as 0x29, is
                // refused here; SQL Server takes it as a parameter type.
                default:
                    throw new NotSupportedException("The stand-in does not take TDS type 0x" + t.Type.ToString("X2") + ".");
            }
            t.Raw = new byte[Pos - start];
            Array.Copy(Data, start, t.Raw, 0, t.Raw.Length);
            return t;
        }

        // One value of the given type, as a .NET value for MariaDB (null for NULL).
        public object ReadValue(TypeInfo t, bool bulk)
        {
            switch (t.Type)
            {
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD:
                    {
                        byte[] b;
                        if (t.IsPlp) b = ReadPlp();
                        else { int n = ReadUInt16(); b = n == 0xFFFF ? null : ReadBytes(n); }
                        return Convert(t.Type, b);
                    }
                case 0x63: case 0x23: case 0x22:
                    {
                        if (bulk) { int ptr = ReadByte(); if (ptr == 0) return null; Pos += ptr + 8; }
                        int n = ReadInt32();
                        return Convert(t.Type, n == -1 ? null : ReadBytes(n));
                    }
            }
            int len = ReadByte();
            if (len == 0) return null;
            switch (t.Type)
            {
                case 0x26:
                    if (len == 1) return ReadByte();
                    if (len == 2) return (short)ReadUInt16();
                    if (len == 4) return ReadInt32();
                    return ReadInt64();
                case 0x68: return ReadByte() != 0;
                case 0x6D:
                    if (len == 4) { float f = BitConverter.ToSingle(Data, Pos); Pos += 4; return f; }
                    double d = BitConverter.ToDouble(Data, Pos); Pos += 8; return d;
                case 0x6E:
                    if (len == 4) return ReadInt32() / 10000m;
                    long hi = ReadInt32(); long lo = (uint)ReadInt32();
                    return ((hi << 32) | lo) / 10000m;
                case 0x6F:
                    if (len == 4) { int days = ReadUInt16(); int mins = ReadUInt16(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
                    int dd = ReadInt32(); uint ticks = (uint)ReadInt32();
                    return new DateTime(1900, 1, 1).AddDays(dd).AddMilliseconds(Math.Round(ticks * 10 / 3.0));
                case 0x6A: case 0x6C:
                    {
                        bool positive = ReadByte() == 1;
                        byte[] mag = new byte[16];
                        Array.Copy(ReadBytes(len - 1), mag, len - 1);
                        return new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), !positive, t.Scale);
                    }
                case 0x24: return new Guid(ReadBytes(16)).ToString();
                case 0x28: return new DateTime(1, 1, 1).AddDays(ReadByte() | (ReadByte() << 8) | (ReadByte() << 16));
            }
            throw new NotSupportedException("The stand-in does not take TDS type 0x" + t.Type.ToString("X2") + ".");
        }

        static object Convert(byte type, byte[] b)
        {
            if (b == null) return null;
            if (type == 0xE7 || type == 0xEF || type == 0x63) return Encoding.Unicode.GetString(b);
            if (type == 0xA7 || type == 0xAF || type == 0x23) return Ansi.GetString(b);
            return b;
        }

        byte[] ReadPlp()
        {
            long total = ReadInt64();
            if (total == -1) return null;
            var ms = new MemoryStream();
            for (int n = ReadInt32(); n != 0; n = ReadInt32()) ms.Write(ReadBytes(n), 0, n);
            return ms.ToArray();
        }

    }

    // Writes the server's answer (type 0x04) as tokens, cut into packets of the negotiated size.
    sealed class TdsWriter
    {
        readonly Stream stream;
        byte[] buf = new byte[4096];
        int n = 8;
        byte packetId = 1;

        public TdsWriter(Stream s) { stream = s; }

        public int PacketSize { set { buf = new byte[value]; n = 8; } }

        public void Byte(int b) { if (n == buf.Length) Flush(false); buf[n++] = (byte)b; }
        public void UInt16(int v) { Byte(v); Byte(v >> 8); }
        public void Int32(int v) { UInt16(v); UInt16(v >> 16); }
        public void Int64(long v) { Int32((int)v); Int32((int)(v >> 32)); }
        public void Bytes(byte[] b)
        {
            for (int i = 0; i < b.Length; )
            {
                if (n == buf.Length) Flush(false);
                int k = Math.Min(b.Length - i, buf.Length - n);
                Array.Copy(b, i, buf, n, k);
                n += k; i += k;
            }
        }
        public void Unicode(string s) { Bytes(Encoding.Unicode.GetBytes(s)); }
        public void BVarChar(string s) { Byte(s.Length); Unicode(s); }
        public void UsVarChar(string s) { UInt16(s.Length); Unicode(s); }

        // Ends the answer: the last packet carries the end-of-message status.
        public void End() { Flush(true); packetId = 1; }

        void Flush(bool last)
        {
            buf[0] = 0x04; buf[1] = (byte)(last ? 1 : 0);
            buf[2] = (byte)(n >> 8); buf[3] = (byte)n;
            // Bytes 4 and 5, the session id, are always 0 here; SQL Server puts the session's id
            // there.
            buf[4] = 0; buf[5] = 0; buf[6] = packetId++; buf[7] = 0;
            stream.Write(buf, 0, n);
            n = 8;
        }

        // ---- tokens ----

        // DONE (0xFD), DONEPROC (0xFE), DONEINPROC (0xFF). Status 0x01 more, 0x02 error, 0x10 count, 0x20 attention.
        public void Done(int token, int status, int curCmd, long count)
        {
            Byte(token); UInt16(status); UInt16(curCmd); Int64(count);
        }

        public void EnvChange(int type, string newValue, string oldValue)
        {
            Byte(0xE3); UInt16(3 + 2 * (newValue.Length + oldValue.Length)); Byte(type);
            BVarChar(newValue); BVarChar(oldValue);
        }

        public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue)
        {
            Byte(0xE3); UInt16(3 + newValue.Length + oldValue.Length); Byte(type);
            Byte(newValue.Length); Bytes(newValue); Byte(oldValue.Length); Bytes(oldValue);
        }

        public void Error(int number, int state, int cls, string message, string proc, int line)
        {
            if (message.Length > 4000) message = message.Substring(0, 4000);
            if (proc.Length > 128) proc = proc.Substring(0, 128);
            Byte(cls > 10 ? 0xAA : 0xAB);
            UInt16(4 + 1 + 1 + 2 + 2 * message.Length + 1 + 1 + 2 * proc.Length + 4);
            // The server-name field is always sent empty, whereas SQL Server names itself there.
            Int32(number); Byte(state); Byte(cls); UsVarChar(message); BVarChar(""); BVarChar(proc); Int32(line);
        }

        public void LoginAck()
        {
            const string name = "Microsoft SQL Server";
            Byte(0xAD); UInt16(1 + 4 + 1 + 2 * name.Length + 4);
            // The TDS version and server version are fixed bytes, whatever the client asked for in
            // LOGIN7. SQL Server answers with the TDS version it settles on with that client.
            Byte(0x01); Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 }); BVarChar(name); Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });
        }

        public void ReturnStatus(int value) { Byte(0x79); Int32(value); }

        // An Output/InputOutput parameter sent back in the client's own TYPE_INFO.
        public void ReturnValue(int ordinal, string name, TypeInfo t, object value)
        {
            Byte(0xAC); UInt16(ordinal); BVarChar(name); Byte(0x01); Int32(0); UInt16(0);
            Bytes(t.Raw); Value(t, value);
        }

        // A scalar function's result (status 2, no name): the client gives it to its ReturnValue parameter.
        // Text as nvarchar(4000), a number (one wider than an int RETURN) as bigint.
        public void FunctionResult(object value)
        {
            TypeInfo t = value is string ? TypeInfo.NVarChar("", 4000) : TypeInfo.Int("", 8);
            Byte(0xAC); UInt16(0); BVarChar(""); Byte(0x02); Int32(0); UInt16(0);
            TypeInfoBytes(t); Value(t, value);
        }

        public void ColMetadata(List<TypeInfo> cols)
        {
            Byte(0x81); UInt16(cols.Count);
            foreach (TypeInfo c in cols)
            {
                Int32(0); UInt16(c.Flags); TypeInfoBytes(c);
                string name = c.Name.Length > 128 ? c.Name.Substring(0, 128) : c.Name;
                BVarChar(name);
            }
        }

        void TypeInfoBytes(TypeInfo c)
        {
            Byte(c.Type);
            switch (c.Type)
            {
                case 0x26: case 0x68: case 0x6D: case 0x6F: case 0x24: Byte(c.Length); break;
                // A decimal is declared, and later written by Put, at 17 bytes whatever its
                // precision. SQL Server uses the smallest of 5, 9, 13 or 17 bytes that fits the
                // precision.
                case 0x6A: Byte(0x11); Byte(c.Precision); Byte(c.Scale); break;
                case 0x29: Byte(c.Scale); break;
                case 0xE7: UInt16(c.Length); Bytes(TypeInfo.Collation); break;
                case 0xA5: UInt16(c.Length); break;
            }
        }

        public void Row(List<TypeInfo> cols, object[] values)
        {
            // every value is converted before the first byte is written, so a bad value leaves no half-written row
            object[] ready = new object[cols.Count];
            for (int i = 0; i < cols.Count; i++) ready[i] = Prepare(cols[i], values[i]);
            Byte(0xD1);
            for (int i = 0; i < cols.Count; i++) Put(cols[i], ready[i]);
        }

        public void Value(TypeInfo t, object v) { Put(t, Prepare(t, v)); }

        // What MariaDB gave → the .NET value written for the TYPE_INFO (strings and binaries as their bytes).
        static object Prepare(TypeInfo t, object v)
        {
            if (v == null || v is DBNull) return null;
            CultureInfo inv = CultureInfo.InvariantCulture;
            switch (t.Type)
            {
                case 0x26:
                    if (t.Length == 1) return (long)System.Convert.ToByte(v, inv);
                    if (t.Length == 2) return (long)System.Convert.ToInt16(v, inv);
                    if (t.Length == 4) return (long)System.Convert.ToInt32(v, inv);
                    return System.Convert.ToInt64(v, inv);
                case 0x68: return System.Convert.ToBoolean(v, inv);
                case 0x6D: return System.Convert.ToDouble(v, inv);
                case 0x6E: case 0x6A: case 0x6C: return System.Convert.ToDecimal(v, inv);
                case 0x6F: case 0x28: return System.Convert.ToDateTime(v, inv);
                case 0x29: return v is TimeSpan ? (TimeSpan)v : System.Convert.ToDateTime(v, inv).TimeOfDay;
                case 0x24: return v is Guid ? (Guid)v : new Guid(v.ToString());
                case 0xA5: case 0xAD: case 0x22:
                    return v is byte[] ? (byte[])v : Encoding.UTF8.GetBytes(Text(v));
            }
            string s = Text(v);
            bool wide = t.Type == 0xE7 || t.Type == 0xEF || t.Type == 0x63;
            int max = wide ? t.Length / 2 : t.Length;
            // an output parameter (the client's own TYPE_INFO) is cut to the size the client declared
            if (t.Raw != null && !t.IsPlp && t.Type != 0x63 && t.Type != 0x23 && s.Length > max) s = s.Substring(0, max);
            return wide ? Encoding.Unicode.GetBytes(s) : TdsReader.Ansi.GetBytes(s);
        }

        void Put(TypeInfo t, object v)
        {
            if (v == null)
            {
                if (t.IsPlp) Int64(-1);
                else if (t.Type == 0xE7 || t.Type == 0xA7 || t.Type == 0xAF || t.Type == 0xEF || t.Type == 0xA5 || t.Type == 0xAD) UInt16(0xFFFF);
                else if (t.Type == 0x63 || t.Type == 0x23 || t.Type == 0x22) Int32(-1);
                else Byte(0);
                return;
            }
            switch (t.Type)
            {
                case 0x26:
                    Byte(t.Length);
                    for (int i = 0; i < t.Length; i++) Byte((int)((long)v >> (8 * i)));
                    return;
                case 0x68: Byte(1); Byte((bool)v ? 1 : 0); return;
                case 0x6D:
                    Byte(t.Length);
                    Bytes(t.Length == 4 ? BitConverter.GetBytes((float)(double)v) : BitConverter.GetBytes((double)v));
                    return;
                case 0x6E:
                    {
                        long x = (long)Math.Round((decimal)v * 10000m);
                        Byte(t.Length);
                        if (t.Length == 4) Int32((int)x); else { Int32((int)(x >> 32)); Int32((int)x); }
                        return;
                    }
                case 0x6F:
                    {
                        DateTime d = (DateTime)v;
                        int days = (int)(d.Date - new DateTime(1900, 1, 1)).TotalDays;
                        Byte(t.Length);
                        if (t.Length == 4) { UInt16(days); UInt16((int)Math.Round(d.TimeOfDay.TotalMinutes)); return; }
                        long ticks = (long)Math.Round(d.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond);
                        if (ticks >= 25920000) { days++; ticks = 0; }
                        Int32(days); Int32((int)ticks);
                        return;
                    }
                case 0x6A: case 0x6C:
                    {
                        int[] bits = decimal.GetBits(Math.Round((decimal)v, Math.Min((int)t.Scale, 28)));
                        BigInteger mag = new BigInteger((uint)bits[0]) | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[2]) << 64;
                        mag *= BigInteger.Pow(10, t.Scale - ((bits[3] >> 16) & 0xFF));
                        byte[] b = new byte[16];
                        mag.TryWriteBytes(b, out _, true);
                        Byte(17); Byte(bits[3] < 0 ? 0 : 1); Bytes(b);
                        return;
                    }
                case 0x24: Byte(16); Bytes(((Guid)v).ToByteArray()); return;
                case 0x28:
                    {
                        int days = (int)(((DateTime)v).Date - new DateTime(1, 1, 1)).TotalDays;
                        Byte(3); Byte(days); Byte(days >> 8); Byte(days >> 16);
                        return;
                    }
                case 0x29:
                    {
                        long ticks = ((TimeSpan)v).Ticks;
                        Byte(5); Int32((int)ticks); Byte((int)(ticks >> 32));
                        return;
                    }
            }
            byte[] data = (byte[])v;
            if (t.IsPlp)
            {
                Int64(data.Length);
                if (data.Length > 0) { Int32(data.Length); Bytes(data); }
                Int32(0);
            }
            else if (t.Type == 0x63 || t.Type == 0x23 || t.Type == 0x22) { Int32(data.Length); Bytes(data); }
            else { UInt16(data.Length); Bytes(data); }
        }

        static string Text(object v)
        {
            if (v is DateTime) return ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (v is byte[]) return Encoding.UTF8.GetString((byte[])v);
            return System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}
