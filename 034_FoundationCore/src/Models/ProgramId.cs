namespace Foundation.Core.Models
{
    /// <summary>
    /// Hearing program slot; the value is the program number sent to the hearing aid.
    /// </summary>
    public enum ProgramId
    {
        Hp1 = 0,
        Hp2 = 1,
        Hp3 = 2,
        Hp4 = 3,
        Hp5 = 4,
        Hp6 = 5,
        Default = Hp1
    }
}
