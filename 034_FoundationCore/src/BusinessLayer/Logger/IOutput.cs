namespace Foundation.Core.BusinessLayer.Logger
{
    /// <summary>
    /// A sink the log writes its messages to.
    /// </summary>
    public interface IOutput
    {
        void Write(LogMessage message);
    }
}
