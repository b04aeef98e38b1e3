namespace Foundation.Core.BusinessLayer.HttpManager
{
    public enum ResultState
    {
        Success,
        Unauthorized,
        Failed
    }
}
