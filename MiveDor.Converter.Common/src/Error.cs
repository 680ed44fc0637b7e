/*
 * Maps one row of the Error table to an object for Telerik OpenAccess: an error text, the function
 * it came from, an optional date, and links to a PDF converter and a Skyline instance. Each
 * StorageAttribute names the backing field the ORM reads and writes, and each ColumnAttribute
 * gives the column's name, SQL type and nullability. The two navigation properties reuse the
 * PdfConverterId and SkylineInstanceId columns as their foreign keys.
 */
using System;
using Telerik.OpenAccess;


namespace MiveDor.Converter.Common
{
	[Telerik.OpenAccess.TableAttribute(@"Error")]
	[KeyGenerator(Telerik.OpenAccess.Metadata.KeyGenerator.Autoinc)]
	public class Error
	{
		private Guid _errorId;
		private System.String _function;
		private Guid _pdfConverterId;
		private Guid _skylineInstanceId;
		/// <summary>
		/// Backs the Error column; the property is called Error1 because C# forbids a member named
		/// like its enclosing class Error.
		/// </summary>
		private System.String _error1;
		/// <summary>
		/// Nullable because the Date column allows NULL; null means no date was stored.
		/// </summary>
		private System.Nullable<DateTime> _date;
		private SkylineInstance _skylineInstance;
		private PdfConverter _pdfConverter;

		[Telerik.OpenAccess.StorageAttribute("_errorId")]
		[Telerik.OpenAccess.ColumnAttribute(@"ErrorId", OpenAccessType = OpenAccessType.Uuid, IsPrimaryKey = true, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
		public virtual Guid ErrorId
		{
			get { return _errorId; }
			set { _errorId = value; }
		}

		/// <summary>
		/// The column is nvarchar of length 50, so longer function names will not fit as stored.
		/// </summary>
		[Telerik.OpenAccess.StorageAttribute("_function")]
		[Telerik.OpenAccess.ColumnAttribute(@"Function", OpenAccessType = OpenAccessType.String, IsNullable = true, Length = 50, Scale = 0, SqlType = "nvarchar")]
		public virtual System.String Function
		{
			get { return _function; }
			set { _function = value; }
		}

		/// <summary>
		/// Not marked nullable, so this is a plain Guid; an unset value is Guid.Empty.
		/// </summary>
		[Telerik.OpenAccess.StorageAttribute("_pdfConverterId")]
		[Telerik.OpenAccess.ColumnAttribute(@"PdfConverterId", OpenAccessType = OpenAccessType.Uuid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
		public virtual Guid PdfConverterId
		{
			get { return _pdfConverterId; }
			set { _pdfConverterId = value; }
		}

		[Telerik.OpenAccess.StorageAttribute("_skylineInstanceId")]
		[Telerik.OpenAccess.ColumnAttribute(@"SkylineInstanceId", OpenAccessType = OpenAccessType.Uuid, Length = 0, Scale = 0, SqlType = "uniqueidentifier")]
		public virtual Guid SkylineInstanceId
		{
			get { return _skylineInstanceId; }
			set { _skylineInstanceId = value; }
		}

		/// <summary>
		/// Mapped as LongString to ntext, so unlike Function no length is declared.
		/// </summary>
		[Telerik.OpenAccess.StorageAttribute("_error1")]
		[Telerik.OpenAccess.ColumnAttribute(@"Error", OpenAccessType = OpenAccessType.LongString, Length = 0, Scale = 0, SqlType = "ntext")]
		public virtual System.String Error1
		{
			get { return _error1; }
			set { _error1 = value; }
		}

		[Telerik.OpenAccess.StorageAttribute("_date")]
		[Telerik.OpenAccess.ColumnAttribute(@"Date", OpenAccessType = OpenAccessType.DateTime, IsNullable = true, Length = 0, Scale = 0, SqlType = "datetime")]
		public virtual System.Nullable<DateTime> Date
		{
			get { return _date; }
			set { _date = value; }
		}

		/// <summary>
		/// SharedFields points at the SkylineInstanceId column, so this association and the
		/// SkylineInstanceId property describe the same key.
		/// </summary>
		[Telerik.OpenAccess.StorageAttribute("_skylineInstance")]
		[Telerik.OpenAccess.ForeignKeyAssociationAttribute(ConstraintName="FK_Error_SkylineInstance",
			SharedFields="SkylineInstanceId",
			TargetFields="SkylineInstanceId")]
		public virtual SkylineInstance SkylineInstance
		{
			get { return _skylineInstance; }
			set { _skylineInstance = value; }
		}

		/// <summary>
		/// Like SkylineInstance, this association shares the PdfConverterId column instead of
		/// adding a column of its own.
		/// </summary>
		[Telerik.OpenAccess.StorageAttribute("_pdfConverter")]
		[Telerik.OpenAccess.ForeignKeyAssociationAttribute(ConstraintName="FK_Error_PdfConverter",
			SharedFields="PdfConverterId",
			TargetFields="PdfConverterId")]
		public virtual PdfConverter PdfConverter
		{
			get { return _pdfConverter; }
			set { _pdfConverter = value; }
		}

	}
}
