// Stand-in for the Telerik OpenAccess ORM: the enhancement types that the enhanced entities
// (PdfConverter, SkylineInstance) name. This ORM never attaches a state manager, so their accessors
// always use the backing fields and the context maps them through [Storage] like any other entity.
using System;
using System.Reflection;

namespace Telerik.OpenAccess.SPI
{
    public interface IPersistenceManager
    {
    }
}

namespace Telerik.OpenAccess.SPI.dataobjects
{
    public interface PersistenceCapable
    {
    }

    /// <summary>Declared so the enhanced accessors compile; nothing implements it.</summary>
    public interface StateManager
    {
        bool IsPersistent(PersistenceCapable pc);
        bool IsTransactional(PersistenceCapable pc);
        bool IsNew(PersistenceCapable pc);
        bool IsDirty(PersistenceCapable pc, string fieldName);
        bool IsDeleted(PersistenceCapable pc);
        void MakeDirty(PersistenceCapable pc, string fieldName);
        IPersistenceManager GetPersistenceManager(PersistenceCapable pc);
        IObjectId GetObjectId(PersistenceCapable pc);
        bool IsLoaded(PersistenceCapable pc, int field);
        T GetField<T>(PersistenceCapable pc, int field, T current);
        void SetField<T>(PersistenceCapable pc, int field, T current, T value);
        T? GetNullableField<T>(PersistenceCapable pc, int field, T? current) where T : struct;
        void SetNullableField<T>(PersistenceCapable pc, int field, T? current, T? value) where T : struct;
        string GetStringField(PersistenceCapable pc, int field, string current);
        void SetStringField(PersistenceCapable pc, int field, string current, string value);
        object GetObjectField(PersistenceCapable pc, int field, object current);
        void SetObjectField(PersistenceCapable pc, int field, object current, object value);
        StateManager ReplacingStateManager(PersistenceCapable pc, StateManager sm);
        short ReplacingFlags(PersistenceCapable pc);
        T ReplacingField<T>(PersistenceCapable pc, int field);
        T? ReplacingNullableField<T>(PersistenceCapable pc, int field) where T : struct;
        string ReplacingStringField(PersistenceCapable pc, int field);
        object ReplacingObjectField(PersistenceCapable pc, int field);
        void ProvidedField<T>(PersistenceCapable pc, int field, T value);
        void ProvidedNullableField<T>(PersistenceCapable pc, int field, T? value) where T : struct;
        void ProvidedStringField(PersistenceCapable pc, int field, string value);
        void ProvidedObjectField(PersistenceCapable pc, int field, object value);
        void PreSerialize(PersistenceCapable pc);
    }
}

namespace Telerik.OpenAccess.RT
{
    public static class PersistentClassesRegistry
    {
        public delegate SPI.dataobjects.PersistenceCapable CreateInstance();

        public sealed class RegistryFieldInfo
        {
            public RegistryFieldInfo(FieldInfo field, bool isKey, bool isColumn, bool third, string propertyName)
            {
            }
        }

        /// <summary>The stand-in maps every class from its attributes, so a registration has nothing to add.</summary>
        public static void RegisterType(Type type, Type identityType, RegistryFieldInfo[] fields, Type inheritedType, CreateInstance create)
        {
        }
    }
}

namespace Telerik.OpenAccess.RT.OID
{
    public sealed class GuidIdentity : IObjectId
    {
        readonly Guid key;
        public GuidIdentity(Type type, Guid key) { this.key = key; }
        public GuidIdentity(Type type, string key) { this.key = new Guid(key); }
        public Guid getKey() { return key; }
    }
}
