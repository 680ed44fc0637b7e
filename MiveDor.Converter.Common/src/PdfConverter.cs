/*
 * Maps one row of the PdfConverter table to a persistent Telerik OpenAccess object. The row holds
 * a converter's name, path, priority, busy and online flags, service start count, start time and
 * status, plus lists of related conversion histories, errors and jobs. Each public property
 * forwards to a static OpenAccessEnhancedGet_/Set_ pair, which uses the private backing field
 * directly while no state manager is attached, and otherwise routes the value through the state
 * manager by slot number. Slot numbers 0 to 12 follow the alphabetical order of the backing field
 * names, and they must agree across the accessors, the ReplaceField/ProvideField switches and the
 * field table that the static constructor registers. Instances that the runtime builds go through
 * OpenAccessEnhancedNewInstance, which attaches the state manager first, then reads its flags,
 * then copies in the Guid key.
 */
namespace MiveDor.Converter.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;
    using Telerik.OpenAccess.SPI.dataobjects;

    /// <summary>
    /// No description available in the database.
    /// </summary>
    [Table("PdfConverter")]
    [KeyGenerator(KeyGenerator.Guid)]
    public class PdfConverter : PersistenceCapable
    {
        /// <summary>
        /// This is the default constructor for PdfConverter.
        /// </summary>
        public PdfConverter()
        {
        }

        #region Primitive Property PdfConverterId

        /// <summary>
        /// Primary key backing field, slot 7. The class-level KeyGenerator.Guid attribute asks
        /// OpenAccess for Guid keys. The value is also written directly by
        /// OpenAccessEnhancedCopyKeyFieldsFromObjectId when the runtime builds an instance from an
        /// identity.
        /// </summary>
        private Guid _pdfConverterId;

        /// <summary>
        /// This is the getter method for the PdfConverterId property.
        /// </summary>
        [Storage("_pdfConverterId")]
        [Column("PdfConverterId", OpenAccessType=OpenAccessType.Guid, IsPrimaryKey=true, SqlType="uniqueidentifier", Length=0, Scale=0)]
        public virtual Guid PdfConverterId
        {
            // Unlike every other scalar getter, this one returns the field without checking flags
            // or asking the state manager, so reading the id never triggers a load.
            get { return OpenAccessEnhancedGet_pdfConverterId(this); }
            // The setter for the key goes through the state manager whenever one is attached,
            // whatever the flags hold. A key change on a managed object is therefore always
            // reported.
            set { OpenAccessEnhancedSet_pdfConverterId(this, value); }
        }

        #endregion

        #region Primitive Property Name

        /// <summary>
        /// Name, slot 4, stored in an nvarchar(50) column. Neither the property nor its static
        /// setter checks the length, so a string longer than 50 characters passes through this
        /// class unchanged.
        /// </summary>
        private string _name;

        /// <summary>
        /// This is the getter method for the Name property.
        /// </summary>
        [Storage("_name")]
        [Column("Name", OpenAccessType=OpenAccessType.UnicodeStringVariableLength, SqlType="nvarchar", Length=50, Scale=0)]
        public virtual string Name
        {
            // Example: on a managed object with positive flags and slot 4 not yet loaded, the
            // value comes from GetStringField. Once the slot is loaded, or when no manager is
            // attached, _name is returned as it stands.
            get { return OpenAccessEnhancedGet_name(this); }
            set { OpenAccessEnhancedSet_name(this, value); }
        }

        #endregion

        #region Primitive Property Path

        /// <summary>
        /// Path, slot 6, stored in an nvarchar(100) column. As with Name, nothing here checks the
        /// length against the column.
        /// </summary>
        private string _path;

        /// <summary>
        /// This is the getter method for the Path property.
        /// </summary>
        [Storage("_path")]
        [Column("Path", OpenAccessType=OpenAccessType.UnicodeStringVariableLength, SqlType="nvarchar", Length=100, Scale=0)]
        public virtual string Path
        {
            get { return OpenAccessEnhancedGet_path(this); }
            set { OpenAccessEnhancedSet_path(this, value); }
        }

        #endregion

        #region Primitive Property Priority

        /// <summary>
        /// Priority, slot 8. It is a plain int with no range check in this class and is 0 on a
        /// newly constructed object.
        /// </summary>
        private int _priority;

        /// <summary>
        /// This is the getter method for the Priority property.
        /// </summary>
        [Storage("_priority")]
        [Column("Priority", OpenAccessType=OpenAccessType.Int32, SqlType="int", Length=0, Scale=0)]
        public virtual int Priority
        {
            get { return OpenAccessEnhancedGet_priority(this); }
            set { OpenAccessEnhancedSet_priority(this, value); }
        }

        #endregion

        #region Primitive Property Busy

        /// <summary>
        /// Busy flag, slot 0. It takes the first slot because slots follow the alphabetical order
        /// of the backing field names, not the order of declaration in the file.
        /// </summary>
        private bool _busy;

        /// <summary>
        /// This is the getter method for the Busy property.
        /// </summary>
        [Storage("_busy")]
        [Column("Busy", OpenAccessType=OpenAccessType.Bit, SqlType="bit", Length=0, Scale=0)]
        public virtual bool Busy
        {
            get { return OpenAccessEnhancedGet_busy(this); }
            set { OpenAccessEnhancedSet_busy(this, value); }
        }

        #endregion

        #region Collection Property ConversionHistories

        /// <summary>
        /// Starts as an empty List, so items can be added to a new, unattached converter before it
        /// is stored. The runtime can later put its own list into this field through
        /// OpenAccessEnhancedReplaceField slot 1.
        /// </summary>
        private IList<ConversionHistory> _conversionHistories = new List<ConversionHistory>();

        /// <summary>
        /// This is the getter method for the ConversionHistories property.
        /// </summary>
        [Storage("_conversionHistories")]
        [CollectionAttribute(InverseProperty="PdfConverter")]
        public virtual IList<ConversionHistory> ConversionHistories
        {
            // The property has no setter, so callers change the contents rather than the list
            // instance. InverseProperty ties the list to the PdfConverter reference on
            // ConversionHistory.
            get { return OpenAccessEnhancedGet_conversionHistories(this); }
        }

        #endregion

        #region Collection Property Errors

        /// <summary>
        /// Errors list, slot 2. It has the same empty-list start and inverse mapping through
        /// PdfConverter as ConversionHistories.
        /// </summary>
        private IList<Error> _errors = new List<Error>();

        /// <summary>
        /// This is the getter method for the Errors property.
        /// </summary>
        [Storage("_errors")]
        [CollectionAttribute(InverseProperty="PdfConverter")]
        public virtual IList<Error> Errors
        {
            // Read-only like ConversionHistories. Only OpenAccessEnhancedSet_errors or the state
            // manager can swap the list instance itself.
            get { return OpenAccessEnhancedGet_errors(this); }
        }

        #endregion

        #region Collection Property Jobs

        /// <summary>
        /// Jobs list, slot 3. It follows the same empty-list start and inverse mapping as the other
        /// two collections.
        /// </summary>
        private IList<Job> _jobs = new List<Job>();

        /// <summary>
        /// This is the getter method for the Jobs property.
        /// </summary>
        [Storage("_jobs")]
        [CollectionAttribute(InverseProperty="PdfConverter")]
        public virtual IList<Job> Jobs
        {
            // Read-only. The list instance is replaced only through OpenAccessEnhancedSet_jobs or
            // by the state manager.
            get { return OpenAccessEnhancedGet_jobs(this); }
        }

        #endregion

        #region Primitive Property Online

        /// <summary>
        /// Online flag, slot 5. It is false on a newly constructed object.
        /// </summary>
        private bool _online;

        /// <summary>
        /// This is the getter method for the Online property.
        /// </summary>
        [Storage("_online")]
        [Column("Online", OpenAccessType=OpenAccessType.Bit, SqlType="bit", Length=0, Scale=0)]
        public virtual bool Online
        {
            get { return OpenAccessEnhancedGet_online(this); }
            set { OpenAccessEnhancedSet_online(this, value); }
        }

        #endregion

        #region Primitive Property ServiceStartCount

        /// <summary>
        /// ServiceStartCount, slot 9. The class never changes this value itself; any counting
        /// happens in callers that read and write the property.
        /// </summary>
        private int _serviceStartCount;

        /// <summary>
        /// This is the getter method for the ServiceStartCount property.
        /// </summary>
        [Storage("_serviceStartCount")]
        [Column("ServiceStartCount", OpenAccessType=OpenAccessType.Int32, SqlType="int", Length=0, Scale=0)]
        public virtual int ServiceStartCount
        {
            get { return OpenAccessEnhancedGet_serviceStartCount(this); }
            set { OpenAccessEnhancedSet_serviceStartCount(this, value); }
        }

        #endregion

        #region Nullable Property StartTime

        /// <summary>
        /// Nullable because the StartTime column accepts NULL. It is null on a new object, and the
        /// state-manager calls for slot 10 use the Nullable variants so that null is kept.
        /// </summary>
        private DateTime? _startTime;

        /// <summary>
        /// This is the getter method for the StartTime property.
        /// </summary>
        [Storage("_startTime")]
        [Column("StartTime", OpenAccessType=OpenAccessType.DateTime, IsNullable=true, SqlType="datetime", Length=0, Scale=0)]
        public virtual DateTime? StartTime
        {
            get { return OpenAccessEnhancedGet_startTime(this); }
            set { OpenAccessEnhancedSet_startTime(this, value); }
        }

        #endregion

        #region Reference Property Status

        /// <summary>
        /// Status reference, slot 11, joined through the StatusId column by the foreign key
        /// attribute. On an object with no state manager, _status and _statusId are separate
        /// fields, and nothing in this class copies one into the other.
        /// </summary>
        private Status _status;

        /// <summary>
        /// This is the getter method for the Status property.
        /// </summary>
        [Storage("_status")]
        [ForeignKeyAssociationAttribute(SharedFields="StatusId", TargetFields="StatusId", ConstraintName="FK_PdfConverter_Status")]
        public virtual Status Status
        {
            // Reference getters skip the flags test, so any attached state manager is asked
            // whether slot 11 is loaded.
            get { return OpenAccessEnhancedGet_status(this); }
            set { OpenAccessEnhancedSet_status(this, value); }
        }

        #endregion

        #region Primitive Property StatusId

        /// <summary>
        /// StatusId, slot 12. It holds the raw foreign-key Guid in the same column that the Status
        /// reference is mapped through.
        /// </summary>
        private Guid _statusId;

        /// <summary>
        /// This is the getter method for the StatusId property.
        /// </summary>
        [Storage("_statusId")]
        [Column("StatusId", OpenAccessType=OpenAccessType.Guid, SqlType="uniqueidentifier", Length=0, Scale=0)]
        public virtual Guid StatusId
        {
            get { return OpenAccessEnhancedGet_statusId(this); }
            set { OpenAccessEnhancedSet_statusId(this, value); }
        }

        #endregion

        /// <summary>
        /// The lifecycle queries from here on answer false, or null, when no state manager is
        /// attached, as with a converter made with new and not yet given to OpenAccess.
        /// EditorBrowsable(Never) hides them from IntelliSense.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsPersistent(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsTransactional(this);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsNew(this);
        }

        /// <summary>
        /// The field name is passed unchanged to the state manager. A detached object reports every
        /// field as clean.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return false;
            }
            return OpenAccessEnhancedStateManager.IsDeleted(this);
        }

        /// <summary>
        /// Marks a field as changed in the state manager. It silently does nothing on a detached
        /// object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName)
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return;
            }
            OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }

        /// <summary>
        /// Returns null for a detached object, so callers must check the result before using it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }

        /// <summary>
        /// Returns null for a detached object. Otherwise the identity comes from the state manager,
        /// not from OpenAccessEnhancedNewObjectIdInstance.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IObjectId OpenAccessEnhancedGetObjectId()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return null;
            }
            return OpenAccessEnhancedStateManager.GetObjectId(this);
        }

        /// <summary>
        /// Read path shared by the scalar getters. The state manager is consulted only when three
        /// things hold: flags are positive, a manager is attached, and it reports the slot as not
        /// loaded. In every other case the backing field is returned. The current field value is
        /// passed along with the request.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool OpenAccessEnhancedGet_busy(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    // OpenAccessEnhancedInheritedFieldCount is never assigned and stays 0, so the
                    // slot here is just 0.
                    int fieldNo = 0 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetField<bool>(owner, fieldNo, owner._busy);
                    }
                }
            }
            return owner._busy;
        }

        /// <summary>
        /// Writes test flags != 0 while reads test &gt; 0. A negative flags value therefore sends
        /// writes through the state manager but reads straight to the field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_busy(PdfConverter owner, bool value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    // The old and new values both go to SetField. The method then returns without
                    // writing _busy, so the state manager decides what lands in the field.
                    wrapper.SetField<bool>(owner, 0 + OpenAccessEnhancedInheritedFieldCount, owner._busy, value);
                    return;
                }
            }
            // Reached when flags are 0 or no manager is attached. The write is a plain field
            // assignment with no change tracking.
            owner._busy = value;
        }

        /// <summary>
        /// Collection and reference getters skip the flags test, unlike the scalar getters, so an
        /// attached manager is always asked about slot 1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static IList<ConversionHistory> OpenAccessEnhancedGet_conversionHistories(PdfConverter owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                int fieldNo = 1 + OpenAccessEnhancedInheritedFieldCount;
                if (!wrapper.IsLoaded(owner, fieldNo))
                {
                    // GetObjectField returns object, so the result is cast back to the list type.
                    // A value of any other type would throw InvalidCastException here.
                    return (IList<ConversionHistory>)wrapper.GetObjectField(owner, fieldNo, owner._conversionHistories);
                }
            }
            return owner._conversionHistories;
        }

        /// <summary>
        /// Collection writes also ignore flags. With a manager attached, the old and new lists both
        /// go to SetObjectField and the field is left for the manager to set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_conversionHistories(PdfConverter owner, IList<ConversionHistory> value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                wrapper.SetObjectField(owner, 1 + OpenAccessEnhancedInheritedFieldCount, owner._conversionHistories, value);
                return;
            }
            owner._conversionHistories = value;
        }

        /// <summary>
        /// Same lookup as conversion histories, for slot 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static IList<Error> OpenAccessEnhancedGet_errors(PdfConverter owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                int fieldNo = 2 + OpenAccessEnhancedInheritedFieldCount;
                if (!wrapper.IsLoaded(owner, fieldNo))
                {
                    return (IList<Error>)wrapper.GetObjectField(owner, fieldNo, owner._errors);
                }
            }
            return owner._errors;
        }

        /// <summary>
        /// Same write path as conversion histories, for slot 2.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_errors(PdfConverter owner, IList<Error> value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                wrapper.SetObjectField(owner, 2 + OpenAccessEnhancedInheritedFieldCount, owner._errors, value);
                return;
            }
            owner._errors = value;
        }

        /// <summary>
        /// Same lookup for slot 3, cast to IList&lt;Job&gt;.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static IList<Job> OpenAccessEnhancedGet_jobs(PdfConverter owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                int fieldNo = 3 + OpenAccessEnhancedInheritedFieldCount;
                if (!wrapper.IsLoaded(owner, fieldNo))
                {
                    return (IList<Job>)wrapper.GetObjectField(owner, fieldNo, owner._jobs);
                }
            }
            return owner._jobs;
        }

        /// <summary>
        /// Same write path for slot 3.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_jobs(PdfConverter owner, IList<Job> value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                wrapper.SetObjectField(owner, 3 + OpenAccessEnhancedInheritedFieldCount, owner._jobs, value);
                return;
            }
            owner._jobs = value;
        }

        /// <summary>
        /// String getter for slot 4. It uses GetStringField under the same flags, manager and
        /// loaded checks as the other scalar getters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_name(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 4 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetStringField(owner, fieldNo, owner._name);
                    }
                }
            }
            return owner._name;
        }

        /// <summary>
        /// String setter for slot 4. It passes the old and new names to SetStringField when flags
        /// are nonzero and a manager is attached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_name(PdfConverter owner, string value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetStringField(owner, 4 + OpenAccessEnhancedInheritedFieldCount, owner._name, value);
                    return;
                }
            }
            owner._name = value;
        }

        /// <summary>
        /// Bool getter for slot 5, the same pattern as Busy.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool OpenAccessEnhancedGet_online(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 5 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetField<bool>(owner, fieldNo, owner._online);
                    }
                }
            }
            return owner._online;
        }

        /// <summary>
        /// Bool setter for slot 5, the same pattern as Busy.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_online(PdfConverter owner, bool value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetField<bool>(owner, 5 + OpenAccessEnhancedInheritedFieldCount, owner._online, value);
                    return;
                }
            }
            owner._online = value;
        }

        /// <summary>
        /// String getter for slot 6, the same pattern as Name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_path(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 6 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetStringField(owner, fieldNo, owner._path);
                    }
                }
            }
            return owner._path;
        }

        /// <summary>
        /// String setter for slot 6, the same pattern as Name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_path(PdfConverter owner, string value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetStringField(owner, 6 + OpenAccessEnhancedInheritedFieldCount, owner._path, value);
                    return;
                }
            }
            owner._path = value;
        }

        /// <summary>
        /// Reads the key field directly, with no flags or manager involved.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Guid OpenAccessEnhancedGet_pdfConverterId(PdfConverter owner)
        {
            return owner._pdfConverterId;
        }

        /// <summary>
        /// Writes go to the manager whenever one is attached, with no flags test, unlike the other
        /// scalar setters.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_pdfConverterId(PdfConverter owner, Guid value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                wrapper.SetField<Guid>(owner, 7 + OpenAccessEnhancedInheritedFieldCount, owner._pdfConverterId, value);
                return;
            }
            owner._pdfConverterId = value;
        }

        /// <summary>
        /// Int getter for slot 8.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGet_priority(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 8 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetField<int>(owner, fieldNo, owner._priority);
                    }
                }
            }
            return owner._priority;
        }

        /// <summary>
        /// Int setter for slot 8.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_priority(PdfConverter owner, int value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetField<int>(owner, 8 + OpenAccessEnhancedInheritedFieldCount, owner._priority, value);
                    return;
                }
            }
            owner._priority = value;
        }

        /// <summary>
        /// Int getter for slot 9.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGet_serviceStartCount(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 9 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetField<int>(owner, fieldNo, owner._serviceStartCount);
                    }
                }
            }
            return owner._serviceStartCount;
        }

        /// <summary>
        /// Int setter for slot 9.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_serviceStartCount(PdfConverter owner, int value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetField<int>(owner, 9 + OpenAccessEnhancedInheritedFieldCount, owner._serviceStartCount, value);
                    return;
                }
            }
            owner._serviceStartCount = value;
        }

        /// <summary>
        /// Uses GetNullableField so that a null start time read through the manager stays null
        /// rather than turning into a default DateTime.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static DateTime? OpenAccessEnhancedGet_startTime(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 10 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetNullableField<System.DateTime>(owner, fieldNo, owner._startTime);
                    }
                }
            }
            return owner._startTime;
        }

        /// <summary>
        /// Uses SetNullableField for slot 10, so assigning null on a managed object goes through
        /// the manager like any other value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_startTime(PdfConverter owner, DateTime? value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetNullableField<System.DateTime>(owner, 10 + OpenAccessEnhancedInheritedFieldCount, owner._startTime, value);
                    return;
                }
            }
            owner._startTime = value;
        }

        /// <summary>
        /// Reference getter for slot 11. It has no flags test, and the result is cast to Status.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Status OpenAccessEnhancedGet_status(PdfConverter owner)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                int fieldNo = 11 + OpenAccessEnhancedInheritedFieldCount;
                if (!wrapper.IsLoaded(owner, fieldNo))
                {
                    return (Status)wrapper.GetObjectField(owner, fieldNo, owner._status);
                }
            }
            return owner._status;
        }

        /// <summary>
        /// Reference setter for slot 11. It has no flags test and leaves _statusId unchanged.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_status(PdfConverter owner, Status value)
        {
            Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
            if (wrapper != null)
            {
                wrapper.SetObjectField(owner, 11 + OpenAccessEnhancedInheritedFieldCount, owner._status, value);
                return;
            }
            owner._status = value;
        }

        /// <summary>
        /// Guid getter for slot 12, using the usual scalar checks.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static Guid OpenAccessEnhancedGet_statusId(PdfConverter owner)
        {
            if (owner.OpenAccessEnhancedFlags > 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    int fieldNo = 12 + OpenAccessEnhancedInheritedFieldCount;
                    if (!wrapper.IsLoaded(owner, fieldNo))
                    {
                        return wrapper.GetField<Guid>(owner, fieldNo, owner._statusId);
                    }
                }
            }
            return owner._statusId;
        }

        /// <summary>
        /// Guid setter for slot 12. It leaves the Status reference untouched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_statusId(PdfConverter owner, Guid value)
        {
            if (owner.OpenAccessEnhancedFlags != 0)
            {
                Telerik.OpenAccess.SPI.dataobjects.StateManager wrapper = owner.OpenAccessEnhancedStateManager;
                if (wrapper != null)
                {
                    wrapper.SetField<Guid>(owner, 12 + OpenAccessEnhancedInheritedFieldCount, owner._statusId, value);
                    return;
                }
            }
            owner._statusId = value;
        }

        /// <summary>
        /// When a manager is already attached, the current one decides the outcome through
        /// ReplacingStateManager, and its answer is stored. Otherwise the given manager is stored
        /// as is. This must run before OpenAccessEnhancedReplaceFlags, which does nothing while no
        /// manager is attached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            if (this.OpenAccessEnhancedStateManager != null)
            {
                this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else
            {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }

        /// <summary>
        /// Lets the state manager push a value into one backing field, chosen by slot number.
        /// Example: fieldNumber 4 sets _name from ReplacingStringField. The method assumes a
        /// manager is attached; with none, the call throws NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber)
        {
            // The case numbers must match the slots used in the accessors and in the static
            // constructor's table. Changing one place without the others would put values into the
            // wrong field.
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this._busy = this.OpenAccessEnhancedStateManager.ReplacingField<bool>(this, fieldNumber);
                    break;
                case 1:
                    // Collection and reference slots come back as object and are cast. A
                    // mismatched type throws InvalidCastException.
                    this._conversionHistories = (IList<ConversionHistory>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                case 2:
                    this._errors = (IList<Error>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                case 3:
                    this._jobs = (IList<Job>)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                case 4:
                    this._name = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 5:
                    this._online = this.OpenAccessEnhancedStateManager.ReplacingField<bool>(this, fieldNumber);
                    break;
                case 6:
                    this._path = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    break;
                case 7:
                    this._pdfConverterId = this.OpenAccessEnhancedStateManager.ReplacingField<System.Guid>(this, fieldNumber);
                    break;
                case 8:
                    this._priority = this.OpenAccessEnhancedStateManager.ReplacingField<int>(this, fieldNumber);
                    break;
                case 9:
                    this._serviceStartCount = this.OpenAccessEnhancedStateManager.ReplacingField<int>(this, fieldNumber);
                    break;
                case 10:
                    // The nullable variant keeps a NULL start time as null.
                    this._startTime = this.OpenAccessEnhancedStateManager.ReplacingNullableField<System.DateTime>(this, fieldNumber);
                    break;
                case 11:
                    this._status = (Status)this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber);
                    break;
                case 12:
                    this._statusId = this.OpenAccessEnhancedStateManager.ReplacingField<System.Guid>(this, fieldNumber);
                    break;
                // Any number outside 0 to 12 after subtracting the inherited count ends here with
                // MemberAccessException.
                default:
                    throw new MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=" + (-1) + ")");
            }
        }

        /// <summary>
        /// The reverse of ReplaceField: it hands the current backing value of one slot to the state
        /// manager. It reads the private fields directly, so it never triggers the getters' loading
        /// path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber)
        {
            switch (fieldNumber - OpenAccessEnhancedInheritedFieldCount)
            {
                case 0:
                    this.OpenAccessEnhancedStateManager.ProvidedField<bool>(this, fieldNumber, this._busy);
                    break;
                case 1:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._conversionHistories);
                    break;
                case 2:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._errors);
                    break;
                case 3:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._jobs);
                    break;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._name);
                    break;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedField<bool>(this, fieldNumber, this._online);
                    break;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._path);
                    break;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedField<System.Guid>(this, fieldNumber, this._pdfConverterId);
                    break;
                case 8:
                    this.OpenAccessEnhancedStateManager.ProvidedField<int>(this, fieldNumber, this._priority);
                    break;
                case 9:
                    this.OpenAccessEnhancedStateManager.ProvidedField<int>(this, fieldNumber, this._serviceStartCount);
                    break;
                case 10:
                    this.OpenAccessEnhancedStateManager.ProvidedNullableField<System.DateTime>(this, fieldNumber, this._startTime);
                    break;
                case 11:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._status);
                    break;
                case 12:
                    this.OpenAccessEnhancedStateManager.ProvidedField<System.Guid>(this, fieldNumber, this._statusId);
                    break;
                // Numbers outside 0 to 12 throw MemberAccessException, as in ReplaceField.
                default:
                    throw new MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=" + (-1) + ")");
            }
        }

        /// <summary>
        /// Gives the state manager a turn before the object is serialized. The manager and flags
        /// fields are NonSerialized and so are not written by binary serialization. This is a no-op
        /// when detached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return;
            }
            OpenAccessEnhancedStateManager.PreSerialize(this);
        }

        /// <summary>
        /// Copies the flags from the state manager. With no manager attached, the flags keep their
        /// value, 0 on a new object, and every accessor then uses the backing fields directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags()
        {
            if (OpenAccessEnhancedStateManager == null)
            {
                return;
            }
            OpenAccessEnhancedFlags = OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }

        /// <summary>
        /// Calls ReplaceField for each number in array order. An empty array does nothing, and a
        /// null array throws NullReferenceException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers)
        {
            for (int i = 0; i < fieldNumbers.Length; i++)
            {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Calls ProvideField for each number in order, with the same empty and null behaviour as
        /// ReplaceFields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers)
        {
            for (int i = 0; i < fieldNumbers.Length; i++)
            {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }

        /// <summary>
        /// Passed to RegisterType as a CreateInstance delegate, so the registry can create plain
        /// PdfConverter objects with no state manager attached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance()
        {
            return new PdfConverter();
        }

        /// <summary>
        /// Runs once per application domain before the type is first used. It describes the 13
        /// persistent fields to the OpenAccess registry and registers GuidIdentity as the identity
        /// type.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        static PdfConverter()
        {
            // 13 is the number of own slots. The same literal appears in the array size below and
            // in OpenAccessEnhancedGetManagedFieldCount, and all three must change together.
            OpenAccessEnhancedSlotCount = 13;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] infoArr0 = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[13];
            // Each array index is the slot number. The field is looked up by its private name, so
            // renaming a backing field without changing the string here makes GetField return
            // null.
            infoArr0[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_busy", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Busy");
            infoArr0[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_conversionHistories", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "ConversionHistories");
            infoArr0[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_errors", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "Errors");
            infoArr0[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_jobs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "Jobs");
            infoArr0[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_name", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Name");
            infoArr0[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_online", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Online");
            infoArr0[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_path", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Path");
            // In this table the first bool argument is true only for the key field
            // _pdfConverterId. The second is true for the scalar columns and false for the three
            // lists and Status.
            infoArr0[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_pdfConverterId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), true, false, false, "PdfConverterId");
            infoArr0[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_priority", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Priority");
            infoArr0[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_serviceStartCount", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "ServiceStartCount");
            infoArr0[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_startTime", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "StartTime");
            infoArr0[11] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_status", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "Status");
            infoArr0[12] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(PdfConverter).GetField("_statusId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "StatusId");
            System.Type keyTypeC0 = null;
            // Registers the type, its Guid-based identity class, the field table and the factory
            // delegate in one call. The key-type argument is null.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(PdfConverter), typeof(Telerik.OpenAccess.RT.OID.GuidIdentity), infoArr0, keyTypeC0, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(OpenAccessEnhancedCreateInstance));
        }

        /// <summary>
        /// 13 own slots plus the inherited count of 0 gives 13.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount()
        {
            return 13 + OpenAccessEnhancedInheritedFieldCount;
        }

        /// <summary>
        /// The key is a single Guid field, so copying key fields into an id object is not
        /// supported, and this method always throws MemberAccessException.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void OpenAccessEnhancedCopyKeyFieldsToObjectId(IObjectId id)
        {
            throw new MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public void OpenAccessEnhancedCopyKeyFieldsFromObjectId(IObjectId id)
        {
            // The id must be a GuidIdentity; any other IObjectId throws InvalidCastException.
            Telerik.OpenAccess.RT.OID.GuidIdentity singleKeyFieldAsGuidIdentity = (Telerik.OpenAccess.RT.OID.GuidIdentity)id;
            // Assigns the field directly, bypassing the setter, so the state manager is not told
            // about this key write.
            this._pdfConverterId = singleKeyFieldAsGuidIdentity.getKey();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public IObjectId OpenAccessEnhancedNewObjectIdInstance()
        {
            // Builds an identity from whatever _pdfConverterId holds at the time of the call.
            return new Telerik.OpenAccess.RT.OID.GuidIdentity(typeof(PdfConverter), this._pdfConverterId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString)
        {
            // Builds an identity from its string form. Parsing and failure handling belong to
            // GuidIdentity.
            return new Telerik.OpenAccess.RT.OID.GuidIdentity(typeof(PdfConverter), idString);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, IObjectId id)
        {
            // Construction order matters. Attaching the manager first lets ReplaceFlags read real
            // flags, because ReplaceFlags returns early without a manager. The key is copied last.
            PdfConverter result = new PdfConverter();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            result.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return result;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        virtual public Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager)
        {
            // Same as the overload above but without a key. _pdfConverterId keeps its default
            // until it is set.
            PdfConverter result = new PdfConverter();
            result.OpenAccessEnhancedReplaceStateManager(stateManager);
            result.OpenAccessEnhancedReplaceFlags();
            return result;
        }

        /// <summary>
        /// Never assigned anywhere in the class, so it stays 0, and every slot calculation here
        /// reduces to the local index.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        /// <summary>
        /// Null until OpenAccessEnhancedReplaceStateManager runs. While it is null, every accessor
        /// works on the backing fields only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        /// <summary>
        /// 0 on a new object. Reads use the state manager only when the flags are positive, writes
        /// whenever they are nonzero.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), NonSerialized]
        protected short OpenAccessEnhancedFlags;
        /// <summary>
        /// Set to 13 in the static constructor to match the registered field table.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
    }
}
