/*
 * Exposes the job data table as a queryable, so callers can compose filters onto it before it is
 * enumerated.
 */
namespace Reliable.DataPersistence.UnitDecimals
{
    using System.Linq;
    using RCWebViewDBLibrary.Database_Accessors;
    using RCWebViewDBLibrary.Models;

    public class UnitDecimalsContext
    {
        private readonly IDatabaseAccessor databaseAccessor;

        public UnitDecimalsContext(IDatabaseAccessor databaseAccessor)
        {
            this.databaseAccessor = databaseAccessor;
        }

        public IQueryable<JobData> JobData => this.databaseAccessor.GetTable<JobData>();
    }
}
