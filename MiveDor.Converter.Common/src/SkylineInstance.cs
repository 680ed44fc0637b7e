/*
 * Maps one record with a Guid key, seven scalar columns and three child collections onto private
 * fields that an OpenAccess state manager can load, track and replace by slot number. Each public
 * property forwards to a static Get or Set helper. Scalar reads consult the state manager only
 * when the flags are positive and the slot is not loaded, and scalar writes go through it whenever
 * the flags are nonzero. The collection helpers and the key setter check only whether a manager is
 * attached. In the other direction, the state manager drives OpenAccessEnhancedReplaceField and
 * OpenAccessEnhancedProvideField with absolute field numbers, and the static constructor registers
 * the field list, the Guid identity type and a factory before any instance exists.
 */
namespace MiveDor.Converter.Common {
    using System;
    using MiveDor.Converter.Common;
    using System.Collections.Generic;
    using System.Data.Common;
    using Telerik.OpenAccess;
    using Telerik.OpenAccess.Metadata;

    /// <summary>
    /// Maps to the SkylineInstance table. Eleven persistent fields occupy slots 0 to 10, ordered by
    /// field name: _conversionHistories 0, _documentsFolder 1, _errors 2, _errorsFolder 3, _jobs 4,
    /// _online 5, _skylineInstanceId 6, _skylineName 7, _skylineUrl 8, _uploadFolder 9,
    /// _uploadedDriverFolder 10. The static constructor, both field switches, every accessor index
    /// and the count of 11 must all keep this same numbering. Adding or renaming a field without
    /// updating each of them makes the state manager read or write the wrong slot.
    /// </summary>
    [Telerik.OpenAccess.KeyGeneratorAttribute((Telerik.OpenAccess.Metadata.KeyGenerator)2)]
    [Telerik.OpenAccess.TableAttribute("SkylineInstance")]
    public class SkylineInstance : Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable {
        
        /// <summary>
        /// Primary key and slot 6. Its getter reads this field directly and never consults the
        /// state manager.
        /// </summary>
        private System.Guid _skylineInstanceId;
        
        /// <summary>
        /// Stored as nvarchar(50).
        /// </summary>
        private string _skylineName;
        
        /// <summary>
        /// Stored as nvarchar(100).
        /// </summary>
        private string _skylineUrl;

        /// <summary>
        /// Stored as nvarchar(256), as are the other three folder paths.
        /// </summary>
        private string _uploadFolder;

        /// <summary>
        /// Slot 1, the first string slot in the numbering. It is read through the state manager
        /// only when the flags are positive, a manager is attached and the slot is not yet loaded.
        /// </summary>
        private string _documentsFolder;
        
        /// <summary>
        /// Slot 3. Its getter and setter keep the same flag and state manager checks as the other
        /// string fields and differ only in the index 3.
        /// </summary>
        private string _errorsFolder;
        
        /// <summary>
        /// Slot 10, the highest slot, so 10 is the largest local number that
        /// OpenAccessEnhancedReplaceField and OpenAccessEnhancedProvideField accept. Anything from
        /// 11 up falls to their default case.
        /// </summary>
        private string _uploadedDriverFolder;

        /// <summary>
        /// Stored as a bit column. It defaults to false on a new instance.
        /// </summary>
        private bool _online;
        
        /// <summary>
        /// Never assigned in this class, so it keeps the default 0. Every accessor, both switches
        /// and the managed field count add it to the local slot, so local slot 7 is field number 7
        /// for the state manager. Any nonzero value would shift all eleven numbers by that amount.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedInheritedFieldCount;
        
        /// <summary>
        /// Marked NonSerialized, so a copy made by binary serialization starts without a state
        /// manager, and every property on it uses the plain fields. In this class, only
        /// OpenAccessEnhancedReplaceStateManager assigns it.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected Telerik.OpenAccess.SPI.dataobjects.StateManager OpenAccessEnhancedStateManager;
        
        /// <summary>
        /// Also NonSerialized, so it is 0 on a deserialized copy as well as on a new instance. In
        /// this class it changes only in OpenAccessEnhancedReplaceFlags. While it is 0, the scalar
        /// getters and setters skip the state manager even when one is attached.
        /// </summary>
        [System.NonSerialized()]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        protected short OpenAccessEnhancedFlags;
        
        /// <summary>
        /// Set to 11 in the static constructor, the same number as the registry array length and
        /// the literal in OpenAccessEnhancedGetManagedFieldCount.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static readonly int OpenAccessEnhancedSlotCount;
        
        /// <summary>
        /// Writes go through the state manager's SetField for slot 6 whenever a manager is
        /// attached, whatever the flags. The seven other scalar properties also require nonzero
        /// flags before they route a write there.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_skylineInstanceId")]
        [Telerik.OpenAccess.ColumnAttribute("SkylineInstanceId", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)(-11), Length=0, Scale=0, SqlType="uniqueidentifier", IsPrimaryKey=true)]
        public virtual System.Guid SkylineInstanceId {
            get {
                return OpenAccessEnhancedGet_skylineInstanceId(this);
            }
            set {
                OpenAccessEnhancedSet_skylineInstanceId(this, value);
            }
        }
        
        /// <summary>
        /// The length of 50 appears only in this attribute. Nothing in these accessors trims or
        /// checks the string, so a longer value reaches the state manager or the field unchanged.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_skylineName")]
        [Telerik.OpenAccess.ColumnAttribute("SkylineName", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=50, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        public virtual string SkylineName {
            get {
                return OpenAccessEnhancedGet_skylineName(this);
            }
            set {
                OpenAccessEnhancedSet_skylineName(this, value);
            }
        }
        
        /// <summary>
        /// Slot 8. The setter gives SetStringField both the current _skylineUrl and the new value,
        /// so the state manager sees the old and new strings together.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_skylineUrl")]
        [Telerik.OpenAccess.ColumnAttribute("SkylineUrl", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=100, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        public virtual string SkylineUrl {
            get {
                return OpenAccessEnhancedGet_skylineUrl(this);
            }
            set {
                OpenAccessEnhancedSet_skylineUrl(this, value);
            }
        }

        /// <summary>
        /// The StorageAttribute names the backing field as a string. Renaming _uploadFolder
        /// therefore needs this string, the GetField call in the static constructor and the field
        /// itself changed together.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("UploadFolder", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=256, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        [Telerik.OpenAccess.StorageAttribute("_uploadFolder")]
        public virtual string UploadFolder {
            get {
                return OpenAccessEnhancedGet_uploadFolder(this);
            }
            set {
                OpenAccessEnhancedSet_uploadFolder(this, value);
            }
        }

        /// <summary>
        /// With flags of 1, a manager attached and slot 1 not loaded, a read returns whatever
        /// GetStringField gives for field number 1, passing the current _documentsFolder as its
        /// last argument. Once the slot is loaded, the field itself is returned.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("DocumentsFolder", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=256, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        [Telerik.OpenAccess.StorageAttribute("_documentsFolder")]
        public virtual string DocumentsFolder {
            get {
                return OpenAccessEnhancedGet_documentsFolder(this);
            }
            set {
                OpenAccessEnhancedSet_documentsFolder(this, value);
            }
        }

        /// <summary>
        /// Worked case with flags of -1 and a manager attached: the getter returns _errorsFolder
        /// directly because -1 is not positive. The setter still routes through SetStringField,
        /// because -1 is nonzero.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("ErrorsFolder", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=256, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        [Telerik.OpenAccess.StorageAttribute("_errorsFolder")]
        public virtual string ErrorsFolder {
            get {
                return OpenAccessEnhancedGet_errorsFolder(this);
            }
            set {
                OpenAccessEnhancedSet_errorsFolder(this, value);
            }
        }
        
        /// <summary>
        /// Maps to slot 10 in every accessor. The name UploadedDriverFolder is also the last
        /// argument of registry entry 10 in the static constructor.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("UploadedDriverFolder", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)1006, Length=256, Scale=0, SqlType="nvarchar", IsPrimaryKey=false)]
        [Telerik.OpenAccess.StorageAttribute("_uploadedDriverFolder")]
        public virtual string UploadedDriverFolder {
            get {
                return OpenAccessEnhancedGet_uploadedDriverFolder(this);
            }
            set {
                OpenAccessEnhancedSet_uploadedDriverFolder(this, value);
            }
        }

        /// <summary>
        /// A value type, so it can never be null. Reads and writes for slot 5 use the generic
        /// GetField&lt;bool&gt; and SetField&lt;bool&gt; calls rather than the string-specific
        /// ones, under the same flag checks as the string properties.
        /// </summary>
        [Telerik.OpenAccess.ColumnAttribute("Online", OpenAccessType=(Telerik.OpenAccess.OpenAccessType)(-7), Length=0, Scale=0, SqlType="bit", IsPrimaryKey=false)]
        [Telerik.OpenAccess.StorageAttribute("_online")]
        public virtual bool Online {
            get {
                return OpenAccessEnhancedGet_online(this);
            }
            set {
                OpenAccessEnhancedSet_online(this, value);
            }
        }
        
        /// <summary>
        /// Get-only, so callers change the contents of the returned list rather than replacing it.
        /// The getter does not look at the flags: it only needs a state manager before asking
        /// whether slot 0 is loaded.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_conversionHistories")]
        [Telerik.OpenAccess.CollectionAttribute(InverseProperty="SkylineInstance")]
        public virtual System.Collections.Generic.IList<ConversionHistory> ConversionHistories {
            get {
                return OpenAccessEnhancedGet_conversionHistories(this);
            }
        }
        
        /// <summary>
        /// Follows the same pattern as ConversionHistories at slot 2. The GetObjectField result is
        /// cast to IList&lt;Error&gt;, so any other type coming back would throw
        /// InvalidCastException.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_errors")]
        [Telerik.OpenAccess.CollectionAttribute(InverseProperty="SkylineInstance")]
        public virtual System.Collections.Generic.IList<Error> Errors {
            get {
                return OpenAccessEnhancedGet_errors(this);
            }
        }
        
        /// <summary>
        /// When slot 4 is not loaded, the list returned comes from the state manager. The getter
        /// does not store it in _jobs itself.
        /// </summary>
        [Telerik.OpenAccess.StorageAttribute("_jobs")]
        [Telerik.OpenAccess.CollectionAttribute(InverseProperty="SkylineInstance")]
        public virtual System.Collections.Generic.IList<Job> Jobs {
            get {
                return OpenAccessEnhancedGet_jobs(this);
            }
        }
        
        /// <summary>
        /// Initialised to empty lists so a detached instance never returns null from its collection
        /// properties.
        /// </summary>
        private System.Collections.Generic.IList<ConversionHistory> _conversionHistories = new System.Collections.Generic.List<ConversionHistory>();
        
        /// <summary>
        /// Slot 2. Like the other two lists, it is created by the field initialiser, which runs on
        /// every constructor call, including those in OpenAccessEnhancedNewInstance and
        /// OpenAccessEnhancedCreateInstance.
        /// </summary>
        private System.Collections.Generic.IList<Error> _errors = new System.Collections.Generic.List<Error>();
        
        /// <summary>
        /// Slot 4. The collections sit at 0, 2 and 4 because the numbering follows field-name
        /// order, not type.
        /// </summary>
        private System.Collections.Generic.IList<Job> _jobs = new System.Collections.Generic.List<Job>();
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsPersistent() {
            // A detached instance is never reported as persistent.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            // For an attached instance, the state manager alone decides the answer. This method
            // adds no logic of its own, and the next four query methods follow the same shape.
            return this.OpenAccessEnhancedStateManager.IsPersistent(this);
        }
        
        /// <summary>
        /// Gives false when detached. Otherwise, the result is the state manager's IsTransactional
        /// for this instance.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsTransactional() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsTransactional(this);
        }
        
        /// <summary>
        /// Gives false when detached, even for an instance that has never been saved. Only an
        /// attached state manager can report it as new.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsNew() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsNew(this);
        }
        
        /// <summary>
        /// The fieldName string goes to the state manager unchanged. Nothing here checks it against
        /// the eleven field names, and a detached instance reports false for any name, known or
        /// not.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDirty(string fieldName) {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDirty(this, fieldName);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool OpenAccessEnhancedIsDeleted() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return false;
            }
            return this.OpenAccessEnhancedStateManager.IsDeleted(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void OpenAccessEnhancedMakeDirty(string fieldName) {
            // On a detached instance there is nothing to track, so the call does nothing.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            // The field name is forwarded as given. This method never reads or writes any field
            // value; it only asks the state manager to mark the name.
            this.OpenAccessEnhancedStateManager.MakeDirty(this, fieldName);
        }
        
        /// <summary>
        /// Returns null when detached, so callers must check before using the result. Otherwise,
        /// the persistence manager comes from the attached state manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.SPI.IPersistenceManager OpenAccessEnhancedGetPersistenceManager() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetPersistenceManager(this);
        }
        
        /// <summary>
        /// Returns null for a detached instance even when _skylineInstanceId already holds a key.
        /// OpenAccessEnhancedNewObjectIdInstance builds an identity from the field alone.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public Telerik.OpenAccess.IObjectId OpenAccessEnhancedGetObjectId() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return null;
            }
            return this.OpenAccessEnhancedStateManager.GetObjectId(this);
        }
        
        /// <summary>
        /// Unlike the scalar getters, this checks only for a state manager, not the flags. With a
        /// manager attached and slot 0 not loaded, it goes to GetObjectField even when the flags
        /// are 0.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Collections.Generic.IList<ConversionHistory> OpenAccessEnhancedGet_conversionHistories(SkylineInstance owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // Slot 0, offset by the inherited count.
                int index = 0 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                if ((sm.IsLoaded(owner, index) == false)) {
                    // The current list is passed in as well, and the result is cast back. The
                    // field itself is left as it was.
                    return ((System.Collections.Generic.IList<ConversionHistory>)(sm.GetObjectField(owner, index, owner._conversionHistories)));
                }
            }
            return owner._conversionHistories;
        }
        
        /// <summary>
        /// Routes through SetObjectField, with the old list and the new one, whenever a state
        /// manager is attached, and there is no flag check. The field is replaced directly only
        /// when the instance is detached.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_conversionHistories(SkylineInstance owner, System.Collections.Generic.IList<ConversionHistory> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                sm.SetObjectField(owner, (0 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._conversionHistories, value);
                return;
            }
            owner._conversionHistories = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_documentsFolder(SkylineInstance owner) {
            // Positive flags mean the value may need loading. When flags are zero or negative, the
            // field is returned as it stands.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 1 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    // When the slot is already loaded, this falls through to return the field.
                    // Apart from the setter's detached path, OpenAccessEnhancedReplaceField is the
                    // only code here that writes it.
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._documentsFolder)));
                    }
                }
            }
            return owner._documentsFolder;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_documentsFolder(SkylineInstance owner, string value) {
            // Any nonzero flags send the write through the state manager so it is recorded as a
            // change. Otherwise only the field is set, and nothing is tracked.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    // The method returns right after this call, so on this path the field is not
                    // assigned here. The state manager receives both the old and the new string.
                    sm.SetStringField(owner, (1 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._documentsFolder, value);
                    return;
                }
            }
            owner._documentsFolder = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Collections.Generic.IList<Error> OpenAccessEnhancedGet_errors(SkylineInstance owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // Slot 2 is used in this getter and in the setter below, and the two literals must
                // stay equal.
                int index = 2 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                if ((sm.IsLoaded(owner, index) == false)) {
                    return ((System.Collections.Generic.IList<Error>)(sm.GetObjectField(owner, index, owner._errors)));
                }
            }
            return owner._errors;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_errors(SkylineInstance owner, System.Collections.Generic.IList<Error> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // As with the other collections, the setter takes the state manager path whenever
                // one is attached, regardless of the flags.
                sm.SetObjectField(owner, (2 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._errors, value);
                return;
            }
            owner._errors = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_errorsFolder(SkylineInstance owner) {
            // Same flag and loaded checks as the other string getters, using slot 3.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 3 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._errorsFolder)));
                    }
                }
            }
            return owner._errorsFolder;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_errorsFolder(SkylineInstance owner, string value) {
            // With flags of 0, as on a new instance, the value is simply stored in _errorsFolder.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (3 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._errorsFolder, value);
                    return;
                }
            }
            owner._errorsFolder = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Collections.Generic.IList<Job> OpenAccessEnhancedGet_jobs(SkylineInstance owner) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // Slot 4. The getter, the setter and case 4 in both switches must agree on this
                // number.
                int index = 4 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                if ((sm.IsLoaded(owner, index) == false)) {
                    return ((System.Collections.Generic.IList<Job>)(sm.GetObjectField(owner, index, owner._jobs)));
                }
            }
            return owner._jobs;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_jobs(SkylineInstance owner, System.Collections.Generic.IList<Job> value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // Passes the old list and the new one to SetObjectField for slot 4, then returns
                // without touching _jobs.
                sm.SetObjectField(owner, (4 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._jobs, value);
                return;
            }
            owner._jobs = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static bool OpenAccessEnhancedGet_online(SkylineInstance owner) {
            // Requires positive flags and an attached manager before IsLoaded is asked about slot
            // 5. In every other case it returns the bool field as stored.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 5 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((bool)(sm.GetField<bool>(owner, index, owner._online)));
                    }
                }
            }
            return owner._online;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_online(SkylineInstance owner, bool value) {
            // With flags of 0 the value is only stored. With any nonzero flags and a manager, the
            // old and new bools go to SetField<bool>.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetField<bool>(owner, (5 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._online, value);
                    return;
                }
            }
            owner._online = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static System.Guid OpenAccessEnhancedGet_skylineInstanceId(SkylineInstance owner) {
            // The SkylineInstanceId property also reads through here. Because nothing is loaded on
            // this path, the key must already be in the field, which OpenAccessEnhancedNewInstance
            // arranges when given an id.
            return owner._skylineInstanceId;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_skylineInstanceId(SkylineInstance owner, System.Guid value) {
            Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
            if ((sm != null)) {
                // Slot 6.
                sm.SetField<System.Guid>(owner, (6 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._skylineInstanceId, value);
                return;
            }
            owner._skylineInstanceId = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_skylineName(SkylineInstance owner) {
            // Slot 7. Flags must be above 0 before the state manager is asked whether the name is
            // loaded.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 7 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._skylineName)));
                    }
                }
            }
            return owner._skylineName;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_skylineName(SkylineInstance owner, string value) {
            // Slot 7 again. The old _skylineName and the new value both go to SetStringField when
            // the flags are nonzero and a manager is attached.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (7 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._skylineName, value);
                    return;
                }
            }
            owner._skylineName = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_skylineUrl(SkylineInstance owner) {
            // Slot 8 reads follow the same rule: positive flags, an attached manager and an
            // unloaded slot are all needed before GetStringField is called.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 8 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._skylineUrl)));
                    }
                }
            }
            return owner._skylineUrl;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_skylineUrl(SkylineInstance owner, string value) {
            // With no manager attached, a nonzero flags value still ends in a direct field write,
            // because the inner check fails and control falls through.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (8 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._skylineUrl, value);
                    return;
                }
            }
            owner._skylineUrl = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_uploadFolder(SkylineInstance owner) {
            // Slot 9. For example, with flags of 2 and the slot loaded, IsLoaded is true, so the
            // stored _uploadFolder is returned.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 9 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._uploadFolder)));
                    }
                }
            }
            return owner._uploadFolder;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_uploadFolder(SkylineInstance owner, string value) {
            // Slot 9 writes go to SetStringField only when the flags are nonzero and a manager
            // exists.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (9 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._uploadFolder, value);
                    return;
                }
            }
            owner._uploadFolder = value;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static string OpenAccessEnhancedGet_uploadedDriverFolder(SkylineInstance owner) {
            // Slot 10, the last local slot, read under the same checks as the other strings.
            if ((owner.OpenAccessEnhancedFlags > 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    int index = 10 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
                    if ((sm.IsLoaded(owner, index) == false)) {
                        return ((string)(sm.GetStringField(owner, index, owner._uploadedDriverFolder)));
                    }
                }
            }
            return owner._uploadedDriverFolder;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void OpenAccessEnhancedSet_uploadedDriverFolder(SkylineInstance owner, string value) {
            // Slot 10 writes follow the same two checks before falling back to a direct field
            // write.
            if ((owner.OpenAccessEnhancedFlags != 0)) {
                Telerik.OpenAccess.SPI.dataobjects.StateManager sm = owner.OpenAccessEnhancedStateManager;
                if ((sm != null)) {
                    sm.SetStringField(owner, (10 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount), owner._uploadedDriverFolder, value);
                    return;
                }
            }
            owner._uploadedDriverFolder = value;
        }
        
        /// <summary>
        /// When a manager is already attached, the current manager decides the result:
        /// ReplacingStateManager receives this instance and the proposed manager, and whatever it
        /// returns is stored. A detached instance takes the argument as it is, including null.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceStateManager(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            if ((this.OpenAccessEnhancedStateManager != null)) {
                this.OpenAccessEnhancedStateManager = this.OpenAccessEnhancedStateManager.ReplacingStateManager(this, stateManager);
            }
            else {
                this.OpenAccessEnhancedStateManager = stateManager;
            }
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceField(int fieldNumber) {
            // Subtracts the inherited count to get the local slot. The case numbers must match the
            // registry order in the static constructor.
            switch ((fieldNumber - SkylineInstance.OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    // Each case reads a typed value from the state manager and writes the private
                    // field directly, bypassing the Set helpers, so no Set call is made back to
                    // the manager. A state manager must be attached, or the first call throws
                    // NullReferenceException.
                    this._conversionHistories = ((System.Collections.Generic.IList<ConversionHistory>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 1:
                    this._documentsFolder = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 2:
                    this._errors = ((System.Collections.Generic.IList<Error>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 3:
                    this._errorsFolder = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 4:
                    this._jobs = ((System.Collections.Generic.IList<Job>)(this.OpenAccessEnhancedStateManager.ReplacingObjectField(this, fieldNumber)));
                    return;
                case 5:
                    // For example, field number 5 with the inherited count of 0 reaches this case,
                    // and _online takes the bool returned by ReplacingField<bool>.
                    this._online = this.OpenAccessEnhancedStateManager.ReplacingField<bool>(this, fieldNumber);
                    return;
                case 6:
                    // Besides the key setter and OpenAccessEnhancedCopyKeyFieldsFromObjectId, this
                    // is the only code that writes _skylineInstanceId.
                    this._skylineInstanceId = this.OpenAccessEnhancedStateManager.ReplacingField<System.Guid>(this, fieldNumber);
                    return;
                case 7:
                    this._skylineName = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 8:
                    this._skylineUrl = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;   
                case 9:
                    this._uploadFolder = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                case 10:
                    this._uploadedDriverFolder = this.OpenAccessEnhancedStateManager.ReplacingStringField(this, fieldNumber);
                    return;
                // Any slot outside 0 to 10 is rejected with MemberAccessException.
                default:
                    throw new System.MemberAccessException("Internal error: struct slot access (replaceField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// A state manager must be attached, since every case calls it without a null check. The
        /// values handed over are the current field contents, including the list references
        /// themselves.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideField(int fieldNumber) {
            // Mirrors OpenAccessEnhancedReplaceField in the opposite direction, handing each
            // field's current value to the state manager.
            switch ((fieldNumber - SkylineInstance.OpenAccessEnhancedInheritedFieldCount)) {
                case 0:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._conversionHistories);
                    return;
                case 1:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._documentsFolder);
                    return;
                case 2:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._errors);
                    return;
                case 3:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._errorsFolder);
                    return;
                case 4:
                    this.OpenAccessEnhancedStateManager.ProvidedObjectField(this, fieldNumber, this._jobs);
                    return;
                case 5:
                    this.OpenAccessEnhancedStateManager.ProvidedField<bool>(this, fieldNumber, this._online);
                    return;
                case 6:
                    this.OpenAccessEnhancedStateManager.ProvidedField<System.Guid>(this, fieldNumber, this._skylineInstanceId);
                    return;
                case 7:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._skylineName);
                    return;
                case 8:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._skylineUrl);
                    return;
                case 9:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._uploadFolder);
                    return;
                case 10:
                    this.OpenAccessEnhancedStateManager.ProvidedStringField(this, fieldNumber, this._uploadedDriverFolder);
                    return;      
                // Field number 11 with an inherited count of 0 lands here, as does any negative
                // number.
                default:
                    throw new System.MemberAccessException("Internal error: struct slot access (provideField_invalidSlotNumber, slot=-1)");
            }
        }
        
        /// <summary>
        /// Does nothing when detached. Otherwise, it passes this instance to the state manager's
        /// PreSerialize.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedPreSerialize() {
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            this.OpenAccessEnhancedStateManager.PreSerialize(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFlags() {
            // Without a state manager the flags keep their current value, which is 0 on a new
            // instance.
            if ((this.OpenAccessEnhancedStateManager == null)) {
                return;
            }
            // The state manager decides the new flags value. Its sign then governs the scalar
            // accessors: a positive value enables loads, and any nonzero value routes writes.
            this.OpenAccessEnhancedFlags = this.OpenAccessEnhancedStateManager.ReplacingFlags(this);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedReplaceFields(int[] fieldNumbers) {
            // Handles slots in array order. A null array throws NullReferenceException, and an
            // unknown slot stops the loop partway through, leaving the earlier slots already
            // replaced.
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedReplaceField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// Uses the same order and failure behaviour as OpenAccessEnhancedReplaceFields. An unknown
        /// slot throws after the earlier slots have already been handed to the state manager.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedProvideFields(int[] fieldNumbers) {
            for (int i = 0; (i < fieldNumbers.Length); i = (i + 1)) {
                this.OpenAccessEnhancedProvideField(fieldNumbers[i]);
            }
        }
        
        /// <summary>
        /// Private, and reached only through the CreateInstance delegate registered in the static
        /// constructor. The new object has no state manager, flags of 0 and three empty lists.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        private static Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedCreateInstance() {
            return new SkylineInstance();
        }
        
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, so the
        /// type is registered before any SkylineInstance exists. Each array index must equal the
        /// case number in both switches and the offset in the matching accessors.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        static SkylineInstance() {
            SkylineInstance.OpenAccessEnhancedSlotCount = 11;
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[] enhancedFieldInfos = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo[11];
            // GetField is called with the instance and non-public binding flags, so the string
            // must match the field name exactly. A renamed field would make GetField return null
            // for its entry.
            enhancedFieldInfos[0] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_conversionHistories", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "ConversionHistories");
            // The second boolean is true in the seven scalar non-key entries and false in the
            // three collection entries and the key entry. The third boolean is false in all eleven
            // entries.
            enhancedFieldInfos[1] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_documentsFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "DocumentsFolder");
            enhancedFieldInfos[2] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_errors", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "Errors");
            enhancedFieldInfos[3] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_errorsFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "ErrorsFolder");
            enhancedFieldInfos[4] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_jobs", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, false, false, "Jobs");
            enhancedFieldInfos[5] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_online", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "Online");
            // The key entry is the only one whose first boolean is true. Its index 6 matches case
            // 6, which handles _skylineInstanceId in both switches.
            enhancedFieldInfos[6] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_skylineInstanceId", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), true, false, false, "SkylineInstanceId");
            enhancedFieldInfos[7] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_skylineName", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "SkylineName");
            enhancedFieldInfos[8] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_skylineUrl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "SkylineUrl");
            enhancedFieldInfos[9] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_uploadFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "UploadFolder");
            enhancedFieldInfos[10] = new Telerik.OpenAccess.RT.PersistentClassesRegistry.RegistryFieldInfo(typeof(SkylineInstance).GetField("_uploadedDriverFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic), false, true, false, "UploadedDriverFolder");
            // Null means there is no persistent base type, consistent with the inherited field
            // count of 0.
            System.Type inheritedType = null;
            // Identity is a single Guid, so the Guid key type must match the type of
            // _skylineInstanceId.
            System.Type oidType = typeof(Telerik.OpenAccess.RT.OID.GuidIdentity);
            // Registration comes last, after all eleven entries are filled. It passes a delegate
            // to OpenAccessEnhancedCreateInstance so the registry has a way to build instances.
            Telerik.OpenAccess.RT.PersistentClassesRegistry.RegisterType(typeof(SkylineInstance), oidType, enhancedFieldInfos, inheritedType, new Telerik.OpenAccess.RT.PersistentClassesRegistry.CreateInstance(SkylineInstance.OpenAccessEnhancedCreateInstance));
        }
        
        /// <summary>
        /// The literal 11 here is separate from OpenAccessEnhancedSlotCount and the array size, so
        /// all three must change together with the field list.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static int OpenAccessEnhancedGetManagedFieldCount() {
            // 11 + 0 = 11 with no inherited fields.
            return 11 + SkylineInstance.OpenAccessEnhancedInheritedFieldCount;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsToObjectId(Telerik.OpenAccess.IObjectId id) {
            // Always throws, so callers must not use this direction with the single-field Guid
            // identity.
            throw new System.MemberAccessException("Called CopyKeyFieldsToOjectId with Single Field Id.");
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual void OpenAccessEnhancedCopyKeyFieldsFromObjectId(Telerik.OpenAccess.IObjectId id) {
            // The cast throws InvalidCastException if the id is not a GuidIdentity.
            Telerik.OpenAccess.RT.OID.GuidIdentity key = ((Telerik.OpenAccess.RT.OID.GuidIdentity)(id));
            // The Guid from getKey replaces whatever key the instance held. A null id passes the
            // cast and then throws NullReferenceException here.
            this._skylineInstanceId = key.getKey();
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance() {
            // Built from the current field value. On a new instance, that is Guid.Empty until a
            // key is assigned.
            return new Telerik.OpenAccess.RT.OID.GuidIdentity(typeof(SkylineInstance), this._skylineInstanceId);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.IObjectId OpenAccessEnhancedNewObjectIdInstance(string idString) {
            // The string is handed to GuidIdentity together with typeof(SkylineInstance), and
            // nothing in this method validates it.
            return new Telerik.OpenAccess.RT.OID.GuidIdentity(typeof(SkylineInstance), idString);
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager, Telerik.OpenAccess.IObjectId id) {
            // The state manager must be attached before the flags are replaced, because
            // OpenAccessEnhancedReplaceFlags does nothing without one. The key is copied last,
            // writing the field directly so the change is not tracked.
            SkylineInstance instance = new SkylineInstance();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            instance.OpenAccessEnhancedReplaceFlags();
            // If the id is not a GuidIdentity, the cast inside throws here, after the manager and
            // flags are already set, and the instance is not returned.
            instance.OpenAccessEnhancedCopyKeyFieldsFromObjectId(id);
            return instance;
        }
        
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public virtual Telerik.OpenAccess.SPI.dataobjects.PersistenceCapable OpenAccessEnhancedNewInstance(Telerik.OpenAccess.SPI.dataobjects.StateManager stateManager) {
            // Same as the overload above, but leaves the key at its default.
            SkylineInstance instance = new SkylineInstance();
            instance.OpenAccessEnhancedReplaceStateManager(stateManager);
            // Flags come from the state manager here too. A positive value sends the scalar reads
            // to GetStringField or GetField<bool> until each slot is loaded.
            instance.OpenAccessEnhancedReplaceFlags();
            return instance;
        }
    }
}
