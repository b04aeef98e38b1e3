/*
 * Abstract base for offset-setting commands that supplies only Deserialize, which returns a boxed
 * 0 whatever the device replied.
 */
using Fapi.Core.Contracts;
using FapiAccessLayer;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal abstract class SetCbfsOffsetBaseFapiCommand : FapiHiCommandBase
    {
        protected SetCbfsOffsetBaseFapiCommand(IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
        }

        public override object Deserialize()
        {
            return 0;
        }
    }
}
