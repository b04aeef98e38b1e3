namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum ShellType
    {
        Unknown,
        Standard,
        Custom
    }
}
