/*
 * Command-line example that opens the SQLite file named by the first argument, looks up the
 * decimals configuration for the site id in the second, and prints one "unit: count" line per
 * entry.
 */
namespace Example
{
    using System;
    using RCWebViewDBLibrary.Components.Logger;
    using RCWebViewDBLibrary.Database_Accessors;
    using Reliable.CrossCuttingServices.Json;
    using Reliable.DataPersistence.UnitDecimals;

    public static class Program
    {
        public static void Main(string[] args)
        {
            var databaseContext = new UnitDecimalsContext(new SqliteDatabaseAccessor("Data Source=" + args[0]));
            var dataAccessor = new UnitDecimalsDataAccessor(new ConsoleExceptionLogger(), databaseContext, new NewtonsoftJsonDeserializer());

            var unitDecimals = dataAccessor.GetDecimalsConfig(int.Parse(args[1]));
            // A null result, not an empty dictionary, means the site has no usable configuration.
            if (unitDecimals == null)
            {
                Console.WriteLine($"Site {args[1]} has no decimals configured.");
                return;
            }

            foreach (var unitDecimal in unitDecimals)
            {
                Console.WriteLine($"{unitDecimal.Key}: {unitDecimal.Value}");
            }
        }
    }
}
