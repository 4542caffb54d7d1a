// Stand-in for SQL Server (SQL Server can't be had here): a small TDS 7.4 listener that runs the program's statements on SQLite.
using System.Data;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

/// <summary>
/// Accepts TDS connections on the loopback port and serves each one on its own thread. It rewrites
/// the program's T-SQL into SQLite with regular expressions and runs it against a single database
/// file, which is built from the schema script on first start. Unlike SQL Server, it accepts any
/// login, runs sessions one at a time, and fails on any statement that its rewrites do not turn
/// into valid SQLite.
/// </summary>
static class Program
{
    internal static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    internal static Encoding Ansi;
    static SqliteConnection Db;
    internal static readonly object Lock = new object();
    static int spids = 50;

    static int Main(string[] a)
    {
        if (a.Length != 3) { Console.Error.WriteLine("usage: dotnet SqlServer.dll <port> <database file> <schema script>"); return 2; }
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        Ansi = Encoding.GetEncoding(1254);
        bool fresh = !File.Exists(a[1]);
        Db = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = a[1], Pooling = false }.ToString());
        Db.Open();
        if (fresh)
        {
            try
            {
                foreach (var batch in Regex.Split(File.ReadAllText(a[2]), @"^[ \t]*GO[ \t]*;?[ \t]*\r?$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    foreach (var st in Tds.Split(batch)) Tds.Run(st, null, null, 0);
            }
            catch (Exception e)
            {
                Db.Close(); File.Delete(a[1]);
                Console.Error.WriteLine("schema script failed: " + e.Message);
                return 1;
            }
        }
        var l = new TcpListener(IPAddress.Loopback, int.Parse(a[0]));
        l.Start();
        Console.WriteLine("listening on 127.0.0.1:" + a[0]);
        for (;;)
        {
            var c = l.AcceptTcpClient();
            c.NoDelay = true;
            new Thread(() => new Tds(c, Interlocked.Increment(ref spids)).Serve()) { IsBackground = true }.Start();
        }
    }

    internal static SqliteCommand Command(string sql) { var c = Db.CreateCommand(); c.CommandText = sql; return c; }
}

// One client connection: reads TDS requests, answers with tabular results.
class Tds
{
    static readonly byte[] Coll = { 0x1F, 0x04, 0xD0, 0x00, 0x00 }; // Turkish_CI_AS: LCID 0x041F, CI/KI/WI, code page 1254
    readonly TcpClient client;
    readonly NetworkStream s;
    readonly int spid;
    int psize = 4096;
    byte pid;
    readonly MemoryStream buf = new MemoryStream();
    readonly BinaryWriter w;

    public Tds(TcpClient c, int spid) { client = c; s = c.GetStream(); this.spid = spid; w = new BinaryWriter(buf); }

    public void Serve()
    {
        try
        {
            for (;;)
            {
                var (type, m) = ReadMessage();
                if (m == null) break;
                try
                {
                    switch (type)
                    {
                        case 0x12: PreLogin(); break;
                        case 0x10: Login(m); break;
                        case 0x01: int h = m.Length >= 4 ? BitConverter.ToInt32(m, 0) : 0; if (h < 4 || h > m.Length) h = 0;
                            Execute(Encoding.Unicode.GetString(m, h, m.Length - h), null, false); break;
                        case 0x03: Rpc(m); break;
                        // An attention request is acknowledged without cancelling anything,
                        // because the previous request has already finished by the time it is
                        // read; SQL Server stops the batch that is running.
                        case 0x06: Done(0xFD, 0x20, 0, 0); break;
                        // Bulk load, transaction manager and any other request types are refused
                        // here, while SQL Server handles them.
                        default: throw new NotSupportedException("unsupported TDS request 0x" + type.ToString("X2"));
                    }
                }
                catch (Exception e) when (e is not IOException)
                {
                    buf.SetLength(0);
                    Error(e.Message);
                    Done(0xFD, 2, 0, 0);
                }
                Flush();
            }
        }
        catch (Exception) { }
        finally { client.Close(); }
    }

    (byte, byte[]) ReadMessage()
    {
        var ms = new MemoryStream();
        var h = new byte[8];
        for (;;)
        {
            if (!ReadN(h)) return (0, null);
            var b = new byte[(h[2] << 8 | h[3]) - 8];
            if (!ReadN(b)) return (0, null);
            ms.Write(b, 0, b.Length);
            if ((h[1] & 1) != 0) return (h[0], ms.ToArray()); // EOM; 0x08/0x10 (reset connection) need no answer
        }
    }

    bool ReadN(byte[] b)
    {
        for (int r = 0, k; r < b.Length; r += k)
            if ((k = s.Read(b, r, b.Length - r)) <= 0) return false;
        return true;
    }

    void Flush()
    {
        w.Flush();
        var d = buf.ToArray();
        buf.SetLength(0);
        for (int off = 0; off < d.Length;)
        {
            int n = Math.Min(psize - 8, d.Length - off);
            var p = new byte[n + 8];
            p[0] = 4; p[1] = (byte)(off + n >= d.Length ? 1 : 0);
            p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
            p[4] = (byte)(spid >> 8); p[5] = (byte)spid; p[6] = ++pid;
            Buffer.BlockCopy(d, off, p, 8, n);
            s.Write(p, 0, p.Length);
            off += n;
        }
    }

    void PreLogin()
    {
        byte[][] opts = { new byte[] { 16, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, BitConverter.GetBytes(spid), new byte[] { 0 } };
        int off = opts.Length * 5 + 1;
        for (int i = 0; i < opts.Length; i++)
        {
            w.Write((byte)i); w.Write((byte)(off >> 8)); w.Write((byte)off); w.Write((byte)0); w.Write((byte)opts[i].Length);
            off += opts[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (var o in opts) w.Write(o);
    }

    /// <summary>
    /// Any login name and password are accepted, since the credentials in the message are never
    /// read; SQL Server checks them and refuses a bad login.
    /// </summary>
    void Login(byte[] m)
    {
        int size = Math.Clamp(BitConverter.ToInt32(m, 8), 512, 32767);
        int ib = BitConverter.ToUInt16(m, 68), cch = BitConverter.ToUInt16(m, 70);
        string db = cch > 0 ? Encoding.Unicode.GetString(m, ib, cch * 2) : "master";
        Env(1, BVar(db), BVar("master"));
        Env(7, new byte[] { 5 }.Concat(Coll).ToArray(), new byte[] { 0 });
        Env(4, BVar(size.ToString(Program.Inv)), BVar("4096"));
        var name = BVar("Microsoft SQL Server");
        w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + name.Length + 4));
        w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 }); w.Write(name); w.Write(new byte[] { 16, 0, 0x07, 0xD0 });
        Done(0xFD, 0, 0, 0);
        Flush();
        psize = size;
    }

    static byte[] BVar(string v) => new[] { (byte)v.Length }.Concat(Encoding.Unicode.GetBytes(v)).ToArray();

    void Env(byte type, byte[] nv, byte[] ov)
    {
        w.Write((byte)0xE3); w.Write((ushort)(1 + nv.Length + ov.Length)); w.Write(type); w.Write(nv); w.Write(ov);
    }

    void Done(byte token, int status, int cmd, long count)
    {
        w.Write(token); w.Write((ushort)status); w.Write((ushort)cmd); w.Write(count);
    }

    void Error(string msg)
    {
        var t = Encoding.Unicode.GetBytes(msg.Length > 4000 ? msg.Substring(0, 4000) : msg);
        var srv = BVar("SQLITE");
        w.Write((byte)0xAA); w.Write((ushort)(4 + 1 + 1 + 2 + t.Length + srv.Length + 1 + 4));
        // Every error goes out as number 50000, severity 16, whatever failed, whereas SQL Server
        // sends a number specific to each error.
        w.Write(50000); w.Write((byte)1); w.Write((byte)16);
        w.Write((ushort)(t.Length / 2)); w.Write(t); w.Write(srv); w.Write((byte)0); w.Write(1);
    }

    // RPC: sp_executesql @stmt, @params, then the parameters themselves.
    void Rpc(byte[] m)
    {
        var r = new Rd(m, BitConverter.ToInt32(m, 0));
        int nl = r.U16();
        string proc = nl == 0xFFFF ? (r.U16() == 10 ? "sp_executesql" : "?") : r.Str(nl);
        // Only sp_executesql can be called; SQL Server runs any stored procedure named in an RPC
        // request.
        if (!proc.EndsWith("sp_executesql", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("only sp_executesql is supported, not " + proc);
        r.U16(); // option flags
        var vals = new List<(string, object)>();
        while (r.P < m.Length && m[r.P] != 0x80 && m[r.P] != 0xFF && m[r.P] != 0xFE)
        {
            string name = r.Str(r.U8()); r.U8(); // status
            vals.Add((name, r.Value()));
        }
        var ps = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        foreach (var (n, v) in vals.Skip(2)) ps[n.TrimStart('@')] = v;
        Execute(vals[0].Item2 as string ?? "", ps, true);
    }

    void Execute(string sql, Dictionary<string, object> ps, bool rpc)
    {
        int status = 0;
        // All sessions share one SQLite connection behind this lock, so batches from different
        // clients run strictly one after another, unlike SQL Server's concurrent sessions.
        lock (Program.Lock)
        {
            try { foreach (var st in Split(sql)) Run(st, ps, this, rpc ? 0xFF : 0xFD); }
            catch (Exception e) { Error(e.Message); status = 2; }
        }
        if (rpc) { w.Write((byte)0x79); w.Write(status == 0 ? 0 : -6); Done(0xFE, status, 0xE0, 0); }
        else Done(0xFD, status, 0, 0);
    }

    // Splits a batch on ';' outside quotes, brackets and comments.
    internal static List<string> Split(string sql)
    {
        var r = new List<string>();
        var sb = new StringBuilder();
        char q = '\0';
        for (int i = 0; i < sql.Length; i++)
        {
            char c = sql[i], n = i + 1 < sql.Length ? sql[i + 1] : '\0';
            if (q != '\0') { if (c == q) q = '\0'; }
            else if (c == '\'' || c == '"') q = c;
            else if (c == '[') q = ']';
            else if (c == '-' && n == '-') { while (i + 1 < sql.Length && sql[i + 1] != '\n') i++; continue; }
            else if (c == '/' && n == '*') { int e = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = e < 0 ? sql.Length : e + 1; sb.Append(' '); continue; }
            else if (c == ';') { r.Add(sb.ToString()); sb.Clear(); continue; }
            sb.Append(c);
        }
        r.Add(sb.ToString());
        return r.Where(x => x.Trim().Length > 0).ToList();
    }

    static Regex R(string p) => new Regex(p, RegexOptions.IgnoreCase | RegexOptions.Singleline);
    static readonly (Regex, string)[] Rewrites =
    {
        (R(@"\bSCOPE_IDENTITY\s*\(\s*\)"), "last_insert_rowid()"),
        (R(@"\bGETDATE\s*\(\s*\)"), "(strftime('%Y-%m-%d %H:%M:%f','now','localtime'))"),
        (R(@"\[?\bint\]?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+NOT\s+NULL)?\s+PRIMARY\s+KEY"), "INTEGER PRIMARY KEY AUTOINCREMENT"),
        (R(@"^(\s*UPDATE\s+(\S+)\s+SET\s.*?)\s+FROM\s+\2(?=\s+WHERE\b|\s*$)"), "$1"),
        (R(@"(\[dbo\]|\bdbo)\."), ""),
        (R(@"\bN'"), "'"),
        (R(@"\(\s*max\s*\)"), ""),
        (R(@"(\bn?varchar\s*(\(\s*\d+\s*\))?)"), "$1 COLLATE NOCASE"), // SQL Server's default collation ignores case
    };
    static readonly Regex Names = new Regex(@"'(?:[^']|'')*'|@\w+");

    // Runs one statement; with a connection, writes its results and its DONE token.
    internal static void Run(string st, Dictionary<string, object> ps, Tds t, int done)
    {
        foreach (var (re, to) in Rewrites) st = re.Replace(st, to);
        string kw = Regex.Match(st, @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
        // SET and USE statements are skipped with no effect, whereas SQL Server applies the
        // session option or switches database.
        if (kw == "SET" || kw == "USE") return;
        using var cmd = Program.Command(st);
        foreach (Match m in Names.Matches(st))
        {
            if (m.Value[0] != '@' || cmd.Parameters.Contains(m.Value)) continue;
            if (ps == null || !ps.TryGetValue(m.Value.Substring(1), out var v))
                throw new InvalidOperationException("Must declare the scalar variable \"" + m.Value + "\".");
            cmd.Parameters.AddWithValue(m.Value, v);
        }
        using var rd = cmd.ExecuteReader();
        int cc = kw switch { "SELECT" => 0xC1, "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
        if (rd.FieldCount == 0)
        {
            rd.Close();
            t?.Done((byte)done, cc >= 0xC3 ? 0x11 : 0x01, cc, cc >= 0xC3 ? Math.Max(rd.RecordsAffected, 0) : 0);
            return;
        }
        if (t == null) return;
        int nc = rd.FieldCount;
        // declared type of each column; null for an expression (its type then follows its values)
        var decl = rd.GetSchemaTable().Rows.Cast<DataRow>().Select(r => (bool)r["IsExpression"] ? null : (string)r["DataTypeName"]).ToArray();
        var rows = new List<object[]>();
        while (rd.Read()) { var v = new object[nc]; rd.GetValues(v); rows.Add(v); }
        var kinds = new char[nc];
        for (int i = 0; i < nc; i++) kinds[i] = Kind(decl[i], rows.Select(x => x[i]).FirstOrDefault(x => x != DBNull.Value));
        t.Results(Enumerable.Range(0, nc).Select(rd.GetName).ToArray(), kinds, rows);
        t.Done((byte)done, 0x11, 0xC1, rows.Count);
    }

    // Column kind: i int, l bigint, b bit, f float, d date, t time, D datetime, s nvarchar.
    static char Kind(string decl, object sample)
    {
        if (decl == null)
            return sample is long ? 'l' : sample is double ? 'f' : 's';
        switch (decl.Split('(')[0].Trim().ToLowerInvariant())
        {
            case "bit": return 'b';
            case "date": return 'd';
            case "time": return 't';
            case "datetime": case "datetime2": case "smalldatetime": return 'D';
            case "bigint": return 'l';
            case "int": case "integer": case "smallint": case "tinyint": return 'i';
            case "float": case "real": case "decimal": case "numeric": case "money": return 'f';
            default: return 's';
        }
    }

    void Results(string[] names, char[] kinds, List<object[]> rows)
    {
        w.Write((byte)0x81); w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0u); w.Write((ushort)1); // user type; nullable
            switch (kinds[i])
            {
                case 'i': w.Write((byte)0x26); w.Write((byte)4); break;
                case 'l': w.Write((byte)0x26); w.Write((byte)8); break;
                case 'b': w.Write((byte)0x68); w.Write((byte)1); break;
                case 'f': w.Write((byte)0x6D); w.Write((byte)8); break;
                case 'd': w.Write((byte)0x28); break;
                case 't': w.Write((byte)0x29); w.Write((byte)7); break;
                case 'D': w.Write((byte)0x6F); w.Write((byte)8); break;
                // Text columns are always described as NVARCHAR(MAX), whatever type or length they
                // were declared with, whereas SQL Server reports the declared type.
                default: w.Write((byte)0xE7); w.Write((ushort)0xFFFF); w.Write(Coll); break; // NVARCHAR(MAX), sent as PLP
            }
            w.Write(BVar(names[i]));
        }
        foreach (var row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < names.Length; i++) Value(kinds[i], row[i]);
        }
    }

    void Value(char k, object v)
    {
        if (v == DBNull.Value) { if (k == 's') w.Write(ulong.MaxValue); else w.Write((byte)0); return; }
        var inv = Program.Inv;
        switch (k)
        {
            case 'i': w.Write((byte)4); w.Write(Convert.ToInt32(v, inv)); break;
            case 'l': w.Write((byte)8); w.Write(Convert.ToInt64(v, inv)); break;
            case 'b': w.Write((byte)1); w.Write((byte)(Convert.ToInt64(v, inv) != 0 ? 1 : 0)); break;
            case 'f': w.Write((byte)8); w.Write(Convert.ToDouble(v, inv)); break;
            case 'd': w.Write((byte)3); Int(Date(v).Date.Subtract(DateTime.MinValue).Days, 3); break;
            case 't': w.Write((byte)5); Int(TimeSpan.Parse(Convert.ToString(v, inv), inv).Ticks, 5); break;
            case 'D':
                var d = Date(v);
                w.Write((byte)8); w.Write((d.Date - new DateTime(1900, 1, 1)).Days);
                w.Write((int)Math.Min(25919999, Math.Round(d.TimeOfDay.Ticks * 3 / 100000.0)));
                break;
            default:
                var b = Encoding.Unicode.GetBytes(Convert.ToString(v, inv));
                w.Write((ulong)b.Length);
                if (b.Length > 0) { w.Write(b.Length); w.Write(b); }
                w.Write(0);
                break;
        }
    }

    static DateTime Date(object v) => DateTime.Parse(Convert.ToString(v, Program.Inv), Program.Inv);
    void Int(long v, int n) { for (int i = 0; i < n; i++) w.Write((byte)(v >> (8 * i))); }
}

// Reads RPC parameters: name, status, TYPE_INFO, value. Values come back as SQLite will store them.
class Rd
{
    readonly byte[] b;
    public int P;
    public Rd(byte[] b, int p) { this.b = b; P = p; }
    public int U8() => b[P++];
    public int U16() { P += 2; return BitConverter.ToUInt16(b, P - 2); }
    public string Str(int chars) { P += chars * 2; return Encoding.Unicode.GetString(b, P - chars * 2, chars * 2); }
    byte[] Bytes(long n) { var r = new byte[n]; Buffer.BlockCopy(b, P, r, 0, (int)n); P += (int)n; return r; }
    long Le(int n) { long v = 0; for (int i = 0; i < n; i++) v |= (long)b[P++] << (8 * i); return v; }

    public object Value()
    {
        int t = U8();
        var inv = Program.Inv;
        switch (t)
        {
            case 0x26: case 0x68: case 0x6D: case 0x6F: // INTN, BITN, FLTN, DATETIMN
            {
                U8();
                int n = U8();
                if (n == 0) return DBNull.Value;
                if (t == 0x26 || t == 0x68) { long v = Le(n); return n == 1 || n == 8 ? v : n == 2 ? (short)v : (long)(int)v; }
                if (t == 0x6D) { var x = Bytes(n); return n == 4 ? BitConverter.ToSingle(x, 0) : BitConverter.ToDouble(x, 0); }
                var d = new DateTime(1900, 1, 1);
                d = n == 4 ? d.AddDays(Le(2)).AddMinutes(Le(2)) : d.AddDays((int)Le(4)).AddTicks(Le(4) * 100000 / 3);
                return d.ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
            }
            case 0x28: // DATEN
                return U8() == 0 ? DBNull.Value : DateTime.MinValue.AddDays(Le(3)).ToString("yyyy-MM-dd", inv);
            case 0x29: case 0x2A: // TIMEN, DATETIME2N
            {
                int scale = U8(), n = U8();
                if (n == 0) return DBNull.Value;
                var time = new TimeSpan(Le(n - (t == 0x2A ? 3 : 0)) * (long)Math.Pow(10, 7 - scale));
                if (t == 0x2A) return DateTime.MinValue.AddDays(Le(3)).Add(time).ToString("yyyy-MM-dd HH:mm:ss.fff", inv);
                return time.ToString(time.Ticks % 10000000 == 0 ? @"hh\:mm\:ss" : @"hh\:mm\:ss\.fffffff", inv);
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: // BIGVARCHR, BIGCHAR, NVARCHAR, NCHAR
            {
                int max = U16();
                P += 5; // collation: ours, code page 1254
                var enc = t >= 0xE7 ? Encoding.Unicode : Program.Ansi;
                if (max != 0xFFFF)
                {
                    int n = U16();
                    return n == 0xFFFF ? DBNull.Value : enc.GetString(Bytes(n));
                }
                if (BitConverter.ToUInt64(b, P) == ulong.MaxValue) { P += 8; return DBNull.Value; }
                P += 8;
                var ms = new MemoryStream();
                for (int n; (n = (int)Le(4)) != 0;) ms.Write(Bytes(n));
                return enc.GetString(ms.ToArray());
            }
            // Other parameter types, such as decimal, varbinary or uniqueidentifier, are refused
            // here; SQL Server accepts them.
            default: throw new NotSupportedException("parameter type 0x" + t.ToString("X2") + " is not supported");
        }
    }
}
