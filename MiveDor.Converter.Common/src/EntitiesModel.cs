/*
 * Exposes six entity sets (statuses, Skyline instances, PDF converters, jobs, errors and
 * conversion history) as queryable sets over a Telerik OpenAccess context set up for SQL Server.
 * Callers build the context, query through the properties, then add, delete and save through the
 * context or its IUnitOfWork interface. Mapping metadata is read from attributes on the model, and
 * each constructor fills any argument it omits from the shared static defaults.
 */
#pragma warning disable 1591

namespace MiveDor.Converter.Common {
	using System;
	using Telerik.OpenAccess;
	using Telerik.OpenAccess.Metadata;
	using System.Linq;
	
	
	[Telerik.OpenAccess.NamingSettingsAttribute(RemoveCamelCase=true, UseDelimitedSQL=true, ResolveReservedWords=true, RemoveLeadingUnderscores=true, WordBreak="_")]
	public class EntitiesModel : Telerik.OpenAccess.OpenAccessContext, IEntitiesModelUnitOfWork, Telerik.OpenAccess.IUnitOfWork {
		
		private static string connectionStringName = @"SkylineConverterConnection";
		/// <summary>
		/// Static initializers run in textual order, so backend and metadataSource are each built
		/// once, before any constructor uses them.
		/// </summary>
		private static BackendConfiguration backend = EntitiesModel.GetBackendConfiguration();
		private static MetadataSource metadataSource = AttributesMetadataSource.FromContext(typeof(EntitiesModel));
		
		public EntitiesModel() : 
				base(connectionStringName, backend, metadataSource) {
		}
		
		public EntitiesModel(string connection) : 
				base(connection, backend, metadataSource) {
		}
		
		public EntitiesModel(Telerik.OpenAccess.BackendConfiguration backendConfiguration) : 
				base(connectionStringName, backendConfiguration, metadataSource) {
		}
		
		/// <summary>
		/// The parameter hides the static metadataSource field, so the caller's metadata is passed
		/// on while the default backend is kept.
		/// </summary>
		public EntitiesModel(string connection, MetadataSource metadataSource) : 
				base(connection, backend, metadataSource) {
		}
		
		public EntitiesModel(string connection, BackendConfiguration backendConfiguration, MetadataSource metadataSource) : 
				base(connection, backendConfiguration, metadataSource) {
		}

        /// <summary>
        /// Each set property returns a query from GetAll that the caller can compose further before
        /// enumerating it.
        /// </summary>
        public IQueryable<Status> Status 
		{
            get {
                return this.GetAll<Status>();
            }
        }

        public IQueryable<SkylineInstance> SkylineInstances
        {
            get
            {
                return this.GetAll<SkylineInstance>();
            }
        }


        public IQueryable<PdfConverter> PdfConverters
        {
            get
            {
                return this.GetAll<PdfConverter>();
            }
        }

        public IQueryable<Job> Jobs
        {
            get
            {
                return this.GetAll<Job>();
            }
        }

        public IQueryable<Error> Errors
        {
            get
            {
                return this.GetAll<Error>();
            }
        }

        public IQueryable<ConversionHistory> ConversionHistories
        {
            get
            {
                return this.GetAll<ConversionHistory>();
            }
        }


        /// <summary>
        /// Builds a new configuration on each call, so a caller may change the result without
        /// touching the shared static backend.
        /// </summary>
        public static BackendConfiguration GetBackendConfiguration() {
			BackendConfiguration backend = new BackendConfiguration();
			backend.Backend = "mssql";
			backend.ProviderName = "System.Data.SqlClient";
			return backend;
		}

		/// <summary>
		/// The explicit IUnitOfWork members forward to the context's own methods of the same name,
		/// so both views act on the same tracked changes.
		/// </summary>
		void Telerik.OpenAccess.IUnitOfWork.Delete(object entity) {
			this.Delete(entity);
		}
		
		void Telerik.OpenAccess.IUnitOfWork.SaveChanges() {
			this.SaveChanges();
		}
		
		void Telerik.OpenAccess.IUnitOfWork.ClearChanges() {
			this.ClearChanges();
		}
		
		void Telerik.OpenAccess.IUnitOfWork.Add(object entity) {
			this.Add(entity);
		}
		
		IQueryable<T> Telerik.OpenAccess.IUnitOfWork.GetAll<T>() {
			return this.GetAll<T>();
		}
		
		T Telerik.OpenAccess.IUnitOfWork.GetObjectByKey<T>(Telerik.OpenAccess.ObjectKey key) {
			return this.GetObjectByKey<T>(key);
		}
	}
	
}
#pragma warning restore 1591
