// Stand-in for the outside library RCWebViewDBLibrary.
namespace RCWebViewDBLibrary.Models
{
    /// <summary>
    /// A row of the JobData table, mapped by its class and property names.
    /// </summary>
    public class JobData
    {
        public int ParentId { get; set; }

        public int Type { get; set; }

        public string Data { get; set; }
    }
}
