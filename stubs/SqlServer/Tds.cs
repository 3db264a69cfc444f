// Stands in for SQL Server for this library's tests and tries: the TDS 7.x wire protocol that
// SqlClient speaks (packets, tokens, type infos and values), written from the protocol's public spec.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>One TDS message: its packet type, the status of its first packet, its whole payload and the MARS session it
/// came on (-1 outside MARS).</summary>
sealed record TdsMessage(byte Type, byte Status, byte[] Data, int Sid = -1);

/// <summary>
/// Reads and writes TDS packets (8-byte header, payload split at the negotiated packet size). With MARS the client
/// wraps its packets, after login, in SMP frames (16-byte header: 0x53, flags SYN 1 / ACK 2 / FIN 4 / DATA 8, session
/// id, length, sequence number, window); each session's reply goes back in DATA frames on that session, and each DATA
/// frame received is acknowledged with a window four frames past it.
/// </summary>
sealed class TdsStream(Stream stream, ushort spid)
{
    public int PacketSize = 4096;
    byte _packetId;
    readonly Dictionary<int, MemoryStream> _pending = []; // per session: TDS bytes received, not yet whole packets
    readonly Dictionary<int, (byte Type, byte Status, MemoryStream Data)> _messages = [];
    readonly Dictionary<int, (uint Seq, uint Window)> _smp = [];

    public TdsMessage Read()
    {
        while (NextPacket(out int sid) is { } packet) {
            if (!_messages.TryGetValue(sid, out var m)) _messages[sid] = m = (packet[0], packet[1], new MemoryStream());
            m.Data.Write(packet, 8, packet.Length - 8);
            if ((packet[1] & 0x01) == 0) continue;
            _messages.Remove(sid);
            return new TdsMessage(m.Type, m.Status, m.Data.ToArray(), sid);
        }
        return null;
    }

    /// <summary>The next whole TDS packet and the session it came on, or null when the client is gone.</summary>
    byte[] NextPacket(out int sid)
    {
        while (true) {
            foreach (var (id, buffer) in _pending)
                if (TakePacket(buffer) is { } p) { sid = id; return p; }
            sid = -1;
            var header = new byte[16];
            if (!Fill(header, 0, 1)) return null;
            if (header[0] != 0x53) { // a plain TDS packet
                if (!Fill(header, 1, 7)) return null;
                var packet = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2))];
                Array.Copy(header, packet, 8);
                return Fill(packet, 8, packet.Length - 8) ? packet : null;
            }
            if (!Fill(header, 1, 15)) return null;
            int session = BinaryPrimitives.ReadUInt16LittleEndian(header.AsSpan(2));
            var data = new byte[BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(4)) - 16];
            if (!Fill(data, 0, data.Length)) return null;
            switch (header[1]) {
                case 0x01: _pending[session] = new MemoryStream(); lock (_smp) _smp[session] = (0, 4); break;
                case 0x04: _pending.Remove(session); break;
                case 0x08:
                    _pending[session].Write(data);
                    lock (_smp) _smp[session] = (_smp[session].Seq, BinaryPrimitives.ReadUInt32LittleEndian(header.AsSpan(8)) + 5);
                    Send(0x02, session, []);
                    break;
            }
        }
    }

    static byte[] TakePacket(MemoryStream buffer)
    {
        var bytes = buffer.GetBuffer();
        if (buffer.Length < 8 || buffer.Length < BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(2))) return null;
        var packet = bytes.AsSpan(0, BinaryPrimitives.ReadUInt16BigEndian(bytes.AsSpan(2))).ToArray();
        var rest = bytes.AsSpan(packet.Length, (int)buffer.Length - packet.Length).ToArray();
        buffer.SetLength(0);
        buffer.Write(rest);
        return packet;
    }

    bool Fill(byte[] buffer, int offset, int count)
    {
        for (int n = 0, r; n < count; n += r)
            if ((r = stream.Read(buffer, offset + n, count - n)) == 0) return false;
        return true;
    }

    /// <summary>Writes one SMP frame (flags, session, payload), under the lock that keeps frames whole.</summary>
    void Send(byte flags, int session, byte[] payload)
    {
        var frame = new byte[16 + payload.Length];
        lock (_smp) {
            var (seq, window) = _smp[session];
            if (flags == 0x08) _smp[session] = (seq + 1, window);
            frame[0] = 0x53;
            frame[1] = flags;
            BinaryPrimitives.WriteUInt16LittleEndian(frame.AsSpan(2), (ushort)session);
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(4), (uint)frame.Length);
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(8), flags == 0x08 ? seq : seq - 1);
            BinaryPrimitives.WriteUInt32LittleEndian(frame.AsSpan(12), window);
            payload.CopyTo(frame, 16);
            stream.Write(frame);
            stream.Flush();
        }
    }

    public void Write(byte type, byte[] payload, int sid = -1)
    {
        int max = PacketSize - 8, offset = 0;
        do {
            int len = Math.Min(max, payload.Length - offset);
            var packet = new byte[len + 8];
            packet[0] = type;
            packet[1] = (byte)(offset + len >= payload.Length ? 0x01 : 0x00);
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(2), (ushort)(len + 8));
            BinaryPrimitives.WriteUInt16BigEndian(packet.AsSpan(4), spid);
            packet[6] = ++_packetId;
            Array.Copy(payload, offset, packet, 8, len);
            if (sid >= 0) Send(0x08, sid, packet);
            else lock (_smp) stream.Write(packet);
            offset += len;
        } while (offset < payload.Length);
        lock (_smp) stream.Flush();
    }
}

/// <summary>Little-endian reader over a message payload.</summary>
sealed class TdsReader(byte[] data, int pos = 0)
{
    public int Pos = pos;
    public bool AtEnd => Pos >= data.Length;
    public byte Byte() => data[Pos++];
    public byte Peek() => data[Pos];
    public ushort UShort() { var v = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(Pos)); Pos += 2; return v; }
    public int Int() { var v = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(Pos)); Pos += 4; return v; }
    public long Long() { var v = BinaryPrimitives.ReadInt64LittleEndian(data.AsSpan(Pos)); Pos += 8; return v; }
    public byte[] Bytes(int n) { var v = data.AsSpan(Pos, n).ToArray(); Pos += n; return v; }
    public string Ucs2(int chars) { var v = Encoding.Unicode.GetString(data, Pos, chars * 2); Pos += chars * 2; return v; }
    public string BVarChar() => Ucs2(Byte());
    public string UsVarChar() => Ucs2(UShort());

    /// <summary>Skips ALL_HEADERS (TDS 7.2+) and returns the transaction descriptor it carries, if any.</summary>
    public long AllHeaders()
    {
        int start = Pos, total = Int();
        long descriptor = 0;
        while (Pos < start + total) {
            int at = Pos, len = Int();
            // Only the transaction descriptor header (type 2) is read. A query notification header
            // is stepped over like any other, so no notification is registered, whereas SQL Server
            // sets one up from it.
            if (UShort() == 2) descriptor = Long();
            Pos = at + len;
        }
        return descriptor;
    }

    /// <summary>Reads a TYPE_INFO as SqlClient sends it for RPC parameters.</summary>
    public TdsTypeInfo TypeInfo()
    {
        var t = new TdsTypeInfo { Type = Byte() };
        switch (t.Type) {
            case Tds.INTN: case Tds.BITN: case Tds.FLTN: case Tds.MONEYN: case Tds.DATETIMN: case Tds.GUID:
                t.MaxLen = Byte(); break;
            case Tds.DECIMALN: case Tds.NUMERICN:
                t.MaxLen = Byte(); t.Precision = Byte(); t.Scale = Byte(); break;
            case Tds.TIMEN: case Tds.DATETIME2N: case Tds.DATETIMEOFFSETN:
                t.Scale = Byte(); break;
            case Tds.BIGVARCHR: case Tds.BIGCHAR: case Tds.NVARCHAR: case Tds.NCHAR:
                t.MaxLen = UShort(); t.Collation = Bytes(5); break;
            case Tds.BIGVARBIN: case Tds.BIGBINARY:
                t.MaxLen = UShort(); break;
            case Tds.TEXT: case Tds.NTEXT:
                t.MaxLen = Int(); t.Collation = Bytes(5); break;
            case Tds.IMAGE:
                t.MaxLen = Int(); break;
            case Tds.DATEN: break;
            default:
                // A table-valued, XML, sql_variant or CLR user-defined type parameter reaches this
                // branch and throws, whereas SQL Server accepts each of these as an RPC parameter.
                if (Tds.FixedLength(t.Type) == 0) throw new NotSupportedException($"TDS parameter type 0x{t.Type:X2} is not supported by the stand-in");
                break;
        }
        return t;
    }

    /// <summary>Reads one value of the given TYPE_INFO as a CLR value (DBNull for NULL).</summary>
    public object Value(TdsTypeInfo t)
    {
        int fixedLen = Tds.FixedLength(t.Type);
        int len;
        if (fixedLen > 0) len = fixedLen;
        else if (t.Type is Tds.BIGVARCHR or Tds.BIGCHAR or Tds.NVARCHAR or Tds.NCHAR or Tds.BIGVARBIN or Tds.BIGBINARY) {
            if (t.MaxLen == 0xFFFF) return Plp(t);
            len = UShort();
            if (len == 0xFFFF) return DBNull.Value;
        } else if (t.Type is Tds.TEXT or Tds.NTEXT or Tds.IMAGE) {
            len = Int();
            if (len == -1) return DBNull.Value;
        } else {
            len = Byte();
            if (len == 0) return DBNull.Value;
        }
        var b = Bytes(len);
        return Tds.Decode(t, b);
    }

    object Plp(TdsTypeInfo t)
    {
        if ((ulong)Long() == ulong.MaxValue) return DBNull.Value;
        var all = new MemoryStream();
        for (int chunk; (chunk = Int()) != 0;) all.Write(Bytes(chunk));
        return Tds.Decode(t, all.ToArray());
    }
}

sealed class TdsTypeInfo
{
    public byte Type, Precision, Scale;
    public int MaxLen;
    public byte[] Collation;
}

/// <summary>Little-endian token writer for a response payload.</summary>
sealed class TdsWriter
{
    readonly MemoryStream _s = new();
    public byte[] ToArray() => _s.ToArray();
    public void Byte(byte v) => _s.WriteByte(v);
    public void UShort(int v) { Span<byte> b = stackalloc byte[2]; BinaryPrimitives.WriteUInt16LittleEndian(b, (ushort)v); _s.Write(b); }
    public void Int(int v) { Span<byte> b = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(b, v); _s.Write(b); }
    public void Long(long v) { Span<byte> b = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(b, v); _s.Write(b); }
    public void Bytes(ReadOnlySpan<byte> v) => _s.Write(v);
    public void BVarChar(string v) { Byte((byte)v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }
    public void UsVarChar(string v) { UShort(v.Length); Bytes(Encoding.Unicode.GetBytes(v)); }

    public void EnvChange(byte type, string newValue, string oldValue)
    {
        Byte(0xE3);
        UShort(3 + 2 * (newValue.Length + oldValue.Length));
        Byte(type); BVarChar(newValue); BVarChar(oldValue);
    }

    public void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        Byte(0xE3);
        UShort(3 + newValue.Length + oldValue.Length);
        Byte(type);
        Byte((byte)newValue.Length); Bytes(newValue);
        Byte((byte)oldValue.Length); Bytes(oldValue);
    }

    public void LoginAck(uint tdsVersion, string progName)
    {
        Byte(0xAD);
        UShort(1 + 4 + 1 + 2 * progName.Length + 4);
        Byte(1);
        Span<byte> v = stackalloc byte[4];
        BinaryPrimitives.WriteUInt32BigEndian(v, tdsVersion);
        Bytes(v);
        BVarChar(progName);
        Bytes([10, 50, 0x06, 0x40]); // presents itself as version 10.50.1600
    }

    /// <summary>ERROR (0xAA) or INFO (0xAB) token.</summary>
    public void Message(byte token, int number, byte state, byte cls, string text, string server)
    {
        Byte(token);
        UShort(4 + 1 + 1 + 2 + 2 * text.Length + 1 + 2 * server.Length + 1 + 4);
        Int(number); Byte(state); Byte(cls);
        // The procedure name is always empty and the line number always 1, whereas SQL Server
        // reports the procedure and line that raised the error or message.
        UsVarChar(text); BVarChar(server); BVarChar("");
        Int(1);
    }

    /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF).</summary>
    public void Done(byte token, int status, int curCmd, long rows)
    {
        Byte(token); UShort(status); UShort(curCmd); Long(rows);
    }

    public void ReturnStatus(int value) { Byte(0x79); Int(value); }

    /// <summary>RETURNVALUE: an output parameter's value (as SQLite gives it, or as the client sent it) after an RPC.</summary>
    public void ReturnValue(int ordinal, string name, object value)
    {
        // The value is turned into a long, double or text before its type is inferred, so the type
        // sent follows that converted value and not the parameter's declared type. SQL Server
        // returns an output parameter in its declared type, for example decimal, bit, datetime or
        // uniqueidentifier.
        value = value switch { bool b => b ? 1L : 0L, decimal m => (double)m, DateTime d => DateText.ToText(d), Guid g => g.ToString().ToUpperInvariant(), _ => value };
        var type = SqlType.Infer([value]);
        Byte(0xAC); UShort(ordinal); BVarChar(name); Byte(1); Int(0); UShort(1);
        type.WriteTypeInfo(this);
        type.WriteValue(this, value);
    }

    public void ColMetadata(IList<Column> columns)
    {
        Byte(0x81);
        UShort(columns.Count);
        foreach (var c in columns) {
            Int(c.Type.Name == "timestamp" ? 80 : 0); // user type
            UShort(c.Flags);
            c.Type.WriteTypeInfo(this);
            BVarChar(c.Name);
        }
    }

    public void Row(IList<Column> columns, object[] values)
    {
        Byte(0xD1);
        for (int i = 0; i < columns.Count; i++) columns[i].Type.WriteValue(this, values[i]);
    }
}

/// <summary>A result column; Flags as COLMETADATA sends them (default: nullable, updatable unknown).</summary>
sealed record Column(string Name, SqlType Type, int Flags = Column.DefaultFlags)
{
    public const int DefaultFlags = 0x0009;
}

/// <summary>TDS constants and value codecs shared by parameters and result columns.</summary>
static class Tds
{
    public const byte INT1 = 0x30, BIT = 0x32, INT2 = 0x34, INT4 = 0x38, DATETIM4 = 0x3A, FLT4 = 0x3B, MONEY = 0x3C,
        DATETIME = 0x3D, FLT8 = 0x3E, MONEY4 = 0x7A, INT8 = 0x7F, GUID = 0x24, INTN = 0x26, BITN = 0x68,
        DECIMALN = 0x6A, NUMERICN = 0x6C, FLTN = 0x6D, MONEYN = 0x6E, DATETIMN = 0x6F, DATEN = 0x28, TIMEN = 0x29,
        DATETIME2N = 0x2A, DATETIMEOFFSETN = 0x2B, BIGVARBIN = 0xA5, BIGVARCHR = 0xA7, BIGBINARY = 0xAD,
        BIGCHAR = 0xAF, NVARCHAR = 0xE7, NCHAR = 0xEF, TEXT = 0x23, NTEXT = 0x63, IMAGE = 0x22;

    /// <summary>SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case/kana/width-insensitive, sort id 52 (code page 1252).</summary>
    public static readonly byte[] Collation = [0x09, 0x04, 0xD0, 0x00, 0x34];
    public static readonly Encoding Ansi;

    static Tds()
    {
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Ansi = Encoding.GetEncoding(1252);
    }

    public static int FixedLength(byte type) => type switch {
        INT1 or BIT => 1, INT2 => 2, INT4 or DATETIM4 or FLT4 or MONEY4 => 4, MONEY or DATETIME or FLT8 or INT8 => 8, _ => 0
    };

    static readonly DateTime Epoch1900 = new(1900, 1, 1);

    public static object Decode(TdsTypeInfo t, byte[] b)
    {
        switch (t.Type) {
            case INT1: case INT2: case INT4: case INT8: case INTN:
                return b.Length switch { 1 => (long)b[0], 2 => (long)BitConverter.ToInt16(b), 4 => (long)BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) };
            case BIT: case BITN: return b[0] != 0;
            case FLT4: case FLT8: case FLTN: return b.Length == 4 ? (double)BitConverter.ToSingle(b) : BitConverter.ToDouble(b);
            case MONEY: case MONEY4: case MONEYN:
                return b.Length == 4 ? BitConverter.ToInt32(b) / 10000m
                    : ((long)BitConverter.ToInt32(b) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
            case DECIMALN: case NUMERICN:
                var mag = (decimal)new BigInteger(b.AsSpan(1), isUnsigned: true);
                return (b[0] == 1 ? mag : -mag) / Pow10(t.Scale);
            case DATETIME: case DATETIM4: case DATETIMN:
                return b.Length == 4
                    ? Epoch1900.AddDays(BitConverter.ToUInt16(b)).AddMinutes(BitConverter.ToUInt16(b, 2))
                    : DateText.FromTicks(BitConverter.ToInt32(b), BitConverter.ToUInt32(b, 4));
            case DATEN: return DateTime.MinValue.AddDays(b[0] | b[1] << 8 | b[2] << 16);
            case TIMEN: return new DateTime(TimeUnits(b, b.Length, t.Scale));
            case DATETIME2N: case DATETIMEOFFSETN: {
                int timeLen = t.Type == DATETIME2N ? b.Length - 3 : b.Length - 5;
                var dt = DateTime.MinValue.AddDays(b[timeLen] | b[timeLen + 1] << 8 | b[timeLen + 2] << 16).AddTicks(TimeUnits(b, timeLen, t.Scale));
                // The offset is added to the stored UTC time and then dropped, leaving a plain
                // DateTime in the sender's local time. SQL Server keeps a datetimeoffset value
                // together with its offset.
                return t.Type == DATETIME2N ? dt : dt.AddMinutes(BitConverter.ToInt16(b, timeLen + 3));
            }
            case GUID: return new Guid(b);
            case NVARCHAR: case NCHAR: case NTEXT: return Encoding.Unicode.GetString(b);
            // Non-Unicode text is always decoded as code page 1252, whatever collation bytes the
            // type info carries. SQL Server uses the code page of the value's collation instead.
            case BIGVARCHR: case BIGCHAR: case TEXT: return Ansi.GetString(b);
            default: return b;
        }
    }

    static long TimeUnits(byte[] b, int len, int scale)
    {
        long v = 0;
        for (int i = len - 1; i >= 0; i--) v = v << 8 | b[i];
        for (int i = scale; i < 7; i++) v *= 10;
        return v;
    }

    public static decimal Pow10(int n) { decimal p = 1; while (n-- > 0) p *= 10; return p; }
}

/// <summary>
/// Datetimes are kept in SQLite as text "yyyy-MM-dd HH:mm:ss.fff" on SQL Server's 1/300-second grid, so a
/// value read back and sent again as a parameter compares equal: ms = round(ticks*10/3), ticks = round(ms*3/10).
/// </summary>
static class DateText
{
    public const string Format = "yyyy-MM-dd HH:mm:ss.fff";
    static readonly DateTime Epoch = new(1900, 1, 1);
    const long TicksPerDay = 300L * 86400;
    static readonly string[] Formats = [Format, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyyMMdd",
        "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyyMMdd HH:mm:ss", "MM/dd/yyyy", "MM/dd/yyyy HH:mm:ss"];

    public static DateTime FromTicks(int days, uint ticks) =>
        Epoch.AddDays(days).AddMilliseconds(Math.Round(ticks * 10 / 3.0));

    public static (int Days, uint Ticks) ToTicks(DateTime dt)
    {
        long ms = (long)Math.Round((dt - Epoch).TotalMilliseconds);
        long days = (long)Math.Floor(ms / 86400000.0);
        long t = ((ms - days * 86400000) * 3 + 5) / 10;
        if (t >= TicksPerDay) { days++; t -= TicksPerDay; }
        return ((int)days, (uint)t);
    }

    public static DateTime Canonical(DateTime dt) { var (d, t) = ToTicks(dt); return FromTicks(d, t); }
    public static string ToText(DateTime dt) => Canonical(dt).ToString(Format, CultureInfo.InvariantCulture);
    public static string Now() => ToText(DateTime.Now);

    /// <summary>
    /// The formats are a fixed list read in the invariant culture, so SET DATEFORMAT and SET
    /// LANGUAGE have no effect here. In SQL Server those settings decide how an ambiguous date
    /// string is read.
    /// </summary>
    public static bool TryParse(string s, out DateTime dt) =>
        DateTime.TryParseExact(s.Trim(), Formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)
        || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);

    public static bool IsCanonical(string s) =>
        s.Length == 23 && DateTime.TryParseExact(s, Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
}
