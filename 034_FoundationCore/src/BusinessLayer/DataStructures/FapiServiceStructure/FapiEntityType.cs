namespace Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure
{
    public enum FapiEntityType
    {
        Input,
        ClientInput,
        ProductInput,
        ClientOutput,
        ClientStatusOutput
    }
}
