/*
 * Turns a JSON string into an object of the requested type.
 */
namespace Reliable.CrossCuttingServices.Json
{
    public interface IJsonDeserializer
    {
        T DeserializeObject<T>(string json);
    }
}
