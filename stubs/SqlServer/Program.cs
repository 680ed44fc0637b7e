// Stand-in for Microsoft SQL Server: a TDS 7.4 server on 127.0.0.1 for the SqlClient callers of the
// project; each database is a SQLite file "<name>.db" in the data folder, logins are kept in logins.txt.
//   mono SqlServer.exe --port 14330 --data DIR --login sa --password Secret1
//
// What it answers (for the other stand-ins and the program):
// - Login: the administrator from the command line and logins made by CREATE LOGIN; a wrong one fails
//   with error 18456; an Initial Catalog that does not exist fails with 4060 then 18456.
// - SQL batches and RPC sp_executesql; parameter types uniqueidentifier, nvarchar/nchar (also
//   max), ntext, int/bigint, bit, float, datetime, NULL (as AddWithValue or a DbType sends them).
//   Transactions from SqlConnection.BeginTransaction. Pooled-connection resets go back to the login's
//   database.
// - A batch may hold several statements, split on ';' and on a statement keyword (CREATE, DROP, ALTER,
//   USE, INSERT, UPDATE, DELETE, SELECT, EXEC, GRANT, SET ...) that starts a line. IF/BEGIN...END is not
//   supported.
// - Answered by the server itself: USE db; CREATE DATABASE [x]; DROP DATABASE [x] (error 3702 while
//   another session uses it); ALTER DATABASE [x] SET SINGLE_USER ... (ends the other sessions using x;
//   other ALTER DATABASE options are accepted); CREATE LOGIN [x] WITH PASSWORD = 'p' (15025 if it
//   exists); DROP LOGIN [x]; CREATE/ALTER/DROP USER, ALTER ROLE, ALTER AUTHORIZATION, GRANT/DENY/REVOKE,
//   EXEC sp_addrolemember/sp_droprolemember/sp_changedbowner/sp_addsrvrolemember and SET options are
//   accepted and do nothing.
// - Everything else runs on SQLite after these rewrites: N'..' -> '..', [dbo]. / dbo. dropped, (max) ->
//   (-1), CLUSTERED/NONCLUSTERED dropped. CREATE TABLE keeps its declared types (e.g. nvarchar(50),
//   nvarchar(max), ntext, uniqueidentifier, int, bit, datetime, float; PRIMARY KEY inline or as
//   CONSTRAINT [PK_x] PRIMARY KEY ([a])); ALTER TABLE [t] ADD [c] type NULL (one column each);
//   ALTER TABLE [t] ALTER COLUMN [c] type NULL (answered by rebuilding the table); ALTER TABLE [t]
//   DROP COLUMN [c]; DROP TABLE; CREATE VIEW [v] AS SELECT ...; DROP VIEW. No WITH (...) ON [PRIMARY].
//   Result columns are typed from the declared column types; values are stored as: uniqueidentifier
//   upper-case text, datetime 'yyyy-MM-dd HH:mm:ss.fff', bit 0/1, float real, nvarchar text.
// - Catalog views (queried with any SQLite SELECT; names compare case-insensitively):
//   sys.databases (name, database_id), sys.server_principals (name, type 'S'),
//   INFORMATION_SCHEMA.TABLES (TABLE_CATALOG, TABLE_SCHEMA 'dbo', TABLE_NAME, TABLE_TYPE 'BASE TABLE'|'VIEW'),
//   INFORMATION_SCHEMA.COLUMNS (TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION,
//     COLUMN_DEFAULT, IS_NULLABLE 'YES'|'NO', DATA_TYPE e.g. 'nvarchar', CHARACTER_MAXIMUM_LENGTH
//     (n, -1 for max, 1073741823 for ntext, NULL for other types)),
//   INFORMATION_SCHEMA.VIEWS (TABLE_CATALOG, TABLE_SCHEMA, TABLE_NAME, VIEW_DEFINITION),
//   INFORMATION_SCHEMA.TABLE_CONSTRAINTS (CONSTRAINT_NAME 'PK_<table>', TABLE_SCHEMA, TABLE_NAME,
//     CONSTRAINT_TYPE 'PRIMARY KEY'), INFORMATION_SCHEMA.KEY_COLUMN_USAGE (CONSTRAINT_NAME, TABLE_SCHEMA,
//     TABLE_NAME, COLUMN_NAME, ORDINAL_POSITION).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStub
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = 14330;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": Engine.DataDir = Path.GetFullPath(args[i + 1]); break;
                    case "--login": Engine.AdminLogin = args[i + 1]; break;
                    case "--password": Engine.AdminPassword = args[i + 1]; break;
                }
            }
            Engine.Start();
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + port + ", data in " + Engine.DataDir);
            while (true)
            {
                var session = new Session(listener.AcceptTcpClient());
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>One client connection: reads TDS messages and writes the response tokens.</summary>
    class Session
    {
        public static readonly List<Session> All = new List<Session>();
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        static int lastSpid = 50;
        readonly TcpClient client;
        readonly Stream net;
        readonly int spid = Interlocked.Increment(ref lastSpid);
        int packetSize = 4096;
        long transaction;
        BinaryWriter w;
        public string Login, Database, LoginDatabase;
        public Mono.Data.Sqlite.SqliteConnection Db;

        public Session(TcpClient client)
        {
            this.client = client;
            net = client.GetStream();
            lock (All) All.Add(this);
        }

        public void Kill()
        {
            client.Close();
        }

        public void Run()
        {
            try
            {
                while (true)
                {
                    byte type, status;
                    byte[] msg = Read(out type, out status);
                    if (msg == null) break;
                    w = new BinaryWriter(new MemoryStream());
                    if ((type == 1 || type == 3 || type == 14) && (status & 0x18) != 0) Reset();
                    bool keep = true;
                    switch (type)
                    {
                        case 18: PreLogin(); break;
                        case 16: keep = Login7(msg); break;
                        case 1: Engine.Execute(this, Encoding.Unicode.GetString(msg, BitConverter.ToInt32(msg, 0), msg.Length - BitConverter.ToInt32(msg, 0)), null, false); break;
                        case 3: Rpc(msg); break;
                        case 14: TransactionRequest(msg); break;
                        case 6: Done(0xFD, 0x20, 0, 0); break;
                        default: throw new IOException("TDS packet type " + type);
                    }
                    Send();
                    if (!keep) break;
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is SocketException) { }
            catch (Exception e) { Console.WriteLine("session " + spid + ": " + e); }
            finally
            {
                lock (All) All.Remove(this);
                Db?.Dispose();
                client.Close();
            }
        }

        byte[] Read(out byte type, out byte status)
        {
            var body = new MemoryStream();
            var head = new byte[8];
            type = status = 0;
            for (bool first = true; ; first = false)
            {
                if (!Fill(head)) return null;
                if (first) { type = head[0]; status = head[1]; }
                var data = new byte[(head[2] << 8 | head[3]) - 8];
                if (!Fill(data)) return null;
                body.Write(data, 0, data.Length);
                if ((head[1] & 1) != 0) return body.ToArray();
            }
        }

        bool Fill(byte[] buffer)
        {
            for (int got = 0, n; got < buffer.Length; got += n)
                if ((n = net.Read(buffer, got, buffer.Length - got)) <= 0) return false;
            return true;
        }

        void Send()
        {
            byte[] all = ((MemoryStream)w.BaseStream).ToArray();
            int chunk = packetSize - 8, id = 1, at = 0;
            do
            {
                int n = Math.Min(chunk, all.Length - at);
                var p = new byte[n + 8];
                p[0] = 4;
                p[1] = (byte)(at + n >= all.Length ? 1 : 0);
                p[2] = (byte)((n + 8) >> 8); p[3] = (byte)(n + 8);
                p[4] = (byte)(spid >> 8); p[5] = (byte)spid;
                p[6] = (byte)id++;
                Buffer.BlockCopy(all, at, p, 8, n);
                net.Write(p, 0, p.Length);
                at += n;
            } while (at < all.Length);
        }

        void PreLogin()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT (instance matches), THREADID, MARS (off).
            byte[][] options = { new byte[] { 12, 0, 0x0F, 0xA0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                w.Write((byte)i); WriteBE((ushort)offset); WriteBE((ushort)options[i].Length);
                offset += options[i].Length;
            }
            w.Write((byte)0xFF);
            foreach (var o in options) w.Write(o);
        }

        public long Position { get => w.BaseStream.Length; set => w.BaseStream.SetLength(value); }

        void WriteBE(ushort v) { w.Write((byte)(v >> 8)); w.Write((byte)v); }

        static string LoginText(byte[] m, int at)
        {
            return Encoding.Unicode.GetString(m, BitConverter.ToUInt16(m, at), BitConverter.ToUInt16(m, at + 2) * 2);
        }

        bool Login7(byte[] m)
        {
            int size = BitConverter.ToInt32(m, 8);
            if (size >= 512 && size <= 32767) packetSize = size;
            string user = LoginText(m, 40), database = LoginText(m, 68);
            var pwd = new byte[BitConverter.ToUInt16(m, 46) * 2];
            for (int i = 0; i < pwd.Length; i++)
            {
                int b = m[BitConverter.ToUInt16(m, 44) + i] ^ 0xA5;
                pwd[i] = (byte)((b << 4 | b >> 4) & 0xFF);
            }
            if (!Engine.CheckLogin(user, Encoding.Unicode.GetString(pwd)))
            {
                Message(0xAA, 18456, 14, "Login failed for user '" + user + "'.");
                Done(0xFD, 2, 0, 0);
                return false;
            }
            string name = Engine.FindDatabase(database.Length == 0 ? "master" : database);
            if (name == null)
            {
                Message(0xAA, 4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                Message(0xAA, 18456, 14, "Login failed for user '" + user + "'.");
                Done(0xFD, 2, 0, 0);
                return false;
            }
            Login = user;
            LoginDatabase = name;
            UseDatabase(name);
            EnvChange(7, Collation, new byte[0]);
            // LOGINACK: SQL_TSQL interface, TDS 7.4, program name and version 12.0.4000.
            string prog = "SqlServer stand-in";
            w.Write((byte)0xAD); w.Write((ushort)(1 + 4 + 1 + prog.Length * 2 + 4));
            w.Write((byte)1); w.Write(new byte[] { 0x74, 0, 0, 4 });
            BVarChar(prog); w.Write(new byte[] { 12, 0, 0x0F, 0xA0 });
            EnvChange(4, packetSize.ToString(), "4096");
            Done(0xFD, 0, 0, 0);
            return true;
        }

        /// <summary>Switches this session to an existing database and tells the client.</summary>
        public void UseDatabase(string name)
        {
            Db?.Dispose();
            Db = Engine.Open(name);
            EnvChange(1, name, Database ?? name);
            Database = name;
            Message(0xAB, 5701, 0, "Changed database context to '" + name + "'.");
        }

        void Reset()
        {
            if (transaction != 0) { Engine.Run(Db, "ROLLBACK"); transaction = 0; }
            if (!string.Equals(Database, LoginDatabase, StringComparison.OrdinalIgnoreCase) && Engine.FindDatabase(LoginDatabase) != null)
            {
                Db?.Dispose();
                Db = Engine.Open(LoginDatabase);
                Database = LoginDatabase;
            }
        }

        void TransactionRequest(byte[] m)
        {
            int request = BitConverter.ToUInt16(m, BitConverter.ToInt32(m, 0));
            byte[] none = new byte[0];
            try
            {
                if (request == 5)
                {
                    Engine.Run(Db, "BEGIN");
                    transaction = DateTime.UtcNow.Ticks;
                    EnvChange(8, BitConverter.GetBytes(transaction), none);
                }
                else if (request == 7 || request == 8)
                {
                    Engine.Run(Db, request == 7 ? "COMMIT" : "ROLLBACK");
                    EnvChange((byte)(request == 7 ? 9 : 10), none, BitConverter.GetBytes(transaction));
                    transaction = 0;
                }
                Done(0xFD, 0, 0, 0);
            }
            catch (Exception e)
            {
                Message(0xAA, 3902, 16, e.Message);
                Done(0xFD, 2, 0, 0);
            }
        }

        void Rpc(byte[] m)
        {
            int p = BitConverter.ToInt32(m, 0);
            int nameLength = BitConverter.ToUInt16(m, p);
            p += 2;
            string proc = "sp_executesql";
            if (nameLength == 0xFFFF) { if (BitConverter.ToUInt16(m, p) != 10) proc = "#" + BitConverter.ToUInt16(m, p); p += 2; }
            else { proc = Encoding.Unicode.GetString(m, p, nameLength * 2); p += nameLength * 2; }
            p += 2;
            var values = new List<KeyValuePair<string, object>>();
            while (p < m.Length && m[p] != 0xFF && m[p] != 0x80)
            {
                string name = Encoding.Unicode.GetString(m, p + 1, m[p] * 2);
                p += 1 + m[p] * 2 + 1;
                try { values.Add(new KeyValuePair<string, object>(name, ReadValue(m, ref p))); }
                catch (SqlError e) { Message(0xAA, e.Number, 16, e.Message); Done(0xFE, 2, 0, 0); return; }
            }
            if (!proc.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || values.Count == 0)
            {
                Message(0xAA, 2812, 16, "Could not find stored procedure '" + proc + "'.");
                Done(0xFE, 2, 0, 0);
                return;
            }
            Engine.Execute(this, values[0].Value as string ?? "", values.GetRange(Math.Min(2, values.Count), Math.Max(0, values.Count - 2)), true);
        }

        /// <summary>Reads one RPC parameter (TYPE_INFO then value) as the value SQLite stores.</summary>
        static object ReadValue(byte[] m, ref int p)
        {
            byte type = m[p++];
            switch (type)
            {
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6F:
                    {
                        int length = m[p + 1], at = p + 2;
                        p = at + length;
                        if (length == 0) return DBNull.Value;
                        switch (type)
                        {
                            case 0x24: return Engine.ToDb(new Guid(Sub(m, at, 16)));
                            case 0x68: return (long)m[at];
                            case 0x26: return length == 4 ? BitConverter.ToInt32(m, at) : BitConverter.ToInt64(m, at);
                            case 0x6D: return BitConverter.ToDouble(m, at);
                            default: return Engine.ToDb(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(m, at)).AddMilliseconds((int)(BitConverter.ToUInt32(m, at + 4) / 0.3 + 0.5)));
                        }
                    }
                case 0xE7: case 0xEF:
                    {
                        int max = BitConverter.ToUInt16(m, p);
                        p += 7;
                        if (max == 0xFFFF)
                        {
                            if (BitConverter.ToUInt64(m, p) == ulong.MaxValue) { p += 8; return DBNull.Value; }
                            var text = new MemoryStream();
                            for (p += 8; ; )
                            {
                                int chunk = BitConverter.ToInt32(m, p);
                                p += 4;
                                if (chunk == 0) return Encoding.Unicode.GetString(text.ToArray());
                                text.Write(m, p, chunk);
                                p += chunk;
                            }
                        }
                        int length = BitConverter.ToUInt16(m, p);
                        p += 2;
                        if (length == 0xFFFF) return DBNull.Value;
                        p += length;
                        return Encoding.Unicode.GetString(m, p - length, length);
                    }
                case 0x63:
                    {
                        p += 9;
                        int length = BitConverter.ToInt32(m, p);
                        p += 4;
                        if (length == -1) return DBNull.Value;
                        p += length;
                        return Encoding.Unicode.GetString(m, p - length, length);
                    }
                default: throw new SqlError(8016, "The incoming RPC has a parameter of unsupported type 0x" + type.ToString("X2") + ".");
            }
        }

        static byte[] Sub(byte[] m, int at, int n) { var b = new byte[n]; Buffer.BlockCopy(m, at, b, 0, n); return b; }

        void BVarChar(string s) { w.Write((byte)s.Length); w.Write(Encoding.Unicode.GetBytes(s)); }

        void EnvChange(byte type, string newValue, string oldValue)
        {
            w.Write((byte)0xE3); w.Write((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
            w.Write(type); BVarChar(newValue); BVarChar(oldValue);
        }

        void EnvChange(byte type, byte[] newValue, byte[] oldValue)
        {
            w.Write((byte)0xE3); w.Write((ushort)(3 + newValue.Length + oldValue.Length));
            w.Write(type); w.Write((byte)newValue.Length); w.Write(newValue); w.Write((byte)oldValue.Length); w.Write(oldValue);
        }

        /// <summary>ERROR (0xAA) or INFO (0xAB) token.</summary>
        public void Message(byte token, int number, byte severity, string text)
        {
            const string server = "SQLSTUB";
            w.Write(token); w.Write((ushort)(4 + 1 + 1 + 2 + text.Length * 2 + 1 + server.Length * 2 + 1 + 4));
            w.Write(number); w.Write((byte)1); w.Write(severity);
            w.Write((ushort)text.Length); w.Write(Encoding.Unicode.GetBytes(text));
            BVarChar(server); BVarChar(""); w.Write(1);
        }

        /// <summary>DONE (0xFD), DONEPROC (0xFE) or DONEINPROC (0xFF); status 1 more, 2 error, 0x10 count.</summary>
        public void Done(byte token, ushort status, ushort command, long rows)
        {
            w.Write(token); w.Write(status); w.Write(command); w.Write(rows);
        }

        public void ReturnStatus(int value) { w.Write((byte)0x79); w.Write(value); }

        public void Columns(Column[] columns)
        {
            w.Write((byte)0x81); w.Write((ushort)columns.Length);
            foreach (var c in columns)
            {
                w.Write(0); w.Write((ushort)0x0009);
                switch (c.Type)
                {
                    case SqlType.Guid: w.Write((byte)0x24); w.Write((byte)16); break;
                    case SqlType.Int: w.Write((byte)0x26); w.Write((byte)4); break;
                    case SqlType.BigInt: w.Write((byte)0x26); w.Write((byte)8); break;
                    case SqlType.Bit: w.Write((byte)0x68); w.Write((byte)1); break;
                    case SqlType.Float: w.Write((byte)0x6D); w.Write((byte)8); break;
                    case SqlType.DateTime: w.Write((byte)0x6F); w.Write((byte)8); break;
                    default: w.Write((byte)0xE7); w.Write((ushort)(c.Type == SqlType.NVarMax ? 0xFFFF : c.Length * 2)); w.Write(Collation); break;
                }
                BVarChar(c.Name);
            }
        }

        public void Row(Column[] columns, object[] values)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < columns.Length; i++)
            {
                object v = values[i];
                bool isNull = v == null || v is DBNull;
                switch (columns[i].Type)
                {
                    case SqlType.Guid: w.Write((byte)(isNull ? 0 : 16)); if (!isNull) w.Write(Engine.ToGuid(v).ToByteArray()); break;
                    case SqlType.Int: w.Write((byte)(isNull ? 0 : 4)); if (!isNull) w.Write(Convert.ToInt32(v)); break;
                    case SqlType.BigInt: w.Write((byte)(isNull ? 0 : 8)); if (!isNull) w.Write(Convert.ToInt64(v)); break;
                    case SqlType.Bit: w.Write((byte)(isNull ? 0 : 1)); if (!isNull) w.Write((byte)(Engine.ToBool(v) ? 1 : 0)); break;
                    case SqlType.Float: w.Write((byte)(isNull ? 0 : 8)); if (!isNull) w.Write(Convert.ToDouble(v, System.Globalization.CultureInfo.InvariantCulture)); break;
                    case SqlType.DateTime:
                        w.Write((byte)(isNull ? 0 : 8));
                        if (isNull) break;
                        DateTime d = Engine.ToDateTime(v);
                        int days = (d.Date - new DateTime(1900, 1, 1)).Days, time = (int)(d.TimeOfDay.Ticks / 10000.0 * 0.3 + 0.5);
                        if (time >= 25920000) { days++; time = 0; }
                        w.Write(days); w.Write(time);
                        break;
                    case SqlType.NVarChar:
                        if (isNull) { w.Write((ushort)0xFFFF); break; }
                        byte[] b = Encoding.Unicode.GetBytes(Engine.ToText(v));
                        w.Write((ushort)b.Length); w.Write(b);
                        break;
                    default:
                        if (isNull) { w.Write(ulong.MaxValue); break; }
                        byte[] t = Encoding.Unicode.GetBytes(Engine.ToText(v));
                        w.Write((ulong)t.Length);
                        if (t.Length > 0) { w.Write(t.Length); w.Write(t); }
                        w.Write(0);
                        break;
                }
            }
        }
    }
}
