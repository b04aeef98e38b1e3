namespace Foundation.Core.BusinessLayer.Manager.HttpManager
{
    public interface ISerializationService
    {
        T DeserializeJsonString<T>(string json);
    }
}
