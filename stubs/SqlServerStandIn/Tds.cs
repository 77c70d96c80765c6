// SQL Server stand-in (TDS server for the tests): TDS tokens and data types, written from the protocol
// documentation [MS-TDS]. TokenWriter builds a server response; TdsReader reads a client request's
// typed values (RPC parameters, bulk-load rows).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>The column types the stand-in returns.</summary>
    public enum ColType { Int, BigInt, Real, Float, DateTime, Date, Bit, Decimal, NVarChar, VarBinary }

    public class Column
    {
        public string Name;
        public ColType Type;
        public byte Precision = 18, Scale;
        public bool Identity;
        public Column(string name, ColType type) { Name = name; Type = type; }
    }

    /// <summary>Type of a value sent by the client (RPC parameter or bulk-load column).</summary>
    class TypeInfo
    {
        public byte Type;
        public int Length;
        public byte Scale;
        public bool Plp;
        public Encoding Encoding;
    }

    class TokenWriter
    {
        // SQL_Latin1_General_CP1_CI_AS
        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        public const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        public const ushort CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;
        public readonly MemoryStream Stream = new MemoryStream();
        readonly BinaryWriter w;
        public TokenWriter() { w = new BinaryWriter(Stream, Encoding.Unicode); }

        public void Byte(byte b) { w.Write(b); }
        public void Int(int v) { w.Write(v); }
        public void Bytes(byte[] b) { w.Write(b); }
        public void BVarChar(string s) { s = s ?? ""; w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }
        public void UsVarChar(string s) { w.Write((ushort)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        // A token with a USHORT length: the body is written by fill.
        void Sized(byte token, Action<TokenWriter> fill)
        {
            var body = new TokenWriter();
            fill(body);
            w.Write(token);
            w.Write((ushort)body.Stream.Length);
            w.Write(body.Stream.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            Sized(0xE3, b => { b.Byte(type); b.BVarChar(newValue); b.BVarChar(oldValue); });
        }

        public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            Sized(0xE3, b => { b.Byte(type); b.Byte((byte)newValue.Length); b.Bytes(newValue); b.Byte((byte)oldValue.Length); b.Bytes(oldValue); });
        }

        /// <summary>
        /// Always reports TDS 7.4 and server version 12.0.2000, whatever the client asked for,
        /// where a real SQL Server reports its own version.
        /// </summary>
        public void LoginAck()
        {
            Sized(0xAD, b =>
            {
                b.Byte(1);                                          // SQL_TSQL
                b.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });     // TDS 7.4
                b.BVarChar("Microsoft SQL Server");
                b.Bytes(new byte[] { 12, 0, 0x07, 0xD0 });          // 12.0.2000
            });
        }

        /// <summary>
        /// Every error goes out with state 1, class 16, server name SqlServerStandIn and an empty
        /// procedure name, where a real SQL Server sets these for each error.
        /// </summary>
        public void Error(int number, string message, int line)
        {
            Sized(0xAA, b =>
            {
                b.Int(number); b.Byte(1); b.Byte(16);
                b.UsVarChar(message); b.BVarChar("SqlServerStandIn"); b.BVarChar(""); b.Int(line);
            });
        }

        public void Done(byte token, ushort status, ushort curCmd, long count)
        {
            w.Write(token); w.Write(status); w.Write(curCmd); w.Write(count);
        }

        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        /// <summary>
        /// Every column is reported nullable, whatever the schema says, where a real SQL Server
        /// reports each column's own nullability.
        /// </summary>
        public void ColMetadata(IList<Column> cols)
        {
            w.Write((byte)0x81);
            w.Write((ushort)cols.Count);
            foreach (var c in cols)
            {
                w.Write(0); w.Write((ushort)(c.Identity ? 0x0011 : 0x0009));  // user type, flags: nullable, identity or updatable
                switch (c.Type)
                {
                    case ColType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case ColType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case ColType.Real: w.Write((byte)0x6D); w.Write((byte)4); break;
                    case ColType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case ColType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    case ColType.Date: w.Write((byte)0x28); break;
                    case ColType.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case ColType.Decimal: w.Write((byte)0x6A); w.Write((byte)17); w.Write(c.Precision); w.Write(c.Scale); break;
                    // Text and binary columns are always described as max-length (0xFFFF) types
                    // with the one fixed collation, where a real SQL Server sends each column's
                    // declared length and collation.
                    case ColType.NVarChar: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Collation); break;
                    case ColType.VarBinary: w.Write((byte)0xA5); w.Write((ushort)0xFFFF); break;
                }
                BVarChar(c.Name);
            }
        }

        public void Row(IList<Column> cols, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < cols.Count; i++)
                Value(cols[i], values[i]);
        }

        void Value(Column c, object v)
        {
            bool plp = c.Type == ColType.NVarChar || c.Type == ColType.VarBinary;
            if (v == null || v is DBNull)
            {
                if (plp) w.Write(ulong.MaxValue); else w.Write((byte)0);
                return;
            }
            switch (c.Type)
            {
                case ColType.Int: w.Write((byte)4); w.Write(Convert.ToInt32(v)); break;
                case ColType.BigInt: w.Write((byte)8); w.Write(Convert.ToInt64(v)); break;
                case ColType.Real: w.Write((byte)4); w.Write(Convert.ToSingle(v)); break;
                case ColType.Float: w.Write((byte)8); w.Write(Convert.ToDouble(v)); break;
                case ColType.Bit: w.Write((byte)1); w.Write((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                case ColType.DateTime:
                    var dt = (DateTime)v;
                    w.Write((byte)8);
                    w.Write((dt.Date - new DateTime(1900, 1, 1)).Days);
                    w.Write((uint)Math.Round(dt.TimeOfDay.Ticks * 300.0 / TimeSpan.TicksPerSecond));
                    break;
                case ColType.Date:
                    int days = (((DateTime)v).Date - DateTime.MinValue).Days;
                    w.Write((byte)3); w.Write((byte)days); w.Write((byte)(days >> 8)); w.Write((byte)(days >> 16));
                    break;
                case ColType.Decimal:
                    decimal d = Math.Round(Convert.ToDecimal(v), c.Scale);
                    for (int s = 0; s < c.Scale; s++) d *= 10;
                    int[] bits = decimal.GetBits(decimal.Truncate(d));
                    w.Write((byte)17); w.Write((byte)(d < 0 ? 0 : 1));
                    w.Write(bits[0]); w.Write(bits[1]); w.Write(bits[2]); w.Write(0);
                    break;
                default:
                    byte[] data = v as byte[] ?? Encoding.Unicode.GetBytes(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                    w.Write((ulong)data.Length);
                    if (data.Length > 0) { w.Write(data.Length); w.Write(data); }
                    w.Write(0);
                    break;
            }
        }
    }

    /// <summary>Reads the parts of a client message that carry typed values.</summary>
    class TdsReader
    {
        public readonly BinaryReader R;
        public TdsReader(byte[] data, int offset)
        {
            R = new BinaryReader(new MemoryStream(data, offset, data.Length - offset));
        }

        public bool AtEnd { get { return R.BaseStream.Position >= R.BaseStream.Length; } }
        public string BVarChar() { int n = R.ReadByte(); return Encoding.Unicode.GetString(R.ReadBytes(n * 2)); }

        /// <summary>
        /// Only the types listed here are accepted, and any other type throws
        /// NotSupportedException, where a real SQL Server accepts every TDS data type.
        /// </summary>
        public TypeInfo ReadTypeInfo()
        {
            var t = new TypeInfo { Type = R.ReadByte() };
            switch (t.Type)
            {
                case 0x28: break;                                             // DATEN
                case 0x6A: case 0x6C:                                         // DECIMALN, NUMERICN
                    t.Length = R.ReadByte(); R.ReadByte(); t.Scale = R.ReadByte(); break;
                case 0x26: case 0x68: case 0x6D: case 0x6F:                   // INTN, BITN, FLTN, DATETIMN
                    t.Length = R.ReadByte(); break;
                case 0xA5:                                                    // BIGVARBINARY
                    t.Length = R.ReadUInt16(); t.Plp = t.Length == 0xFFFF; break;
                case 0xA7: case 0xE7:                                         // BIGVARCHAR, NVARCHAR
                    t.Length = R.ReadUInt16(); t.Plp = t.Length == 0xFFFF;
                    byte[] collation = R.ReadBytes(5);
                    t.Encoding = t.Type == 0xE7 ? Encoding.Unicode : CodePage(collation);
                    break;
                default:
                    throw new NotSupportedException("Type 0x" + t.Type.ToString("X2") + " is not supported.");
            }
            return t;
        }

        /// <summary>
        /// The collation argument is ignored, so varchar values are always decoded with code page
        /// 1252 or, if that is unavailable, another fixed code page, where SQL Server takes the
        /// code page from the collation.
        /// </summary>
        static Encoding CodePage(byte[] collation)
        {
            try { return Encoding.GetEncoding(1252); } catch { return Encoding.GetEncoding(28591); }
        }

        /// <summary>A value of the given type as a .NET value (null for NULL).</summary>
        public object ReadValue(TypeInfo t)
        {
            if (t.Type == 0xA5 || t.Type == 0xA7 || t.Type == 0xE7)
            {
                byte[] data;
                if (t.Plp)
                {
                    ulong total = R.ReadUInt64();
                    if (total == ulong.MaxValue) return null;
                    var ms = new MemoryStream();
                    for (int n = R.ReadInt32(); n != 0; n = R.ReadInt32())
                        ms.Write(R.ReadBytes(n), 0, n);
                    data = ms.ToArray();
                }
                else
                {
                    int n = R.ReadUInt16();
                    if (n == 0xFFFF) return null;
                    data = R.ReadBytes(n);
                }
                return t.Encoding == null ? (object)data : t.Encoding.GetString(data);
            }
            int len = R.ReadByte();
            if (len == 0) return null;
            switch (t.Type)
            {
                case 0x68: return R.ReadByte() != 0;
                case 0x6D: return len == 4 ? R.ReadSingle() : R.ReadDouble();
                case 0x6F:
                    int days = R.ReadInt32(); uint ticks = R.ReadUInt32();
                    return new DateTime(1900, 1, 1).AddDays(days).AddTicks((long)Math.Round(ticks * (double)TimeSpan.TicksPerSecond / 300));
                case 0x28: return ReadDate();
                case 0x6A: case 0x6C:
                    {
                        bool positive = R.ReadByte() == 1;
                        byte[] b = new byte[16];
                        R.Read(b, 0, len - 1);
                        var d = new decimal(BitConverter.ToInt32(b, 0), BitConverter.ToInt32(b, 4), BitConverter.ToInt32(b, 8), !positive, t.Scale);
                        return d;
                    }
                default:
                    switch (len)
                    {
                        case 1: return (long)R.ReadByte();
                        case 2: return (long)R.ReadInt16();
                        case 4: return (long)R.ReadInt32();
                        default: return R.ReadInt64();
                    }
            }
        }

        DateTime ReadDate()
        {
            byte[] b = R.ReadBytes(3);
            return DateTime.MinValue.AddDays(b[0] | (b[1] << 8) | (b[2] << 16));
        }
    }
}
