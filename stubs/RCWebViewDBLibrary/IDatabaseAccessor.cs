// Stand-in for the outside library RCWebViewDBLibrary.
namespace RCWebViewDBLibrary.Database_Accessors
{
    using System.Linq;

    public interface IDatabaseAccessor
    {
        IQueryable<T> GetTable<T>() where T : class;
    }
}
