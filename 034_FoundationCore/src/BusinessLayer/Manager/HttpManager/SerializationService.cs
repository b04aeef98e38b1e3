using Newtonsoft.Json;

namespace Foundation.Core.BusinessLayer.Manager.HttpManager
{
    public class SerializationService : ISerializationService
    {
        public T DeserializeJsonString<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
