namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    public class FapiCommandDto
    {
        public FapiCommandDto(int commandId, string name)
        {
            CommandId = commandId;
            Name = name;
        }

        public int CommandId { get; }

        public string Name { get; }
    }
}
