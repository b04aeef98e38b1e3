/*
 * Names four request kinds: client input set/get, client output get, command.
 */
namespace Fapi.Ui.FreeStyle
{
    public enum FapiRequestType
    {
        SetClientInput,
        GetClientInput,
        GetClientOutput,
        Command
    }
}
