namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum HiCrosType
    {
        None,
        Unilateral,
        BilateralWithRemoteControl,
        BilateralWithoutRemoteControl
    }
}
