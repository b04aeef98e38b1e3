/*
 * Exposes integer device volume levels: the current level, the maximum and setting a level.
 */
namespace Acoustic.Droid.Contracts
{
    public interface IDeviceVolumeManager
    {
        int GetDeviceCurrentVolume();
        int GetDeviceMaxVolume();
        void SetVolume(int volumeLevel);
    }
}
