/*
 * Reads a site's decimal-place settings from its job data row and turns them into a lookup from
 * engineering unit to decimal count. GetDecimalsConfig fetches the site's JSON text, parses it
 * into a list of integers, then pairs each integer with the unit at the same position in a fixed
 * ordered list. A missing, unparsable or empty configuration yields null rather than an empty
 * dictionary, and JSON conversion failures are logged instead of thrown.
 */
using System.Collections.Generic;
using System.Linq;
using Reliable.BusinessDomains.SystemObjectProperties.Decimals;
using Reliable.BusinessDomains.SystemObjectProperties.Units;
using Reliable.CrossCuttingServices.Json;
using RCWebViewDBLibrary.Components.Logger;

namespace Reliable.DataPersistence.UnitDecimals
{
    public class UnitDecimalsDataAccessor : IUnitDecimalsConfigSource
    {
        /// <summary>
        /// Position i in this list names the unit for the i-th stored decimal value; some units
        /// appear more than once, so a unit's final value comes from its last position within the
        /// stored list's length, e.g. Speed at positions 2, 5 and 14.
        /// </summary>
        private static readonly IEnumerable<EngineeringUnit> DecimalsWorksheetOrderMap = new List<EngineeringUnit>
        {
            EngineeringUnit.Distance,           //Feet
            EngineeringUnit.ConveyorWeight,     //Pounds
            EngineeringUnit.Speed,              //Feet per minute
            EngineeringUnit.Time,               //Seconds
            EngineeringUnit.DistanceKilometers, //Kilometers
            EngineeringUnit.Speed,              //Meters per minute
            EngineeringUnit.ItemStretch,        //Feet
            EngineeringUnit.Weight,
            EngineeringUnit.Pounds,
            EngineeringUnit.Amps,
            EngineeringUnit.Money,              //Dollars
            EngineeringUnit.Temperature, //Fahrenheit degrees
            EngineeringUnit.ItemStretch,        //Inches
            EngineeringUnit.Distance,           //Meters
            EngineeringUnit.Speed,              //Kilometers per hour
            EngineeringUnit.DistanceMiles,      //Miles
            EngineeringUnit.SpeedMilesPerHour, //Miles per hour
            EngineeringUnit.CubicFeetPerMinute,   //CFM = cubic feet per minute
            EngineeringUnit.LinearFootageUnit,  //Linear feet
            EngineeringUnit.LinearMetersUnit,  //Linear meters
            EngineeringUnit.BeltLoadUnit, 
            EngineeringUnit.VolumetricFtUnit,
            EngineeringUnit.VolumetricM3Unit, 
            EngineeringUnit.HealthMetricsPoints,
            EngineeringUnit.ItemRate,
            EngineeringUnit.None               // Undefined            
        };

        private readonly UnitDecimalsContext databaseContext;
        private readonly IExceptionLogger exceptionLogger;
        private readonly IJsonDeserializer jsonDeserializer;

        public UnitDecimalsDataAccessor(
            IExceptionLogger exceptionLogger,
            UnitDecimalsContext databaseContext,
            IJsonDeserializer jsonDeserializer)
        {
            this.exceptionLogger = exceptionLogger;
            this.databaseContext = databaseContext;
            this.jsonDeserializer = jsonDeserializer;
        }

        /// <summary>
        /// Returns null, not an empty map, when no usable configuration exists, so callers must
        /// check the result before looking up a unit.
        /// </summary>
        public IDictionary<EngineeringUnit, int> GetDecimalsConfig(int siteId)
        {
            Dictionary<EngineeringUnit, int> unitDecimals = null;

            var decimalsConfigJSONBlob = this.GetDecimalsConfigJSONBlob(siteId);
            if (this.TryParseConfiguration(decimalsConfigJSONBlob, out var decimalsConfig))
            {
                unitDecimals = this.BuildDecimalsMapping(decimalsConfig);
            }

            return unitDecimals;
        }

        private Dictionary<EngineeringUnit, int> BuildDecimalsMapping(List<int> configuredDecimalsList)
        {
            var mappedDecimalConfig = new Dictionary<EngineeringUnit, int>();

            // Only pairs positions that both lists have: a 3-value list sets Distance,
            // ConveyorWeight and Speed, while values beyond the 26 listed units are ignored.
            var decimalIndexCount = System.Math.Min(DecimalsWorksheetOrderMap.Count(), configuredDecimalsList.Count);
            for (var i = 0; i < decimalIndexCount; i++)
            {
                var engineeringUnit = DecimalsWorksheetOrderMap.ElementAt(i);
                // Indexer assignment lets a repeated unit overwrite its earlier value instead of
                // throwing as Add would; with 6 values, Speed takes the value at index 5.
                mappedDecimalConfig[engineeringUnit] = configuredDecimalsList[i];
            }

            return mappedDecimalConfig;
        }

        private string GetDecimalsConfigJSONBlob(int siteId)
        {
            // Takes the Data column of the first decimals-type row under the site, or null when
            // there is none.
            return databaseContext.JobData
                    .Where(jobDataRow => jobDataRow.ParentId == siteId && jobDataRow.Type == (int)JobDataTypes.Decimals)
                    .Select(jobDataRow => jobDataRow.Data)
                    .FirstOrDefault();
        }

        private bool TryParseConfiguration(string jsonBlob, out List<int> decimals)
        {
            decimals = null;

            try
            {
                var decimalsConfig = jsonDeserializer.DeserializeObject<DecimalsConfiguration>(jsonBlob);
                // An empty list is treated like no configuration, so the method reports failure.
                if (decimalsConfig != null && decimalsConfig.DecimalPoints.Any())
                {
                    decimals = decimalsConfig.DecimalPoints;
                }
            }
            catch (JsonConvertException jsonException)
            {
                this.exceptionLogger.Log(jsonException);
            }

            return decimals != null;
        }
    }
}
