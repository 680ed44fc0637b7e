/*
 * Maps one row of the Job table to an object through the Telerik OpenAccess mapping attributes. It
 * holds ten column properties, three of them keys to a SkylineInstance, a Status and a
 * PdfConverter row. Each of those three references is tied by a ForeignKeyAssociation to the
 * scalar Guid property that holds its key column. Every property has a Storage attribute that
 * names its private backing field, so a rename must change the field and the attribute string
 * together.
 */
using System;

using Telerik.OpenAccess;
using Telerik.OpenAccess.Metadata;

namespace MiveDor.Converter.Common
{
    /// <summary>
    /// The Guid key generator lets OpenAccess supply the primary key value when a new Job is
    /// stored. The class maps to the table named "Job" and not to its own name.
    /// </summary>
    [Table("Job")]
    [KeyGenerator(KeyGenerator.Guid)]
    public class Job
    {
        #region Primitive Properties
    
        /// <summary>
        /// JobId is the only property marked IsPrimaryKey, so it is the column that identifies a
        /// job row.
        /// </summary>
        [Column("JobId", OpenAccessType = OpenAccessType.Guid, IsPrimaryKey = true, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
        [Storage("_jobId")]
        public virtual System.Guid JobId
        {
            get { return _jobId; }
            set { _jobId = value; }
        }
        /// <summary>
        /// This name has to match the string in the Storage attribute above, or the mapping points
        /// at a field that does not exist.
        /// </summary>
        private System.Guid _jobId;
        
        [Column("PdfConverterId", OpenAccessType = OpenAccessType.Guid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
        [Storage("_pdfConverterId")]
        public virtual System.Guid PdfConverterId
        {
            get { return _pdfConverterId; }
            set { _pdfConverterId = value; }
        }
        private System.Guid _pdfConverterId;
        
        /// <summary>
        /// Guid is a separate uniqueidentifier column apart from the JobId key, so the two values
        /// need not be equal.
        /// </summary>
        [Column("Guid", OpenAccessType = OpenAccessType.Guid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
        [Storage("_guid")]
        public virtual System.Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }
        private System.Guid _guid;
        
        /// <summary>
        /// The nvarchar length of 256 sets the widest filename this column holds, and
        /// OriginalFilename below uses the same limit.
        /// </summary>
        [Column("Filename", OpenAccessType = OpenAccessType.StringVariableLength, Length = 256, Scale = 0, SqlType = "nvarchar")]
        [Storage("_filename")]
        public virtual System.String Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        private System.String _filename;
        
        [Column("FileSize", OpenAccessType = OpenAccessType.Int32, Length = 0, Scale = 0, SqlType = "int")]
        [Storage("_fileSize")]
        public virtual System.Int32 FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }
        private System.Int32 _fileSize;
        
        /// <summary>
        /// The column takes at most 10 characters, which caps the length of a stored file
        /// extension.
        /// </summary>
        [Column("FileExtn", OpenAccessType = OpenAccessType.StringVariableLength, Length = 10, Scale = 0, SqlType = "nvarchar")]
        [Storage("_fileExtn")]
        public virtual System.String FileExtn
        {
            get { return _fileExtn; }
            set { _fileExtn = value; }
        }
        private System.String _fileExtn;
        
        [Column("OriginalFilename", OpenAccessType = OpenAccessType.StringVariableLength, Length = 256, Scale = 0, SqlType = "nvarchar")]
        [Storage("_originalFilename")]
        public virtual System.String OriginalFilename
        {
            get { return _originalFilename; }
            set { _originalFilename = value; }
        }
        private System.String _originalFilename;
        
        [Column("StatusId", OpenAccessType = OpenAccessType.Guid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
        [Storage("_statusId")]
        public virtual System.Guid StatusId
        {
            get { return _statusId; }
            set { _statusId = value; }
        }
        private System.Guid _statusId;
        
        /// <summary>
        /// The datetime SQL type keeps a narrower range and precision than System.DateTime, so a
        /// default DateTime.MinValue would fall outside what the column can store.
        /// </summary>
        [Column("SubmittedDate", OpenAccessType = OpenAccessType.DateTime, Length = 0, Scale = 0, SqlType = "datetime")]
        [Storage("_submittedDate")]
        public virtual System.DateTime SubmittedDate
        {
            get { return _submittedDate; }
            set { _submittedDate = value; }
        }
        private System.DateTime _submittedDate;
        
        [Column("SkylineInstanceId", OpenAccessType = OpenAccessType.Guid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
        [Storage("_skylineInstanceId")]
        public virtual System.Guid SkylineInstanceId
        {
            get { return _skylineInstanceId; }
            set { _skylineInstanceId = value; }
        }
        private System.Guid _skylineInstanceId;
        
        #endregion
        #region Association With SkylineInstance
        
        private SkylineInstance _skylineInstance;
        
        /// <summary>
        /// SharedFields names SkylineInstanceId as the column this reference shares, so the
        /// navigation property and the scalar id map to the same foreign key column of
        /// FK_Job_SkylineInstance.
        /// </summary>
        [ForeignKeyAssociation(ConstraintName = "FK_Job_SkylineInstance", SharedFields = "SkylineInstanceId", TargetFields = "SkylineInstanceId")]
        [Storage("_skylineInstance")]
        public virtual SkylineInstance SkylineInstance
        {
            get { return _skylineInstance; }
            set { _skylineInstance = value; }
        }
        #endregion
    
        #region Association With Status
        
        private Status _status;
        
        /// <summary>
        /// StatusId holds the key column this reference shares through FK_Job_Status.
        /// </summary>
        [ForeignKeyAssociation(ConstraintName = "FK_Job_Status", SharedFields = "StatusId", TargetFields = "StatusId")]
        [Storage("_status")]
        public virtual Status Status
        {
            get { return _status; }
            set { _status = value; }
        }
        #endregion
    
        #region Association With PdfConverter
        
        private PdfConverter _pdfConverter;
        
        /// <summary>
        /// PdfConverterId holds the key column this reference shares through FK_Job_PdfConverter.
        /// </summary>
        [ForeignKeyAssociation(ConstraintName = "FK_Job_PdfConverter", SharedFields = "PdfConverterId", TargetFields = "PdfConverterId")]
        [Storage("_pdfConverter")]
        public virtual PdfConverter PdfConverter
        {
            get { return _pdfConverter; }
            set { _pdfConverter = value; }
        }
        #endregion
    
    }
}
