// Stand-in for the RedGate SQL Compare engine: reads a live database's tables, views and columns
// through SqlClient (INFORMATION_SCHEMA) or a snapshot file of its own XML format, compares two
// databases object by object and builds the script that moves one to the other.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Xml.Linq;
using RedGate.Shared.ComparisonInterfaces;
using RedGate.Shared.SQL.ExecutionBlock;

namespace RedGate.SQLCompare.Engine
{
    /// <summary>
    /// Reads the tables, views, columns and primary keys of a live database through
    /// INFORMATION_SCHEMA queries, or of an XML snapshot, into Database.Objects; CompareWith then
    /// pairs the two databases' objects by kind and case-insensitive name, and Work turns the
    /// differences a caller marks Selected into SQL batches. ConnectionProperties builds the
    /// SqlClient connection string for Register and puts the user name and password in it only when
    /// integrated security is off. Each script step carries a rank: view drops 0, table drops 1,
    /// table creates 2, column changes 3, view creates 4. A stable sort by that rank fills the
    /// Block, so every view drop runs before any table drop and every view create runs after all
    /// table work.
    /// </summary>
    public class ConnectionProperties
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }

        internal static string ConnectionString(string server, string database, bool integratedSecurity, string username, string password)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = server, InitialCatalog = database, IntegratedSecurity = integratedSecurity };
            if (!integratedSecurity)
            {
                builder.UserID = username ?? "";
                builder.Password = password ?? "";
            }
            return builder.ConnectionString;
        }
    }

    /// <summary>
    /// A set of named comparison options. This engine reads no users, owners or permissions, so only
    /// CaseSensitiveObjectDefinition changes its work: view definitions then compare with case.
    /// </summary>
    public sealed class Options
    {
        public static readonly Options Default = new Options();
        public static readonly Options IgnoreUsers = new Options("IgnoreUsers");
        public static readonly Options IgnoreOwners = new Options("IgnoreOwners");
        public static readonly Options IgnoreSchemaObjectAuthorization = new Options("IgnoreSchemaObjectAuthorization");
        public static readonly Options CaseSensitiveObjectDefinition = new Options("CaseSensitiveObjectDefinition");

        private readonly HashSet<string> _names;

        private Options(params string[] names)
        {
            _names = new HashSet<string>(names);
        }

        public Options Plus(params Options[] options)
        {
            return new Options(_names.Concat(options.SelectMany(o => o._names)).ToArray());
        }

        internal bool Has(Options option)
        {
            return _names.IsSupersetOf(option._names);
        }
    }

    internal class Column
    {
        public string Name;
        public string Type;
        /// <summary>Declared length of character and binary types, -1 for max; 0 for other types.</summary>
        public int Length;
        public bool Nullable;
        public bool Key;

        public static int LengthFor(string type, int length)
        {
            return new[] { "char", "nchar", "varchar", "nvarchar", "binary", "varbinary" }.Contains(type) ? length : 0;
        }

        public string Sql(bool withDefault)
        {
            string sql = "[" + Name + "] " + Type + (Length == 0 ? "" : Length < 0 ? "(max)" : "(" + Length + ")") + (Nullable ? " NULL" : " NOT NULL");
            if (!withDefault || Nullable)
                return sql;
            // Rows already in the table take this value, so a column that allows no NULL can be added.
            switch (Type)
            {
                case "bit": case "tinyint": case "smallint": case "int": case "bigint":
                case "float": case "real": case "decimal": case "numeric": case "money":
                    return sql + " DEFAULT 0";
                case "uniqueidentifier":
                    return sql + " DEFAULT '" + Guid.Empty + "'";
                case "date": case "datetime": case "datetime2": case "smalldatetime":
                    return sql + " DEFAULT '19000101'";
                default:
                    return sql + " DEFAULT ''";
            }
        }

        public bool SameAs(Column other)
        {
            return Type == other.Type && Length == other.Length && Nullable == other.Nullable;
        }
    }

    internal class SchemaObject
    {
        public string Name;
        public ObjectType Kind;
        public List<Column> Columns = new List<Column>();
        /// <summary>The CREATE VIEW text of a view.</summary>
        public string Definition;

        public Column Find(string name)
        {
            return Columns.FirstOrDefault(c => string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool SameAs(SchemaObject other, bool caseSensitive)
        {
            if (Kind == ObjectType.View)
                return string.Equals(Definition?.Trim(), other.Definition?.Trim(), caseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            return Columns.Count == other.Columns.Count && Columns.All(c => other.Find(c.Name) is Column o && o.SameAs(c) && o.Key == c.Key);
        }
    }

    public class Database
    {
        internal List<SchemaObject> Objects = new List<SchemaObject>();

        /// <summary>Reads the tables of the live database with their columns and primary keys, and its views with their definitions.</summary>
        public void Register(ConnectionProperties connectionProperties, Options options)
        {
            var objects = new List<SchemaObject>();
            using (var connection = new SqlConnection(ConnectionProperties.ConnectionString(connectionProperties.ServerName,
                connectionProperties.DatabaseName, connectionProperties.IntegratedSecurity, connectionProperties.UserName, connectionProperties.Password)))
            {
                connection.Open();
                // Only tables, views, their columns and their primary keys are read here, and
                // TABLE_SCHEMA is never read, so objects match by bare name alone. The SQL Compare
                // engine also reads procedures, functions, indexes and other object kinds, and it
                // names each object by schema as well as by name.
                Read(connection, "SELECT TABLE_NAME, TABLE_TYPE FROM INFORMATION_SCHEMA.TABLES", r => objects.Add(new SchemaObject
                {
                    Name = r.GetString(0),
                    Kind = r.GetString(1) == "VIEW" ? ObjectType.View : ObjectType.Table
                }));
                Read(connection, "SELECT TABLE_NAME, COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS ORDER BY TABLE_NAME, ORDINAL_POSITION", r =>
                {
                    string type = r.GetString(2).ToLowerInvariant();
                    objects.First(o => o.Name == r.GetString(0)).Columns.Add(new Column
                    {
                        Name = r.GetString(1),
                        Type = type,
                        Length = Column.LengthFor(type, r.IsDBNull(3) ? 0 : Convert.ToInt32(r.GetValue(3))),
                        Nullable = r.GetString(4) == "YES"
                    });
                });
                Read(connection, "SELECT k.TABLE_NAME, k.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS c JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_NAME = c.CONSTRAINT_NAME WHERE c.CONSTRAINT_TYPE = 'PRIMARY KEY'",
                    r => objects.First(o => o.Name == r.GetString(0)).Find(r.GetString(1)).Key = true);
                Read(connection, "SELECT TABLE_NAME, VIEW_DEFINITION FROM INFORMATION_SCHEMA.VIEWS", r => objects.First(o => o.Name == r.GetString(0)).Definition = r.GetString(1));
            }
            Objects = objects;
        }

        private static void Read(SqlConnection connection, string sql, Action<SqlDataReader> row)
        {
            using (var command = new SqlCommand(sql, connection))
            using (var reader = command.ExecuteReader())
                while (reader.Read())
                    row(reader);
        }

        /// <summary>
        /// Reads a snapshot: a Snapshot element holding Table and View elements (attribute Name); a Table
        /// holds Column elements (Name, Type, optional Length as a number or max, Nullable and PrimaryKey
        /// as true or false), a View its CREATE VIEW text in a Definition element.
        /// </summary>
        public void LoadFromDisk(string path)
        {
            Objects = XDocument.Load(path).Root.Elements().Select(e => new SchemaObject
            {
                Name = (string)e.Attribute("Name"),
                Kind = e.Name.LocalName == "View" ? ObjectType.View : ObjectType.Table,
                Definition = (string)e.Element("Definition"),
                Columns = e.Elements("Column").Select(c =>
                {
                    string type = ((string)c.Attribute("Type")).ToLowerInvariant();
                    string length = (string)c.Attribute("Length") ?? "0";
                    return new Column
                    {
                        Name = (string)c.Attribute("Name"),
                        Type = type,
                        Length = Column.LengthFor(type, length == "max" ? -1 : int.Parse(length)),
                        Nullable = (bool?)c.Attribute("Nullable") ?? false,
                        Key = (bool?)c.Attribute("PrimaryKey") ?? false
                    };
                }).ToList()
            }).ToList();
        }

        /// <summary>One difference per table and view found in either database; this database is database 1.</summary>
        public Differences CompareWith(Database other, Options options)
        {
            var differences = new Differences();
            foreach (var kind in new[] { ObjectType.Table, ObjectType.View })
            {
                var names = Objects.Concat(other.Objects).Where(o => o.Kind == kind).Select(o => o.Name)
                    .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase);
                foreach (string name in names)
                {
                    var in1 = Objects.FirstOrDefault(o => o.Kind == kind && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
                    var in2 = other.Objects.FirstOrDefault(o => o.Kind == kind && string.Equals(o.Name, name, StringComparison.OrdinalIgnoreCase));
                    differences.List.Add(new Difference
                    {
                        Name = name,
                        DatabaseObjectType = kind,
                        Type = in2 == null ? DifferenceType.OnlyIn1 : in1 == null ? DifferenceType.OnlyIn2 : in1.SameAs(in2, options.Has(Options.CaseSensitiveObjectDefinition)) ? DifferenceType.Equal : DifferenceType.Different,
                        ObjectIn1 = in1,
                        ObjectIn2 = in2
                    });
                }
            }
            return differences;
        }
    }

    public class Difference
    {
        public string Name { get; internal set; }
        public ObjectType DatabaseObjectType { get; internal set; }
        public DifferenceType Type { get; internal set; }
        /// <summary>Whether the built script deals with this object.</summary>
        public bool Selected { get; set; }
        internal SchemaObject ObjectIn1;
        internal SchemaObject ObjectIn2;
    }

    public class Differences : IEnumerable<Difference>
    {
        internal List<Difference> List = new List<Difference>();

        public IEnumerator<Difference> GetEnumerator()
        {
            return List.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Work
    {
        public IExecutionBlock ExecutionBlock { get; private set; }

        /// <summary>
        /// Builds the script for the selected differences that makes database 2 like database 1
        /// (or database 1 like database 2 when runOnTwo is false): drops the views, then the tables,
        /// that the target lacks, creates the missing tables, adds, alters and drops columns, and
        /// creates the missing or changed views. Primary keys of existing tables are left as they are.
        /// </summary>
        public void BuildFromDifferences(Differences differences, Options options, bool runOnTwo)
        {
            var steps = new List<Tuple<int, string>>();
            foreach (var difference in differences.Where(d => d.Selected && d.Type != DifferenceType.Equal))
            {
                var want = runOnTwo ? difference.ObjectIn1 : difference.ObjectIn2;
                var have = runOnTwo ? difference.ObjectIn2 : difference.ObjectIn1;
                string name = "[" + difference.Name + "]";
                bool view = difference.DatabaseObjectType == ObjectType.View;
                if (want == null || view)
                {
                    if (have != null)
                        steps.Add(Tuple.Create(view ? 0 : 1, (view ? "DROP VIEW " : "DROP TABLE ") + name));
                    if (want != null)
                        steps.Add(Tuple.Create(4, want.Definition ?? throw new InvalidOperationException("The definition of view " + difference.Name + " is not known.")));
                }
                else if (have == null)
                {
                    var keys = want.Columns.Where(c => c.Key).Select(c => "[" + c.Name + "]").ToList();
                    steps.Add(Tuple.Create(2, "CREATE TABLE " + name + " (" + string.Join(", ", want.Columns.Select(c => c.Sql(false)))
                        + (keys.Count > 0 ? ", PRIMARY KEY (" + string.Join(", ", keys) + ")" : "") + ")"));
                }
                else
                {
                    foreach (var column in want.Columns)
                    {
                        var current = have.Find(column.Name);
                        if (current == null)
                            steps.Add(Tuple.Create(3, "ALTER TABLE " + name + " ADD " + column.Sql(true)));
                        else if (!current.SameAs(column))
                            steps.Add(Tuple.Create(3, "ALTER TABLE " + name + " ALTER COLUMN " + column.Sql(false)));
                    }
                    foreach (var column in have.Columns.Where(c => want.Find(c.Name) == null))
                        steps.Add(Tuple.Create(3, "ALTER TABLE " + name + " DROP COLUMN [" + column.Name + "]"));
                }
            }
            var block = new Block();
            block.Batches.AddRange(steps.OrderBy(s => s.Item1).Select(s => s.Item2));
            ExecutionBlock = block;
        }
    }
}
