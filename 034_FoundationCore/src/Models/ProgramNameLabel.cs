namespace Foundation.Core.Models
{
    /// <summary>
    /// Label of a hearing program, given by the program's name coding on a branded platform.
    /// </summary>
    public class ProgramNameLabel
    {
        public ProgramNameLabel(byte coding, string name)
        {
            Coding = coding;
            Name = name;
        }

        public byte Coding { get; }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
