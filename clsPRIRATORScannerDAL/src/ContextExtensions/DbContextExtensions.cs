/*
 * Exposes the ObjectContext underneath a DbContext by casting it to IObjectContextAdapter, for
 * code needing ObjectContext APIs.
 */
namespace clsPRIRATORScannerDAL.ContextExtensions
{
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;

    public static class DbContextExtensions
    {
        public static ObjectContext ToObjectContext(this DbContext dbContext)
        {
            return ((IObjectContextAdapter)dbContext).ObjectContext;
        }
    }
}
