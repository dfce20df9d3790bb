/*
 * Gives, for a site id, the number of decimal places to use for each engineering unit.
 */
namespace Reliable.BusinessDomains.SystemObjectProperties.Decimals
{
    using System.Collections.Generic;
    using Reliable.BusinessDomains.SystemObjectProperties.Units;

    public interface IUnitDecimalsConfigSource
    {
        IDictionary<EngineeringUnit, int> GetDecimalsConfig(int siteId);
    }
}
