// Stands in for SQL Server for this library's tests and tries: the data type SQL Server gives a T-SQL expression, by
// its rules (data type precedence for CASE, COALESCE, UNION and arithmetic; the result types of ISNULL, SUM, AVG,
// ROUND, CAST, CONVERT and the other functions), from the declared types of the columns it names, the types of its
// variables and its literals. SQLite declares no type for an expression: result columns, SELECT INTO tables and
// comparisons take theirs from here.
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServerStandIn;

/// <summary>Types the expressions of one masked T-SQL statement (see TSqlRewriter.Mask) at a time.</summary>
sealed class TypeRules(Func<string, List<(string Name, string Type)>> tableColumns, Func<string, SqlType> variableType, Func<string, string> literalText)
{
    /// <summary>The type of NULL (int, as SQL Server gives SELECT NULL), which yields to any other in CASE, COALESCE and arithmetic.</summary>
    static readonly SqlType NullType = new("int");

    /// <summary>Data type precedence, highest first; a type missing here ranks with binary.</summary>
    static readonly string[] Precedence = ["datetime2", "datetime", "smalldatetime", "date", "float", "real", "decimal", "money", "smallmoney",
        "bigint", "int", "smallint", "tinyint", "bit", "timestamp", "uniqueidentifier", "nvarchar", "nchar", "varchar", "char", "varbinary", "binary"];

    static readonly HashSet<string> ClauseWords = new(StringComparer.OrdinalIgnoreCase) {
        "FROM", "INTO", "WHERE", "GROUP", "HAVING", "ORDER", "UNION", "EXCEPT", "INTERSECT", "OPTION", "FOR" };

    static readonly HashSet<string> NotAliases = new(StringComparer.OrdinalIgnoreCase) {
        "ON", "WHERE", "JOIN", "LEFT", "RIGHT", "INNER", "OUTER", "FULL", "CROSS", "APPLY", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT",
        "INTERSECT", "WITH", "OPTION", "FOR", "SET", "PIVOT", "UNPIVOT", "END", "NULL", "ELSE", "WHEN", "THEN", "AND", "OR" };

    readonly Dictionary<string, List<(string Name, string Type)>> _columns = new(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, (int Select, List<string> Names)> _ctes = new(StringComparer.OrdinalIgnoreCase);
    List<(int Pos, string Text)> _t = [];
    string _s = "";
    int _nesting;

    sealed class Scope(Scope parent)
    {
        public readonly Scope Parent = parent;
        /// <summary>Each source's alias (or name), its table (null for a derived table) and the SELECT of a derived table or CTE (-1 for none).</summary>
        public readonly List<(string Alias, string Table, int Select, List<string> Names)> Sources = [];
    }

    void Load(string statement)
    {
        _s = statement;
        _t = TSqlRewriter.Tokens(statement);
        _columns.Clear();
        _ctes.Clear();
        if (!Is(0, "WITH")) return;
        // WITH name [(columns)] AS (SELECT ...) [, ...]
        for (int j = 1; j + 2 < _t.Count; j++) {
            string name = TSqlRewriter.PlainName(_t[j].Text);
            List<string> names = null;
            if (_t[j + 1].Text == "(") {
                int close = Close(j + 1);
                names = _t.Skip(j + 2).Take(close - j - 2).Where(x => x.Text != ",").Select(x => TSqlRewriter.PlainName(x.Text)).ToList();
                j = close;
            }
            if (!Is(j + 1, "AS") || _t[j + 2].Text != "(") return;
            _ctes[name] = (j + 3, names);
            j = Close(j + 2) + 1;
            if (j >= _t.Count || _t[j].Text != ",") return;
        }
    }

    bool Is(int i, params string[] words) => i >= 0 && i < _t.Count && words.Any(w => _t[i].Text.Equals(w, StringComparison.OrdinalIgnoreCase));

    bool IsName(int i) => i < _t.Count && _t[i].Text is var t && (t[0] == '[' || t[0] == '#' || t[0] == '_' || char.IsLetter(t[0]));

    bool IsPlaceholder(int i) => i < _t.Count && _t[i].Text[0] == '\u0001';

    /// <summary>Whether the token at i ends an operand, so that a '+' or '-' after it is binary.</summary>
    bool EndsOperand(int i) => i >= 0 && _t[i].Text is var t && (t == ")" || t[0] is '\u0001' or '@' or '[' or '#' or '_' || char.IsLetterOrDigit(t[0]))
        && !Is(i, "AND", "OR", "NOT", "WHEN", "THEN", "ELSE", "CASE", "SELECT", "WHERE", "ON", "IS", "LIKE", "IN", "RETURN");

    /// <summary>Index of the ')' that closes the '(' at open.</summary>
    static int Close(List<(int Pos, string Text)> t, int open)
    {
        for (int j = open, depth = 0; j < t.Count; j++)
            if (t[j].Text == "(") depth++;
            else if (t[j].Text == ")" && --depth == 0) return j;
        return t.Count - 1;
    }

    /// <summary>Index of the END that closes the CASE at i.</summary>
    static int CaseEnd(List<(int Pos, string Text)> t, int i)
    {
        for (int j = i, nest = 0; j < t.Count; j++)
            if (t[j].Text.Equals("CASE", StringComparison.OrdinalIgnoreCase)) nest++;
            else if (t[j].Text.Equals("END", StringComparison.OrdinalIgnoreCase) && --nest == 0) return j;
        return t.Count - 1;
    }

    int Close(int open) => Close(_t, open);

    int CaseEnd(int i) => CaseEnd(_t, i);

    string Text(int start, int end) => start >= end ? "" : _s[_t[start].Pos..(_t[end - 1].Pos + _t[end - 1].Text.Length)];

    // ---------------------------------------------------------------- select lists and their sources

    /// <summary>The items of the SELECT at token i, as token ranges, and the index just past its list.</summary>
    public static (List<(int Start, int End)> Items, int End) SelectItems(List<(int Pos, string Text)> t, int i)
    {
        bool Is(int k, params string[] words) => k < t.Count && words.Any(w => t[k].Text.Equals(w, StringComparison.OrdinalIgnoreCase));
        int j = i + 1;
        if (Is(j, "DISTINCT", "ALL")) j++;
        if (Is(j, "TOP") && j + 1 < t.Count) {
            j = t[j + 1].Text == "(" ? Close(t, j + 1) + 1 : j + 2;
            if (Is(j, "PERCENT")) j++;
            if (Is(j, "WITH") && Is(j + 1, "TIES")) j += 2;
        }
        var items = new List<(int, int)>();
        int start = j;
        for (int depth = 0; j < t.Count; j++) {
            var w = t[j].Text;
            if (w == "(") depth++;
            else if (w == ")" && depth-- == 0) break;
            else if (depth > 0) continue;
            else if (Is(j, "CASE")) j = CaseEnd(t, j);
            else if (w == ";" || ClauseWords.Contains(w)) break;
            else if (w == ",") { items.Add((start, j)); start = j + 1; }
        }
        items.Add((start, Math.Min(j, t.Count)));
        return (items, j);
    }

    (List<(int Start, int End)> Items, int End) SelectList(int i) => SelectItems(_t, i);

    /// <summary>An item's expression and the name of its column: alias = expr, expr [AS] alias, or a column's own name.</summary>
    (int Start, int End, string Name) Item((int Start, int End) r)
    {
        var (s, e) = r;
        if (e - s >= 3 && IsName(s) && _t[s + 1].Text == "=") return (s + 2, e, TSqlRewriter.PlainName(_t[s].Text));
        if (e - s >= 3 && Is(e - 2, "AS")) return (s, e - 2, Alias(e - 1));
        if (e - s >= 2 && (IsName(e - 1) || IsPlaceholder(e - 1)) && !NotAliases.Contains(_t[e - 1].Text) && EndsOperand(e - 2) && _t[e - 2].Text != "."
            && !(Is(e - 2, "N") && IsPlaceholder(e - 1)))
            return (s, e - 1, Alias(e - 1));
        return (s, e, e > s && IsName(e - 1) ? TSqlRewriter.PlainName(_t[e - 1].Text) : null);
    }

    string Alias(int i) => IsPlaceholder(i) ? null : TSqlRewriter.PlainName(_t[i].Text);

    /// <summary>The sources in the FROM clause of the SELECT at i.</summary>
    Scope ScopeOf(int select, Scope parent)
    {
        var scope = new Scope(parent);
        bool inFrom = false;
        for (int j = SelectList(select).End, depth = 0; j < _t.Count; j++) {
            var t = _t[j].Text;
            if (t == "(") depth++;
            else if (t == ")") { if (--depth < 0) break; }
            else if (depth > 0) continue;
            else if (t == ";" || Is(j, "UNION", "EXCEPT", "INTERSECT")) break;
            else if (Is(j, "FROM", "JOIN", "APPLY") || (inFrom && t == ",")) { inFrom |= Is(j, "FROM"); AddSource(scope, j + 1); }
            else if (Is(j, "WHERE", "GROUP", "HAVING", "ORDER", "OPTION")) inFrom = false;
        }
        return scope;
    }

    /// <summary>Every source that a FROM, JOIN, UPDATE or DELETE of the statement names, in one scope.</summary>
    Scope AllSources()
    {
        var scope = new Scope(null);
        var fromDepth = new Stack<int>();
        for (int j = 0, depth = 0; j < _t.Count; j++) {
            var t = _t[j].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (Is(j, "FROM", "JOIN", "APPLY") || (Is(j, "UPDATE") && IsName(j + 1)) || (t == "," && fromDepth.Count > 0 && fromDepth.Peek() == depth)) {
                if (Is(j, "FROM")) fromDepth.Push(depth);
                AddSource(scope, j + 1);
            }
            else if (fromDepth.Count > 0 && fromDepth.Peek() >= depth && Is(j, "WHERE", "GROUP", "HAVING", "ORDER", "OPTION", "SET", "UNION")) fromDepth.Pop();
        }
        return scope;
    }

    void AddSource(Scope scope, int k)
    {
        if (k >= _t.Count) return;
        string table = null;
        int select = -1, after;
        List<string> names = null;
        if (_t[k].Text == "(") {
            if (!Is(k + 1, "SELECT")) return;
            select = k + 1;
            after = Close(k) + 1;
        } else if (IsName(k)) {
            int n = k;
            while (n + 2 < _t.Count && _t[n + 1].Text == ".") { n += 2; if (_t[n].Text == ".") n++; }
            table = TSqlRewriter.PlainName(_t[n].Text);
            after = n + 1;
            if (after < _t.Count && _t[after].Text == "(") { after = Close(after) + 1; table = null; } // a table-valued function
            else if (_ctes.TryGetValue(table, out var cte)) (select, names, table) = (cte.Select, cte.Names, null);
        } else return;
        if (Is(after, "AS")) after++;
        string alias = after < _t.Count && IsName(after) && !NotAliases.Contains(_t[after].Text) && !TSqlRewriter.IsStatementStart(_t[after].Text)
            ? TSqlRewriter.PlainName(_t[after].Text) : null;
        scope.Sources.Add((alias ?? table, table, select, names));
    }

    /// <summary>A table's declared columns, read once a statement.</summary>
    List<(string Name, string Type)> Columns(string table) =>
        _columns.TryGetValue(table, out var columns) ? columns : _columns[table] = tableColumns(table);

    /// <summary>The declared type of alias.column (or of a column of any source, alias null), looked up from the innermost scope out.</summary>
    SqlType Column(Scope scope, string alias, string column)
    {
        for (var sc = scope; sc != null; sc = sc.Parent)
            foreach (var (name, table, select, names) in sc.Sources) {
                if (alias != null && !alias.Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
                if (table != null) {
                    foreach (var c in Columns(table))
                        if (c.Name.Equals(column, StringComparison.OrdinalIgnoreCase)) return Declared(c.Type, false);
                } else if (select >= 0 && _nesting < 16) {
                    var items = SelectList(select).Items.Select(Item).ToList();
                    int at = names != null ? names.FindIndex(n => n.Equals(column, StringComparison.OrdinalIgnoreCase))
                        : items.FindIndex(it => column.Equals(it.Name, StringComparison.OrdinalIgnoreCase));
                    if (at < 0 || at >= items.Count) continue;
                    _nesting++;
                    try { return TypeOf(items[at].Start, items[at].End, ScopeOf(select, null)); } finally { _nesting--; }
                }
            }
        return null;
    }

    /// <summary>The types of the columns that the * (or alias.*) of item gives: its sources' declared columns, a derived table's or
    /// CTE's as its SELECT types them (SQL Server keeps them through it); null when a source's are not known.</summary>
    List<SqlType> Star(Scope scope, (int Start, int End, string Name) item)
    {
        string alias = item.End - item.Start >= 3 ? TSqlRewriter.PlainName(_t[item.End - 3].Text) : null;
        var types = new List<SqlType>();
        foreach (var (name, table, select, _) in scope.Sources) {
            if (alias != null && !alias.Equals(name, StringComparison.OrdinalIgnoreCase)) continue;
            if (table != null) {
                types.AddRange(Columns(table).Select(c => Declared(c.Type, false)));
                continue;
            }
            if (select < 0 || _nesting >= 16) return null;
            var inner = ScopeOf(select, null);
            _nesting++;
            try {
                foreach (var it in SelectList(select).Items.Select(Item))
                    if (_t[it.End - 1].Text != "*") types.Add(TypeOf(it.Start, it.End, inner));
                    else if (Star(inner, it) is { } star) types.AddRange(star);
                    else return null;
            } finally { _nesting--; }
        }
        return types;
    }

    // ---------------------------------------------------------------- what callers ask

    /// <summary>The type of each column of a SELECT statement's result (count columns as SQLite gives them), null where
    /// it is not known; null for other statements. A UNION's columns take the type of higher precedence of its parts.</summary>
    public List<SqlType> SelectTypes(string statement, int count)
    {
        Load(statement);
        int i = 0;
        if (Is(0, "WITH")) i = _ctes.Count == 0 ? -1 : _ctes.Values.Max(c => Close(c.Select - 1)) + 1;
        if (!Is(i, "SELECT")) return null;
        List<SqlType> types = null;
        while (true) {
            var scope = ScopeOf(i, null);
            var (items, end) = SelectList(i);
            var branch = new List<SqlType>();
            int stars = items.Count(it => _t[it.End - 1].Text == "*");
            foreach (var it in items.Select(Item)) {
                if (_t[it.End - 1].Text == "*") branch.AddRange(Star(scope, it) is { } star && (stars > 1 || star.Count == count - items.Count + 1) ? star
                    : Enumerable.Repeat<SqlType>(null, stars == 1 ? Math.Max(0, count - items.Count + 1) : 0));
                else branch.Add(TypeOf(it.Start, it.End, scope));
            }
            if (branch.Count != count) return null;
            types = types == null ? branch : types.Zip(branch, Combine).ToList();
            // the next part of a UNION, EXCEPT or INTERSECT
            int next = -1;
            for (int j = end, depth = 0; j < _t.Count && next < 0; j++) {
                if (_t[j].Text == "(") depth++;
                else if (_t[j].Text == ")") depth--;
                else if (depth == 0 && Is(j, "UNION", "EXCEPT", "INTERSECT"))
                    for (int k = j + 1; k < _t.Count && next < 0; k++)
                        if (Is(k, "SELECT")) next = k;
                        else if (!Is(k, "ALL") && _t[k].Text != "(") break;
            }
            if (next < 0) return types;
            i = next;
        }
    }

    /// <summary>The columns of SELECT ... INTO t: each item's name and type (null when not known), or null when the
    /// statement is no SELECT INTO.</summary>
    public List<(string Name, SqlType Type)> SelectIntoColumns(string statement)
    {
        Load(statement);
        if (!Is(0, "SELECT")) return null;
        var (items, end) = SelectList(0);
        if (!Is(end, "INTO") || items.Any(it => _t[it.End - 1].Text == "*")) return null;
        var scope = ScopeOf(0, null);
        return items.Select(Item).Select(it => (it.Name, TypeOf(it.Start, it.End, scope))).ToList();
    }

    /// <summary>
    /// A character operand compared with a number is converted to the number's type, as SQL Server converts by data type
    /// precedence (SUBSTRING(d, 1, 4) = 2026 holds for '2026...'); SQLite would compare text with a number as unequal. Only
    /// comparisons in conditions (after WHERE, ON, HAVING, WHEN, AND, OR, NOT, IF, WHILE or a parenthesis) are looked at.
    /// </summary>
    public string ConvertComparisons(string statement)
    {
        if (!Regex.IsMatch(statement, "[=<>]")) return statement;
        Load(statement);
        Scope scope = null;
        var edits = new List<(int Start, int End, string To)>();
        for (int j = 0; j < _t.Count; j++) {
            if (_t[j].Text is not ("=" or "<>" or "!=" or "<" or ">" or "<=" or ">=")) continue;
            int start = OperandStart(j), end = OperandEnd(j);
            if (start < 0 || start == j || end == j + 1) continue;
            scope ??= AllSources();
            SqlType left = TypeOf(start, j, scope), right = TypeOf(j + 1, end, scope);
            if (IsChar(left) && IsNumber(right)) edits.Add((start, j, NumberAffinity(right)));
            else if (IsNumber(left) && IsChar(right)) edits.Add((j + 1, end, NumberAffinity(left)));
        }
        var s = statement;
        foreach (var (start, end, to) in edits.OrderByDescending(e => e.Start)) {
            int from = _t[start].Pos, until = _t[end - 1].Pos + _t[end - 1].Text.Length;
            s = s[..from] + " CAST((" + s[from..until] + ") AS " + to + ") " + s[until..];
        }
        return s;
    }

    /// <summary>HASHBYTES(algorithm, x) → HASHBYTES(algorithm, x, 1) when x is nchar or nvarchar (SQL Server hashes its UTF-16
    /// bytes), else HASHBYTES(algorithm, x, 0) (the bytes of a varchar).</summary>
    public string MarkHashBytes(string statement)
    {
        if (!statement.Contains("HASHBYTES", StringComparison.OrdinalIgnoreCase)) return statement;
        Load(statement);
        Scope scope = null;
        var s = statement;
        for (int j = _t.Count - 2; j >= 0; j--) {
            if (!Is(j, "HASHBYTES") || _t[j + 1].Text != "(" || Arguments(j + 1) is not [_, var x]) continue;
            scope ??= AllSources();
            int at = _t[Close(j + 1)].Pos;
            s = s[..at] + (TypeOf(x.Start, x.End, scope)?.Name is "nchar" or "nvarchar" ? ", 1" : ", 0") + s[at..];
        }
        return s;
    }

    static string NumberAffinity(SqlType t) => t.Name is "float" or "real" or "decimal" or "money" or "smallmoney" ? "REAL" : "INTEGER";

    /// <summary>Where the left operand of the comparison at j starts, or -1 when the comparison is no condition (an assignment).</summary>
    int OperandStart(int j)
    {
        for (int k = j - 1, depth = 0; k >= 0; k--) {
            var t = _t[k].Text;
            if (t == ")") depth++;
            else if (t == "(") { if (depth-- == 0) return k + 1; }
            else if (depth > 0) continue;
            else if (Is(k, "END")) { for (int nest = 0; k >= 0; k--) if (Is(k, "END")) nest++; else if (Is(k, "CASE") && --nest == 0) break; }
            else if (Is(k, "AND", "OR", "NOT", "WHERE", "ON", "HAVING", "WHEN", "IF", "WHILE")) return k + 1;
            else if (t == "," || t == ";" || Is(k, "SET", "SELECT", "THEN", "ELSE", "CASE", "DECLARE", "EXEC", "EXECUTE", "RETURN", "BETWEEN")
                     || TSqlRewriter.IsStatementStart(t)) return -1;
        }
        return -1;
    }

    /// <summary>Index just past the right operand of the comparison at j.</summary>
    int OperandEnd(int j)
    {
        for (int k = j + 1, depth = 0; k < _t.Count; k++) {
            var t = _t[k].Text;
            if (t == "(") depth++;
            else if (t == ")") { if (depth-- == 0) return k; }
            else if (depth > 0) continue;
            else if (Is(k, "CASE")) k = CaseEnd(k);
            else if (t is "," or ";" or "=" or "<>" or "!=" or "<" or ">" or "<=" or ">=" || TSqlRewriter.IsStatementStart(t)
                     || Is(k, "AND", "OR", "THEN", "WHEN", "ELSE", "END", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT",
                         "OPTION", "FROM", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "ON", "COLLATE", "IS", "NOT", "LIKE", "BETWEEN", "IN"))
                return k;
        }
        return _t.Count;
    }

    // ---------------------------------------------------------------- expressions

    static bool IsChar(SqlType t) => t != null && t != NullType && t.Name is "char" or "varchar" or "nchar" or "nvarchar";

    static bool IsNumber(SqlType t) => t != null && t != NullType && t.Name is "bit" or "tinyint" or "smallint" or "int" or "bigint" or "decimal"
        or "money" or "smallmoney" or "float" or "real";

    static int Rank(SqlType t) => Array.IndexOf(Precedence, t.Name) is var i && i >= 0 ? i : Precedence.Length - 1;

    /// <summary>A type as T-SQL names it (CAST's target, a DECLARE, a column's declared type); char types without a length
    /// are 30 long in CAST and CONVERT.</summary>
    public static SqlType Declared(string text, bool cast)
    {
        var m = Regex.Match(text ?? "", @"^\s*\[?(\w+)\]?\s*(\(.*\))?\s*$");
        if (!m.Success) return null;
        var name = m.Groups[1].Value.ToLowerInvariant();
        if (name == "real") return SqlType.Parse("float(24)");
        if (cast && !m.Groups[2].Success && name is "char" or "varchar" or "nchar" or "nvarchar" or "binary" or "varbinary") return SqlType.Parse(name + "(30)");
        return SqlType.Parse(text);
    }

    /// <summary>The type of the expression in tokens [s, e).</summary>
    SqlType TypeOf(int s, int e, Scope scope)
    {
        if (s >= e) return null;
        if (e - s > 2 && Is(e - 2, "COLLATE")) e -= 2;
        var operands = new List<(int, int)>();
        var ops = new List<string>();
        int start = s;
        for (int j = s, depth = 0; j < e; j++) {
            var t = _t[j].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth > 0) continue;
            else if (Is(j, "CASE")) j = CaseEnd(j);
            else if (j > start && t.Length == 1 && "+-*/%&|^".Contains(t[0]) && EndsOperand(j - 1)) { operands.Add((start, j)); ops.Add(t); start = j + 1; }
        }
        if (ops.Count == 0) return Primary(s, e, scope);
        operands.Add((start, e));
        var type = Primary(operands[0].Item1, operands[0].Item2, scope);
        for (int k = 1; k < operands.Count; k++) type = Arithmetic(ops[k - 1], type, Primary(operands[k].Item1, operands[k].Item2, scope));
        return type;
    }

    SqlType Primary(int s, int e, Scope scope)
    {
        var t = _t[s].Text;
        if (t is "-" or "+" or "~") return TypeOf(s + 1, e, scope);
        if (t == "(" && Close(s) == e - 1) {
            if (!Is(s + 1, "SELECT")) return TypeOf(s + 1, e - 1, scope);
            var first = Item(SelectList(s + 1).Items[0]);
            return TypeOf(first.Start, first.End, ScopeOf(s + 1, scope));
        }
        if (Is(s, "CASE") && CaseEnd(s) == e - 1) return Case(s, e, scope);
        if (e - s == 1) return Single(s, scope);
        if (e - s == 2 && Is(s, "N") && IsPlaceholder(s + 1)) return new("nvarchar", Math.Max(1, LiteralLength(s + 1)));
        if (e - s == 2 && t == "0" && _t[s + 1].Text.StartsWith('x')) return new("varbinary", Math.Max(1, (_t[s + 1].Text.Length - 1) / 2));
        int n = s;
        while (n + 2 < e && _t[n + 1].Text == ".") { n += 2; if (_t[n].Text == ".") n++; }
        if (n + 1 == e && IsName(n)) return Column(scope, n > s ? TSqlRewriter.PlainName(_t[n - 2].Text) : null, TSqlRewriter.PlainName(_t[n].Text));
        if (n + 1 < e && _t[n + 1].Text == "(" && Close(n + 1) == e - 1) return Function(TSqlRewriter.PlainName(_t[n].Text), n > s, n + 1, scope);
        return null;
    }

    int LiteralLength(int i) => literalText(_t[i].Text)?.Length ?? 1;

    SqlType Single(int i, Scope scope)
    {
        var t = _t[i].Text;
        if (t[0] == '\u0001') return new("varchar", Math.Max(1, LiteralLength(i)));
        if (char.IsDigit(t[0]) || t[0] == '.') return Number(t);
        if (t.StartsWith("@@")) return t.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase) ? new("decimal", 0, 38, 0) : new("int");
        if (t[0] == '@') return variableType(t);
        if (Is(i, "NULL")) return NullType;
        if (Is(i, "CURRENT_TIMESTAMP")) return new("datetime");
        return IsName(i) ? Column(scope, null, TSqlRewriter.PlainName(t)) : null;
    }

    /// <summary>A number literal: int, or decimal past int or with a point (1.50 is decimal(3,2)), float with an exponent.</summary>
    static SqlType Number(string t)
    {
        if (t.Contains('e') || t.Contains('E')) return new("float");
        int dot = t.IndexOf('.');
        if (dot < 0) return long.TryParse(t, out var l) && l <= int.MaxValue ? new("int") : new("decimal", 0, (byte)Math.Min(38, t.TrimStart('0').Length), 0);
        int scale = t.Length - dot - 1, whole = t[..dot].TrimStart('0').Length;
        return new("decimal", 0, (byte)Math.Clamp(whole + scale, 1, 38), (byte)scale);
    }

    SqlType Case(int s, int e, Scope scope)
    {
        SqlType type = null;
        bool any = false;
        for (int j = s + 1, from = -1, depth = 0; j < e; j++) {
            var t = _t[j].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth > 0) continue;
            else if (Is(j, "CASE")) j = CaseEnd(j);
            else if (Is(j, "WHEN", "ELSE", "END")) {
                if (from >= 0) { var branch = TypeOf(from, j, scope); type = any ? Combine(type, branch) : branch; any = true; }
                from = Is(j, "ELSE") ? j + 1 : -1;
            }
            else if (Is(j, "THEN")) from = j + 1;
        }
        return type;
    }

    List<(int Start, int End)> Arguments(int open)
    {
        int close = Close(open);
        var args = new List<(int, int)>();
        if (close == open + 1) return args;
        int start = open + 1;
        for (int j = open + 1, depth = 0; j < close; j++) {
            if (_t[j].Text == "(") depth++;
            else if (_t[j].Text == ")") depth--;
            else if (depth == 0 && Is(j, "CASE")) j = CaseEnd(j);
            else if (depth == 0 && _t[j].Text == ",") { args.Add((start, j)); start = j + 1; }
        }
        args.Add((start, close));
        return args;
    }

    SqlType Function(string name, bool schema, int open, Scope scope)
    {
        if (schema && TSqlRewriter.Functions.TryGetValue(name, out var udf)) return Declared(udf.Returns, false);
        var a = Arguments(open);
        SqlType Arg(int k) => k < a.Count ? TypeOf(a[k].Start, a[k].End, scope) : null;
        switch (name.ToUpperInvariant()) {
            case "CAST": case "TRY_CAST": {
                if (a.Count != 1) return null;
                int at = -1;
                for (int j = a[0].Start, depth = 0; j < a[0].End; j++)
                    if (_t[j].Text == "(") depth++; else if (_t[j].Text == ")") depth--; else if (depth == 0 && Is(j, "AS")) at = j;
                return at < 0 ? null : Declared(Text(at + 1, a[0].End), true);
            }
            case "CONVERT": case "TRY_CONVERT": return a.Count < 2 ? null : Declared(Text(a[0].Start, a[0].End), true);
            case "ISNULL": return Arg(0) == NullType ? Arg(1) : Arg(0);
            case "COALESCE": return a.Count == 0 ? null : a.Select(r => TypeOf(r.Start, r.End, scope)).Aggregate(Combine);
            case "NULLIF": return Arg(0);
            case "IIF": return Combine(Arg(1), Arg(2));
            case "SUM": return Aggregate(Arg(0), false);
            case "AVG": return Aggregate(Arg(0), true);
            case "MIN": case "MAX": return Arg(0);
            case "COUNT": case "LEN": case "CHARINDEX": case "PATINDEX": case "DATALENGTH": case "DATEDIFF": case "DATEPART": case "YEAR":
            case "MONTH": case "DAY": case "ASCII": case "UNICODE": case "ISNUMERIC": case "ISDATE": case "OBJECT_ID":
                return new("int");
            case "COUNT_BIG": case "ROW_NUMBER": case "RANK": case "DENSE_RANK": case "NTILE": case "DATEDIFF_BIG": return new("bigint");
            case "ROUND": case "ABS": case "CEILING": case "FLOOR": case "SIGN": case "POWER": {
                var x = Arg(0);
                if (IsChar(x)) return new("float");
                if (name.Equals("ROUND", StringComparison.OrdinalIgnoreCase) && x?.Name is "tinyint" or "smallint" or "bit") return new("int");
                return x?.Name == "decimal" && name.ToUpperInvariant() is "CEILING" or "FLOOR" ? new("decimal", 0, x.Precision, 0) : x;
            }
            case "SQRT": case "SQUARE": case "EXP": case "LOG": case "LOG10": case "SIN": case "COS": case "TAN": case "ASIN": case "ACOS":
            case "ATAN": case "ATN2": case "PI": case "RAND": case "DEGREES": case "RADIANS":
                return new("float");
            case "GETDATE": case "GETUTCDATE": return new("datetime");
            case "SYSDATETIME": case "SYSUTCDATETIME": return new("datetime2", 0, 0, 7);
            case "EOMONTH": return new("date");
            case "DATEADD": { var d = Arg(2); return d != null && d.Name is "date" or "datetime2" or "smalldatetime" ? d : new("datetime"); }
            case "SUBSTRING": case "LEFT": case "RIGHT": case "UPPER": case "LOWER": case "LTRIM": case "RTRIM": case "TRIM": case "REVERSE":
            case "REPLACE": case "STUFF": case "REPLICATE": {
                var x = Arg(0);
                bool grows = name.ToUpperInvariant() is "REPLACE" or "STUFF" or "REPLICATE";
                return x?.Name is "nchar" or "nvarchar" ? new("nvarchar", grows ? 4000 : x.Length) : new("varchar", IsChar(x) && !grows ? x.Length : 8000);
            }
            case "SPACE": case "CHAR": case "STR": return new("varchar", name.Equals("CHAR", StringComparison.OrdinalIgnoreCase) ? 1 : 8000);
            case "NCHAR": return new("nvarchar", 1);
            case "CONCAT": case "CONCAT_WS": case "STRING_AGG":
                return a.Any(r => TypeOf(r.Start, r.End, scope)?.Name is "nchar" or "nvarchar") ? new("nvarchar", 4000) : new("varchar", 8000);
            case "FORMAT": case "QUOTENAME": case "DATENAME": case "DB_NAME": case "SUSER_SNAME": case "SUSER_NAME": case "USER_NAME": case "HOST_NAME":
            case "APP_NAME": case "OBJECT_NAME": case "TYPE_NAME": case "COL_NAME":
                return new("nvarchar", 128);
            case "NEWID": return new("uniqueidentifier");
            case "HASHBYTES": return new("varbinary", 8000);
            case "SCOPE_IDENTITY": case "IDENT_CURRENT": return new("decimal", 0, 38, 0);
            case "COL_LENGTH": return new("smallint");
            default: return null;
        }
    }

    /// <summary>SUM (and AVG): int for tinyint, smallint and int; bigint; decimal(38, s) (AVG: scale at least 6); money; float.</summary>
    static SqlType Aggregate(SqlType x, bool average)
    {
        if (x == null || x == NullType) return x;
        return x.Name switch {
            "tinyint" or "smallint" or "int" or "bit" => new("int"),
            "bigint" => x,
            "decimal" => new("decimal", 0, 38, (byte)(average ? Math.Max((int)x.Scale, 6) : x.Scale)),
            "money" or "smallmoney" => new("money"),
            "float" or "real" => new("float"),
            _ => null,
        };
    }

    /// <summary>Precision and scale of a number type taken as decimal.</summary>
    static (int P, int S) AsDecimal(SqlType t) => t.Name switch {
        "decimal" => (t.Precision, t.Scale), "bigint" => (19, 0), "int" => (10, 0), "smallint" => (5, 0), "tinyint" => (3, 0), "bit" => (1, 0),
        "money" => (19, 4), "smallmoney" => (10, 4), _ => (18, 0),
    };

    static SqlType Decimal(int p, int s)
    {
        if (p > 38) { s = Math.Max(Math.Min(s, 6), s - (p - 38)); p = 38; }
        return new("decimal", 0, (byte)p, (byte)s);
    }

    /// <summary>The type of higher precedence, as CASE, COALESCE and UNION give: decimals keep the most digits each side of the
    /// point, character types the greater length (Unicode when either is).</summary>
    static SqlType Combine(SqlType a, SqlType b)
    {
        if (a == null || b == null) return null;
        if (a == NullType) return b;
        if (b == NullType) return a;
        if (IsChar(a) && IsChar(b)) {
            bool unicode = a.Name[0] == 'n' || b.Name[0] == 'n';
            int length = a.Length < 0 || b.Length < 0 ? -1 : Math.Max(a.Length, b.Length);
            return new(unicode ? "nvarchar" : a.Name == "char" && b.Name == "char" ? "char" : "varchar", length);
        }
        var high = Rank(a) <= Rank(b) ? a : b;
        if (high.Name != "decimal") return high;
        var ((p1, s1), (p2, s2)) = (AsDecimal(a), AsDecimal(b));
        int s = Math.Max(s1, s2);
        return Decimal(Math.Max(p1 - s1, p2 - s2) + s, s);
    }

    /// <summary>The type of a + b, a - b, a * b, a / b, a % b: '+' joins character types; otherwise the type of higher
    /// precedence, with a decimal's precision and scale as SQL Server works them out.</summary>
    static SqlType Arithmetic(string op, SqlType a, SqlType b)
    {
        if (a == null || b == null) return null;
        if (a == NullType) return b;
        if (b == NullType) return a;
        if (op == "+" && IsChar(a) && IsChar(b)) {
            bool unicode = a.Name[0] == 'n' || b.Name[0] == 'n';
            int length = a.Length < 0 || b.Length < 0 ? -1 : Math.Min(a.Length + b.Length, unicode ? 4000 : 8000);
            return new(unicode ? "nvarchar" : "varchar", length);
        }
        var high = Rank(a) <= Rank(b) ? a : b;
        if (high.Name != "decimal") return IsChar(high) ? null : high;
        var ((p1, s1), (p2, s2)) = (AsDecimal(a), AsDecimal(b));
        return op switch {
            "*" => Decimal(p1 + p2 + 1, s1 + s2),
            "/" => Decimal(p1 - s1 + s2 + Math.Max(6, s1 + p2 + 1), Math.Max(6, s1 + p2 + 1)),
            "%" => Decimal(Math.Min(p1 - s1, p2 - s2) + Math.Max(s1, s2), Math.Max(s1, s2)),
            _ => Decimal(Math.Max(p1 - s1, p2 - s2) + Math.Max(s1, s2) + 1, Math.Max(s1, s2)),
        };
    }

    /// <summary>The type of a variable's value when its declaration is not known.</summary>
    public static SqlType ValueType(object v) => v switch {
        long l => new(l is >= int.MinValue and <= int.MaxValue ? "int" : "bigint"),
        int => new("int"), short => new("smallint"), byte => new("tinyint"), bool => new("bit"),
        double => new("float"), float => SqlType.Parse("float(24)"),
        decimal m => new("decimal", 0, 38, (byte)((decimal.GetBits(m)[3] >> 16) & 0xFF)),
        string s => new("nvarchar", Math.Max(1, s.Length)),
        DateTime => new("datetime"), Guid => new("uniqueidentifier"), byte[] b => new("varbinary", Math.Max(1, b.Length)),
        _ => null,
    };
}
