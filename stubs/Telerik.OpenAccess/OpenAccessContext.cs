// Stand-in for the Telerik OpenAccess ORM: OpenAccessContext, a small unit of work over ADO.NET.
// Reads each table afresh per query, keeps one tracked instance per key with a snapshot of the values
// last loaded or saved, and writes INSERT / UPDATE (changed columns) / DELETE with parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace Telerik.OpenAccess
{
    public class OpenAccessContext : IDisposable
    {
        sealed class Tracked
        {
            public object Entity;
            public object[] Values;
        }

        static readonly Dictionary<Type, DbType> dbTypes = new Dictionary<Type, DbType>
        {
            { typeof(Guid), DbType.Guid }, { typeof(string), DbType.String }, { typeof(int), DbType.Int32 },
            { typeof(bool), DbType.Boolean }, { typeof(DateTime), DbType.DateTime }, { typeof(double), DbType.Double }
        };

        readonly string connectionString;
        readonly BackendConfiguration backend;
        DbProviderFactory factory;
        bool disposed;
        // Taken by every query and save, as the UI and the timers share one context.
        internal readonly object Sync = new object();
        readonly Dictionary<Type, Dictionary<object, Tracked>> tracked = new Dictionary<Type, Dictionary<object, Tracked>>();
        readonly List<object> added = new List<object>();
        readonly List<object> deleted = new List<object>();

        /// <summary>connection: a name under connectionStrings in the application's config, or else the connection string itself.</summary>
        public OpenAccessContext(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource)
        {
            ConnectionStringSettings named = connection == null ? null : ConfigurationManager.ConnectionStrings[connection];
            connectionString = named != null ? named.ConnectionString : connection;
            backend = backendConfiguration;
        }

        public IQueryable<T> GetAll<T>()
        {
            return new Query<T>(new Provider(this), null);
        }

        public T GetObjectByKey<T>(ObjectKey key)
        {
            lock (Sync)
            {
                EntityMap map = EntityMap.For(typeof(T));
                object value = ColumnMap.FromDb(key.KeyValue, map.Key.Field.FieldType);
                return Load(typeof(T)).Cast<T>().FirstOrDefault(e => Equals(map.Key.Field.GetValue(e), value));
            }
        }

        public void Add(object entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            lock (Sync)
            {
                EntityMap.For(entity.GetType());
                if (!added.Contains(entity) && Find(entity) == null) added.Add(entity);
            }
        }

        public void Delete(object entity)
        {
            if (entity == null) throw new ArgumentNullException(nameof(entity));
            lock (Sync)
            {
                EntityMap.For(entity.GetType());
                if (!added.Remove(entity) && !deleted.Contains(entity)) deleted.Add(entity);
            }
        }

        public void Delete(IEnumerable entities)
        {
            lock (Sync)
            {
                foreach (object entity in entities.Cast<object>().ToList()) Delete(entity);
            }
        }

        /// <summary>Forgets pending adds and deletes and puts tracked objects back to their last loaded or saved values.</summary>
        public void ClearChanges()
        {
            lock (Sync)
            {
                added.Clear();
                deleted.Clear();
                foreach (KeyValuePair<Type, Dictionary<object, Tracked>> set in tracked)
                    foreach (Tracked t in set.Value.Values) EntityMap.For(set.Key).Write(t.Entity, t.Values);
            }
        }

        public void SaveChanges()
        {
            lock (Sync)
            {
                if (added.Count == 0 && deleted.Count == 0 && !tracked.Values.Any(set => set.Values.Any(IsDirty))) return;
                using (DbConnection connection = Open())
                {
                    foreach (object entity in added.ToList())
                    {
                        EntityMap map = EntityMap.For(entity.GetType());
                        if (map.Key.Field.FieldType == typeof(Guid) && (Guid)map.Key.Field.GetValue(entity) == Guid.Empty)
                            map.Key.Field.SetValue(entity, Guid.NewGuid());
                        object[] values = map.Read(entity);
                        Execute(connection, "INSERT INTO " + Quote(map.Table) + " (" + string.Join(", ", map.Columns.Select(c => Quote(c.Name))) +
                            ") VALUES (" + string.Join(", ", map.Columns.Select((c, i) => "@p" + i)) + ")", values);
                        added.Remove(entity);
                        Set(map.Type)[values[map.KeyIndex]] = new Tracked { Entity = entity, Values = values };
                    }
                    foreach (KeyValuePair<Type, Dictionary<object, Tracked>> set in tracked)
                    {
                        EntityMap map = EntityMap.For(set.Key);
                        foreach (KeyValuePair<object, Tracked> entry in set.Value.ToList())
                        {
                            object[] now = map.Read(entry.Value.Entity);
                            int[] changed = Enumerable.Range(0, now.Length).Where(i => !Equals(now[i], entry.Value.Values[i])).ToArray();
                            if (changed.Length == 0 || deleted.Contains(entry.Value.Entity)) continue;
                            Execute(connection, "UPDATE " + Quote(map.Table) + " SET " +
                                string.Join(", ", changed.Select((c, i) => Quote(map.Columns[c].Name) + " = @p" + i)) +
                                " WHERE " + Quote(map.Key.Name) + " = @p" + changed.Length,
                                changed.Select(c => now[c]).Concat(new[] { entry.Key }).ToArray());
                            entry.Value.Values = now;
                            if (!Equals(now[map.KeyIndex], entry.Key))
                            {
                                set.Value.Remove(entry.Key);
                                set.Value[now[map.KeyIndex]] = entry.Value;
                            }
                        }
                    }
                    foreach (object entity in deleted.ToList())
                    {
                        EntityMap map = EntityMap.For(entity.GetType());
                        Tracked t = Find(entity);
                        object key = t != null ? t.Values[map.KeyIndex] : map.Key.Field.GetValue(entity);
                        Execute(connection, "DELETE FROM " + Quote(map.Table) + " WHERE " + Quote(map.Key.Name) + " = @p0", new[] { key });
                        deleted.Remove(entity);
                        Set(map.Type).Remove(key);
                    }
                }
            }
        }

        public void Dispose()
        {
            lock (Sync)
            {
                disposed = true;
                tracked.Clear();
                added.Clear();
                deleted.Clear();
            }
        }

        /// <summary>Reads the whole table and hands back the tracked instance of each row, refreshed unless it has unsaved changes.</summary>
        internal IList Load(Type type)
        {
            lock (Sync)
            {
                EntityMap map = EntityMap.For(type);
                Dictionary<object, Tracked> set = Set(type);
                IList rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                using (DbConnection connection = Open())
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT " + string.Join(", ", map.Columns.Select(c => Quote(c.Name))) + " FROM " + Quote(map.Table);
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            object[] values = map.Columns.Select((c, i) => ColumnMap.FromDb(reader.GetValue(i), c.Field.FieldType)).ToArray();
                            object key = values[map.KeyIndex];
                            if (!set.TryGetValue(key, out Tracked t))
                                set[key] = t = new Tracked { Entity = Activator.CreateInstance(type, true) };
                            else if (IsDirty(t))
                            {
                                rows.Add(t.Entity);
                                continue;
                            }
                            map.Write(t.Entity, values);
                            t.Values = values;
                            rows.Add(t.Entity);
                        }
                    }
                }
                return rows;
            }
        }

        internal int Count(Type type)
        {
            lock (Sync)
                using (DbConnection connection = Open())
                using (DbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT COUNT(*) FROM " + Quote(EntityMap.For(type).Table);
                    return Convert.ToInt32(command.ExecuteScalar());
                }
        }

        static string Quote(string name)
        {
            return "[" + name + "]";
        }

        static bool IsDirty(Tracked t)
        {
            return !EntityMap.For(t.Entity.GetType()).Read(t.Entity).SequenceEqual(t.Values);
        }

        Dictionary<object, Tracked> Set(Type type)
        {
            if (!tracked.TryGetValue(type, out Dictionary<object, Tracked> set)) tracked[type] = set = new Dictionary<object, Tracked>();
            return set;
        }

        Tracked Find(object entity)
        {
            return Set(entity.GetType()).Values.FirstOrDefault(t => ReferenceEquals(t.Entity, entity));
        }

        DbConnection Open()
        {
            if (disposed) throw new ObjectDisposedException(GetType().Name);
            if (factory == null) factory = DbProviderFactories.GetFactory(backend.ProviderName);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            return connection;
        }

        static void Execute(DbConnection connection, string sql, object[] values)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "@p" + i;
                    Type type = values[i]?.GetType();
                    if (type != null && dbTypes.TryGetValue(type, out DbType dbType)) parameter.DbType = dbType;
                    parameter.Value = values[i] ?? DBNull.Value;
                    command.Parameters.Add(parameter);
                }
                command.ExecuteNonQuery();
            }
        }
    }
}
