// Stands in for SQL Server for this library's tests and tries: turns the T-SQL the library sends into
// SQLite SQL. Each rewrite is one entry of Rules (or one of the statement translations below it); to
// cover more T-SQL, add a rule there. Rules see the text "masked": string literals are replaced by
// \u0001n\u0001 placeholders (Literals[n] holds the quoted text) and comments are gone, so no rule can
// touch the inside of a string.
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

sealed class TSqlRewriter
{
    public readonly List<string> Literals = [];

    /// <summary>The types of the statement's expressions (null: none known), for the rules that need them.</summary>
    public TypeRules Types;

    /// <summary>The user functions made by CREATE FUNCTION, by name: their parameter list, return type and body.</summary>
    public static readonly System.Collections.Concurrent.ConcurrentDictionary<string, (string Params, string Returns, string Body)> Functions =
        new(StringComparer.OrdinalIgnoreCase);

    const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.CultureInvariant;
    static Regex R(string pattern) => new(pattern, Opt);

    // ---------------------------------------------------------------- masking and splitting

    public string Mask(string sql)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < sql.Length; i++) {
            char c = sql[i];
            if (c == '\'') {
                int j = i + 1;
                while (j < sql.Length && (sql[j] != '\'' || (j + 1 < sql.Length && sql[j + 1] == '\'' && ++j > 0))) j++;
                sb.Append(AddLiteralRaw(sql.Substring(i, Math.Min(j + 1, sql.Length) - i)));
                i = j;
            } else if (c == '[') {
                int j = sql.IndexOf(']', i);
                while (j >= 0 && j + 1 < sql.Length && sql[j + 1] == ']') j = sql.IndexOf(']', j + 2);
                if (j < 0) j = sql.Length - 1;
                sb.Append(sql, i, j - i + 1);
                i = j;
            } else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') {
                while (i < sql.Length && sql[i] != '\n') i++;
                sb.Append('\n');
            } else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*') {
                int j = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                i = j < 0 ? sql.Length : j + 1;
                sb.Append(' ');
            } else if (c == '\u00A0') sb.Append(' '); // a no-break space between tokens separates them, as SQL Server reads it
            else sb.Append(c);
        }
        return sb.ToString();
    }

    string AddLiteralRaw(string quoted) { Literals.Add(quoted); return "\u0001" + (Literals.Count - 1) + "\u0001"; }

    /// <summary>Adds a string literal with the given content; returns its placeholder.</summary>
    public string AddLiteral(string content) => AddLiteralRaw("'" + content.Replace("'", "''") + "'");

    static readonly Regex Placeholder = new("\u0001(\\d+)\u0001");

    /// <summary>The content of a placeholder (unquoted), or null when the text is no single placeholder.</summary>
    public string LiteralText(string placeholder)
    {
        var m = Placeholder.Match(placeholder.Trim());
        if (!m.Success || m.Length != placeholder.Trim().Length) return null;
        var q = Literals[int.Parse(m.Groups[1].Value)];
        return q.Substring(1, Math.Max(0, q.Length - 2)).Replace("''", "'");
    }

    public string Unmask(string s) => Placeholder.Replace(s, m => Literals[int.Parse(m.Groups[1].Value)]);

    /// <summary>Tokens of masked text: placeholders, [identifiers], @vars, words, numbers, two-char operators, single chars.</summary>
    public static List<(int Pos, string Text)> Tokens(string s)
    {
        var list = new List<(int, string)>();
        foreach (Match m in TokenRegex.Matches(s)) list.Add((m.Index, m.Value));
        return list;
    }
    static readonly Regex TokenRegex = new(@"\u0001\d+\u0001|\[[^\]]*\](?:\][^\]]*\])*|@@?[\w#$]+|##?[\w#$@]+|\d+(?:\.\d*)?(?:[eE][-+]?\d+)?|\w+|<>|!=|<=|>=|\|\||\S");

    static bool IsWord(string t, string word) => t.Equals(word, StringComparison.OrdinalIgnoreCase);

    /// <summary>Splits masked T-SQL into statements: on ';' outside parentheses and BEGIN ... END / CASE ... END blocks, and
    /// where a statement's first keyword follows another statement (T-SQL needs no ';' between them).</summary>
    public static List<string> Split(string s)
    {
        var result = new List<string>();
        if (R(@"^\s*CREATE\s+(?:OR\s+ALTER\s+)?(?:TRIGGER|PROC|PROCEDURE|FUNCTION|VIEW)\b").IsMatch(s)) return [s]; // alone in their batch
        var tokens = Tokens(s);
        int depth = 0, block = 0, start = 0;
        void Add(string piece)
        {
            var t = Tokens(piece);
            for (int i = 0; i < t.Count;) {
                int next = NextStatement(t, i);
                result.Add(piece[t[i].Pos..(next < t.Count ? t[next].Pos : piece.Length)]);
                i = next;
            }
        }
        for (int i = 0; i < tokens.Count; i++) {
            var t = tokens[i].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (IsBlockStart(tokens, i)) block++;
            else if (IsWord(t, "END")) block--;
            else if (t == ";" && depth == 0 && block <= 0) {
                Add(s[start..tokens[i].Pos]);
                start = tokens[i].Pos + 1;
                block = 0;
            }
        }
        Add(s[start..]);
        return result.Where(x => x.Trim().Length > 0).ToList();
    }

    static readonly string[] StatementStarts = ["SELECT", "INSERT", "UPDATE", "DELETE", "DROP", "CREATE", "ALTER", "BEGIN", "SET",
        "EXEC", "EXECUTE", "PRINT", "RETURN", "TRUNCATE", "IF", "WHILE", "DECLARE", "COMMIT", "ROLLBACK", "WITH", "MERGE", "RAISERROR", "THROW"];

    public static bool IsStatementStart(string token) => StatementStarts.Any(w => IsWord(token, w));

    /// <summary>
    /// Index of the token just past the statement that starts at token start: where the next statement's first keyword
    /// stands, an ELSE, or the END of the block around it. A BEGIN ... END block ends after its END; an IF or WHILE
    /// takes the rest. A keyword that goes on the statement is no new one: the SELECT of INSERT ... SELECT or after UNION,
    /// the SET of an UPDATE, a table hint WITH (...), the statement after a WITH's common table expressions.
    /// </summary>
    public static int NextStatement(List<(int Pos, string Text)> t, int start)
    {
        string kind = t[start].Text.ToUpperInvariant();
        if (kind == "BEGIN" && IsBlockStart(t, start)) {
            for (int j = start, block = 0; j < t.Count; j++)
                if (IsBlockStart(t, j)) block++;
                else if (IsWord(t[j].Text, "END") && --block == 0) return j + 1;
            return t.Count;
        }
        if (kind is "IF" or "WHILE") return t.Count;
        bool body = false; // INSERT: its VALUES, SELECT or EXEC seen; UPDATE: its SET seen
        for (int j = start + 1, depth = 0, block = 0; j < t.Count; j++) {
            var w = t[j].Text;
            if (w == "(") depth++;
            else if (w == ")") depth--;
            else if (depth > 0) continue;
            else if (IsBlockStart(t, j)) block++;
            else if (IsWord(w, "END")) { if (block-- == 0) return j; }
            else if (block > 0) continue;
            else if (IsWord(w, "ELSE")) return j;
            else if (kind == "INSERT" && (IsWord(w, "VALUES") || IsWord(w, "DEFAULT"))) body = true;
            else if (IsStatementStart(w) && !GoesOn(t, j, ref kind, ref body)) return j;
        }
        return t.Count;
    }

    /// <summary>Whether the statement keyword at j goes on the statement of the given kind.</summary>
    static bool GoesOn(List<(int Pos, string Text)> t, int j, ref string kind, ref bool body)
    {
        string w = t[j].Text.ToUpperInvariant(), prev = t[j - 1].Text.ToUpperInvariant();
        if (kind == "MERGE" || prev is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" or "FOR") return true;
        if (w == "WITH") return !(j + 2 < t.Count && IsName(t[j + 1].Text) && (IsWord(t[j + 2].Text, "AS") || t[j + 2].Text == "("));
        if (kind == "WITH" && w is "SELECT" or "INSERT" or "UPDATE" or "DELETE" or "MERGE") { kind = w; body = false; return true; }
        if (kind == "INSERT" && !body && w is "SELECT" or "EXEC" or "EXECUTE") return body = true;
        if (kind == "UPDATE" && !body && w == "SET") return body = true;
        if (kind == "ALTER" && (w is "ALTER" or "DROP" or "SET" || prev == "ON")) return true;
        if (kind == "CREATE" && prev == "ON") return true;
        return kind == "DROP" && w == "IF";
    }

    /// <summary>CASE, or a BEGIN that opens a block (not BEGIN TRAN / BEGIN TRANSACTION / BEGIN DISTRIBUTED).</summary>
    public static bool IsBlockStart(List<(int Pos, string Text)> tokens, int i)
    {
        var t = tokens[i].Text;
        if (IsWord(t, "CASE")) return true;
        if (!IsWord(t, "BEGIN")) return false;
        var next = i + 1 < tokens.Count ? tokens[i + 1].Text : "";
        return !(IsWord(next, "TRAN") || IsWord(next, "TRANSACTION") || IsWord(next, "DISTRIBUTED"));
    }

    /// <summary>Index just past the matching closing parenthesis of the '(' at open.</summary>
    public static int CloseParen(string s, int open)
    {
        int depth = 0;
        for (int i = open; i < s.Length; i++) {
            if (s[i] == '[') { i = s.IndexOf(']', i); if (i < 0) break; }
            else if (s[i] == '(') depth++;
            else if (s[i] == ')' && --depth == 0) return i + 1;
        }
        return s.Length;
    }

    /// <summary>Splits text on commas outside parentheses.</summary>
    public static List<string> SplitCommas(string s)
    {
        var parts = new List<string>();
        int depth = 0, start = 0;
        for (int i = 0; i < s.Length; i++) {
            if (s[i] == '[') { int j = s.IndexOf(']', i); if (j > 0) i = j; }
            else if (s[i] == '(') depth++;
            else if (s[i] == ')') depth--;
            else if (s[i] == ',' && depth == 0) { parts.Add(s[start..i]); start = i + 1; }
        }
        parts.Add(s[start..]);
        return parts;
    }

    /// <summary>A name without brackets, schema or database prefix: "[dbo].[X]" → "X", "tempdb..#t" → "#t".</summary>
    public static string PlainName(string name)
    {
        var last = name.Trim();
        int dot = last.LastIndexOf('.');
        if (dot >= 0 && !last.EndsWith(']')) last = last[(dot + 1)..];
        else if (dot >= 0) { int open = last.LastIndexOf('['); last = open > 0 ? last[open..] : last; }
        return last.Trim().TrimStart('[').TrimEnd(']');
    }

    static readonly Regex SelectHead = R(@"^\s*SELECT(?:\s+(?:DISTINCT|ALL))?(?:\s+TOP\s*(?:\([^()]*\)|\d+)(?:\s+PERCENT)?(?:\s+WITH\s+TIES)?)?\s");
    static readonly HashSet<string> ClauseWords = new(StringComparer.OrdinalIgnoreCase) {
        "FROM", "INTO", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "OPTION" };

    /// <summary>Where the select list of a SELECT statement starts and ends; null for other statements.</summary>
    public static (int Start, int End)? SelectList(string s)
    {
        var m = SelectHead.Match(s);
        if (!m.Success) return null;
        int depth = 0;
        foreach (var (pos, t) in Tokens(s[m.Length..])) {
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth == 0 && ClauseWords.Contains(t)) return (m.Length, m.Length + pos);
        }
        return (m.Length, s.Length);
    }

    // ---------------------------------------------------------------- the rules

    /// <summary>Rewrites one masked T-SQL statement into SQLite SQL (unmasked, ready to prepare).</summary>
    public string ToSqlite(string statement)
    {
        _into = Types?.SelectIntoColumns(statement);
        var s = statement;
        foreach (var (_, apply) in Rules) s = apply(this, s);
        s = TranslateStatement(s);
        return Unmask(s).Trim();
    }

    static Func<TSqlRewriter, string, string> Replace(string pattern, string replacement)
    {
        var re = R(pattern);
        return (_, s) => re.Replace(s, replacement);
    }

    const string Hint = @"(?:NOLOCK|READUNCOMMITTED|READCOMMITTED|UPDLOCK|ROWLOCK|HOLDLOCK|READPAST|TABLOCKX?|PAGLOCK|XLOCK|NOWAIT|SERIALIZABLE|REPEATABLEREAD|INDEX\s*\([^)]*\)|INDEX\s*=\s*\w+)";

    /// <summary>The rewrites, in the order they run. Each takes and returns masked text.</summary>
    public static readonly List<(string Name, Func<TSqlRewriter, string, string> Apply)> Rules = [
        ("number glued to a keyword (= 0Group By, 0And)", (_, s) => Unglue(s)),
        ("select item alias = expression → expression AS alias", (_, s) => RewriteAliasItems(s)),
        ("character operand compared with a number converts to the number", (rw, s) => rw.Types?.ConvertComparisons(s) ?? s),
        ("HASHBYTES(algorithm, x) is told whether x is Unicode", (rw, s) => rw.Types?.MarkHashBytes(s) ?? s),
        ("N'...' literals lose the N", Replace(@"\bN(?=\u0001)", "")),
        ("dbo.F( user function calls → tsql_udf('F', ...)", (rw, s) => UdfCall.Replace(s, m => Functions.ContainsKey(PlainName(m.Groups[1].Value))
            ? "tsql_udf(" + rw.AddLiteral(PlainName(m.Groups[1].Value)) + (m.Groups[2].Success ? ")" : ", ") : m.Value)),
        ("tempdb/master prefixes", Replace(@"\[?\b(?:tempdb|master)\]?\s*\.\s*(?:\[?dbo\]?\s*)?\.?\s*", "")),
        ("db.dbo. prefixes", Replace(@"(?:\[\w+\]|\b\w+)\s*\.\s*(?:\[dbo\]|\bdbo)\s*\.\s*", "")),
        ("[dbo]. and dbo. prefixes", Replace(@"(?:\[dbo\]|\bdbo\b)\s*\.\s*", "")),
        ("table hints WITH (NOLOCK, ...)", Replace(@"\bWITH\s*\(\s*" + Hint + @"(?:\s*,?\s*" + Hint + @")*\s*\)", " ")),
        ("old-style (NOLOCK)", Replace(@"\(\s*" + Hint + @"\s*\)", " ")),
        ("OPTION (...) query hints", Replace(@"\bOPTION\s*\(\s*(?:RECOMPILE|MAXDOP|MAXRECURSION|FORCE|OPTIMIZE|FAST|HASH|LOOP|MERGE)[^)]*\)", " ")),
        ("catalog views sys.X / INFORMATION_SCHEMA.X / sysobjects", (_, s) => CatalogRegex.Replace(s, m =>
            m.Groups[1].Success ? "sys_" + m.Groups[1].Value.ToLowerInvariant()
            : m.Groups[2].Success ? "information_schema_" + m.Groups[2].Value.ToLowerInvariant() : "sys_objects")),
        ("#temp and ##temp names in brackets", Replace(@"(?<![\w\[\]#@$.])(##?[A-Za-z_][\w$#@]*)", "[$1]")),
        ("CURRENT_TIMESTAMP / SYSDATETIME()", Replace(@"\bCURRENT_TIMESTAMP\b|\bSYSDATETIME\s*\(\s*\)", "getdate()")),
        ("SYSTEM_USER / CURRENT_USER / USER_NAME()", Replace(@"\bSYSTEM_USER\b|\bCURRENT_USER\b|\bUSER_NAME\s*\(\s*\)|\bSUSER_NAME\s*\(\s*\)", "suser_sname()")),
        ("SCOPE_IDENTITY() / @@IDENTITY", Replace(@"\bSCOPE_IDENTITY\s*\(\s*\)|@@IDENTITY\b", "last_insert_rowid()")),
        ("@@ROWCOUNT / @@TRANCOUNT / @@SPID", Replace(@"@@(ROWCOUNT|TRANCOUNT|SPID)\b", "tsql_$1()")),
        ("@@DBTS", Replace(@"@@DBTS\b", "(SELECT value FROM __dbts)")),
        ("IDENT_CURRENT('t')", (rw, s) => R(@"\bIDENT_CURRENT\s*\(\s*(\u0001\d+\u0001)\s*\)").Replace(s, m =>
            "(SELECT seq FROM sqlite_sequence WHERE name = " + rw.AddLiteral(PlainName(rw.LiteralText(m.Groups[1].Value))) + ")")),
        ("OBJECT_ID('t'[, 'U'])", (rw, s) => R(@"\bOBJECT_ID\s*\(\s*(\u0001\d+\u0001)\s*(?:,\s*\u0001\d+\u0001\s*)?\)").Replace(s, m =>
            "(SELECT object_id FROM sys_objects WHERE name = " + rw.AddLiteral(PlainName(rw.LiteralText(m.Groups[1].Value))) + ")")),
        ("COL_LENGTH('t','c')", (rw, s) => R(@"\bCOL_LENGTH\s*\(\s*(\u0001\d+\u0001)\s*,\s*(\u0001\d+\u0001)\s*\)").Replace(s, m =>
            "(SELECT 1 FROM pragma_table_info(" + rw.AddLiteral(PlainName(rw.LiteralText(m.Groups[1].Value))) + ") WHERE name = " + m.Groups[2].Value + ")")),
        ("ISNULL( → IFNULL(", Replace(@"\bISNULL\s*\(", "IFNULL(")),
        ("COUNT_BIG( → COUNT(", Replace(@"\bCOUNT_BIG\s*\(", "COUNT(")),
        ("LEFT( / RIGHT( functions", Replace(@"\b(LEFT|RIGHT)\s*\(", "tsql_$1(")),
        ("DATEADD/DATEDIFF/DATEPART/DATENAME(part, ...)", (rw, s) => R(@"\b(DATEADD|DATEDIFF|DATEPART|DATENAME)\s*\(\s*(\w+)\s*,").Replace(s, m =>
            m.Groups[1].Value + "(" + rw.AddLiteral(m.Groups[2].Value.ToLowerInvariant()) + ",")),
        ("CONVERT(type, x[, style])", (rw, s) => rw.RewriteConvert(s)),
        ("CAST(x AS date types / max types)", (rw, s) => rw.RewriteCast(s)),
        ("SELECT TOP n → LIMIT n", (_, s) => RewriteTop(s)),
        ("OFFSET n ROWS FETCH NEXT m ROWS ONLY", Replace(@"\bOFFSET\s+(\S+)\s+ROWS?\s+FETCH\s+(?:NEXT|FIRST)\s+(\S+)\s+ROWS?\s+ONLY\b", "LIMIT $2 OFFSET $1")),
        ("INSERT without INTO", Replace(@"^\s*INSERT\s+(?!INTO\b)(?=[\[\w#])", "INSERT INTO ")),
        ("DELETE without FROM", Replace(@"^\s*DELETE\s+(?!FROM\b)(?=[\[\w#])", "DELETE FROM ")),
        ("TRUNCATE TABLE", Replace(@"^\s*TRUNCATE\s+TABLE\s+", "DELETE FROM ")),
        ("INSERT ... (SELECT ...) loses the parentheses", (_, s) => RewriteInsertSelect(s)),
        ("UPDATE X SET ... FROM ... JOIN ...", (_, s) => RewriteUpdateFrom(s)),
        ("+ between strings → ||", (_, s) => RewriteConcat(s)),
        ("SELECT ... INTO t FROM", (rw, s) => rw.RewriteSelectInto(s)),
    ];

    static readonly Regex UdfCall = R(@"(?:\[dbo\]|\bdbo)\s*\.\s*(\[\w+\]|\w+)\s*\((\s*\))?");

    static readonly Regex CatalogRegex = R(@"\bsys\s*\.\s*(objects|tables|columns|views|triggers|types)\b|\bINFORMATION_SCHEMA\s*\.\s*(TABLES|COLUMNS)\b|\bsysobjects\b");

    static readonly Regex DateType = R(@"^\s*\[?(datetime2?|smalldatetime|date|datetimeoffset)\]?\s*(\(\s*\d+\s*\))?\s*$");

    string RewriteConvert(string s)
    {
        var re = R(@"\b(?:TRY_)?CONVERT\s*\(");
        for (var m = re.Match(s); m.Success; m = re.Match(s)) {
            int open = m.Index + m.Length - 1, close = CloseParen(s, open);
            var args = SplitCommas(s[(open + 1)..(close - 1)]);
            string type = args[0].Trim(), value = args.Count > 1 ? args[1] : "NULL";
            string repl = args.Count > 2
                ? $"tsql_convert({AddLiteral(type)}, {value}, {args[2]})"
                : $"CAST({value} AS {type})";
            s = s[..m.Index] + repl + s[close..];
        }
        return s;
    }

    string RewriteCast(string s)
    {
        var re = R(@"\b(?:TRY_)?CAST\s*\(");
        int from = 0;
        for (var m = re.Match(s, from); m.Success; m = re.Match(s, from)) {
            int open = m.Index + m.Length - 1, close = CloseParen(s, open);
            var inner = s[(open + 1)..(close - 1)];
            var asMatch = R(@"\bAS\s+([^()]+(?:\([^()]*\))?)\s*$").Match(inner);
            from = open + 1;
            if (!asMatch.Success) continue;
            string value = inner[..asMatch.Index], type = asMatch.Groups[1].Value.Trim();
            var dm = DateType.Match(type);
            string repl = dm.Success ? (dm.Groups[1].Value.Equals("date", StringComparison.OrdinalIgnoreCase) ? "tsql_date(" : "tsql_datetime(") + value + ")"
                : R(@"char\s*\(\s*max\s*\)").IsMatch(type) ? $"CAST({value} AS TEXT)"
                : R(@"binary\s*\(\s*max\s*\)").IsMatch(type) ? $"CAST({value} AS BLOB)"
                : null;
            if (repl == null) continue;
            s = s[..m.Index] + repl + s[close..];
            from = m.Index + 1;
        }
        return s;
    }

    /// <summary>SELECT [DISTINCT] TOP n / TOP (n) ... → SELECT ... LIMIT n at the end of that SELECT.</summary>
    static string RewriteTop(string s)
    {
        var re = R(@"\bSELECT(\s+(?:DISTINCT|ALL))?\s+TOP\s*(?:\(\s*([^()]+?)\s*\)|(\d+))(\s+PERCENT)?(\s+WITH\s+TIES)?\s*");
        for (var m = re.Match(s); m.Success; m = re.Match(s)) {
            string n = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
            string head = "SELECT" + m.Groups[1].Value + " ";
            var body = s[(m.Index + m.Length)..];
            int end = 0, depth = 0;
            bool union = false;
            var tokens = Tokens(body);
            for (int i = 0; i < tokens.Count; i++, end = body.Length) {
                var t = tokens[i].Text;
                if (t == "(") depth++;
                else if (t == ")" && depth-- == 0) { end = tokens[i].Pos; break; }
                else if (depth == 0 && (t == ";" || IsWord(t, "UNION") || IsWord(t, "EXCEPT") || IsWord(t, "INTERSECT"))) {
                    end = tokens[i].Pos; union = t != ";"; break;
                }
            }
            if (tokens.Count == 0) end = body.Length;
            string limit = m.Groups[4].Success ? "" : " LIMIT " + n + " ";
            var select = head + body[..end].TrimEnd() + limit;
            if (union && limit != "") select = "SELECT * FROM (" + select + ") ";
            s = s[..m.Index] + select + body[end..];
        }
        return s;
    }

    static string RewriteInsertSelect(string s)
    {
        var m = R(@"^\s*INSERT\s+INTO\s+[^\s(]+\s*(?:\([^()]*\)\s*)?(\()\s*SELECT\b").Match(s);
        if (!m.Success) return s;
        int open = m.Groups[1].Index, close = CloseParen(s, open);
        if (s[close..].Trim().Trim(';').Length > 0) return s;
        return s[..open] + s[(open + 1)..(close - 1)] + s[close..];
    }

    /// <summary>
    /// T-SQL UPDATE X SET c = e, ... FROM &lt;from&gt; [WHERE w], X a table or an alias in &lt;from&gt; →
    /// UPDATE T AS __u SET c = (SELECT e FROM &lt;from&gt; WHERE w AND X.rowid = __u.rowid), ...
    /// WHERE __u.rowid IN (SELECT X.rowid FROM &lt;from&gt; WHERE w).
    /// </summary>
    static string RewriteUpdateFrom(string s)
    {
        var head = R(@"^\s*UPDATE\s+([^\s(]+)\s+SET\b").Match(s);
        if (!head.Success) return s;
        var tokens = Tokens(s);
        int depth = 0, from = -1, where = -1;
        foreach (var (pos, t) in tokens) {
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth == 0 && from < 0 && pos > head.Length && IsWord(t, "FROM")) from = pos;
            else if (depth == 0 && pos > head.Length && IsWord(t, "WHERE")) { where = pos; break; }
        }
        if (from < 0) { // plain UPDATE: SQLite takes no table prefix on the SET columns
            int end = where < 0 ? s.Length : where;
            var set = R(@"(^|,)(\s*)(?:\[[^\]]+\]|\w+)\s*\.\s*(?=(?:\[[^\]]+\]|\w+)\s*=)").Replace(s[(head.Index + head.Length)..end], "$1$2");
            return s[..(head.Index + head.Length)] + set + s[end..];
        }
        string target = head.Groups[1].Value, fromClause = s[(from + 4)..(where < 0 ? s.Length : where)];
        string condition = where < 0 ? "1 = 1" : "(" + s[(where + 5)..].Trim().TrimEnd(';') + ")";
        string table = target, reference = target, plain = Regex.Escape(PlainName(target));
        // X is an alias: "Table X" / "Table AS X" in the FROM clause
        var alias = R(@"([^\s(),]+)\s+(?:AS\s+)?\[?" + plain + @"\]?(?![\w\]])").Match(fromClause);
        var named = R(@"(?<![\w\].])\[?" + plain + @"\]?\s+(?:AS\s+)?(?!(?:LEFT|RIGHT|INNER|OUTER|FULL|CROSS|JOIN|ON|WHERE)\b)(\[[^\]]+\]|[A-Za-z_]\w*)").Match(fromClause);
        if (alias.Success && !R(@"^(?:JOIN|FROM|ON|AND|OR|=)$").IsMatch(alias.Groups[1].Value)) table = alias.Groups[1].Value;
        else if (named.Success) reference = named.Groups[1].Value;
        var sets = SplitCommas(s[(head.Index + head.Length)..from]).Select(a => {
            int eq = a.IndexOf('=');
            var column = a[..eq].Trim();
            column = column.Contains('.') ? column[(column.LastIndexOf('.') + 1)..] : column;
            return $"{column} = (SELECT {a[(eq + 1)..].Trim()} FROM {fromClause} WHERE {condition} AND {reference}.rowid = __u.rowid)";
        });
        return $"UPDATE {table} AS __u SET {string.Join(", ", sets)} WHERE __u.rowid IN (SELECT {reference}.rowid FROM {fromClause} WHERE {condition})";
    }

    static readonly HashSet<string> StringFunctions = new(StringComparer.OrdinalIgnoreCase) {
        "tsql_left", "tsql_right", "substring", "substr", "ltrim", "rtrim", "trim", "upper", "lower", "replace", "concat",
        "space", "replicate", "tsql_convert", "char", "nchar", "str", "format", "suser_sname", "host_name", "app_name",
        "db_name", "newid", "quotename", "reverse", "stuff",
    };

    /// <summary>
    /// '+' on strings → '||' (only what is cheap to see): every '+' in a chain of operands joined by '+'
    /// becomes '||' when one operand is a string literal, a string function, a CAST/CONVERT to a char type,
    /// an IFNULL/COALESCE with a string literal in it, or a parenthesised group that already holds '||'.
    /// </summary>
    static string RewriteConcat(string s)
    {
        if (!s.Contains('+')) return s;
        var tokens = Tokens(s);
        var plus = new SortedSet<int>();
        for (int i = 0; i < tokens.Count; i++) {
            if (tokens[i].Text != "+" || plus.Contains(i) || i == 0 || !EndsOperand(tokens[i - 1].Text)) continue;
            // the chain: operands separated by '+', starting from the operand left of this '+'
            int start = OperandStart(tokens, i - 1), j = start;
            var chainPlus = new List<int>();
            bool stringy = false;
            while (true) {
                int end = OperandEnd(tokens, j);
                if (end < 0) break;
                stringy |= IsStringOperand(tokens, j, end);
                if (end + 1 < tokens.Count && tokens[end + 1].Text == "+") { chainPlus.Add(end + 1); j = end + 2; }
                else break;
            }
            if (stringy) plus.UnionWith(chainPlus);
        }
        var sb = new StringBuilder(s);
        foreach (var i in plus.Reverse()) sb.Remove(tokens[i].Pos, 1).Insert(tokens[i].Pos, "||");
        return sb.ToString();
    }

    static bool EndsOperand(string t) => t == ")" || t[0] == '\u0001' || t[0] == '[' || t[0] == '@' || t[0] == '#' || char.IsLetterOrDigit(t[0]) || t[0] == '_';

    /// <summary>Index of the first token of the operand that ends at token end.</summary>
    static int OperandStart(List<(int Pos, string Text)> tokens, int end)
    {
        int i = end;
        if (tokens[i].Text == ")") {
            for (int depth = 0; i >= 0; i--) {
                if (tokens[i].Text == ")") depth++;
                else if (tokens[i].Text == "(" && --depth == 0) break;
            }
            if (i > 0 && IsName(tokens[i - 1].Text)) i--;
        }
        while (i >= 2 && tokens[i - 1].Text == "." && IsName(tokens[i - 2].Text)) i -= 2;
        return Math.Max(i, 0);
    }

    /// <summary>Index of the last token of the operand that starts at token start, or -1.</summary>
    static int OperandEnd(List<(int Pos, string Text)> tokens, int start)
    {
        if (start >= tokens.Count) return -1;
        int i = start;
        while (i + 2 < tokens.Count && IsName(tokens[i].Text) && tokens[i + 1].Text == ".") i += 2;
        if (tokens[i].Text == "(" || (i + 1 < tokens.Count && IsName(tokens[i].Text) && tokens[i + 1].Text == "(")) {
            if (tokens[i].Text != "(") i++;
            for (int depth = 0; i < tokens.Count; i++) {
                if (tokens[i].Text == "(") depth++;
                else if (tokens[i].Text == ")" && --depth == 0) return i;
            }
            return -1;
        }
        return EndsOperand(tokens[i].Text) ? i : -1;
    }

    static bool IsName(string t) => t[0] == '[' || char.IsLetter(t[0]) || t[0] == '_' || t[0] == '#';

    static bool IsStringOperand(List<(int Pos, string Text)> tokens, int start, int end)
    {
        var first = tokens[start].Text;
        if (first[0] == '\u0001') return true;
        if (start == end) return false;
        var inner = tokens.Skip(start).Take(end - start + 1).Select(t => t.Text).ToList();
        if (first == "(") return inner.Contains("||");
        if (StringFunctions.Contains(first)) return true;
        if (IsWord(first, "CAST")) {
            int asAt = inner.FindLastIndex(t => IsWord(t, "AS"));
            return asAt > 0 && asAt + 1 < inner.Count && R("char|text|sysname").IsMatch(inner[asAt + 1]);
        }
        if (IsWord(first, "IFNULL") || IsWord(first, "COALESCE"))
            return inner.Any(t => t[0] == '\u0001' || t == "||");
        return false;
    }

    /// <summary>A number written against the next word (= 0Group By) is two tokens in T-SQL (0x... is a binary literal).</summary>
    static string Unglue(string s)
    {
        var tokens = Tokens(s);
        var sb = new StringBuilder(s);
        for (int i = tokens.Count - 2; i >= 0; i--) {
            var (pos, t) = tokens[i];
            var next = tokens[i + 1].Text;
            if (char.IsDigit(t[0]) && tokens[i + 1].Pos == pos + t.Length && char.IsLetter(next[0]) && !(t == "0" && next[0] is 'x' or 'X'))
                sb.Insert(pos + t.Length, ' ');
        }
        return sb.ToString();
    }

    /// <summary>SELECT alias = expression, ... → SELECT expression AS alias, ... (T-SQL's other way to name a column; SELECT @v = x assigns).</summary>
    static string RewriteAliasItems(string s)
    {
        if (!s.Contains('=')) return s;
        var t = Tokens(s);
        var edits = new List<(int Pos, int Remove, string Insert)>();
        for (int i = 0; i < t.Count; i++) {
            if (!IsWord(t[i].Text, "SELECT")) continue;
            foreach (var (start, end) in TypeRules.SelectItems(t, i).Items)
                if (end - start >= 3 && t[start + 1].Text == "=" && (t[start].Text[0] is '[' or '_' || char.IsLetter(t[start].Text[0]))) {
                    edits.Add((t[start].Pos, t[start + 2].Pos - t[start].Pos, ""));
                    edits.Add((t[end - 1].Pos + t[end - 1].Text.Length, 0, " AS " + t[start].Text));
                }
        }
        var sb = new StringBuilder(s);
        foreach (var (pos, remove, insert) in edits.OrderByDescending(e => e.Pos)) sb.Remove(pos, remove).Insert(pos, insert);
        return sb.ToString();
    }

    List<(string Name, SqlType Type)> _into;

    /// <summary>SELECT cols INTO t FROM ... → CREATE TABLE t (each column typed as SQL Server types it); INSERT INTO t SELECT
    /// cols FROM ..., or CREATE TABLE t AS SELECT cols FROM ... where a column's name is not known (#t in TEMP, ##t in tempdb).</summary>
    string RewriteSelectInto(string s)
    {
        if (!R(@"^\s*SELECT\b").IsMatch(s)) return s;
        var tokens = Tokens(s);
        int depth = 0;
        for (int i = 0; i < tokens.Count - 1; i++) {
            var t = tokens[i].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth == 0 && IsWord(t, "INTO")) {
                var name = tokens[i + 1].Text;
                var rest = s[..tokens[i].Pos] + s[(tokens[i + 1].Pos + name.Length)..];
                if (_into == null || _into.Any(c => c.Name == null) || _into.DistinctBy(c => c.Name.ToUpperInvariant()).Count() < _into.Count)
                    return CreateTablePrefix(name) + " AS " + rest.Trim();
                var columns = _into.Select(c => "[" + c.Name.Replace("]", "]]") + "]" + (c.Type == null ? "" : " " + c.Type.Declaration));
                return "CREATE TABLE " + name + " (" + string.Join(", ", columns) + ");\nINSERT INTO " + (name.StartsWith("[##") ? "tempdb." : "") + name + " " + rest.Trim();
            }
            else if (depth == 0 && IsWord(t, "FROM")) break;
        }
        return s;
    }

    static string CreateTablePrefix(string name) =>
        name.StartsWith("[##") ? "CREATE TABLE tempdb." + name
        : name.StartsWith("[#") ? "CREATE TEMP TABLE " + name
        : "CREATE TABLE " + name;

    // ---------------------------------------------------------------- DDL translations

    /// <summary>CREATE TABLE / CREATE INDEX / CREATE TRIGGER / ALTER TABLE / DROP INDEX / DROP TRIGGER in SQLite's form.</summary>
    string TranslateStatement(string s)
    {
        Match m;
        if ((m = R(@"^\s*CREATE\s+TABLE\s+([^\s(]+)\s*\(").Match(s)).Success) return CreateTable(s, m);
        if ((m = R(@"^\s*CREATE\s+(UNIQUE\s+)?(?:(?:NON)?CLUSTERED\s+)?INDEX\s+(\S+)\s+ON\s+([^\s(]+)\s*\(").Match(s)).Success) {
            int close = CloseParen(s, m.Index + m.Length - 1);
            var where = R(@"\bWHERE\b.*?(?=\bWITH\s*\(|\bON\s+\[|$)").Match(s, close);
            return $"CREATE {m.Groups[1].Value}INDEX [{PlainName(m.Groups[3].Value)}__{PlainName(m.Groups[2].Value)}] ON {m.Groups[3].Value} "
                + s[(m.Index + m.Length - 1)..close] + (where.Success ? " " + where.Value : "");
        }
        if ((m = R(@"^\s*DROP\s+INDEX\s+(?:IF\s+EXISTS\s+)?(\S+)\s+ON\s+(\S+)\s*$").Match(s)).Success)
            return $"DROP INDEX IF EXISTS [{PlainName(m.Groups[2].Value)}__{PlainName(m.Groups[1].Value)}]";
        if (R(@"^\s*CREATE\s+(?:OR\s+ALTER\s+)?TRIGGER\b").IsMatch(s)) return CreateTrigger(s);
        if ((m = R(@"^\s*DROP\s+TRIGGER\s+(?:IF\s+EXISTS\s+)?(\S+)\s*$").Match(s)).Success) {
            var n = PlainName(m.Groups[1].Value);
            return string.Join("; ", new[] { "", "__INSERT", "__UPDATE", "__DELETE" }.Select(x => $"DROP TRIGGER IF EXISTS [{n}{x}]"));
        }
        if (R(@"^\s*ALTER\s+TABLE\s+\S+\s+(?:WITH\s+(?:NO)?CHECK\s+)?ADD\s+CONSTRAINT\s+\S+\s+(?:FOREIGN\s+KEY|CHECK)\b").IsMatch(s)
            || R(@"^\s*ALTER\s+TABLE\s+\S+\s+(?:NOCHECK|CHECK|ENABLE|DISABLE)\s+(?:TRIGGER|CONSTRAINT)\b").IsMatch(s))
            return ""; // constraint checks and trigger switches: foreign keys are not enforced here
        // SQLite cannot add a primary key to a table: a unique index on the key's columns stands in for it
        if ((m = R(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?:CONSTRAINT\s+\S+\s+)?PRIMARY\s+KEY\s*(?:(?:NON)?CLUSTERED\s*)?(\([^)]*\))").Match(s)).Success)
            return $"CREATE UNIQUE INDEX IF NOT EXISTS [{PlainName(m.Groups[1].Value)}__PK] ON {m.Groups[1].Value} {m.Groups[2].Value}";
        if ((m = R(@"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+(?!CONSTRAINT\b|COLUMN\b)").Match(s)).Success)
            return string.Join("; ", SplitCommas(s[(m.Index + m.Length)..]).Select(c => $"ALTER TABLE {m.Groups[1].Value} ADD COLUMN {ColumnDef(c, out _, out _)}"));
        return s;
    }

    static readonly Regex ColumnRegex = R(@"^\s*(\[[^\]]+\]|[\w#@$]+)\s*(?:(\[?\w+\]?)\s*(\(\s*(?:-?\d+|max)\s*(?:,\s*\d+\s*)?\))?)?(.*)$");
    static readonly Regex CharTypes = R(@"^\[?(n?char|n?varchar|n?text|sysname)\]?$");

    /// <summary>One column definition in SQLite's form; the declared type keeps the SQL Server type.</summary>
    string ColumnDef(string def, out bool identity, out bool primaryKey)
    {
        var m = ColumnRegex.Match(def);
        string name = m.Groups[1].Value, type = m.Groups[2].Value.Trim('[', ']'), size = m.Groups[3].Value, rest = " " + m.Groups[4].Value + " ";
        identity = R(@"\bIDENTITY\b").IsMatch(rest);
        primaryKey = R(@"\bPRIMARY\s+KEY\b").IsMatch(rest);
        if (IsWord(type, "AS")) // computed column [x] AS (expr)
            return $"{name} GENERATED ALWAYS AS {size}{R(@"\bPERSISTED\b").Replace(rest, "STORED")}";
        rest = R(@"\bIDENTITY\s*(\(\s*-?\d+\s*,\s*-?\d+\s*\))?|\bNOT\s+FOR\s+REPLICATION\b|\bROWGUIDCOL\b|\bSPARSE\b|\bFILESTREAM\b|\b(?:NON)?CLUSTERED\b").Replace(rest, " ");
        rest = R(@"\bDEFAULT\s+(?!\()([\w]+\s*\(\s*\)|[^\s,()]+)").Replace(rest, "DEFAULT ($1)");
        size = R(@"\(\s*max\s*\)").Replace(size, "(-1)");
        if (R(@"^(timestamp|rowversion)$").IsMatch(type)) rest = R(@"\bNOT\s+NULL\b").Replace(rest, " "); // set by RowVersionTriggers
        var collate = R(@"\bCOLLATE\s+(\w+)");
        var cm = collate.Match(rest);
        if (cm.Success) rest = collate.Replace(rest, R("_CS_|_BIN").IsMatch(cm.Groups[1].Value) ? "COLLATE BINARY" : "COLLATE TSQL");
        else if (CharTypes.IsMatch(type)) rest += " COLLATE TSQL";
        // SQLite stores "real" as "REAL", the name it gives computed REAL columns; float(24) is SQL Server's real
        if (IsWord(type, "real")) type = "float(24)";
        return $"{name} {type}{size}{rest.TrimEnd()}";
    }

    string CreateTable(string s, Match m)
    {
        int open = m.Index + m.Length - 1, close = CloseParen(s, open);
        var defs = new List<string>();
        string identityColumn = null, rowVersion = null;
        List<string> pk = null;
        int pkIndex = -1;
        foreach (var part in SplitCommas(s[(open + 1)..(close - 1)])) {
            var p = part.Trim();
            if (p.Length == 0) continue;
            var cm = R(@"^(?:CONSTRAINT\s+(\S+)\s+)?(PRIMARY\s+KEY|UNIQUE)\s*(?:(?:NON)?CLUSTERED\s*)?\(([^)]*)\)").Match(p);
            if (cm.Success) {
                var cols = cm.Groups[3].Value.Split(',').Select(c => R(@"\s+(ASC|DESC)\s*$").Replace(c.Trim(), "")).ToList();
                bool isPk = cm.Groups[2].Value.StartsWith("P", StringComparison.OrdinalIgnoreCase);
                if (isPk) { pk = cols; pkIndex = defs.Count; }
                defs.Add((cm.Groups[1].Success ? "CONSTRAINT " + cm.Groups[1].Value + " " : "") + (isPk ? "PRIMARY KEY" : "UNIQUE") + " (" + string.Join(", ", cols) + ")");
            } else if (R(@"^(CONSTRAINT\s+\S+\s+)?(FOREIGN\s+KEY|CHECK)\b").IsMatch(p)) {
                defs.Add(R(@"\bWITH\s*\([^)]*\)|\bON\s+\[?PRIMARY\]?|\bNOT\s+FOR\s+REPLICATION\b").Replace(p, " "));
            } else if (R(@"^INDEX\b").IsMatch(p)) {
                // inline indexes are left out
            } else {
                var def = ColumnDef(p, out bool identity, out bool inlinePk);
                var colName = ColumnRegex.Match(p).Groups[1].Value;
                if (inlinePk) pk = [colName];
                if (identity) identityColumn = colName;
                if (R(@"^\[?(timestamp|rowversion)\]?$").IsMatch(ColumnRegex.Match(p).Groups[2].Value)) rowVersion = colName;
                defs.Add(def);
            }
        }
        if (identityColumn != null) {
            // SQLite keeps identity through INTEGER PRIMARY KEY AUTOINCREMENT (read back as int); a declared
            // primary key on other columns becomes UNIQUE.
            int idx = defs.FindIndex(d => d.StartsWith(identityColumn + " "));
            var rest = R(@"^\S+\s+\w+(\([^)]*\))?").Replace(defs[idx], "");
            rest = R(@"\bPRIMARY\s+KEY\b(\s+(ASC|DESC))?|\bNOT\s+NULL\b|\bNULL\b").Replace(rest, " ");
            defs[idx] = $"{identityColumn} INTEGER PRIMARY KEY AUTOINCREMENT{rest.TrimEnd()}";
            if (pkIndex >= 0) {
                bool same = pk.Count == 1 && PlainName(pk[0]).Equals(PlainName(identityColumn), StringComparison.OrdinalIgnoreCase);
                if (same) defs.RemoveAt(pkIndex);
                else defs[pkIndex] = R(@"\bPRIMARY\s+KEY\b").Replace(defs[pkIndex], "UNIQUE");
            } else if (pk != null) {
                for (int i = 0; i < defs.Count; i++)
                    if (i != idx) defs[i] = R(@"\bPRIMARY\s+KEY\b").Replace(defs[i], "UNIQUE");
            }
        }
        return CreateTablePrefix(m.Groups[1].Value) + " (\n  " + string.Join(",\n  ", defs) + "\n)"
            + (rowVersion == null ? "" : RowVersionTriggers(m.Groups[1].Value, rowVersion))
            + (s[close..].TrimStart().StartsWith(';') ? s[close..] : ""); // the INSERT of a SELECT INTO (RewriteSelectInto)
    }

    /// <summary>
    /// A rowversion column: each insert, and each update leaving the column alone, bumps the database-wide counter
    /// (__dbts, read as @@DBTS) and stores its new value in the row. # and ## tables get TEMP triggers (only those
    /// may reach the counter in main), so a ## table's rowversion moves only for the connection that made it.
    /// </summary>
    static string RowVersionTriggers(string table, string column)
    {
        string temp = table.StartsWith("[#") ? "TEMP " : "", name = "[__rowversion_" + PlainName(table);
        string body = $"BEGIN UPDATE __dbts SET value = value + 1; UPDATE {table} SET {column} = (SELECT value FROM __dbts) WHERE rowid = NEW.rowid; END";
        return $";\nCREATE {temp}TRIGGER {name}] AFTER INSERT ON {table} FOR EACH ROW {body}"
            + $";\nCREATE {temp}TRIGGER {name}__UPDATE] AFTER UPDATE ON {table} FOR EACH ROW WHEN NEW.{column} IS OLD.{column} {body}";
    }

    /// <summary>
    /// The trigger form the schema uses: CREATE TRIGGER T ON Tab AFTER|FOR INSERT[, UPDATE] AS [BEGIN]
    /// [SET NOCOUNT ON;] UPDATE Tab SET ... WHERE Key IN (SELECT Key FROM inserted) [END] → one SQLite
    /// trigger per event (T, then T__UPDATE ...) doing UPDATE ... WHERE Key = NEW.Key. Other triggers: Session.CreateTrigger.
    /// </summary>
    public static readonly Regex OneFormTrigger = R(@"^\s*CREATE\s+(?:OR\s+ALTER\s+)?TRIGGER\s+(?<name>\S+)\s+ON\s+(?<table>\S+)\s+(?:AFTER|FOR)\s+(?<events>\w+(?:\s*,\s*\w+)*)\s+AS\s+(?:BEGIN\s+)?(?:SET\s+NOCOUNT\s+ON\s*;?\s*)?"
        + @"UPDATE\s+(?<utable>\S+)\s+SET\s+(?<set>.+?)\s+WHERE\s+(?<key>\S+)\s+IN\s*\(\s*SELECT\s+(?:inserted\s*\.\s*)?(?<key2>\S+)\s+FROM\s+inserted\s*\)\s*;?\s*(?:END\s*;?\s*)?$");

    string CreateTrigger(string s)
    {
        var m = OneFormTrigger.Match(s);
        if (!m.Success) throw new NotSupportedException("A trigger the SQL Server stand-in cannot read: " + Unmask(s).Trim());
        var name = PlainName(m.Groups["name"].Value);
        var events = m.Groups["events"].Value.Split(',').Select(e => e.Trim().ToUpperInvariant()).ToList();
        return string.Join(";\n", events.Select((e, i) =>
            $"CREATE TRIGGER [{name}{(i == 0 ? "" : "__" + e)}] AFTER {e} ON {m.Groups["table"].Value} FOR EACH ROW BEGIN "
            + $"UPDATE {m.Groups["utable"].Value} SET {m.Groups["set"].Value} WHERE {m.Groups["key"].Value} = NEW.{m.Groups["key2"].Value}; END"));
    }
}
