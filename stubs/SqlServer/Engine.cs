// Stand-in for Microsoft SQL Server: the statements, databases and logins behind the TDS sessions
// (what is supported is listed at the top of Program.cs).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Mono.Data.Sqlite;

namespace SqlServerStub
{
    enum SqlType { Guid, Int, BigInt, Bit, Float, DateTime, NVarChar, NVarMax }

    class Column
    {
        public string Name;
        public SqlType Type;
        public int Length;
    }

    class SqlError : Exception
    {
        public readonly int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    class Token
    {
        public char Kind; // w word, i quoted name, s string, n number, p punctuation, ' ' blank
        public string Text;
        public string Name => Kind == 'i' ? Text.Substring(1, Text.Length - 2).Replace("]]", "]").Replace("\"\"", "\"") : Kind == 's' ? Text.Substring(1, Text.Length - 2).Replace("''", "'") : Text;
        public string Up => Name.ToUpperInvariant();
        public bool LineStart;
    }

    static class Engine
    {
        public static string DataDir = Path.GetFullPath("sqldata"), AdminLogin = "sa", AdminPassword = "";
        static readonly object Lock = new object();
        static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly HashSet<string> StatementStarts = new HashSet<string> { "CREATE", "DROP", "ALTER", "USE", "INSERT", "UPDATE", "DELETE", "SELECT", "EXEC", "EXECUTE", "GRANT", "DENY", "REVOKE", "SET", "DECLARE", "PRINT", "TRUNCATE" };
        /// <summary>
        /// Statements and procedures listed here answer success and change nothing, so CREATE USER,
        /// GRANT or sp_addrolemember leave no user, permission or role membership behind; SQL
        /// Server records them, and fails, for example, on a user for a login that does not exist.
        /// </summary>
        static readonly HashSet<string> Accepted = new HashSet<string> { "CREATE USER", "ALTER USER", "DROP USER", "ALTER ROLE", "ALTER AUTHORIZATION", "GRANT", "DENY", "REVOKE", "SET", "PRINT" };
        static readonly HashSet<string> AcceptedProcs = new HashSet<string> { "SP_ADDROLEMEMBER", "SP_DROPROLEMEMBER", "SP_CHANGEDBOWNER", "SP_ADDSRVROLEMEMBER" };
        static readonly Dictionary<string, string> Catalog = new Dictionary<string, string>
        {
            { "SYS.DATABASES", "sys_databases" }, { "SYS.SERVER_PRINCIPALS", "sys_server_principals" },
            { "INFORMATION_SCHEMA.TABLES", "is_tables" }, { "INFORMATION_SCHEMA.COLUMNS", "is_columns" }, { "INFORMATION_SCHEMA.VIEWS", "is_views" },
            { "INFORMATION_SCHEMA.TABLE_CONSTRAINTS", "is_table_constraints" }, { "INFORMATION_SCHEMA.KEY_COLUMN_USAGE", "is_key_column_usage" },
        };

        static string LoginsFile => Path.Combine(DataDir, "logins.txt");

        public static void Start()
        {
            Directory.CreateDirectory(DataDir);
            if (FindDatabase("master") == null) File.WriteAllBytes(Path.Combine(DataDir, "master.db"), new byte[0]);
        }

        // ---- logins and databases ----

        static Dictionary<string, string> Logins()
        {
            var logins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(LoginsFile))
                foreach (var line in File.ReadAllLines(LoginsFile).Where(l => l.Contains('\t')))
                    logins[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
            // Logins are kept in a plain tab-separated file with each password as given. The admin
            // login is put back on every read, so it always answers with AdminPassword and DROP
            // LOGIN cannot remove it; SQL Server keeps logins in master with hashed passwords.
            logins[AdminLogin] = AdminPassword;
            return logins;
        }

        public static bool CheckLogin(string user, string password)
        {
            lock (Lock) return Logins().TryGetValue(user, out string known) && known == password;
        }

        static List<string> Databases()
        {
            return Directory.GetFiles(DataDir, "*.db").Select(Path.GetFileNameWithoutExtension)
                .OrderBy(n => n.Equals("master", StringComparison.OrdinalIgnoreCase) ? "" : n, StringComparer.OrdinalIgnoreCase).ToList();
        }

        public static string FindDatabase(string name)
        {
            lock (Lock) return Databases().FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
        }

        public static SqliteConnection Open(string name)
        {
            var c = new SqliteConnection("Data Source=" + Path.Combine(DataDir, name + ".db") + ";Version=3;");
            c.Open();
            return c;
        }

        public static void Run(SqliteConnection c, string sql, params object[] values)
        {
            using (var cmd = new SqliteCommand(sql, c))
            {
                for (int i = 0; i < values.Length; i++) cmd.Parameters.Add(new SqliteParameter("@a" + i, values[i] ?? DBNull.Value));
                cmd.ExecuteNonQuery();
            }
        }

        static Session[] SessionsIn(string database, Session except)
        {
            lock (Session.All) return Session.All.Where(s => s != except && database.Equals(s.Database, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        // ---- batches ----

        public static void Execute(Session s, string sql, List<KeyValuePair<string, object>> parameters, bool rpc)
        {
            List<List<Token>> statements;
            long mark = s.Position;
            try
            {
                statements = Split(Tokenize(sql));
                for (int i = 0; i < statements.Count; i++)
                {
                    mark = s.Position;
                    Statement(s, statements[i], parameters, rpc ? (byte)0xFF : (byte)0xFD, rpc || i < statements.Count - 1);
                }
            }
            catch (Exception e)
            {
                s.Position = mark;
                var error = e as SqlError ?? (e is SqliteException l ? Translate(l) : new SqlError(50000, e.Message));
                s.Message(0xAA, error.Number, 16, error.Message);
                if (rpc) s.ReturnStatus(0);
                s.Done(rpc ? (byte)0xFE : (byte)0xFD, 2, 0, 0);
                return;
            }
            if (rpc)
            {
                s.ReturnStatus(0);
                s.Done(0xFE, 0, 0, 0);
            }
            else if (statements.Count == 0) s.Done(0xFD, 0, 0, 0);
        }

        static SqlError Translate(SqliteException e)
        {
            string m = e.Message.Substring(e.Message.LastIndexOf('\n') + 1).Trim();
            if (m.StartsWith("no such table: ")) return new SqlError(208, "Invalid object name '" + m.Substring(15) + "'.");
            if (m.StartsWith("no such column: ")) return new SqlError(207, "Invalid column name '" + m.Substring(16) + "'.");
            if (m.Contains("already exists")) return new SqlError(2714, "There is already an object named '" + m.Split(' ')[1] + "' in the database.");
            // Every uniqueness failure becomes 2627, SQL Server's number for a PRIMARY KEY or
            // UNIQUE constraint, even where SQL Server would give 2601 for a unique index.
            if (m.Contains("UNIQUE") || m.Contains("unique")) return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key. (" + m + ")");
            if (m.Contains("syntax error")) return new SqlError(102, "Incorrect syntax: " + m);
            return new SqlError(50000, m);
        }

        static void Statement(Session s, List<Token> st, List<KeyValuePair<string, object>> parameters, byte done, bool more)
        {
            var words = st.Where(t => t.Kind != ' ').ToList();
            string first = words[0].Up, two = words.Count > 1 ? first + " " + words[1].Up : first;
            ushort status = (ushort)(more ? 1 : 0);
            bool sqlite = false;
            int column = 0;
            string Arg(int i) => words.Count > i ? words[i].Name : throw new SqlError(102, "Incorrect syntax near '" + words.Last().Text + "'.");

            lock (Lock)
            {
                if (first == "USE")
                {
                    string name = FindDatabase(Arg(1));
                    if (name == null) throw new SqlError(911, "Database '" + Arg(1) + "' does not exist. Make sure that the name is entered correctly.");
                    s.UseDatabase(name);
                }
                else if (two == "CREATE DATABASE")
                {
                    if (FindDatabase(Arg(2)) != null)
                        throw new SqlError(1801, "Database '" + Arg(2) + "' already exists. Choose a different database name.");
                    // Only an empty file is written, and anything after the name, such as file or
                    // collation options, is ignored; SQL Server applies or rejects those options.
                    File.WriteAllBytes(Path.Combine(DataDir, Arg(2) + ".db"), new byte[0]);
                }
                else if (two == "DROP DATABASE")
                {
                    string name = FindDatabase(Arg(2));
                    if (name == null) throw new SqlError(3701, "Cannot drop the database '" + Arg(2) + "', because it does not exist or you do not have permission.");
                    // A database in use is waited for up to 40 × 50 ms = 2 seconds before error
                    // 3702, while SQL Server answers 3702 at once.
                    for (int wait = 0; wait < 40 && SessionsIn(name, null).Length > 0; wait++) System.Threading.Thread.Sleep(50);
                    if (SessionsIn(name, null).Length > 0) throw new SqlError(3702, "Cannot drop database \"" + name + "\" because it is currently in use.");
                    foreach (var file in Directory.GetFiles(DataDir, name + ".db*")) File.Delete(file);
                }
                else if (two == "ALTER DATABASE")
                {
                    if (FindDatabase(Arg(2)) == null) throw new SqlError(5011, "User does not have permission to alter database '" + Arg(2) + "', the database does not exist, or the database is not in a state that allows access checks.");
                    // SET SINGLE_USER closes every other session in that database at once, with or
                    // without WITH ROLLBACK IMMEDIATE, whereas SQL Server without a termination
                    // clause waits for those sessions. Other ALTER DATABASE options are accepted
                    // and ignored.
                    if (words.Any(t => t.Up == "SINGLE_USER"))
                        foreach (var other in SessionsIn(Arg(2), s)) other.Kill();
                }
                else if (two == "CREATE LOGIN" || two == "DROP LOGIN")
                {
                    var logins = Logins();
                    logins.Remove(AdminLogin);
                    bool exists = logins.ContainsKey(Arg(2)) || Arg(2).Equals(AdminLogin, StringComparison.OrdinalIgnoreCase);
                    if (first == "CREATE")
                    {
                        if (exists) throw new SqlError(15025, "The server principal '" + Arg(2) + "' already exists.");
                        int at = words.FindIndex(t => t.Up == "PASSWORD");
                        // Only the string after PASSWORD is read; any other option, such as
                        // CHECK_POLICY, is ignored, where SQL Server applies it.
                        if (at < 0 || words.Count < at + 3 || words[at + 2].Kind != 's') throw new SqlError(102, "Incorrect syntax near '" + Arg(2) + "'.");
                        logins[Arg(2)] = words[at + 2].Name;
                    }
                    else if (!logins.Remove(Arg(2))) throw new SqlError(15151, "Cannot drop the login '" + Arg(2) + "', because it does not exist or you do not have permission.");
                    File.WriteAllLines(LoginsFile, logins.Select(l => l.Key + "\t" + l.Value));
                }
                else if (Accepted.Contains(first) || Accepted.Contains(two) || ((first == "EXEC" || first == "EXECUTE") && AcceptedProcs.Contains(Arg(1).ToUpperInvariant())))
                {
                }
                else if (first == "ALTER" && words.Count > 5 && words.FindIndex(t => t.Up == "COLUMN") is int at && at > 3 && words[at - 1].Up == "ALTER")
                    column = at;
                else sqlite = true;
            }
            if (column > 0) AlterColumn(s, st, words, column);
            if (sqlite) Sqlite(s, st, parameters, done, status);
            else s.Done(done, status, 0, 0);
        }

        // ---- SQLite ----

        /// <summary>SQL Server text as SQLite takes it; catalog views become temporary tables.</summary>
        static string Rewrite(Session s, List<Token> st)
        {
            var sql = new StringBuilder();
            for (int i = 0; i < st.Count; i++)
            {
                Token t = st[i], dot = i + 1 < st.Count ? st[i + 1] : null, next = i + 2 < st.Count ? st[i + 2] : null;
                bool name = t.Kind == 'w' || t.Kind == 'i', qualified = name && dot?.Text == "." && (next?.Kind == 'w' || next?.Kind == 'i');
                if (qualified && t.Up == "DBO") { i++; continue; }
                if (qualified && Catalog.TryGetValue(t.Up + "." + next.Up, out string table))
                {
                    FillCatalog(s, table);
                    sql.Append(table);
                    i += 2;
                    continue;
                }
                if (t.Up == "CLUSTERED" || t.Up == "NONCLUSTERED") continue;
                sql.Append(t.Up == "MAX" && i > 0 && st[i - 1].Text == "(" ? "-1" : t.Text);
            }
            return sql.ToString();
        }

        /// <summary>ALTER TABLE [t] ALTER COLUMN [c] type ...: SQLite cannot, so the table is rebuilt with the new column.</summary>
        static void AlterColumn(Session s, List<Token> st, List<Token> words, int at)
        {
            string table = words[at - 2].Name, column = words[at + 1].Name;
            var columns = new List<string>();
            var keys = new SortedList<long, string>();
            bool found = false;
            using (var cmd = new SqliteCommand("PRAGMA table_info([" + table + "])", s.Db))
            using (var r = cmd.ExecuteReader())
                while (r.Read())
                {
                    string name = r.GetString(1);
                    found |= name.Equals(column, StringComparison.OrdinalIgnoreCase);
                    columns.Add(name.Equals(column, StringComparison.OrdinalIgnoreCase) ? Rewrite(s, st.Skip(st.IndexOf(words[at + 1])).ToList())
                        : "[" + name + "] " + r.GetString(2) + (r.GetInt64(3) != 0 ? " NOT NULL" : "") + (r.IsDBNull(4) ? "" : " DEFAULT " + r.GetString(4)));
                    if (r.GetInt64(5) > 0) keys.Add(r.GetInt64(5), "[" + name + "]");
                }
            if (!found)
                throw new SqlError(4924, "ALTER TABLE ALTER COLUMN failed because column '" + column + "' does not exist in table '" + table + "'.");
            if (keys.Count > 0) columns.Add("PRIMARY KEY (" + string.Join(", ", keys.Values) + ")");
            Run(s.Db, "PRAGMA legacy_alter_table = ON");
            Run(s.Db, "SAVEPOINT alter_column");
            try
            {
                Run(s.Db, "CREATE TABLE [alter_column] (" + string.Join(", ", columns) + ")");
                Run(s.Db, "INSERT INTO [alter_column] SELECT * FROM [" + table + "]");
                Run(s.Db, "DROP TABLE [" + table + "]");
                Run(s.Db, "ALTER TABLE [alter_column] RENAME TO [" + table + "]");
                Run(s.Db, "RELEASE alter_column");
            }
            catch
            {
                Run(s.Db, "ROLLBACK TO alter_column");
                Run(s.Db, "RELEASE alter_column");
                throw;
            }
        }

        static void Sqlite(Session s, List<Token> st, List<KeyValuePair<string, object>> parameters, byte done, ushort status)
        {
            string sql = Rewrite(s, st), first = st.First(t => t.Kind != ' ').Up;
            using (var cmd = new SqliteCommand(sql, s.Db))
            {
                foreach (var p in parameters ?? new List<KeyValuePair<string, object>>())
                    cmd.Parameters.Add(new SqliteParameter(p.Key, p.Value));
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.FieldCount > 0)
                    {
                        var rows = new List<object[]>();
                        while (reader.Read())
                        {
                            var row = new object[reader.FieldCount];
                            for (int i = 0; i < row.Length; i++) row[i] = reader.GetValue(i);
                            rows.Add(row);
                        }
                        var columns = Enumerable.Range(0, reader.FieldCount).Select(i => Describe(reader.GetName(i), reader.GetDataTypeName(i), rows.Select(r => r[i]))).ToArray();
                        s.Columns(columns);
                        foreach (var row in rows) s.Row(columns, row);
                        s.Done(done, (ushort)(status | 0x10), 0xC1, rows.Count);
                        return;
                    }
                    ushort command = first == "INSERT" ? (ushort)0xC3 : first == "DELETE" ? (ushort)0xC4 : first == "UPDATE" ? (ushort)0xC5 : (ushort)0;
                    if (command != 0) s.Done(done, (ushort)(status | 0x10), command, Math.Max(0, reader.RecordsAffected));
                    else s.Done(done, status, 0, 0);
                }
            }
        }

        /// <summary>The column's SQL Server type from its declared type, else from its values.</summary>
        static Column Describe(string name, string declared, IEnumerable<object> values)
        {
            var c = new Column { Name = name, Type = SqlType.NVarChar, Length = 4000 };
            string type = (declared ?? "").ToLowerInvariant();
            int open = type.IndexOf('(');
            string size = open < 0 ? "" : type.Substring(open + 1).TrimEnd(')', ' ');
            switch (open < 0 ? type.Trim() : type.Substring(0, open).Trim())
            {
                case "uniqueidentifier": c.Type = SqlType.Guid; break;
                case "int": case "integer": case "smallint": case "tinyint": c.Type = SqlType.Int; break;
                case "bigint": c.Type = SqlType.BigInt; break;
                case "bit": c.Type = SqlType.Bit; break;
                // decimal, numeric and money are reported as float, so exact SQL Server decimals
                // go back as floating point.
                case "float": case "real": case "double": case "decimal": case "numeric": case "money": c.Type = SqlType.Float; break;
                case "datetime": case "datetime2": case "smalldatetime": case "date": c.Type = SqlType.DateTime; break;
                case "ntext": case "text": case "xml": c.Type = SqlType.NVarMax; break;
                case "nvarchar": case "varchar": case "nchar": case "char": case "sysname":
                    if (!int.TryParse(size, out int n)) n = 4000;
                    if (n > 0 && n <= 4000) c.Length = n;
                    else c.Type = SqlType.NVarMax;
                    break;
                default:
                    object v = values.FirstOrDefault(x => x != null && !(x is DBNull));
                    if (v == null || v is int || v is short || v is byte) c.Type = SqlType.Int;
                    else if (v is long) c.Type = values.All(x => x is DBNull || (long)x >= int.MinValue && (long)x <= int.MaxValue) ? SqlType.Int : SqlType.BigInt;
                    else if (v is double || v is float || v is decimal) c.Type = SqlType.Float;
                    else if (v is bool) c.Type = SqlType.Bit;
                    else if (v is Guid) c.Type = SqlType.Guid;
                    else if (v is DateTime) c.Type = SqlType.DateTime;
                    break;
            }
            if (c.Type == SqlType.NVarChar && values.Any(x => x != null && !(x is DBNull) && ToText(x).Length > c.Length)) c.Type = SqlType.NVarMax;
            return c;
        }

        /// <summary>Rebuilds the temporary table that answers one catalog view in this session's database.</summary>
        static void FillCatalog(Session s, string table)
        {
            var rows = new List<object[]>();
            string columns;
            const string nocase = " nvarchar(128) COLLATE NOCASE";
            string catalog = s.Database;
            var objects = new List<string[]>();
            using (var cmd = new SqliteCommand("SELECT name, type, sql FROM sqlite_master WHERE type IN ('table','view') AND name NOT LIKE 'sqlite%' ORDER BY name", s.Db))
            using (var r = cmd.ExecuteReader())
                while (r.Read()) objects.Add(new[] { r.GetString(0), r.GetString(1), r.IsDBNull(2) ? "" : r.GetString(2) });
            Func<string, List<object[]>> info = o =>
            {
                var list = new List<object[]>();
                using (var cmd = new SqliteCommand("PRAGMA table_info([" + o.Replace("]", "]]") + "])", s.Db))
                using (var r = cmd.ExecuteReader())
                    while (r.Read()) list.Add(new object[] { r.GetValue(0), r.GetValue(1), r.GetValue(2), r.GetValue(3), r.GetValue(4), r.GetValue(5) });
                return list;
            };
            switch (table)
            {
                case "sys_databases":
                    columns = "name" + nocase + ", database_id int";
                    var names = Databases();
                    // IDs are 1 for master and 5 upward for the rest in name order, so they shift
                    // as databases are created or dropped; in SQL Server a database keeps its ID.
                    // With master, A and SkylineConverter, SkylineConverter is 6, and creating B
                    // makes it 7.
                    for (int i = 0; i < names.Count; i++) rows.Add(new object[] { names[i], i == 0 ? 1L : i + 4L });
                    break;
                case "sys_server_principals":
                    columns = "name" + nocase + ", type nchar(1)";
                    rows.AddRange(Logins().Keys.Select(n => new object[] { n, "S" }));
                    break;
                case "is_tables":
                    columns = "TABLE_CATALOG" + nocase + ", TABLE_SCHEMA" + nocase + ", TABLE_NAME" + nocase + ", TABLE_TYPE varchar(10)";
                    rows.AddRange(objects.Select(o => new object[] { catalog, "dbo", o[0], o[1] == "view" ? "VIEW" : "BASE TABLE" }));
                    break;
                case "is_views":
                    columns = "TABLE_CATALOG" + nocase + ", TABLE_SCHEMA" + nocase + ", TABLE_NAME" + nocase + ", VIEW_DEFINITION nvarchar(4000)";
                    // VIEW_DEFINITION holds the CREATE VIEW text as SQLite stored it after
                    // Rewrite, with dbo. prefixes dropped, and not the text as sent, which is what
                    // SQL Server returns.
                    rows.AddRange(objects.Where(o => o[1] == "view").Select(o => new object[] { catalog, "dbo", o[0], o[2] }));
                    break;
                case "is_columns":
                    columns = "TABLE_CATALOG" + nocase + ", TABLE_SCHEMA" + nocase + ", TABLE_NAME" + nocase + ", COLUMN_NAME" + nocase +
                        ", ORDINAL_POSITION int, COLUMN_DEFAULT nvarchar(4000), IS_NULLABLE varchar(3), DATA_TYPE" + nocase + ", CHARACTER_MAXIMUM_LENGTH int";
                    foreach (var o in objects)
                        foreach (var col in info(o[0]))
                        {
                            string type = Convert.ToString(col[2]).Trim().ToLowerInvariant();
                            int open = type.IndexOf('(');
                            string dataType = open < 0 ? type : type.Substring(0, open).Trim();
                            object length = DBNull.Value;
                            if (dataType == "ntext") length = 1073741823L;
                            else if (dataType == "text") length = 2147483647L;
                            else if (dataType.EndsWith("char")) length = open < 0 ? 1L : long.Parse(type.Substring(open + 1).TrimEnd(')', ' '), Invariant);
                            rows.Add(new object[] { catalog, "dbo", o[0], col[1], Convert.ToInt64(col[0]) + 1, col[4], Convert.ToInt64(col[3]) == 0 && Convert.ToInt64(col[5]) == 0 ? "YES" : "NO", dataType, length });
                        }
                    break;
                case "is_table_constraints":
                    columns = "CONSTRAINT_CATALOG" + nocase + ", CONSTRAINT_SCHEMA" + nocase + ", CONSTRAINT_NAME" + nocase + ", TABLE_CATALOG" + nocase + ", TABLE_SCHEMA" + nocase + ", TABLE_NAME" + nocase + ", CONSTRAINT_TYPE varchar(11)";
                    // Only primary keys are listed, each named PK_<table>; SQL Server gives each
                    // constraint its own name and also lists UNIQUE, FOREIGN KEY and CHECK
                    // constraints.
                    rows.AddRange(objects.Where(o => o[1] == "table" && info(o[0]).Any(c => Convert.ToInt64(c[5]) > 0)).Select(o => new object[] { catalog, "dbo", "PK_" + o[0], catalog, "dbo", o[0], "PRIMARY KEY" }));
                    break;
                default:
                    columns = "CONSTRAINT_CATALOG" + nocase + ", CONSTRAINT_SCHEMA" + nocase + ", CONSTRAINT_NAME" + nocase + ", TABLE_CATALOG" + nocase + ", TABLE_SCHEMA" + nocase + ", TABLE_NAME" + nocase + ", COLUMN_NAME" + nocase + ", ORDINAL_POSITION int";
                    foreach (var o in objects.Where(o => o[1] == "table"))
                        rows.AddRange(info(o[0]).Where(c => Convert.ToInt64(c[5]) > 0).Select(c => new object[] { catalog, "dbo", "PK_" + o[0], catalog, "dbo", o[0], c[1], Convert.ToInt64(c[5]) }));
                    break;
            }
            Run(s.Db, "DROP TABLE IF EXISTS temp." + table);
            Run(s.Db, "CREATE TEMP TABLE " + table + " (" + columns + ")");
            foreach (var row in rows)
                Run(s.Db, "INSERT INTO temp." + table + " VALUES (" + string.Join(", ", row.Select((v, i) => "@a" + i)) + ")", row);
        }

        // ---- values as stored in SQLite and as sent back ----

        public static object ToDb(Guid g) => g.ToString("D").ToUpperInvariant();

        public static object ToDb(DateTime d) => d.ToString(DateFormat, Invariant);

        public static Guid ToGuid(object v) => v is Guid g ? g : v is byte[] b ? new Guid(b) : Guid.Parse(Convert.ToString(v, Invariant));

        public static bool ToBool(object v) => v is bool b ? b : v is string s ? s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase) : Convert.ToInt64(v) != 0;

        public static DateTime ToDateTime(object v) => v is DateTime d ? d : DateTime.Parse(Convert.ToString(v, Invariant), Invariant);

        public static string ToText(object v) => v is DateTime d ? d.ToString(DateFormat, Invariant) : v is Guid g ? g.ToString("D").ToUpperInvariant() : v is bool b ? (b ? "1" : "0") : Convert.ToString(v, Invariant);

        // ---- text ----

        static List<Token> Tokenize(string sql)
        {
            var tokens = new List<Token>();
            bool lineStart = true;
            for (int i = 0; i < sql.Length; )
            {
                char c = sql[i];
                int start = i;
                char kind;
                if (char.IsWhiteSpace(c)) { while (i < sql.Length && char.IsWhiteSpace(sql[i])) i++; kind = ' '; }
                else if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-') { while (i < sql.Length && sql[i] != '\n') i++; kind = ' '; }
                else if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*') { i = sql.IndexOf("*/", i + 2, StringComparison.Ordinal); i = i < 0 ? sql.Length : i + 2; kind = ' '; }
                else if (c == '\'' || (c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\'')
                {
                    if (c != '\'') start = ++i;
                    for (i++; i < sql.Length; i++) if (sql[i] == '\'') { if (i + 1 < sql.Length && sql[i + 1] == '\'') i++; else break; }
                    i = Math.Min(i + 1, sql.Length);
                    kind = 's';
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    for (i++; i < sql.Length; i++) if (sql[i] == close) { if (i + 1 < sql.Length && sql[i + 1] == close) i++; else break; }
                    i = Math.Min(i + 1, sql.Length);
                    kind = 'i';
                }
                else if (char.IsLetter(c) || c == '_' || c == '@' || c == '#') { while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || "_@#$".IndexOf(sql[i]) >= 0)) i++; kind = 'w'; }
                else if (char.IsDigit(c)) { while (i < sql.Length && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++; kind = 'n'; }
                else { i++; kind = 'p'; }
                string text = sql.Substring(start, i - start);
                tokens.Add(new Token { Kind = kind, Text = text, LineStart = lineStart && kind != ' ' });
                if (kind == ' ') lineStart |= text.Contains('\n');
                else lineStart = false;
            }
            return tokens;
        }

        /// <summary>Splits a batch into statements at ';' and at a statement keyword that starts a line.</summary>
        static List<List<Token>> Split(List<Token> tokens)
        {
            var statements = new List<List<Token>>();
            var current = new List<Token>();
            int depth = 0;
            string previous = "";
            foreach (var t in tokens)
            {
                string up = t.Kind == 'w' ? t.Up : null;
                string first = current.FirstOrDefault(x => x.Kind != ' ')?.Up;
                // SQL Server parses the whole batch. Here a statement keyword that starts a line
                // also ends the previous statement unless it continues it (SELECT after INSERT,
                // SET after UPDATE and the like), so each part runs as its own statement.
                bool split = t.Text == ";" || depth == 0 && first != null && t.LineStart && up != null && StatementStarts.Contains(up)
                    && !new[] { "ON", "AS", "UNION", "ALL", "EXCEPT", "INTERSECT", "FOR", ",", "(" }.Contains(previous)
                    && !(up == "SELECT" && (first == "INSERT" || first == "CREATE" || first == "ALTER"))
                    && !(up == "SET" && (first == "UPDATE" || first == "ALTER"))
                    && !(first == "ALTER" && (up == "DROP" || up == "ALTER"));
                if (split)
                {
                    if (current.Any(x => x.Kind != ' ')) statements.Add(current);
                    current = new List<Token>();
                    depth = 0;
                    if (t.Text == ";") continue;
                }
                if (t.Text == "(") depth++;
                if (t.Text == ")") depth--;
                if (t.Kind != ' ') previous = t.Kind == 'w' ? t.Up : t.Text;
                current.Add(t);
            }
            if (current.Any(x => x.Kind != ' ')) statements.Add(current);
            return statements;
        }
    }
}
