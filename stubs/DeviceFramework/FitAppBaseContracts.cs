// Stand-in for the maker's fitting-app base contracts (ear side, remote programming error codes).
namespace DORVINIX.SAT.FittingApps.FitAppBaseContracts
{
    public enum Side
    {
        Left,
        Right
    }

    public enum CloudProErrorCode
    {
        GeneralError,
        IncorrectData,
        SPRESPTimeout
    }
}
