namespace Foundation.Core.Models
{
    public enum SystemSoundLoudness
    {
        Soft = 0,
        Medium = 1,
        Loud = 2
    }
}
