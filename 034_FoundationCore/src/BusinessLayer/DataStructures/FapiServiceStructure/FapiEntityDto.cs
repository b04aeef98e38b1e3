namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    /// <summary>
    /// A FAPI parameter (input or output) of a service contract.
    /// </summary>
    public class FapiEntityDto
    {
        public FapiEntityDto(string name, int id, ushort numberOfBits, int vectorCount, FapiEntityType type, bool isProgramDependent)
        {
            Name = name;
            Id = id;
            NumberOfBits = numberOfBits;
            VectorCount = vectorCount;
            Type = type;
            IsProgramDependent = isProgramDependent;
        }

        public string Name { get; }

        public int Id { get; }

        public ushort NumberOfBits { get; }

        public int VectorCount { get; }

        public FapiEntityType Type { get; }

        public bool IsProgramDependent { get; }
    }
}
