namespace Foundation.Core.Models
{
    /// <summary>
    /// Brand of a hearing aid.
    /// </summary>
    public class Brand
    {
        public Brand(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }
}
