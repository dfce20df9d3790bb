// Stand-in for the outside library RCWebViewDBLibrary.
namespace RCWebViewDBLibrary.Database_Accessors
{
    using System.Linq;
    using LinqToDB;
    using LinqToDB.DataProvider.SQLite;

    /// <summary>
    /// Runs queries as SQL on a SQLite database through linq2db, opening a connection for each query.
    /// </summary>
    public class SqliteDatabaseAccessor : IDatabaseAccessor
    {
        private readonly DataContext dataContext;

        public SqliteDatabaseAccessor(string connectionString)
        {
            this.dataContext = new DataContext(new DataOptions().UseSQLite(connectionString, SQLiteProvider.Microsoft));
        }

        public IQueryable<T> GetTable<T>() where T : class
        {
            return this.dataContext.GetTable<T>();
        }
    }
}
