// Stands in for SQL Server for this library's tests and tries: one client connection — login, SQL batches,
// RPC (sp_executesql), transaction manager requests, bulk loads (SqlBulkCopy), attention, MARS sessions — run against its
// own SQLite connection to the shared database file (SQLite's file locks and busy timeout keep concurrent
// connections apart).
using System.Collections.Concurrent;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using SQLitePCL;

namespace SqlServerStandIn;

/// <summary>An error reported to the client as a TDS ERROR token (SqlException.Number = Number).</summary>
sealed class TSqlException(int number, string message) : Exception(message)
{
    public readonly int Number = number;
}

/// <summary>A RETURN statement: ends the procedure, function or batch, with the function's value.</summary>
sealed class ReturnSignal(object value) : Exception("RETURN")
{
    public readonly object Value = value;
}

sealed class Session
{
    const string ServerName = "ZENLAVO-SQL";
    const byte DONE = 0xFD, DONEPROC = 0xFE, DONEINPROC = 0xFF;
    const int MORE = 0x01, ERROR = 0x02, COUNT = 0x10, ATTN = 0x20;
    static readonly bool Trace = Environment.GetEnvironmentVariable("ZENLAVO_SQL_TRACE") == "1";
    static int _lastSpid = 50;
    static long _lastTransaction;

    readonly TcpClient _client;
    readonly TdsStream _tds;
    readonly ushort _spid;
    SqliteConnection _db;
    sqlite3 _h;
    string _login, _host = "", _app = "", _database = "master";
    int _packetSize = 4096, _trancount;
    bool _nocount, _fmtonly;
    (string Table, bool KeepNulls, bool FireTriggers)? _bulk;
    volatile bool _attention;
    readonly BlockingCollection<TdsMessage> _inbox = [];
    long _rowcount, _transaction;
    readonly List<string> _globalTemps = [];

    /// <summary>A client connection, or (client null) the connection that loads the schema at start.</summary>
    public Session(TcpClient client, string login)
    {
        _client = client;
        _login = login;
        _spid = (ushort)Interlocked.Increment(ref _lastSpid);
        if (client != null) _tds = new TdsStream(client.GetStream(), _spid);
        else OpenDatabase();
    }

    void OpenDatabase()
    {
        _db = Database.Open();
        _h = _db.Handle;
        _db.CreateFunction("suser_sname", () => _login);
        _db.CreateFunction("host_name", () => _host);
        _db.CreateFunction("app_name", () => _app);
        _db.CreateFunction("db_name", () => _database);
        _db.CreateFunction("tsql_rowcount", () => _rowcount);
        _db.CreateFunction("tsql_trancount", () => (long)_trancount);
        _db.CreateFunction("tsql_spid", () => (long)_spid);
        _db.CreateFunction("tsql_udf", (object[] a) => CallFunction(a));
    }

    public void Run()
    {
        new Thread(ReadMessages) { IsBackground = true }.Start();
        try {
            foreach (var msg in _inbox.GetConsumingEnumerable()) {
                var w = new TdsWriter();
                switch (msg.Type) {
                    case 0x12: PreLogin(msg.Data, w); break;
                    case 0x10: Login(msg.Data, w); break;
                    case 0x06: _attention = false; w.Done(DONE, ATTN, 0, 0); break; // the request before it has ended
                    default:
                        if ((msg.Status & 0x08) != 0) Reset(rollback: (msg.Status & 0x10) == 0);
                        Request(msg, w);
                        break;
                }
                _tds.Write(0x04, w.ToArray(), msg.Sid);
                if (msg.Type == 0x10) _tds.PacketSize = _packetSize;
            }
        } catch (IOException) {
        } catch (Exception e) {
            Console.Error.WriteLine($"spid {_spid}: {e}");
        } finally {
            Close();
            _client.Dispose();
        }
    }

    /// <summary>Reads client messages as they come, so that an attention interrupts the statement running.</summary>
    void ReadMessages()
    {
        try {
            while (_tds.Read() is { } msg) {
                if (msg.Type == 0x06) {
                    if (Trace) Console.WriteLine($"spid {_spid}: attention");
                    _attention = true;
                    lock (_inbox) if (_db != null) raw.sqlite3_interrupt(_h);
                }
                _inbox.Add(msg);
            }
        } catch (IOException) {
        } catch (ObjectDisposedException) {
        } finally {
            _inbox.CompleteAdding();
            lock (_inbox) if (_db != null) raw.sqlite3_interrupt(_h); // the client is gone
        }
    }

    /// <summary>Drops the ## tables this connection made (they live as long as it does) and closes SQLite.</summary>
    public void Close()
    {
        if (_db == null) return;
        foreach (var t in _globalTemps)
            try { Exec("DROP TABLE IF EXISTS tempdb." + t); } catch (TSqlException) { }
        lock (_inbox) {
            _db.Dispose();
            _db = null;
        }
    }

    void PreLogin(byte[] request, TdsWriter w)
    {
        // MARS (option 4) as the client asks for it
        byte mars = 0;
        for (int i = 0; i + 4 < request.Length && request[i] != 0xFF; i += 5)
            if (request[i] == 4 && request[i + 4] > 0) mars = request[(request[i + 1] << 8) | request[i + 2]];
        // options VERSION, ENCRYPTION (ENCRYPT_NOT_SUP), INSTOPT, THREADID, MARS, then their data
        byte[][] data = [[10, 50, 0x06, 0x40, 0, 0], [2], [0], [], [mars]];
        int offset = data.Length * 5 + 1;
        for (int i = 0; i < data.Length; i++) {
            w.Byte((byte)i);
            w.Byte((byte)(offset >> 8)); w.Byte((byte)offset);
            w.Byte(0); w.Byte((byte)data[i].Length);
            offset += data[i].Length;
        }
        w.Byte(0xFF);
        foreach (var d in data) w.Bytes(d);
    }

    void Login(byte[] d, TdsWriter w)
    {
        uint version = BitConverter.ToUInt32(d, 4);
        _packetSize = Math.Clamp(BitConverter.ToInt32(d, 8), 512, 32767);
        string Str(int at) => Encoding.Unicode.GetString(d, BitConverter.ToUInt16(d, at), BitConverter.ToUInt16(d, at + 2) * 2);
        _host = Str(36);
        _login = Str(40);
        _app = Str(48);
        if (Str(68) is { Length: > 0 } db) _database = db;
        if (Trace) Console.WriteLine($"spid {_spid}: login {_login} from {_host} ({_app}), TDS {version:X8}, packet size {_packetSize}");
        OpenDatabase();
        w.EnvChange(1, _database, "master");
        w.Message(0xAB, 5701, 2, 0, $"Changed database context to '{_database}'.", ServerName);
        w.EnvChange(7, Tds.Collation, []);
        w.EnvChange(2, "us_english", "");
        w.LoginAck(version >= 0x73000000 ? 0x730B0003u : 0x72090002u, "Microsoft SQL Server");
        w.EnvChange(4, _packetSize.ToString(), "4096");
        w.Done(DONE, 0, 0, 0);
    }

    void Request(TdsMessage msg, TdsWriter w)
    {
        var r = new TdsReader(msg.Data);
        try {
            if (msg.Type != 0x07) r.AllHeaders();
            switch (msg.Type) {
                case 0x01:
                    try { RunBatch(r.Ucs2((msg.Data.Length - r.Pos) / 2), null, w, DONE); } catch (ReturnSignal) { }
                    w.Done(DONE, 0, 0, 0);
                    break;
                case 0x03: Rpc(r, w); break;
                case 0x0E: TransactionManager(r, w); w.Done(DONE, 0, 0, 0); break;
                case 0x07: BulkLoad(r, w); break;
                default: throw new TSqlException(50000, $"TDS message type {msg.Type} is not supported by the SQL Server stand-in.");
            }
        } catch (Exception) when (_attention) {
            w.Done(DONE, 0, 0, 0); // cancelled: the attention's answer follows
        } catch (Exception e) {
            w.Message(0xAA, e is TSqlException t ? t.Number : 50000, 1, 16, e.Message, ServerName);
            w.Done(msg.Type == 0x03 ? DONEPROC : DONE, ERROR, 0, 0);
        }
    }

    /// <summary>For the schema at start: runs one batch, returns the error message or null.</summary>
    public string RunSchemaBatch(string sql)
    {
        try { RunBatch(sql, null, new TdsWriter(), DONE); return null; } catch (Exception e) { return e.Message; }
    }

    void Rpc(TdsReader r, TdsWriter w)
    {
        while (!r.AtEnd) {
            int nameLength = r.UShort();
            string proc = nameLength == 0xFFFF ? (r.UShort() is var id && id == 10 ? "sp_executesql" : $"procedure #{id}") : r.Ucs2(nameLength);
            r.UShort(); // option flags
            var args = new List<(string Name, object Value, bool Output)>();
            while (!r.AtEnd && r.Peek() is not (0x80 or 0xFF or 0xFE)) {
                var name = r.BVarChar();
                bool output = (r.Byte() & 1) != 0; // status flags: by reference (output)
                args.Add((name, r.Value(r.TypeInfo()), output));
            }
            if (!r.AtEnd) r.Byte();
            var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var outputs = new List<(int Ordinal, string Name)>();
            object status = 0L;
            if (proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) {
                DeclareTypes(args.Count > 1 ? args[1].Value as string : null, vars);
                for (int i = 2; i < args.Count; i++) {
                    vars[args[i].Name] = args[i].Value;
                    if (args[i].Output) outputs.Add((i, args[i].Name));
                }
                bool nocount = _nocount; // a SET in the statements lasts until they end
                try { RunStatements(args.Count > 0 ? args[0].Value as string ?? "" : "", vars, w, DONEINPROC); } finally { _nocount = nocount; }
            } else if (proc.Equals("sp_reset_connection", StringComparison.OrdinalIgnoreCase)) {
                Reset(rollback: true);
            } else {
                (vars, var bound, status) = CallProcedure(proc, args.Select(a => (a.Name, a.Value)).ToList(), w);
                for (int i = 0; i < args.Count; i++) if (args[i].Output) outputs.Add((i, bound[i]));
            }
            w.ReturnStatus(Convert.ToInt32(status));
            foreach (var (ordinal, name) in outputs) w.ReturnValue(ordinal, name, vars[name] is DBNull ? null : vars[name]);
            w.Done(DONEPROC, r.AtEnd ? 0 : MORE, 0, 0);
        }
    }

    /// <summary>An EXEC argument written DEFAULT: the parameter keeps its default.</summary>
    static readonly object DefaultArgument = new();

    /// <summary>Runs a stored procedure with its arguments (by position, or by @name); gives its variables (its parameters
    /// with their last values, for OUTPUT), the parameter each argument went to, and its RETURN value (0 without one).</summary>
    (Dictionary<string, object> Vars, List<string> Bound, object Status) CallProcedure(string proc, List<(string Name, object Value)> args, TdsWriter w)
    {
        if (Run("SELECT params, body FROM __procedures WHERE name = @n", new() { ["@n"] = TSqlRewriter.PlainName(proc) })[0].Rows is not [var p])
            throw new TSqlException(2812, $"Could not find stored procedure '{TSqlRewriter.PlainName(proc)}'.");
        var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        var declared = ProcedureParameters((string)p[0], vars);
        var bound = new List<string>();
        for (int i = 0; i < args.Count; i++) {
            var name = args[i].Name.Length > 0 ? args[i].Name : i < declared.Count ? declared[i] : null;
            if (name == null || !declared.Contains(name, StringComparer.OrdinalIgnoreCase))
                throw new TSqlException(8145, $"{args[i].Name} is not a parameter for procedure {proc}.");
            bound.Add(name);
            if (args[i].Value != DefaultArgument) vars[name] = AsDeclared(args[i].Value is DBNull ? null : args[i].Value, vars.GetValueOrDefault(name + ":type") as string);
        }
        object status = 0L;
        bool nocount = _nocount; // a SET the procedure runs lasts until it returns
        try { RunStatements((string)p[1], vars, w, DONEINPROC); } catch (ReturnSignal ret) { status = ret.Value ?? 0L; } finally { _nocount = nocount; }
        return (vars, bound, status);
    }

    /// <summary>
    /// EXEC [@status =] procedure [[@parameter =] value [OUTPUT], ...] inside a batch: a value is a literal, a variable, an
    /// expression, DEFAULT, or a bare name, which is text (EXEC rf_CreateVirtual_GL ##t passes '##t'); OUTPUT arguments
    /// take the parameters' last values.
    /// </summary>
    void ExecProcedure(TSqlRewriter rw, string s, List<(int Pos, string Text)> tokens, Dictionary<string, object> vars, TdsWriter w)
    {
        int i = 1;
        string statusVar = null;
        if (tokens.Count > 3 && tokens[1].Text.StartsWith('@') && tokens[2].Text == "=") { statusVar = tokens[1].Text; i = 3; }
        int n = i;
        while (n + 2 < tokens.Count && tokens[n + 1].Text == ".") { n += 2; if (tokens[n].Text == ".") n++; }
        var proc = TSqlRewriter.PlainName(s[tokens[i].Pos..(tokens[n].Pos + tokens[n].Text.Length)]);
        var args = new List<(string Name, object Value)>();
        var outputs = new List<(int Index, string Variable)>();
        var rest = s[(tokens[n].Pos + tokens[n].Text.Length)..];
        foreach (var a in TSqlRewriter.SplitCommas(rest).Where(a => a.Trim().Length > 0)) {
            var m = Regex.Match(a, @"^\s*(?:(@[\w#$]+)\s*=\s*)?(.+?)(\s+OUT(?:PUT)?)?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var value = m.Groups[2].Value.Trim();
            if (m.Groups[3].Success) outputs.Add((args.Count, value));
            args.Add((m.Groups[1].Value, Is(value, "DEFAULT") ? DefaultArgument
                : Regex.IsMatch(value, @"^(?:\[[^\]]+\]|[A-Za-z_#][\w#$@]*)$") && !Is(value, "NULL") ? TSqlRewriter.PlainName(value)
                : Scalar(rw.ToSqlite("SELECT " + value), vars)));
        }
        var (procVars, bound, status) = CallProcedure(proc, args, w);
        foreach (var (index, variable) in outputs)
            if (vars.ContainsKey(variable)) vars[variable] = procVars.GetValueOrDefault(bound[index]);
        if (statusVar != null) vars[statusVar] = status;
    }

    void TransactionManager(TdsReader r, TdsWriter w)
    {
        int request = r.UShort();
        switch (request) {
            case 5: r.Byte(); r.BVarChar(); Begin(w); break; // begin: isolation level, name
            case 7: case 8: {
                var name = r.BVarChar();
                int flags = r.Byte();
                if (request == 7) Commit(w);
                else if (name.Length > 0) Exec($"ROLLBACK TO [{name}]");
                else Rollback(w);
                if ((flags & 1) != 0) Begin(w);
                break;
            }
            case 9: Exec($"SAVEPOINT [{r.BVarChar()}]"); break;
            default: throw new TSqlException(50000, $"Transaction manager request {request} is not supported by the SQL Server stand-in.");
        }
    }

    static byte[] Descriptor(long id) => BitConverter.GetBytes(id);

    void Begin(TdsWriter w)
    {
        if (_trancount++ > 0) return;
        Exec("BEGIN");
        _transaction = Interlocked.Increment(ref _lastTransaction);
        w.EnvChange(8, Descriptor(_transaction), []);
    }

    void Commit(TdsWriter w)
    {
        if (_trancount == 0) throw new TSqlException(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        if (--_trancount > 0) return;
        if (raw.sqlite3_get_autocommit(_h) == 0) Exec("COMMIT");
        w.EnvChange(9, [], Descriptor(_transaction));
        _transaction = 0;
    }

    void Rollback(TdsWriter w)
    {
        if (_trancount == 0) throw new TSqlException(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
        _trancount = 0;
        if (raw.sqlite3_get_autocommit(_h) == 0) Exec("ROLLBACK");
        w.EnvChange(10, [], Descriptor(_transaction));
        _transaction = 0;
    }

    /// <summary>What sp_reset_connection does for a pooled connection: open transaction rolled back, #temp tables dropped, SET options back.</summary>
    void Reset(bool rollback)
    {
        if (Trace) Console.WriteLine($"spid {_spid}: reset connection");
        if (rollback && _trancount > 0) {
            _trancount = 0;
            if (raw.sqlite3_get_autocommit(_h) == 0) Exec("ROLLBACK");
        }
        using (var cmd = _db.CreateCommand()) {
            cmd.CommandText = "SELECT name FROM temp.sqlite_master WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_'";
            var names = new List<string>();
            using (var rd = cmd.ExecuteReader()) while (rd.Read()) names.Add(rd.GetString(0));
            foreach (var n in names) Exec($"DROP TABLE temp.[{n.Replace("]", "]]")}]");
        }
        _nocount = _fmtonly = false;
        _bulk = null;
    }

    // ---------------------------------------------------------------- running T-SQL

    /// <summary>Runs a batch; its DECLAREd variables join a copy of the parameters.</summary>
    void RunBatch(string sql, Dictionary<string, object> pars, TdsWriter w, byte done) =>
        RunStatements(sql, pars == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) : new Dictionary<string, object>(pars, StringComparer.OrdinalIgnoreCase), w, done);

    /// <summary>Runs T-SQL with the given variables, which keep the values its statements set (an RPC's output parameters).
    /// A first statement that starts with a name, not a keyword, calls the procedure of that name, as EXEC does.</summary>
    void RunStatements(string sql, Dictionary<string, object> vars, TdsWriter w, byte done)
    {
        var rw = new TSqlRewriter();
        rw.Types = new TypeRules(TableColumns, name => VariableType(vars, name), rw.LiteralText);
        var statements = TSqlRewriter.Split(rw.Mask(sql));
        for (int i = 0; i < statements.Count; i++) {
            var first = TSqlRewriter.Tokens(statements[i]).FirstOrDefault().Text;
            bool call = i == 0 && first != null && !TSqlRewriter.IsStatementStart(first) && !Is(first, "USE", "GO") && (first[0] == '[' || char.IsLetter(first[0]));
            RunStatement(rw, call ? "EXEC " + statements[i] : statements[i], vars, w, done);
        }
    }

    /// <summary>A table's columns and their declared types, for TypeRules.</summary>
    List<(string Name, string Type)> TableColumns(string table) =>
        Run("SELECT name, type FROM pragma_table_info(@t)", new() { ["@t"] = table })[0].Rows.Select(r => ((string)r[0], r[1] as string)).ToList();

    /// <summary>The type a variable was declared with (kept under "@name:type"), else the type of its value.</summary>
    static SqlType VariableType(Dictionary<string, object> vars, string name) =>
        vars.TryGetValue(name + ":type", out var declared) && declared is string d ? TypeRules.Declared(d, false)
        : vars.TryGetValue(name, out var v) ? TypeRules.ValueType(v) : null;

    static bool Is(string token, params string[] words) => words.Any(x => token.Equals(x, StringComparison.OrdinalIgnoreCase));

    /// <summary>One masked T-SQL statement: control flow and session statements here, the rest through the rewriter to SQLite.</summary>
    void RunStatement(TSqlRewriter rw, string s, Dictionary<string, object> pars, TdsWriter w, byte done)
    {
        var tokens = TSqlRewriter.Tokens(s);
        if (tokens.Count == 0) return;
        string first = tokens[0].Text, second = tokens.Count > 1 ? tokens[1].Text : "";
        if (Is(first, "IF", "WHILE")) { RunIf(rw, s, tokens, pars, w, done); return; }
        if (Is(first, "BEGIN") && Is(second, "TRAN", "TRANSACTION")) Begin(w);
        else if (Is(first, "BEGIN") && !Is(second, "DISTRIBUTED")) {
            int end = tokens.FindLastIndex(t => Is(t.Text, "END"));
            foreach (var st in TSqlRewriter.Split(s[(tokens[0].Pos + 5)..(end > 0 ? tokens[end].Pos : s.Length)])) RunStatement(rw, st, pars, w, done);
            return;
        }
        else if (Is(first, "COMMIT")) Commit(w);
        else if (Is(first, "ROLLBACK")) Rollback(w);
        else if (Is(first, "SET") && Is(second, "NOCOUNT")) _nocount = tokens.Count > 2 && Is(tokens[2].Text, "ON");
        else if (Is(first, "SET") && Is(second, "FMTONLY")) _fmtonly = tokens.Count > 2 && Is(tokens[2].Text, "ON");
        else if (Is(first, "DECLARE")) Declare(rw, s, pars);
        else if (Is(first, "SET") && second.StartsWith('@')) {
            var m = Regex.Match(s, @"^\s*SET\s+(@[\w#$]+)\s*=(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new TSqlException(50000, "Only SET @variable = expression is supported by the SQL Server stand-in: " + rw.Unmask(s).Trim());
            if (!pars.ContainsKey(m.Groups[1].Value)) throw new TSqlException(137, $"Must declare the scalar variable \"{m.Groups[1].Value}\".");
            pars[m.Groups[1].Value] = AsDeclared(Scalar(rw.ToSqlite("SELECT " + m.Groups[2].Value), pars), pars.GetValueOrDefault(m.Groups[1].Value + ":type") as string);
        }
        else if (Is(first, "SELECT") && TSqlRewriter.SelectList(s) is { } list && Regex.IsMatch(s[list.Start..list.End], @"^\s*@[\w#$]+\s*=")) { SelectAssign(rw, s, pars, w, done); return; }
        else if (Is(first, "INSERT") && Is(second, "BULK")) InsertBulk(s);
        else if (Is(first, "CREATE") && Is(second, "PROC", "PROCEDURE")) CreateProcedure(rw, s, tokens);
        else if (Is(first, "DROP") && Is(second, "PROC", "PROCEDURE")) DropProcedure(rw, s);
        else if (Is(first, "CREATE") && Is(second, "FUNCTION")) CreateFunction(rw, s);
        else if (Regex.IsMatch(s, @"^\s*CREATE\s+(?:OR\s+ALTER\s+)?TRIGGER\b", RegexOptions.IgnoreCase) && !TSqlRewriter.OneFormTrigger.IsMatch(s)) CreateTrigger(rw, s);
        else if (Is(first, "RETURN")) throw new ReturnSignal(tokens.Count > 1 ? Scalar(rw.ToSqlite("SELECT " + s[(tokens[0].Pos + 6)..]), pars) : null);
        else if (Is(first, "SET", "USE", "PRINT", "GO")) { } // session options and messages: nothing to do
        else if (Is(first, "EXEC", "EXECUTE") && second == "(") {
            // EXEC (expression): the text it gives runs as a batch
            int close = TSqlRewriter.CloseParen(s, tokens[1].Pos);
            bool nocount = _nocount; // a SET in the text lasts until it ends
            try { RunBatch(Scalar(rw.ToSqlite("SELECT " + s[tokens[1].Pos..close]), pars) as string ?? "", pars, w, done); } finally { _nocount = nocount; }
            return;
        }
        else if (Is(first, "EXEC", "EXECUTE") && Regex.Match(s, @"^\s*EXEC(?:UTE)?\s+(?:[\w\[\]]*\s*\.\s*[\w\[\]]*\s*\.\s*)?sp_tablecollations(?:_\d+)?\s+N?(\u0001\d+\u0001)\s*$", RegexOptions.IgnoreCase) is { Success: true } tc) {
            // sp_tablecollations_100 'table': a row per column with its collation (NULL for columns without one)
            var table = TSqlRewriter.PlainName(rw.LiteralText(tc.Groups[1].Value)).Replace("'", "''");
            Execute(rw, rw.Mask($"SELECT cid + 1 AS colid, name, CASE WHEN {CharType} THEN unhex('{Convert.ToHexString(Tds.Collation)}') END AS tds_collation, "
                + $"CASE WHEN {CharType} THEN 'SQL_Latin1_General_CP1_CI_AS' END AS collation_name FROM pragma_table_xinfo('{table}') WHERE hidden <> 1 ORDER BY cid"), pars, w, done);
            return;
        }
        else if (Is(first, "EXEC", "EXECUTE")) ExecProcedure(rw, s, tokens, pars, w);
        else { Execute(rw, s, pars, w, done); return; }
        w.Done(done, MORE, 0, 0);
    }

    const string CharType = "lower(type) GLOB '*char*' OR lower(type) GLOB '*text*' OR lower(type) GLOB 'sysname*'";

    /// <summary>CREATE PROCEDURE name [(]@p type [= default] [OUTPUT], ...[)] AS body: kept by name; its T-SQL runs when it is called.</summary>
    void CreateProcedure(TSqlRewriter rw, string s, List<(int Pos, string Text)> tokens)
    {
        int last = 2;
        while (last + 2 < tokens.Count && tokens[last + 1].Text == ".") last += 2; // [dbo].[name]
        int depth = 0, i = last + 1;
        for (; i < tokens.Count; i++) {
            if (tokens[i].Text == "(") depth++;
            else if (tokens[i].Text == ")") depth--;
            else if (depth == 0 && Is(tokens[i].Text, "AS") && !tokens[i - 1].Text.StartsWith('@')) break;
        }
        if (i >= tokens.Count) throw new TSqlException(102, "Incorrect syntax near 'PROCEDURE': AS is missing.");
        var name = TSqlRewriter.PlainName(tokens[last].Text);
        var parameters = rw.Unmask(s[(tokens[last].Pos + tokens[last].Text.Length)..tokens[i].Pos]).Trim();
        if (parameters.StartsWith('(') && parameters.EndsWith(')')) parameters = parameters[1..^1];
        if (Run("SELECT 1 FROM sys_objects WHERE name = @n", new() { ["@n"] = name })[0].Rows.Count > 0)
            throw new TSqlException(2714, $"There is already an object named '{name}' in the database.");
        Run("INSERT INTO __procedures (name, params, body) VALUES (@n, @p, @b)", new() { ["@n"] = name, ["@p"] = parameters, ["@b"] = rw.Unmask(s[(tokens[i].Pos + 2)..]) });
    }

    /// <summary>DROP PROCEDURE [IF EXISTS] name[, name ...].</summary>
    void DropProcedure(TSqlRewriter rw, string s)
    {
        var m = Regex.Match(s, @"^\s*DROP\s+PROC(?:EDURE)?\s+(IF\s+EXISTS\s+)?(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        foreach (var n in TSqlRewriter.SplitCommas(m.Groups[2].Value)) {
            var name = TSqlRewriter.PlainName(n);
            if (Run("DELETE FROM __procedures WHERE name = @n", new() { ["@n"] = name })[0].Changes == 0 && !m.Groups[1].Success)
                throw new TSqlException(3701, $"Cannot drop the procedure '{name}', because it does not exist or you do not have permission.");
        }
    }

    /// <summary>CREATE FUNCTION name ([@p type, ...]) RETURNS type [WITH ...] AS body, a scalar function: kept by name; its
    /// body runs when SQL calls dbo.name(...) (the rewriter turns the call into tsql_udf('name', ...)).</summary>
    void CreateFunction(TSqlRewriter rw, string s)
    {
        var m = Regex.Match(s, @"^\s*CREATE\s+FUNCTION\s+([^\s(]+)\s*\(", RegexOptions.IgnoreCase);
        int close = m.Success ? TSqlRewriter.CloseParen(s, m.Index + m.Length - 1) : 0;
        var r = Regex.Match(s[close..], @"^\s*RETURNS\s+(?!TABLE\b|@)(.+?)\s+(?:WITH\s+\w+(?:\s*,\s*\w+)*\s+)?AS\s+(.+)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (!m.Success || !r.Success) throw new TSqlException(50000, "Only scalar functions (CREATE FUNCTION name (...) RETURNS type AS ...) are supported by the SQL Server stand-in.");
        var name = TSqlRewriter.PlainName(m.Groups[1].Value);
        if (Run("SELECT 1 FROM sys_objects WHERE name = @n", new() { ["@n"] = name })[0].Rows.Count > 0)
            throw new TSqlException(2714, $"There is already an object named '{name}' in the database.");
        var f = (Params: rw.Unmask(s[(m.Index + m.Length)..(close - 1)]), Returns: r.Groups[1].Value, Body: rw.Unmask(r.Groups[2].Value));
        Run("INSERT INTO __functions (name, params, returns, body) VALUES (@n, @p, @r, @b)", new() { ["@n"] = name, ["@p"] = f.Params, ["@r"] = f.Returns, ["@b"] = f.Body });
        TSqlRewriter.Functions[name] = f;
    }

    /// <summary>
    /// CREATE TRIGGER T ON Tab AFTER|FOR events AS body, in a form other than the rewriter's one: one SQLite trigger per event,
    /// FOR EACH ROW, that runs the body's INSERT, UPDATE and DELETE statements with inserted and deleted standing for the
    /// row's NEW and OLD values (no row where the event has none) and each variable for the expression its SET gives it
    /// (DECLARE and SET NOCOUNT drop out).
    /// </summary>
    void CreateTrigger(TSqlRewriter rw, string s)
    {
        var m = Regex.Match(s, @"^\s*CREATE\s+(?:OR\s+ALTER\s+)?TRIGGER\s+(\S+)\s+ON\s+(\S+)\s+(?:AFTER|FOR)\s+(\w+(?:\s*,\s*\w+)*)\s+AS\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        if (!m.Success) throw new TSqlException(50000, "A trigger form the SQL Server stand-in cannot read: " + rw.Unmask(s).Trim());
        string name = TSqlRewriter.PlainName(m.Groups[1].Value), table = TSqlRewriter.PlainName(m.Groups[2].Value);
        var columns = TableColumns(table).Select(c => "[" + c.Name + "]").ToList();
        if (columns.Count == 0) throw new TSqlException(208, $"Invalid object name '{table}'.");
        var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var body = new List<string>();
        string Substitute(string text) => Regex.Replace(text, @"@[\w#$]+", v => values.GetValueOrDefault(v.Value, v.Value));
        void Add(string text)
        {
            foreach (var st in TSqlRewriter.Split(text)) {
                var t = TSqlRewriter.Tokens(st);
                if (t.Count == 0) continue;
                int end = t.FindLastIndex(x => Is(x.Text, "END"));
                if (Is(t[0].Text, "BEGIN") && TSqlRewriter.IsBlockStart(t, 0)) Add(st[(t[0].Pos + 5)..(end > 0 ? t[end].Pos : st.Length)]);
                else if (Is(t[0].Text, "DECLARE"))
                    foreach (Match d in Regex.Matches(st, @"(@[\w#$]+)")) values[d.Value] = "NULL";
                else if (Is(t[0].Text, "SET") && t.Count > 2 && t[1].Text.StartsWith('@') && t[2].Text == "=") values[t[1].Text] = "(" + Substitute(st[(t[2].Pos + 1)..]) + ")";
                else if (!Is(t[0].Text, "SET")) body.Add(Substitute(st));
            }
        }
        Add(m.Groups[4].Value);
        string Row(string which, bool present) => "(SELECT " + string.Join(", ", columns.Select(c => (present ? which + "." + c : "NULL") + " AS " + c)) + (present ? ")" : " WHERE 0)");
        var events = m.Groups[3].Value.Split(',').Select(e => e.Trim().ToUpperInvariant()).ToList();
        for (int i = 0; i < events.Count; i++) {
            var e = events[i];
            var statements = body.Select(b => {
                var text = Regex.Replace(b, @"(?<![\w\[.])\b(inserted|deleted)\b(?![\w\].])(\s+(?:AS\s+)?(?!(?:ON|WHERE|JOIN|INNER|LEFT|RIGHT|FULL|CROSS|GROUP|ORDER)\b)(?:\[[^\]]+\]|[A-Za-z_]\w*))?",
                    x => (x.Groups[1].Value.Equals("inserted", StringComparison.OrdinalIgnoreCase) ? Row("NEW", e != "DELETE") : Row("OLD", e != "INSERT"))
                        + (x.Groups[2].Success ? x.Groups[2].Value : " AS " + x.Groups[1].Value), RegexOptions.IgnoreCase);
                // an UPDATE inside a trigger names its table without an alias
                var sql = rw.ToSqlite(text);
                return Regex.Match(sql, @"^UPDATE\s+(\S+)\s+AS\s+__u\b") is { Success: true } u ? Regex.Replace(sql[u.Length..], @"\b__u\.", u.Groups[1].Value + ".").Insert(0, "UPDATE " + u.Groups[1].Value) : sql;
            });
            Exec($"CREATE TRIGGER [{name}{(i == 0 ? "" : "__" + e)}] AFTER {e} ON [{table}] FOR EACH ROW BEGIN {string.Join(";\n", statements)}; END");
        }
    }

    /// <summary>tsql_udf('name', args ...): runs a user function's body with its parameters bound to the arguments and gives
    /// the value of its RETURN (a number given to or returned as a character type becomes text).</summary>
    object CallFunction(object[] a)
    {
        var name = (string)a[0];
        if (!TSqlRewriter.Functions.TryGetValue(name, out var f))
            throw new TSqlException(4121, $"Cannot find either column \"dbo\" or the user-defined function or aggregate \"dbo.{name}\", or the name is ambiguous.");
        var declared = TSqlRewriter.SplitCommas(f.Params).Where(d => d.Trim().Length > 0)
            .Select(d => Regex.Match(d, @"^\s*(@[\w#$]+)\s+(?:AS\s+)?(.+?)\s*(?:=.*)?$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).ToList();
        if (declared.Count != a.Length - 1)
            throw new TSqlException(313, $"An insufficient number of arguments were supplied for the procedure or function dbo.{name}.");
        var vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < declared.Count; i++) {
            vars[declared[i].Groups[1].Value + ":type"] = declared[i].Groups[2].Value;
            vars[declared[i].Groups[1].Value] = AsDeclared(a[i + 1], declared[i].Groups[2].Value);
        }
        try { RunStatements(f.Body, vars, new TdsWriter(), DONEINPROC); }
        catch (ReturnSignal ret) { return AsDeclared(ret.Value, f.Returns); }
        throw new TSqlException(455, $"The last statement included within a function must be a return statement (dbo.{name}).");
    }

    /// <summary>A value given to a variable, parameter or function result, in its declared type: a number given to a character
    /// type becomes text; a number or numeric text given to an integer type is cut to an integer (bit: 0 or 1), to float
    /// or decimal a real.</summary>
    static object AsDeclared(object v, string type)
    {
        if (v is null or DBNull || TypeRules.Declared(type, false) is not { } t) return v;
        var inv = System.Globalization.CultureInfo.InvariantCulture;
        double? number = v switch {
            long l => l, double d => d,
            string s when double.TryParse(s.Trim(), System.Globalization.NumberStyles.Float, inv, out var d) => d,
            _ => null,
        };
        return t.Name switch {
            "char" or "varchar" or "nchar" or "nvarchar" => v is string or byte[] ? v : Convert.ToString(v, inv),
            "bit" when number != null => number != 0 ? 1L : 0L,
            "tinyint" or "smallint" or "int" or "bigint" when number != null => v is long ? v : (long)Math.Truncate(number.Value),
            "float" or "real" or "decimal" or "money" or "smallmoney" when number != null => number.Value,
            _ => v,
        };
    }

    /// <summary>The parameters an sp_executesql call declares ("@p int, @q varchar(10) OUTPUT"): their types, kept in vars.</summary>
    static void DeclareTypes(string declarations, Dictionary<string, object> vars)
    {
        foreach (var d in TSqlRewriter.SplitCommas(declarations ?? ""))
            if (Regex.Match(d, @"^\s*(@[\w#$]+)\s+(?:AS\s+)?(.+?)(?:\s+(?:OUT|OUTPUT|READONLY))?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline) is { Success: true } m)
                vars[m.Groups[1].Value + ":type"] = m.Groups[2].Value;
    }

    /// <summary>A procedure's parameter names, in order; each goes into vars with its default value (or NULL).</summary>
    List<string> ProcedureParameters(string parameters, Dictionary<string, object> vars)
    {
        var rw = new TSqlRewriter();
        var names = new List<string>();
        foreach (var d in TSqlRewriter.SplitCommas(rw.Mask(parameters)).Where(d => d.Trim().Length > 0)) {
            var m = Regex.Match(d, @"^\s*(@[\w#$]+)\s+(?:AS\s+)?([^=]*?)\s*(?:=(.+?))?(?:\s+(?:OUT|OUTPUT|READONLY))*\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new TSqlException(50000, "A procedure parameter the SQL Server stand-in cannot read: " + rw.Unmask(d).Trim());
            names.Add(m.Groups[1].Value);
            vars[m.Groups[1].Value + ":type"] = m.Groups[2].Value;
            vars[m.Groups[1].Value] = m.Groups[3].Success ? AsDeclared(Scalar(rw.ToSqlite("SELECT " + m.Groups[3].Value), vars), m.Groups[2].Value) : null;
        }
        return names;
    }

    /// <summary>DECLARE @a type [= value], ...: scalar variables, kept with the batch's parameters (values as SQLite gives them).</summary>
    void Declare(TSqlRewriter rw, string s, Dictionary<string, object> vars)
    {
        foreach (var d in TSqlRewriter.SplitCommas(Regex.Replace(s, @"^\s*DECLARE\b", "", RegexOptions.IgnoreCase))) {
            var m = Regex.Match(d, @"^\s*(@[\w#$]+)\s+(?:AS\s+)?((?!TABLE\b|CURSOR\b)[\[\w][^=]*?)\s*(?:=(.+))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (!m.Success) throw new TSqlException(50000, "Only scalar variables are supported by the SQL Server stand-in: " + rw.Unmask(s).Trim());
            vars[m.Groups[1].Value + ":type"] = m.Groups[2].Value;
            vars[m.Groups[1].Value] = m.Groups[3].Success ? AsDeclared(Scalar(rw.ToSqlite("SELECT " + m.Groups[3].Value), vars), m.Groups[2].Value) : null;
        }
    }

    /// <summary>SELECT @a = x, @b = y [FROM ...]: the variables take the values of the last row (and keep theirs when there is none).</summary>
    void SelectAssign(TSqlRewriter rw, string s, Dictionary<string, object> vars, TdsWriter w, byte done)
    {
        var (start, end) = TSqlRewriter.SelectList(s) ?? (0, 0);
        var items = TSqlRewriter.SplitCommas(s[start..end]).Select(i => Regex.Match(i, @"^\s*(@[\w#$]+)\s*=(.+)$", RegexOptions.Singleline)).ToList();
        if (items.Any(m => !m.Success)) throw new TSqlException(141, "A SELECT statement that assigns a value to a variable must not be combined with data-retrieval operations.");
        foreach (var m in items)
            if (!vars.ContainsKey(m.Groups[1].Value)) throw new TSqlException(137, $"Must declare the scalar variable \"{m.Groups[1].Value}\".");
        var rows = Run(rw.ToSqlite(s[..start] + string.Join(",", items.Select(m => m.Groups[2].Value)) + " " + s[end..]), vars).First(r => r.Columns != null).Rows;
        if (rows.Count > 0)
            for (int i = 0; i < items.Count; i++) vars[items[i].Groups[1].Value] = AsDeclared(rows[^1][i], vars.GetValueOrDefault(items[i].Groups[1].Value + ":type") as string);
        _rowcount = rows.Count;
        w.Done(done, MORE | (_nocount ? 0 : COUNT), 0xC1, rows.Count);
    }

    /// <summary>IF cond statement-or-block [ELSE statement-or-block] [statements after it], or WHILE cond statement-or-block
    /// [statements after it] (the body runs again as long as the condition holds); the condition is evaluated by SQLite.</summary>
    void RunIf(TSqlRewriter rw, string s, List<(int Pos, string Text)> tokens, Dictionary<string, object> pars, TdsWriter w, byte done)
    {
        int depth = 0, i = 1;
        for (; i < tokens.Count; i++) {
            var t = tokens[i].Text;
            if (t == "(") depth++;
            else if (t == ")") depth--;
            else if (depth == 0 && TSqlRewriter.IsStatementStart(t)) break;
        }
        if (i >= tokens.Count) throw new TSqlException(102, $"Incorrect syntax near '{tokens[0].Text}': no statement follows the condition.");
        bool loop = Is(tokens[0].Text, "WHILE");
        var condition = rw.ToSqlite("SELECT CASE WHEN " + s[(tokens[0].Pos + tokens[0].Text.Length)..tokens[i].Pos] + " THEN 1 ELSE 0 END");
        bool Holds() => Scalar(condition, pars) is long l && l == 1;
        var rest = s[tokens[i].Pos..];
        var rt = TSqlRewriter.Tokens(rest);
        int yesEnd = StatementEnd(rt, 0), noEnd = yesEnd;
        bool hasElse = !loop && yesEnd < rt.Count && Is(rt[yesEnd].Text, "ELSE");
        if (hasElse) noEnd = StatementEnd(rt, yesEnd + 1);
        string Text(int from, int to) => rest[rt[from].Pos..(to < rt.Count ? rt[to].Pos : rest.Length)];
        while (loop && Holds()) foreach (var st in TSqlRewriter.Split(Text(0, yesEnd))) RunStatement(rw, st, pars, w, done);
        var chosen = loop ? null : Holds() ? Text(0, yesEnd) : hasElse ? Text(yesEnd + 1, noEnd) : null;
        if (chosen != null) foreach (var st in TSqlRewriter.Split(chosen)) RunStatement(rw, st, pars, w, done);
        if (noEnd < rt.Count) foreach (var st in TSqlRewriter.Split(Text(noEnd, rt.Count))) RunStatement(rw, st, pars, w, done);
    }

    /// <summary>
    /// Index of the token just past the statement that starts at token start: an IF with its branches, a WHILE with its
    /// body, or what TSqlRewriter.NextStatement takes (a BEGIN ... END block, or one statement, which ends at ELSE or where
    /// the next statement starts).
    /// </summary>
    static int StatementEnd(List<(int Pos, string Text)> rt, int start)
    {
        var first = rt[start].Text;
        if (Is(first, "IF", "WHILE")) {
            int j = start + 1;
            for (int depth = 0; j < rt.Count; j++) {
                if (rt[j].Text == "(") depth++;
                else if (rt[j].Text == ")") depth--;
                else if (depth == 0 && TSqlRewriter.IsStatementStart(rt[j].Text)) break;
            }
            if (j >= rt.Count) return rt.Count;
            int end = StatementEnd(rt, j);
            return Is(first, "IF") && end < rt.Count && Is(rt[end].Text, "ELSE") ? StatementEnd(rt, end + 1) : end;
        }
        return TSqlRewriter.NextStatement(rt, start);
    }

    /// <summary>Runs the SQLite translation of a statement, writing its result sets and DONE tokens.</summary>
    void Execute(TSqlRewriter rw, string statement, Dictionary<string, object> pars, TdsWriter w, byte done)
    {
        string sql;
        try { sql = rw.ToSqlite(statement); }
        catch (NotSupportedException e) { throw new TSqlException(50000, e.Message); }
        if (Trace) Console.WriteLine($"spid {_spid}: {sql}");
        var first = TSqlRewriter.Tokens(statement)[0].Text.ToUpperInvariant();
        int curCmd = first switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, "TRUNCATE" => 0xC4, _ => 0 };
        if (_fmtonly && curCmd != 0xC1) { w.Done(done, MORE, 0, 0); return; } // SET FMTONLY ON: only result shapes, nothing done
        try {
            foreach (var (columns, rows, changes, dml) in Run(sql, pars, count => rw.Types?.SelectTypes(statement, count))) {
                if (columns != null) {
                    if (_fmtonly) rows.Clear();
                    w.ColMetadata(columns);
                    foreach (var row in rows) w.Row(columns, row);
                    _rowcount = rows.Count;
                    w.Done(done, MORE | (_nocount ? 0 : COUNT), 0xC1, rows.Count);
                } else {
                    if (dml) _rowcount = changes;
                    w.Done(done, MORE | (dml && curCmd != 0 && !_nocount ? COUNT : 0), curCmd, changes);
                }
            }
        } catch (TSqlException e) {
            Console.Error.WriteLine($"spid {_spid}: {e.Message}\n  T-SQL:  {rw.Unmask(statement).Trim()}\n  SQLite: {sql}");
            throw;
        }
        foreach (Match m in Regex.Matches(sql, @"^\s*CREATE\s+TABLE\s+tempdb\.(\[(?:[^\]]|\]\])*\])", RegexOptions.IgnoreCase))
            _globalTemps.Add(m.Groups[1].Value);
    }

    object Scalar(string sql, Dictionary<string, object> pars)
    {
        var result = Run(sql, pars).FirstOrDefault(r => r.Columns != null);
        return result.Rows is { Count: > 0 } rows ? rows[0][0] : null;
    }

    void Exec(string sql) => Run(sql, null).ToList();

    /// <summary>Prepares and steps each SQLite statement in sql; yields each one's columns and rows, or its changes.
    /// typesOf: for the first result, the type SQL Server gives each of its columns (SQLite declares none for an expression).</summary>
    List<(List<Column> Columns, List<object[]> Rows, long Changes, bool Dml)> Run(string sql, Dictionary<string, object> pars, Func<int, List<SqlType>> typesOf = null)
    {
        var results = new List<(List<Column>, List<object[]>, long, bool)>();
        for (var rest = sql; !string.IsNullOrWhiteSpace(rest);) {
            int rc = raw.sqlite3_prepare_v2(_h, rest, out var stmt, out rest);
            if (rc != raw.SQLITE_OK) throw SqliteError(rc);
            if (stmt == null || stmt.IsInvalid) continue;
            using (stmt) {
                Bind(stmt, pars);
                int count = raw.sqlite3_column_count(stmt);
                var rows = new List<object[]>();
                while ((rc = raw.sqlite3_step(stmt)) == raw.SQLITE_ROW)
                    if (count > 0) rows.Add(ReadRow(stmt, count));
                if (rc != raw.SQLITE_DONE) throw SqliteError(rc);
                if (count > 0) {
                    var columns = new List<Column>();
                    var types = typesOf?.Invoke(count);
                    for (int i = 0; i < count; i++) {
                        var decl = raw.sqlite3_column_decltype(stmt, i).utf8_to_string();
                        var values = rows.Select(r => r[i]);
                        var typed = decl == null ? types?[i] : null;
                        var type = SqlType.Parse(decl)?.Fit(values) ?? (typed != null && typed.Holds(values) ? typed.Fit(values) : SqlType.Infer(values));
                        var name = raw.sqlite3_column_name(stmt, i).utf8_to_string() ?? "";
                        // an expression without an alias has no name in SQL Server
                        if (decl == null && !Regex.IsMatch(name, @"^[A-Za-z_#@$][\w#@$]*$")) name = "";
                        columns.Add(new Column(name, type, _fmtonly ? Flags(stmt, i) : Column.DefaultFlags));
                    }
                    results.Add((columns, rows, rows.Count, false));
                    typesOf = null;
                } else {
                    bool dml = raw.sqlite3_stmt_readonly(stmt) == 0 && Regex.IsMatch(raw.sqlite3_sql(stmt).utf8_to_string() ?? "", @"^\s*(INSERT|UPDATE|DELETE|REPLACE)\b", RegexOptions.IgnoreCase);
                    results.Add((null, null, dml ? raw.sqlite3_changes(_h) : 0, dml));
                }
            }
        }
        return results;
    }

    /// <summary>COLMETADATA flags of a table column (nullable 0x01, identity 0x10), for SET FMTONLY ON: SqlBulkCopy leaves
    /// identity columns out and refuses NULL for a NOT NULL column.</summary>
    int Flags(sqlite3_stmt stmt, int i)
    {
        var table = raw.sqlite3_column_table_name(stmt, i).utf8_to_string();
        if (table == null || raw.sqlite3_table_column_metadata(_h, raw.sqlite3_column_database_name(stmt, i).utf8_to_string(), table,
                raw.sqlite3_column_origin_name(stmt, i).utf8_to_string(), out _, out _, out int notNull, out _, out int autoInc) != raw.SQLITE_OK)
            return Column.DefaultFlags;
        return (Column.DefaultFlags & ~1) | (notNull == 0 && autoInc == 0 ? 1 : 0) | (autoInc != 0 ? 0x10 : 0);
    }

    // ---------------------------------------------------------------- bulk load (SqlBulkCopy)

    /// <summary>INSERT BULK t (columns) [WITH (options)]: the bulk load message that follows goes into t.</summary>
    void InsertBulk(string s)
    {
        var m = Regex.Match(s, @"^\s*INSERT\s+BULK\s+(.+?)\s*\(", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        var options = s[TSqlRewriter.CloseParen(s, m.Index + m.Length - 1)..];
        _bulk = (TSqlRewriter.PlainName(m.Groups[1].Value), Regex.IsMatch(options, @"\bKEEP_NULLS\b", RegexOptions.IgnoreCase),
            Regex.IsMatch(options, @"\bFIRE_TRIGGERS\b", RegexOptions.IgnoreCase));
    }

    /// <summary>
    /// A bulk load message (COLMETADATA, ROW tokens, DONE) after INSERT BULK: its rows go into the table in one savepoint
    /// of the connection's transaction. As in SQL Server, without KEEP_NULLS a NULL takes the column's default, and
    /// without FIRE_TRIGGERS the table's triggers do not run (they are set aside inside the savepoint; the stand-in's
    /// rowversion triggers stay).
    /// </summary>
    void BulkLoad(TdsReader r, TdsWriter w)
    {
        if (_bulk is not { } bulk) throw new TSqlException(4804, "A bulk load came without an INSERT BULK statement before it.");
        var (table, keepNulls, fireTriggers) = bulk;
        _bulk = null;
        var names = new List<string>();
        var types = new List<TdsTypeInfo>();
        var rows = new List<object[]>();
        for (byte token; !r.AtEnd && (token = r.Byte()) != 0xFD;) { // tokens up to DONE
            if (token == 0x81)
                for (int n = r.UShort(), i = 0; i < n; i++) {
                    r.Int(); r.UShort(); // user type, flags
                    types.Add(r.TypeInfo());
                    names.Add(r.BVarChar());
                }
            else if (token == 0xD1) rows.Add(types.Select(r.Value).ToArray());
            else throw new TSqlException(4804, $"Bulk load token 0x{token:X2} is not supported by the SQL Server stand-in.");
        }
        var defaults = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var row in Run("SELECT name, dflt_value FROM pragma_table_xinfo(@t)", new() { ["@t"] = table })[0].Rows) defaults[(string)row[0]] = row[1] as string;
        if (defaults.Count == 0) throw new TSqlException(208, $"Invalid object name '{table}'.");
        static string Quote(string n) => "\"" + n.Replace("\"", "\"\"") + "\"";
        var sql = $"INSERT INTO {Quote(table)} ({string.Join(", ", names.Select(Quote))}) VALUES ("
            + string.Join(", ", names.Select((n, i) => keepNulls || defaults.GetValueOrDefault(n) == null ? $"@p{i}" : $"COALESCE(@p{i}, {defaults[n]})")) + ")";
        if (Trace) Console.WriteLine($"spid {_spid}: {rows.Count} rows: {sql}");
        Exec("SAVEPOINT __bulk");
        try {
            var triggers = fireTriggers ? [] : Run("SELECT name, sql FROM sqlite_master WHERE type = 'trigger' AND tbl_name = @t COLLATE NOCASE AND substr(name, 1, 2) <> '__'",
                new() { ["@t"] = table })[0].Rows;
            foreach (var t in triggers) Exec($"DROP TRIGGER {Quote((string)t[0])}");
            int rc = raw.sqlite3_prepare_v2(_h, sql, out var stmt);
            if (rc != raw.SQLITE_OK) throw SqliteError(rc);
            using (stmt)
                foreach (var row in rows) {
                    raw.sqlite3_reset(stmt);
                    Bind(stmt, row.Select((v, i) => ("@p" + i, v)).ToDictionary(p => p.Item1, p => p.v));
                    if ((rc = raw.sqlite3_step(stmt)) != raw.SQLITE_DONE) throw SqliteError(rc);
                }
            foreach (var t in triggers) Exec((string)t[1]);
            Exec("RELEASE __bulk");
        } catch {
            Exec("ROLLBACK TO __bulk; RELEASE __bulk");
            throw;
        }
        _rowcount = rows.Count;
        w.Done(DONE, COUNT, 0xC3, rows.Count);
    }

    TSqlException SqliteError(int rc)
    {
        var msg = raw.sqlite3_errmsg(_h).utf8_to_string();
        int number = msg switch {
            _ when msg.Contains("no such table") => 208,
            _ when msg.Contains("no such column") => 207,
            _ when msg.Contains("UNIQUE constraint failed") => 2627,
            _ when msg.Contains("NOT NULL constraint failed") => 515,
            _ when msg.Contains("already exists") => 2714,
            _ when msg.Contains("syntax error") => 102,
            _ when msg.Contains("no such function") => 195,
            _ when msg.Contains("database is locked") => 1222,
            _ => 50000,
        };
        return new TSqlException(number, $"SQLite Error {rc}: '{msg}'.");
    }

    static object[] ReadRow(sqlite3_stmt stmt, int count)
    {
        var row = new object[count];
        for (int i = 0; i < count; i++)
            row[i] = raw.sqlite3_column_type(stmt, i) switch {
                raw.SQLITE_INTEGER => raw.sqlite3_column_int64(stmt, i),
                raw.SQLITE_FLOAT => raw.sqlite3_column_double(stmt, i),
                raw.SQLITE_TEXT => raw.sqlite3_column_text(stmt, i).utf8_to_string(),
                raw.SQLITE_BLOB => raw.sqlite3_column_blob(stmt, i).ToArray(),
                _ => null,
            };
        return row;
    }

    /// <summary>Binds the RPC parameters by name; datetimes become the stored text form, GUIDs upper-case text.</summary>
    static void Bind(sqlite3_stmt stmt, Dictionary<string, object> pars)
    {
        int n = raw.sqlite3_bind_parameter_count(stmt);
        for (int i = 1; i <= n; i++) {
            var name = raw.sqlite3_bind_parameter_name(stmt, i).utf8_to_string();
            if (name == null || pars == null || !pars.TryGetValue(name, out var v))
                throw new TSqlException(137, $"Must declare the scalar variable \"{name}\".");
            switch (v) {
                case null or DBNull: raw.sqlite3_bind_null(stmt, i); break;
                case long l: raw.sqlite3_bind_int64(stmt, i, l); break;
                case bool b: raw.sqlite3_bind_int64(stmt, i, b ? 1 : 0); break;
                case double d: raw.sqlite3_bind_double(stmt, i, d); break;
                case decimal m: raw.sqlite3_bind_double(stmt, i, (double)m); break;
                case DateTime dt: raw.sqlite3_bind_text(stmt, i, DateText.ToText(dt)); break;
                case Guid g: raw.sqlite3_bind_text(stmt, i, g.ToString().ToUpperInvariant()); break;
                case string s: raw.sqlite3_bind_text(stmt, i, s); break;
                case byte[] bytes: raw.sqlite3_bind_blob(stmt, i, bytes); break;
                default: throw new TSqlException(50000, $"Parameter {name} has a type the stand-in cannot store.");
            }
        }
    }
}
