namespace Reliable.DataPersistence
{
    /// <summary>
    /// Values of the JobData table's Type column.
    /// </summary>
    public enum JobDataTypes
    {
        Decimals
    }
}
