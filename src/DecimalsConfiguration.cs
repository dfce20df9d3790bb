/*
 * Deserialization target whose list is mapped to units by position.
 */
namespace Reliable.DataPersistence.UnitDecimals
{
    using System.Collections.Generic;

    public class DecimalsConfiguration
    {
        public List<int> DecimalPoints { get; set; } = new List<int>();
    }
}
