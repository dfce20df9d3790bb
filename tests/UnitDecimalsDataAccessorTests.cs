/*
 * Tests the decimals lookup against a real SQLite file. Each test gets a fresh temporary database,
 * with its schema from JobData.sql, and inserts JobData rows through Execute. It then reads them
 * through the same accessor chain the example program builds. The class is its own exception
 * logger, so tests can check what the lookup logged, and Dispose deletes the file.
 */
namespace Reliable.DataPersistence.UnitDecimals.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Microsoft.Data.Sqlite;
    using RCWebViewDBLibrary.Components.Logger;
    using RCWebViewDBLibrary.Database_Accessors;
    using Reliable.BusinessDomains.SystemObjectProperties.Units;
    using Reliable.CrossCuttingServices.Json;
    using Xunit;

    public class UnitDecimalsDataAccessorTests : IExceptionLogger, IDisposable
    {
        /// <summary>
        /// VALUES is positional, so the table in JobData.sql must list its columns as ParentId,
        /// Type, Data.
        /// </summary>
        private const string Insert = "INSERT INTO JobData VALUES ($parentId, $type, $data)";
        private const int Decimals = (int)JobDataTypes.Decimals;
        private readonly string databaseFile = Path.GetTempFileName();
        private readonly List<Exception> logged = new List<Exception>();

        public UnitDecimalsDataAccessorTests()
        {
            this.Execute(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "JobData.sql")));
        }

        [Fact]
        public void FullListMapsEachUnitAndARepeatedUnitKeepsTheLaterPosition()
        {
            // Json writes each position's own index as its value, so each expected count names its
            // source position: ConveyorWeight comes from position 1, and None from position 25,
            // the last.
            this.Execute(Insert, 7, Decimals, Json(26));

            var decimals = this.GetDecimalsConfig(7);

            Assert.Equal(22, decimals.Count);
            var units = new[] { EngineeringUnit.ConveyorWeight, EngineeringUnit.ItemStretch, EngineeringUnit.Distance, EngineeringUnit.Speed, EngineeringUnit.None };
            Assert.Equal(new[] { 1, 12, 13, 14, 25 }, units.Select(unit => decimals[unit]));
        }

        [Fact]
        public void ShortListMapsOnlyLeadingUnitsAndLongListExtrasAreIgnored()
        {
            // Three positions should give exactly the first three units, in order. Site 8's
            // positions 26 to 29 should be dropped, which leaves 25 as the highest count.
            this.Execute(Insert, 7, Decimals, Json(3));
            this.Execute(Insert, 8, Decimals, Json(30));

            Assert.Equal(new[] { EngineeringUnit.Distance, EngineeringUnit.ConveyorWeight, EngineeringUnit.Speed }, this.GetDecimalsConfig(7).Keys);
            Assert.Equal(25, this.GetDecimalsConfig(8).Values.Max());
        }

        [Theory]
        [InlineData(null)]
        [InlineData("{}")]
        [InlineData("{\"DecimalPoints\":[]}")]
        public void NotConfiguredGivesNullAndLogsNothing(string data)
        {
            // The null case inserts no row at all, so it covers a site with no row.
            if (data != null)
            {
                this.Execute(Insert, 7, Decimals, data);
            }

            Assert.Null(this.GetDecimalsConfig(7));
            Assert.Empty(this.logged);
        }

        [Fact]
        public void RowThatIsNotJsonGivesNullAndLogsOneJsonConvertException()
        {
            // The deserializer wraps the Newtonsoft parse error in JsonConvertException, which
            // should reach the logger once while the lookup returns null.
            this.Execute(Insert, 7, Decimals, "not json");

            Assert.Null(this.GetDecimalsConfig(7));
            Assert.IsType<JsonConvertException>(Assert.Single(this.logged));
        }

        [Fact]
        public void RowsOfAnotherSiteOrTypeAreNotRead()
        {
            // Only the last row matches both site 7 and the Decimals type. Its one-position list
            // gives a single entry, where either other row would give more.
            this.Execute(Insert, 8, Decimals, Json(5));
            this.Execute(Insert, 7, Decimals + 1, Json(4));
            this.Execute(Insert, 7, Decimals, Json(1));

            Assert.Single(this.GetDecimalsConfig(7));
        }

        void IExceptionLogger.Log(Exception exception)
        {
            this.logged.Add(exception);
        }

        public void Dispose()
        {
            File.Delete(this.databaseFile);
        }

        /// <summary>
        /// Json(3) gives {"DecimalPoints":[0,1,2]}.
        /// </summary>
        private static string Json(int count)
        {
            return "{\"DecimalPoints\":[" + string.Join(",", Enumerable.Range(0, count)) + "]}";
        }

        private IDictionary<EngineeringUnit, int> GetDecimalsConfig(int siteId)
        {
            // Each lookup gets a new accessor, so it reads every row that the test has already
            // inserted into the file.
            var databaseAccessor = new SqliteDatabaseAccessor(this.ConnectionString);
            return new UnitDecimalsDataAccessor(this, new UnitDecimalsContext(databaseAccessor), new NewtonsoftJsonDeserializer())
                .GetDecimalsConfig(siteId);
        }

        private void Execute(string sql, int parentId = 0, int type = 0, string data = null)
        {
            using (var connection = new SqliteConnection(this.ConnectionString))
            using (var command = new SqliteCommand(sql, connection))
            {
                command.Parameters.AddWithValue("$parentId", parentId);
                command.Parameters.AddWithValue("$type", type);
                command.Parameters.AddWithValue("$data", data);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Pooling is off, so closed connections release the file and Dispose can delete it.
        /// </summary>
        private string ConnectionString => "Data Source=" + this.databaseFile + ";Pooling=False";
    }
}
