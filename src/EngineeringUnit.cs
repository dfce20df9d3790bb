/*
 * Lists the engineering units that a site can set decimal places for; each value is its
 * declaration position, counting from zero.
 */
namespace Reliable.BusinessDomains.SystemObjectProperties.Units
{
    public enum EngineeringUnit
    {
        /// <summary>
        /// None is 0, the enum's default value.
        /// </summary>
        None,
        Distance,
        ConveyorWeight,
        Speed,
        Time,
        DistanceKilometers,
        ItemStretch,
        Weight,
        Pounds,
        Amps,
        Money,
        Temperature,
        DistanceMiles,
        SpeedMilesPerHour,
        CubicFeetPerMinute,
        LinearFootageUnit,
        LinearMetersUnit,
        BeltLoadUnit,
        VolumetricFtUnit,
        VolumetricM3Unit,
        HealthMetricsPoints,
        ItemRate
    }
}
