/*
 * Speaks the server side of SQL Server's TDS protocol: TdsWriter encodes login replies, errors,
 * DONE tokens and result sets from values brought over by Column.Convert, and TdsReader decodes
 * request bodies and RPC parameters.
 */
using System.Buffers.Binary;
using System.Globalization;
using System.Text;

namespace SqlServerStub;

/// <summary>Column types this stand-in sends back, all nullable.</summary>
enum Kind { SmallInt, Int, BigInt, Bit, Decimal, Float, DateTime, NVarChar }

sealed class Column {
    public string Name;
    public Kind Kind;
    public byte Precision, Scale;
    public bool Max;    // nvarchar(max), sent as PLP

    public Column(string name, Kind kind) { Name = name; Kind = kind; }

    /// <summary>Brings a value read from MariaDB to the .NET type the column is written with.</summary>
    public object Convert(object v) {
        if (v == null || v is DBNull) return null;
        switch (Kind) {
            case Kind.SmallInt: return System.Convert.ToInt16(v);
            case Kind.Int: return System.Convert.ToInt32(v);
            case Kind.BigInt: return System.Convert.ToInt64(v);
            case Kind.Bit: return System.Convert.ToBoolean(v);
            case Kind.Decimal: return System.Convert.ToDecimal(v);
            case Kind.Float: return System.Convert.ToDouble(v);
            // Dates before 1753, which datetime cannot hold, come back as NULL here, where SQL
            // Server would raise a conversion error.
            case Kind.DateTime: return v is DateTime d && d.Year >= 1753 ? d : null;   // datetime starts at 1753
            default: return v is byte[] b ? Encoding.UTF8.GetString(b) : System.Convert.ToString(v, CultureInfo.InvariantCulture);
        }
    }
}

sealed class ResultSet {
    public List<Column> Columns = new();
    public List<object[]> Rows = new();
}

/// <summary>Builds the tokens of one response message (little-endian).</summary>
sealed class TdsWriter : BinaryWriter {
    // Latin1_General, CI, AS, KS, WS, sort id 52 (code page 1252): text itself always goes as nvarchar.
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    public TdsWriter() : base(new MemoryStream()) { }

    public byte[] ToArray() { Flush(); return ((MemoryStream)BaseStream).ToArray(); }

    public void BVarChar(string s) { Write((byte)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

    public void UsVarChar(string s) { Write((ushort)s.Length); Write(Encoding.Unicode.GetBytes(s)); }

    /// <summary>A token with a two-byte length in front of its body.</summary>
    void Token(byte token, Action<TdsWriter> body) {
        var t = new TdsWriter();
        body(t);
        byte[] b = t.ToArray();
        Write(token); Write((ushort)b.Length); Write(b);
    }

    public void EnvString(byte type, string newValue, string oldValue) =>
        Token(0xE3, t => { t.Write(type); t.BVarChar(newValue); t.BVarChar(oldValue); });

    public void EnvBytes(byte type, byte[] newValue, byte[] oldValue) =>
        Token(0xE3, t => { t.Write(type); t.Write((byte)newValue.Length); t.Write(newValue); t.Write((byte)oldValue.Length); t.Write(oldValue); });

    public void LoginAck() => Token(0xAD, t => {
        t.Write((byte)1);                              // interface: SQL
        t.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }); // TDS 7.4
        // The product name and the version 16.0.1000 are fixed here, while SQL Server sends its
        // own name and build.
        t.BVarChar("SqlServer stand-in");
        t.Write(new byte[] { 16, 0, 0x03, 0xE8 });     // 16.0.1000
    });

    public void Error(int number, string message) => Token(0xAA, t => {
        t.Write(number); t.Write((byte)1); t.Write((byte)16);
        t.UsVarChar(message.Length > 4000 ? message[..4000] : message);
        t.BVarChar("SqlServer"); t.BVarChar(""); t.Write(1);
    });

    /// <summary>DONE 0xFD, DONEPROC 0xFE, DONEINPROC 0xFF; status 0x01 more, 0x02 error, 0x10 count.</summary>
    public void Done(byte token, int status, int curCmd, long count) {
        Write(token); Write((ushort)status); Write((ushort)curCmd); Write(count);
    }

    public void ReturnStatus(int value) { Write((byte)0x79); Write(value); }

    public void Result(ResultSet rs) {
        Write((byte)0x81);
        Write((ushort)rs.Columns.Count);
        foreach (Column c in rs.Columns) {
            // Every column is announced with user type 0 and as nullable, whatever the source
            // allows, while SQL Server reports each column's real nullability.
            Write(0);               // user type
            Write((ushort)0x0001);  // nullable
            switch (c.Kind) {
                case Kind.SmallInt: Write((byte)0x26); Write((byte)2); break;
                case Kind.Int: Write((byte)0x26); Write((byte)4); break;
                case Kind.BigInt: Write((byte)0x26); Write((byte)8); break;
                case Kind.Bit: Write((byte)0x68); Write((byte)1); break;
                case Kind.Decimal: Write((byte)0x6A); Write((byte)17); Write(c.Precision); Write(c.Scale); break;
                case Kind.Float: Write((byte)0x6D); Write((byte)8); break;
                case Kind.DateTime: Write((byte)0x6F); Write((byte)8); break;
                default: Write((byte)0xE7); Write((ushort)(c.Max ? 0xFFFF : 8000)); Write(Collation); break;
            }
            BVarChar(c.Name.Length > 128 ? c.Name[..128] : c.Name);
        }
        foreach (object[] row in rs.Rows) {
            Write((byte)0xD1);
            for (int i = 0; i < row.Length; i++) Value(rs.Columns[i], row[i]);
        }
    }

    void Value(Column c, object v) {
        if (v == null) {
            if (c.Kind != Kind.NVarChar) Write((byte)0);
            else if (c.Max) Write(-1L);
            else Write((ushort)0xFFFF);
            return;
        }
        switch (c.Kind) {
            case Kind.SmallInt: Write((byte)2); Write((short)v); break;
            case Kind.Int: Write((byte)4); Write((int)v); break;
            case Kind.BigInt: Write((byte)8); Write((long)v); break;
            case Kind.Bit: Write((byte)1); Write((bool)v ? (byte)1 : (byte)0); break;
            case Kind.Float: Write((byte)8); Write((double)v); break;
            case Kind.DateTime: {
                DateTime d = (DateTime)v;
                int days = (d.Date - new DateTime(1900, 1, 1)).Days;
                long ticks = (d.TimeOfDay.Ticks * 3 + 50000) / 100000;   // 1/300 second
                if (ticks >= 300L * 86400) { days++; ticks -= 300L * 86400; }
                Write((byte)8); Write(days); Write((uint)ticks);
                break;
            }
            case Kind.Decimal: {
                decimal d = decimal.Round((decimal)v, c.Scale);
                int[] bits = decimal.GetBits(d);
                UInt128 m = ((UInt128)(uint)bits[2] << 64) | ((UInt128)(uint)bits[1] << 32) | (uint)bits[0];
                for (int s = (bits[3] >> 16) & 0xFF; s < c.Scale; s++) m *= 10;
                Write((byte)17); Write(d < 0 ? (byte)0 : (byte)1); Write((ulong)m); Write((ulong)(m >> 64));
                break;
            }
            default: {
                byte[] b = Encoding.Unicode.GetBytes((string)v);
                if (!c.Max) { Write((ushort)b.Length); Write(b); break; }
                Write((long)b.Length);
                if (b.Length > 0) { Write(b.Length); Write(b); }
                Write(0);   // PLP terminator
                break;
            }
        }
    }
}

/// <summary>Reads the body of a request message.</summary>
sealed class TdsReader {
    readonly byte[] b;
    public int Pos;

    public TdsReader(byte[] data) { b = data; }

    public bool More => Pos < b.Length;
    public byte U8() => b[Pos++];
    public ushort U16() { ushort v = BinaryPrimitives.ReadUInt16LittleEndian(b.AsSpan(Pos)); Pos += 2; return v; }
    public int I32() { int v = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(Pos)); Pos += 4; return v; }
    public long I64() { long v = BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Take(int n) { byte[] v = b.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Str(int chars) => Encoding.Unicode.GetString(Take(chars * 2));
    public string BVarChar() => Str(U8());
    public string Rest() => Str((b.Length - Pos) / 2);

    /// <summary>ALL_HEADERS at the start of batch, RPC and transaction-manager requests.</summary>
    public void SkipAllHeaders() { int total = I32(); Pos += total - 4; }

    /// <summary>One RPC parameter: name, status flags (0x01 output, 0x02 default), TYPE_INFO and value.</summary>
    public (string Name, byte Status, object Value) Param() {
        string name = BVarChar();
        byte status = U8();
        return (name, status, TypedValue());
    }

    object TypedValue() {
        byte type = U8();
        int maxLen = 0;
        byte scale = 0;
        switch (type) {
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24: maxLen = U8(); break;   // INTN BITN FLTN MONEYN DATETIMN GUID
            case 0x6A: case 0x6C: maxLen = U8(); U8(); scale = U8(); break;                             // DECIMALN NUMERICN
            case 0x29: case 0x2A: case 0x2B: scale = U8(); break;                                       // TIMEN DATETIME2N DATETIMEOFFSETN
            case 0x28: break;                                                                           // DATEN
            case 0xE7: case 0xEF: case 0xA7: case 0xAF: maxLen = U16(); Pos += 5; break;                // NVARCHAR NCHAR VARCHAR CHAR
            case 0xA5: case 0xAD: maxLen = U16(); break;                                                // VARBINARY BINARY
            // Other types, such as table-valued, xml or sql_variant parameters, throw here, though
            // SQL Server accepts them.
            default: throw new NotSupportedException($"parameter type 0x{type:X2}");
        }
        byte[] d;
        if (maxLen == 0xFFFF) d = Plp();
        else if (type >= 0xA0) { int n = U16(); d = n == 0xFFFF ? null : Take(n); }
        else { int n = U8(); d = n == 0 ? null : Take(n); }
        if (d == null) return null;
        switch (type) {
            case 0x26: return d.Length switch { 1 => (int)d[0], 2 => (int)BitConverter.ToInt16(d), 4 => BitConverter.ToInt32(d), _ => BitConverter.ToInt64(d) };
            case 0x68: return d[0] != 0;
            case 0x6D: return d.Length == 4 ? BitConverter.ToSingle(d) : BitConverter.ToDouble(d);
            case 0x6E: return (d.Length == 4 ? BitConverter.ToInt32(d) : ((long)BitConverter.ToInt32(d) << 32) | BitConverter.ToUInt32(d, 4)) / 10000m;
            case 0x6F:
                if (d.Length == 4) return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(d)).AddMinutes(BitConverter.ToUInt16(d, 2));
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, 4) / 0.3));
            case 0x24: return new Guid(d).ToString();
            case 0x6A: case 0x6C: {
                int Part(int off) => off + 4 <= d.Length ? BitConverter.ToInt32(d, off) : 0;
                return new decimal(Part(1), Part(5), Part(9), d[0] == 0, scale);
            }
            case 0x28: return Date(d, 0);
            case 0x29: return TimeSpan.FromTicks(Time(d, d.Length, scale));
            case 0x2A: return Date(d, d.Length - 3).AddTicks(Time(d, d.Length - 3, scale));
            case 0x2B: return Date(d, d.Length - 5).AddTicks(Time(d, d.Length - 5, scale)).AddMinutes(BitConverter.ToInt16(d, d.Length - 2));
            case 0xE7: case 0xEF: return Encoding.Unicode.GetString(d);
            // varchar and char are read as code page 1252 whatever the skipped collation bytes
            // say, while SQL Server uses the collation sent with each parameter.
            case 0xA7: case 0xAF: return Encoding.GetEncoding(1252).GetString(d);   // the collation sent at login
            default: return d;
        }
    }

    static DateTime Date(byte[] d, int off) => new DateTime(1, 1, 1).AddDays(d[off] | d[off + 1] << 8 | d[off + 2] << 16);

    static long Time(byte[] d, int len, byte scale) {
        long t = 0;
        for (int i = len - 1; i >= 0; i--) t = t << 8 | d[i];
        for (int s = scale; s < 7; s++) t *= 10;
        return t;
    }

    /// <summary>A PLP value: total length (all ones for NULL), then chunks up to a zero-length one.</summary>
    byte[] Plp() {
        if (I64() == -1) return null;
        var ms = new MemoryStream();
        for (int n = I32(); n > 0; n = I32()) ms.Write(Take(n));
        return ms.ToArray();
    }
}
