namespace Foundation.Core.BusinessLayer.DataStructures.Configuration
{
    public enum Platform
    {
        HearUnity,
        SupremeMkVTc,
        HearUnityXt,
        HearUnityM,
        QuestaIteraM
    }
}
