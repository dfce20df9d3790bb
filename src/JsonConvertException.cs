/*
 * Wraps a JSON parse failure and keeps the original error as its inner exception.
 */
namespace Reliable.CrossCuttingServices.Json
{
    using System;

    public class JsonConvertException : Exception
    {
        public JsonConvertException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
