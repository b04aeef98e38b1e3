using System;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Fapi.Core.Contracts;

namespace Fapi.Core.Internals.HiCommands
{
    /// <summary>Runs a FAPI command and hands its result to the HiCommand's caller in the form the caller takes.</summary>
    internal class FapiResultCommand : FapiHiCommandBase
    {
        private readonly FapiHiCommandBase _fapiCommand;
        private readonly Func<object, object> _toResult;

        public FapiResultCommand(FapiHiCommandBase fapiCommand, Func<object, object> toResult) : base(null)
        {
            _fapiCommand = fapiCommand;
            _toResult = toResult;
        }

        protected override FapiRequest InitFapiRequest() => _fapiCommand.FapiRequest;

        public override object Deserialize() => _toResult(_fapiCommand.Deserialize());

        public override string ToString() => _fapiCommand.ToString();
    }
}
