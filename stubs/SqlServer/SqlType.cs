// Stands in for SQL Server for this library's tests and tries: the SQL Server column types, read back from
// the declared type each column keeps in SQLite (or inferred from the values), and their TDS encoding.
using System.Buffers.Binary;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

sealed partial class SqlType
{
    /// <summary>Lower-case SQL Server type name: int, varchar, decimal, datetime ...</summary>
    public string Name;
    /// <summary>Characters (char types) or bytes (binary types); -1 for max.</summary>
    public int Length;
    public byte Precision, Scale;

    public SqlType(string name, int length = 0, byte precision = 0, byte scale = 0) { Name = name; Length = length; Precision = precision; Scale = scale; }

    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    /// <summary>The type as a SQLite column declares it, for Parse to read back: varchar(30), varchar(-1) for max, decimal(18,2), float(24) for real.</summary>
    public string Declaration => Name switch {
        "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary" => $"{Name}({Length})",
        "decimal" => $"decimal({Precision},{Scale})", "real" => "float(24)", "datetime2" => $"datetime2({Scale})", _ => Name,
    };

    [GeneratedRegex(@"^\s*(\w+)\s*(?:\(\s*(-?\d+|max)\s*(?:,\s*(\d+)\s*)?\))?", RegexOptions.IgnoreCase)]
    private static partial Regex DeclRegex();

    /// <summary>Reads a declared column type (as SQLite keeps it) back into a SQL Server type; null when it names none.</summary>
    public static SqlType Parse(string decl)
    {
        if (string.IsNullOrWhiteSpace(decl)) return null;
        var m = DeclRegex().Match(decl.Replace("[", "").Replace("]", ""));
        if (!m.Success) return null;
        string name = m.Groups[1].Value.ToLowerInvariant();
        int? a = !m.Groups[2].Success ? null : m.Groups[2].Value.Equals("max", StringComparison.OrdinalIgnoreCase) ? -1 : int.Parse(m.Groups[2].Value);
        int? b = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : null;
        return name switch {
            "int" or "integer" => new("int"),
            "smallint" or "tinyint" or "bigint" or "bit" or "money" or "smallmoney" or "datetime" or "smalldatetime"
                or "date" or "uniqueidentifier" => new(name),
            "float" => a is > 0 and <= 24 ? new("real") : new("float"),
            "double" => new("float"),
            // a declared real is kept as float(24); REAL is what SQLite names computed REAL columns (SELECT INTO)
            "real" => new("float"),
            "decimal" or "numeric" or "dec" => new("decimal", 0, (byte)(a ?? 18), (byte)(b ?? 0)),
            "datetime2" or "datetimeoffset" => new("datetime2", 0, 0, (byte)(a ?? 7)),
            "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary" => new(name, a is null or 0 ? 1 : a.Value > 8000 ? -1 : a.Value),
            "sysname" => new("nvarchar", 128),
            "text" or "time" => new("varchar", -1),
            "ntext" or "xml" => new("nvarchar", -1),
            "image" => new("varbinary", -1),
            "timestamp" or "rowversion" => new("timestamp", 8), // kept as the counter's integer, sent as binary(8)
            _ => null,
        };
    }

    /// <summary>Type of a computed column, from its values: integer → int (bigint past int), real → float,
    /// text → nvarchar (datetime when every value is a stored datetime), blob → varbinary, all NULL → nvarchar.</summary>
    public static SqlType Infer(IEnumerable<object> values)
    {
        bool anyLong = false, anyDouble = false, anyString = false, anyBlob = false, allDates = true, bigint = false;
        int maxLen = 1;
        foreach (var v in values) {
            switch (v) {
                case long l: anyLong = true; bigint |= l is < int.MinValue or > int.MaxValue; break;
                case double: anyDouble = true; break;
                case string s: anyString = true; allDates &= DateText.IsCanonical(s); maxLen = Math.Max(maxLen, s.Length); break;
                case byte[] bytes: anyBlob = true; maxLen = Math.Max(maxLen, bytes.Length); break;
            }
        }
        if (anyBlob) return new("varbinary", maxLen > 8000 ? -1 : maxLen);
        if (anyString) return allDates && !anyLong && !anyDouble ? new("datetime") : new("nvarchar", maxLen > 4000 ? -1 : maxLen);
        if (anyDouble) return new("float");
        if (anyLong) return new(bigint ? "bigint" : "int");
        return new("nvarchar", 1);
    }

    /// <summary>Widens a char/binary type to max when a stored value is longer than declared (SQLite keeps no length).</summary>
    public SqlType Fit(IEnumerable<object> values)
    {
        if (Length <= 0 || Name is not ("char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary")) return this;
        bool unicode = Name[0] == 'n';
        int limit = unicode ? 4000 : 8000;
        int longest = values.Select(v => v switch { byte[] b => b.Length, null => 0, _ => unicode ? Str(v).Length : Tds.Ansi.GetByteCount(Str(v)) }).DefaultIfEmpty().Max();
        if (longest <= Length) return this;
        return new(unicode ? "nvarchar" : Name.EndsWith("char") ? "varchar" : "varbinary", longest > limit ? -1 : longest);
    }

    /// <summary>Whether every value can be sent in this type: a CAST's type is given to its column only then. A blank string
    /// is 0 in the number types but decimal, as SQL Server converts it (COALESCE(float_column, '')).</summary>
    public bool Holds(IEnumerable<object> values) => values.All(v => v == null
        || (v is string b && b.Trim().Length == 0 && Name is "int" or "smallint" or "tinyint" or "bigint" or "bit" or "float" or "real" or "money" or "smallmoney")
        || Name switch {
        "char" or "varchar" or "nchar" or "nvarchar" => v is not byte[],
        "binary" or "varbinary" => v is byte[],
        "datetime" or "smalldatetime" or "date" or "datetime2" => v is string s && DateText.TryParse(s, out _),
        "uniqueidentifier" => v is string g && Guid.TryParse(g, out _),
        // a real in an integer type is cut as SQL Server's integer results are (AVG, ROUND)
        "int" => v is long or double && Double(v) is >= int.MinValue and < int.MaxValue + 1.0,
        "smallint" => v is long or double && Double(v) is >= short.MinValue and < short.MaxValue + 1.0,
        "tinyint" => v is long or double && Double(v) is >= 0 and < 256,
        "bigint" or "bit" or "timestamp" => v is long,
        _ => v is long or double, // float, real, decimal, money
    });

    byte TdsType => Name switch {
        "int" or "smallint" or "tinyint" or "bigint" => Tds.INTN,
        "bit" => Tds.BITN, "float" or "real" => Tds.FLTN, "decimal" => Tds.DECIMALN, "money" or "smallmoney" => Tds.MONEYN,
        "datetime" or "smalldatetime" => Tds.DATETIMN, "date" => Tds.DATEN, "datetime2" => Tds.DATETIME2N,
        "char" => Length < 0 ? Tds.BIGVARCHR : Tds.BIGCHAR, "varchar" => Tds.BIGVARCHR,
        "nchar" => Length < 0 ? Tds.NVARCHAR : Tds.NCHAR, "nvarchar" => Tds.NVARCHAR,
        "binary" => Length < 0 ? Tds.BIGVARBIN : Tds.BIGBINARY, "varbinary" => Tds.BIGVARBIN, "timestamp" => Tds.BIGBINARY,
        "uniqueidentifier" => Tds.GUID,
        _ => throw new InvalidOperationException("no TDS type for " + Name),
    };

    int FixedSize => Name switch {
        "tinyint" or "bit" => 1, "smallint" => 2, "int" or "real" or "smallmoney" or "smalldatetime" => 4,
        "bigint" or "float" or "money" or "datetime" => 8, "uniqueidentifier" => 16,
        "decimal" => Precision <= 9 ? 5 : Precision <= 19 ? 9 : Precision <= 28 ? 13 : 17,
        _ => 0,
    };

    bool IsPlp => Length < 0;

    public void WriteTypeInfo(TdsWriter w)
    {
        w.Byte(TdsType);
        switch (TdsType) {
            case Tds.DECIMALN: w.Byte(17); w.Byte(Precision); w.Byte(Scale); break; // as SQL Server: SqlBulkCopy writes values of 17 bytes
            case Tds.DATEN: break;
            case Tds.DATETIME2N: w.Byte(Scale); break;
            case Tds.BIGVARCHR: case Tds.BIGCHAR:
                w.UShort(IsPlp ? 0xFFFF : Length); w.Bytes(Tds.Collation); break;
            case Tds.NVARCHAR: case Tds.NCHAR:
                w.UShort(IsPlp ? 0xFFFF : Length * 2); w.Bytes(Tds.Collation); break;
            case Tds.BIGVARBIN: case Tds.BIGBINARY:
                w.UShort(IsPlp ? 0xFFFF : Length); break;
            default: w.Byte((byte)FixedSize); break;
        }
    }

    /// <summary>Writes a value as SQLite returned it (long, double, string, byte[] or null) in this type.</summary>
    public void WriteValue(TdsWriter w, object v)
    {
        var t = TdsType;
        if (t is Tds.BIGVARCHR or Tds.BIGCHAR or Tds.NVARCHAR or Tds.NCHAR or Tds.BIGVARBIN or Tds.BIGBINARY) {
            if (v == null) { if (IsPlp) w.Long(-1); else w.UShort(0xFFFF); return; }
            byte[] bytes = v is byte[] raw && t is Tds.BIGVARBIN or Tds.BIGBINARY ? raw
                : v is long l && Name == "timestamp" ? BitConverter.GetBytes(BinaryPrimitives.ReverseEndianness(l))
                : t is Tds.BIGVARBIN or Tds.BIGBINARY ? Encoding.UTF8.GetBytes(Str(v))
                : t is Tds.NVARCHAR or Tds.NCHAR ? Encoding.Unicode.GetBytes(Str(v)) : Tds.Ansi.GetBytes(Str(v));
            if (!IsPlp) { w.UShort(bytes.Length); w.Bytes(bytes); return; }
            w.Long(bytes.Length);
            if (bytes.Length > 0) { w.Int(bytes.Length); w.Bytes(bytes); }
            w.Int(0);
            return;
        }
        if (v == null) { w.Byte(0); return; }
        switch (Name) {
            case "tinyint": w.Byte(1); w.Byte((byte)Long(v)); break;
            case "smallint": w.Byte(2); w.UShort((ushort)(short)Long(v)); break;
            case "int": w.Byte(4); w.Int(checked((int)Long(v))); break;
            case "bigint": w.Byte(8); w.Long(Long(v)); break;
            case "bit": w.Byte(1); w.Byte((byte)(v is string s ? (s.Equals("true", StringComparison.OrdinalIgnoreCase) || s == "1" ? 1 : 0) : Long(v) != 0 ? 1 : 0)); break;
            case "float": w.Byte(8); w.Long(BitConverter.DoubleToInt64Bits(Double(v))); break;
            case "real": w.Byte(4); w.Int(BitConverter.SingleToInt32Bits((float)Double(v))); break;
            case "money": { long m = (long)Math.Round(Decimal(v) * 10000); w.Byte(8); w.Int((int)(m >> 32)); w.Int((int)m); break; }
            case "smallmoney": w.Byte(4); w.Int((int)Math.Round(Decimal(v) * 10000)); break;
            case "decimal": {
                var d = Math.Round(Decimal(v), Scale, MidpointRounding.AwayFromZero);
                var mag = new BigInteger(Math.Abs(d) * Tds.Pow10(Scale));
                var bytes = new byte[FixedSize - 1];
                mag.TryWriteBytes(bytes, out _, isUnsigned: true);
                w.Byte((byte)FixedSize); w.Byte((byte)(d < 0 ? 0 : 1)); w.Bytes(bytes);
                break;
            }
            case "datetime": { var (days, ticks) = DateText.ToTicks(Date(v)); w.Byte(8); w.Int(days); w.Int((int)ticks); break; }
            case "smalldatetime": {
                var dt = Date(v); var span = dt - new DateTime(1900, 1, 1);
                w.Byte(4); w.UShort((ushort)span.Days); w.UShort((ushort)Math.Round(span.TotalMinutes - span.Days * 1440.0)); break;
            }
            case "date": { int days = (Date(v).Date - DateTime.MinValue).Days; w.Byte(3); w.Bytes([(byte)days, (byte)(days >> 8), (byte)(days >> 16)]); break; }
            case "datetime2": {
                var dt = Date(v); long units = dt.TimeOfDay.Ticks;
                for (int i = Scale; i < 7; i++) units /= 10;
                int timeLen = Scale <= 2 ? 3 : Scale <= 4 ? 4 : 5, days = (dt.Date - DateTime.MinValue).Days;
                w.Byte((byte)(timeLen + 3));
                for (int i = 0; i < timeLen; i++) w.Byte((byte)(units >> (8 * i)));
                w.Bytes([(byte)days, (byte)(days >> 8), (byte)(days >> 16)]);
                break;
            }
            case "uniqueidentifier": w.Byte(16); w.Bytes((v is byte[] g && g.Length == 16 ? new Guid(g) : Guid.Parse(Str(v))).ToByteArray()); break;
            default: throw new InvalidOperationException("cannot write " + Name);
        }
    }

    static string Str(object v) => v switch {
        string s => s, double d => d.ToString("R", Inv), byte[] b => Encoding.UTF8.GetString(b), _ => Convert.ToString(v, Inv),
    };

    static long Long(object v) => v switch {
        long l => l, double d => (long)d, string s when s.Trim().Length == 0 => 0, string s => long.TryParse(s.Trim(), NumberStyles.Integer, Inv, out var l) ? l : (long)double.Parse(s, Inv),
        _ => throw new InvalidCastException("not a number"),
    };

    static double Double(object v) => v switch { long l => l, double d => d, string s when s.Trim().Length == 0 => 0, _ => double.Parse(Str(v), Inv) };

    static decimal Decimal(object v) => v switch {
        long l => l, double d => (decimal)d, string s when s.Trim().Length == 0 => 0, _ => decimal.Parse(Str(v), NumberStyles.Float, Inv),
    };

    static DateTime Date(object v) => v switch {
        string s when DateText.TryParse(s, out var dt) => dt,
        long l => new DateTime(1900, 1, 1).AddDays(l),
        double d => new DateTime(1900, 1, 1).AddDays(d),
        _ => throw new InvalidCastException($"'{v}' is not a date"),
    };
}
