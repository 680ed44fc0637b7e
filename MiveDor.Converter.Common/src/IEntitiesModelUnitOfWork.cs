/*
 * Declares a unit of work over a Telerik OpenAccess model that exposes six entity sets as
 * IQueryable, so callers compose LINQ queries against each set through one shared context.
 */
using System;
using System.Linq;
using Telerik.OpenAccess;

namespace MiveDor.Converter.Common
{
    public interface IEntitiesModelUnitOfWork : IUnitOfWork
    {
        IQueryable<Status> Status { get; }

        IQueryable<SkylineInstance> SkylineInstances { get; }

        IQueryable<PdfConverter> PdfConverters { get; }

        IQueryable<Job> Jobs { get; }

        IQueryable<Error> Errors { get; }

        IQueryable<ConversionHistory> ConversionHistories { get;}
    }
}
