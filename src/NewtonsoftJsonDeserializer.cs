namespace Reliable.CrossCuttingServices.Json
{
    using Newtonsoft.Json;

    public class NewtonsoftJsonDeserializer : IJsonDeserializer
    {
        /// <summary>
        /// A null string gives the default of T. Parse errors come out as a JsonConvertException.
        /// </summary>
        public T DeserializeObject<T>(string json)
        {
            if (json == null)
            {
                return default(T);
            }

            try
            {
                return JsonConvert.DeserializeObject<T>(json);
            }
            catch (JsonException jsonException)
            {
                throw new JsonConvertException(jsonException.Message, jsonException);
            }
        }
    }
}
