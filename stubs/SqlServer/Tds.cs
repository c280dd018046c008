// Stands in for Microsoft SQL Server: the TDS 7.4 wire protocol as System.Data.SqlClient speaks it
// (packets, PRELOGIN, LOGIN7, RPC parameters, result tokens).
using System;
using System.Collections.Generic;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    // The kinds of result columns this server sends.
    enum Kind { Int, BigInt, Bit, Float, DateTime, Decimal, Text, TextMax, Bin, Guid }

    // A type as an RPC parameter carries it (TYPE_INFO), kept to echo OUTPUT values back.
    class TypeInfo { public byte Code; public int Len; public byte Prec, Scale; public bool Plp; }

    class Param { public string Name; public bool Out, Default; public TypeInfo Type; public object Value; }

    class Tds
    {
        // Chinese_PRC_CI_AS: LCID 0x0804, case-insensitive, code page 936 for varchar parameters.
        public static readonly byte[] Collation = { 0x04, 0x08, 0xD0, 0x00, 0x00 };
        public static readonly Encoding Ansi = Encoding.GetEncoding(936);
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        readonly Stream s;
        public int PacketSize = 4096;
        public Tds(Stream s) { this.s = s; }

        // One message (all its packets); null when the client has gone.
        public byte[] Read(out byte type, out byte status)
        {
            var ms = new MemoryStream(); type = 0; status = 0; bool first = true;
            while (true)
            {
                var h = ReadN(8); if (h == null) return null;
                if (first) { type = h[0]; status = h[1]; first = false; }
                var body = ReadN((h[2] << 8 | h[3]) - 8); if (body == null) return null;
                ms.Write(body, 0, body.Length);
                if ((h[1] & 1) != 0) return ms.ToArray();
            }
        }

        byte[] ReadN(int n)
        {
            var b = new byte[n]; int o = 0;
            while (o < n) { int k = s.Read(b, o, n - o); if (k <= 0) return null; o += k; }
            return b;
        }

        public void Send(byte type, byte[] data)
        {
            int max = PacketSize - 8, o = 0; byte id = 1;
            do
            {
                int n = Math.Min(max, data.Length - o);
                var p = new byte[n + 8];
                p[0] = type; p[1] = (byte)(o + n >= data.Length ? 1 : 0);
                // Bytes 4 and 5 of each packet header (the SPID) stay zero in this stub, whereas
                // SQL Server fills them with the session's process id.
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8); p[6] = id++;
                Array.Copy(data, o, p, 8, n);
                s.Write(p, 0, p.Length); o += n;
            } while (o < data.Length);
            s.Flush();
        }

        public static byte[] PreloginAnswer()
        {
            // VERSION 15.0.2000, ENCRYPTION NOT_SUP (no TLS), INSTOPT 0, MARS off.
            return new byte[] { 0, 0, 21, 0, 6, 1, 0, 27, 0, 1, 2, 0, 28, 0, 1, 4, 0, 29, 0, 1, 0xFF,
                15, 0, 0x07, 0xD0, 0, 0, 2, 0, 0 };
        }

        // LOGIN7: user name, database and requested packet size.
        public static void ParseLogin(byte[] d, out string user, out string db, out int packet)
        {
            // Only the packet size, user name and database are read here; the password and the
            // other LOGIN7 fields are ignored, whereas SQL Server authenticates the login with
            // them.
            packet = BitConverter.ToInt32(d, 8);
            Func<int, string> str = at => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
            user = str(40); db = str(68);
        }

        // ---- reading RPC parameters ----
        public static TypeInfo ReadType(BinaryReader r)
        {
            var t = new TypeInfo { Code = r.ReadByte() };
            switch (t.Code)
            {
                case 0x30: case 0x32: t.Len = 1; break;
                case 0x34: t.Len = 2; break;
                case 0x38: case 0x3A: case 0x3B: case 0x7A: t.Len = 4; break;
                case 0x3C: case 0x3D: case 0x3E: case 0x7F: t.Len = 8; break;
                case 0x1F: t.Len = 0; break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: t.Len = r.ReadByte(); break;
                case 0x6A: case 0x6C: t.Len = r.ReadByte(); t.Prec = r.ReadByte(); t.Scale = r.ReadByte(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = r.ReadByte(); break;
                case 0xA5: case 0xAD: t.Len = r.ReadUInt16(); break;
                case 0xA7: case 0xAF: case 0xE7: case 0xEF: t.Len = r.ReadUInt16(); r.ReadBytes(5); break;
                case 0x22: t.Len = r.ReadInt32(); break;
                case 0x23: case 0x63: t.Len = r.ReadInt32(); r.ReadBytes(5); break;
                case 0xF1: r.ReadByte(); t.Len = 0xFFFF; break;
                // Parameter types outside this list, such as sql_variant (0x62) or table-valued
                // parameters (0xF3), raise error 8009 in this stub, while SQL Server accepts them.
                default: throw new SqlError(8009, "The parameter type 0x" + t.Code.ToString("X2") + " is not supported by this server.");
            }
            t.Plp = t.Len == 0xFFFF && (t.Code >= 0xA5 || t.Code == 0xF1);
            return t;
        }

        static bool Fixed(byte c) { return c == 0x30 || c == 0x32 || c == 0x34 || c == 0x38 || c == 0x3A || c == 0x3B || c == 0x7A || c == 0x3C || c == 0x3D || c == 0x3E || c == 0x7F || c == 0x1F; }

        public static object ReadValue(BinaryReader r, TypeInfo t)
        {
            byte[] b;
            if (Fixed(t.Code)) b = r.ReadBytes(t.Len);
            else if (t.Plp)
            {
                if (r.ReadUInt64() == ulong.MaxValue) return null;
                var ms = new MemoryStream();
                for (int n; (n = r.ReadInt32()) != 0;) ms.Write(r.ReadBytes(n), 0, n);
                b = ms.ToArray();
            }
            else if (t.Code >= 0xA5) { int n = r.ReadUInt16(); if (n == 0xFFFF) return null; b = r.ReadBytes(n); }
            else if (t.Code == 0x22 || t.Code == 0x23 || t.Code == 0x63) { int n = r.ReadInt32(); if (n == -1) return null; b = r.ReadBytes(n); }
            else { int n = r.ReadByte(); if (n == 0) return null; b = r.ReadBytes(n); }
            switch (t.Code)
            {
                case 0x1F: return null;
                case 0x30: case 0x34: case 0x38: case 0x7F: case 0x26:
                    return b.Length == 1 ? b[0] : b.Length == 2 ? BitConverter.ToInt16(b, 0) : b.Length == 4 ? BitConverter.ToInt32(b, 0) : BitConverter.ToInt64(b, 0);
                case 0x32: case 0x68: return b[0] != 0;
                case 0x3B: case 0x3E: case 0x6D: return b.Length == 4 ? BitConverter.ToSingle(b, 0) : BitConverter.ToDouble(b, 0);
                case 0x3C: case 0x7A: case 0x6E:
                    return (b.Length == 4 ? BitConverter.ToInt32(b, 0) : ((long)BitConverter.ToInt32(b, 0) << 32) | BitConverter.ToUInt32(b, 4)) / 10000m;
                case 0x3A: return Base1900.AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2));
                case 0x3D: case 0x6F:
                    if (b.Length == 4) goto case 0x3A;
                    return Base1900.AddDays(BitConverter.ToInt32(b, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(b, 4) / 0.3));
                case 0x28: return Date3(b, 0);
                case 0x29: return new TimeSpan(Time(b, b.Length, t.Scale));
                case 0x2A: case 0x2B: return Date3(b, b.Length - (t.Code == 0x2B ? 5 : 3)).AddTicks(Time(b, b.Length - (t.Code == 0x2B ? 5 : 3), t.Scale));
                case 0x6A: case 0x6C:
                    var m = new byte[b.Length]; Array.Copy(b, 1, m, 0, b.Length - 1);
                    // The cast of the BigInteger to System.Decimal throws OverflowException for
                    // values beyond that type's range of about 28 significant digits, while SQL
                    // Server's decimal and numeric hold up to 38 digits.
                    var d = (decimal)new BigInteger(m) / (decimal)BigInteger.Pow(10, t.Scale);
                    return b[0] == 1 ? d : -d;
                case 0x24: return new Guid(b);
                case 0xA7: case 0xAF: case 0x23: return Ansi.GetString(b);
                case 0xE7: case 0xEF: case 0x63: case 0xF1: return Encoding.Unicode.GetString(b);
                default: return b;
            }
        }

        static DateTime Date3(byte[] b, int o) { return new DateTime(1, 1, 1).AddDays(b[o] | b[o + 1] << 8 | b[o + 2] << 16); }
        static long Time(byte[] b, int n, int scale)
        {
            long v = 0; for (int i = n - 1; i >= 0; i--) v = v << 8 | b[i];
            for (int i = scale; i < 7; i++) v *= 10;
            return v;
        }

        // The column kind that carries an RPC parameter's type back (OUTPUT values).
        public static Kind KindOf(TypeInfo t, out int scale)
        {
            scale = t.Scale;
            switch (t.Code)
            {
                case 0x30: case 0x34: case 0x38: return Kind.Int;
                case 0x7F: return Kind.BigInt;
                case 0x26: return t.Len == 8 ? Kind.BigInt : Kind.Int;
                case 0x32: case 0x68: return Kind.Bit;
                case 0x3B: case 0x3E: case 0x6D: return Kind.Float;
                // Every date and time parameter type, including date, datetime2 and
                // datetimeoffset, comes back as a datetime column. The value is therefore rounded
                // to 1/300 second and the offset is dropped. SQL Server instead returns an OUTPUT
                // value in the parameter's declared type.
                case 0x3A: case 0x3D: case 0x6F: case 0x28: case 0x2A: case 0x2B: return Kind.DateTime;
                case 0x6A: case 0x6C: return Kind.Decimal;
                case 0x3C: case 0x7A: case 0x6E: scale = 4; return Kind.Decimal;
                case 0x24: return Kind.Guid;
                case 0xA5: case 0xAD: case 0x22: return Kind.Bin;
                default: return Kind.TextMax;
            }
        }
    }

    // Builds the token stream of one response.
    class Resp
    {
        readonly MemoryStream ms = new MemoryStream();
        public readonly BinaryWriter W;
        long lastDone = -1;
        public Resp() { W = new BinaryWriter(ms, Encoding.Unicode); }

        public void BVar(string s) { W.Write((byte)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }
        void USVar(string s) { W.Write((ushort)s.Length); W.Write(Encoding.Unicode.GetBytes(s)); }

        public void EnvChange(byte type, string nv, string ov)
        {
            W.Write((byte)0xE3); W.Write((ushort)(3 + 2 * (nv.Length + ov.Length))); W.Write(type); BVar(nv); BVar(ov);
        }
        public void EnvBytes(byte type, byte[] nv, byte[] ov)
        {
            W.Write((byte)0xE3); W.Write((ushort)(3 + nv.Length + ov.Length)); W.Write(type);
            W.Write((byte)nv.Length); W.Write(nv); W.Write((byte)ov.Length); W.Write(ov);
        }

        public void LoginAck()
        {
            const string prog = "Microsoft SQL Server";
            W.Write((byte)0xAD); W.Write((ushort)(10 + 2 * prog.Length)); W.Write((byte)1);
            W.Write(new byte[] { 0x74, 0, 0, 4 }); BVar(prog); W.Write(new byte[] { 15, 0, 0x07, 0xD0 });
        }

        public void Error(int number, string msg, byte cls, string proc = "", int line = 1)
        {
            W.Write((byte)(cls <= 10 ? 0xAB : 0xAA));
            W.Write((ushort)(4 + 1 + 1 + 2 + 2 * msg.Length + 1 + 2 * Server.Name.Length + 1 + 2 * proc.Length + 4));
            W.Write(number); W.Write((byte)1); W.Write(cls); USVar(msg); BVar(Server.Name); BVar(proc); W.Write(line);
        }

        public void Done(byte token, ushort status, ushort cmd, long rows)
        {
            lastDone = ms.Position + 1;
            W.Write(token); W.Write((ushort)(status | 1)); W.Write(cmd); W.Write(rows);
        }

        public void ReturnStatus(int v) { W.Write((byte)0x79); W.Write(v); }

        public void ReturnValue(int ordinal, Param p)
        {
            int scale; var k = Tds.KindOf(p.Type, out scale); var v = Funcs.To(k, p.Value);
            W.Write((byte)0xAC); W.Write((ushort)ordinal); BVar(p.Name); W.Write((byte)1); W.Write(0); W.Write((ushort)0);
            TypeInfo(k, scale); Value(k, scale, v);
        }

        public void ColMetadata(string[] names, Kind[] kinds, int[] scales)
        {
            W.Write((byte)0x81); W.Write((ushort)names.Length);
            for (int i = 0; i < names.Length; i++)
            {
                W.Write(0); W.Write((ushort)1); TypeInfo(kinds[i], scales[i]);
                BVar(names[i].Length > 128 ? names[i].Substring(0, 128) : names[i]);
            }
        }

        public void Row(Kind[] kinds, int[] scales, object[] vals)
        {
            W.Write((byte)0xD1);
            for (int i = 0; i < vals.Length; i++) Value(kinds[i], scales[i], vals[i]);
        }

        void TypeInfo(Kind k, int scale)
        {
            switch (k)
            {
                case Kind.Int: W.Write((byte)0x26); W.Write((byte)4); break;
                case Kind.BigInt: W.Write((byte)0x26); W.Write((byte)8); break;
                case Kind.Bit: W.Write((byte)0x68); W.Write((byte)1); break;
                case Kind.Float: W.Write((byte)0x6D); W.Write((byte)8); break;
                case Kind.DateTime: W.Write((byte)0x6F); W.Write((byte)8); break;
                // Decimal columns and return values are always declared here with precision 38 and
                // a 17-byte length, whatever the source column or parameter had. SQL Server
                // instead sends the declared precision and the matching length.
                case Kind.Decimal: W.Write((byte)0x6C); W.Write((byte)17); W.Write((byte)38); W.Write((byte)scale); break;
                case Kind.Guid: W.Write((byte)0x24); W.Write((byte)16); break;
                case Kind.Bin: W.Write((byte)0xA5); W.Write((ushort)0xFFFF); break;
                default: W.Write((byte)0xE7); W.Write((ushort)(k == Kind.Text ? 8000 : 0xFFFF)); W.Write(Tds.Collation); break;
            }
        }

        // Writes v, already converted by Values.To(kind), in the kind's wire form.
        void Value(Kind k, int scale, object v)
        {
            if (v == null)
            {
                if (k == Kind.Text) W.Write((ushort)0xFFFF);
                else if (k == Kind.TextMax || k == Kind.Bin) W.Write(ulong.MaxValue);
                else W.Write((byte)0);
                return;
            }
            switch (k)
            {
                case Kind.Int: W.Write((byte)4); W.Write((int)v); break;
                case Kind.BigInt: W.Write((byte)8); W.Write((long)v); break;
                case Kind.Bit: W.Write((byte)1); W.Write((byte)((bool)v ? 1 : 0)); break;
                case Kind.Float: W.Write((byte)8); W.Write((double)v); break;
                case Kind.Guid: W.Write((byte)16); W.Write(((Guid)v).ToByteArray()); break;
                case Kind.DateTime:
                    var dt = (DateTime)v; int days = (dt.Date - new DateTime(1900, 1, 1)).Days;
                    long t = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
                    if (t >= 25920000) { days++; t = 0; }
                    W.Write((byte)8); W.Write(days); W.Write((uint)t); break;
                case Kind.Decimal:
                    var d = decimal.Round((decimal)v, scale, MidpointRounding.AwayFromZero);
                    var bi = new BigInteger(Math.Abs(d) * (decimal)BigInteger.Pow(10, scale));
                    var bytes = new byte[16]; var raw = bi.ToByteArray(); Array.Copy(raw, bytes, Math.Min(16, raw.Length));
                    W.Write((byte)17); W.Write((byte)(d < 0 ? 0 : 1)); W.Write(bytes); break;
                case Kind.Text:
                    var s = Encoding.Unicode.GetBytes((string)v); W.Write((ushort)s.Length); W.Write(s); break;
                default:
                    var b = v as byte[] ?? Encoding.Unicode.GetBytes((string)v);
                    W.Write((ulong)b.Length); if (b.Length > 0) { W.Write(b.Length); W.Write(b); } W.Write(0); break;
            }
        }

        // The bytes to send; the last DONE loses its MORE bit.
        public byte[] Finish()
        {
            W.Flush(); var b = ms.ToArray();
            if (lastDone >= 0) b[lastDone] &= 0xFE;
            return b;
        }
        public bool Empty { get { return lastDone < 0; } }
    }

    class SqlError : Exception
    {
        public readonly int Number; public readonly byte Class;
        public SqlError(int number, string msg, byte cls = 16) : base(msg) { Number = number; Class = cls; }
    }
}
