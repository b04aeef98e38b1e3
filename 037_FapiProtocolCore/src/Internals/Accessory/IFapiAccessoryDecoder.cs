using System.IO;

namespace FapiProtocol.Core.Internals.Accessory
{
    public interface IFapiAccessoryDecoder
    {
        byte[] RetrieveMessage(Stream stream);
    }
}
