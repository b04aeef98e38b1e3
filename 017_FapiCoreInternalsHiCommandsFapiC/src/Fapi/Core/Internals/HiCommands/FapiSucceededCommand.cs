using System;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using Fapi.Core.Contracts;
using FapiProtocol.Core.Models;

namespace Fapi.Core.Internals.HiCommands
{
    /// <summary>
    /// Runs a FAPI command for a HiCommand whose callers take a bool: true when the device reported
    /// no error. Entries the device rejected already fail the execution; what is left to check is
    /// the command's ErrorCode, its bool, or its returned error code (when it returns one).
    /// </summary>
    internal class FapiSucceededCommand : FapiHiCommandBase
    {
        private readonly FapiHiCommandBase _fapiCommand;

        private readonly bool _returnsErrorCode;

        public FapiSucceededCommand(FapiHiCommandBase fapiCommand, bool returnsErrorCode) : base(null)
        {
            _fapiCommand = fapiCommand;
            _returnsErrorCode = returnsErrorCode;
        }

        protected override FapiRequest InitFapiRequest() => _fapiCommand.FapiRequest;

        public override object Deserialize()
        {
            var value = _fapiCommand.Deserialize();
            ErrorCode = _fapiCommand.ErrorCode;
            if (_fapiCommand.ErrorCode.HasValue)
            {
                return _fapiCommand.ErrorCode == FapiErrorCode.Success;
            }

            return value switch
            {
                bool b => b,
                null => true,
                FapiErrorCode code => code == FapiErrorCode.Success,
                _ => !_returnsErrorCode || Convert.ToInt64(value) == 0
            };
        }

        public override string ToString() => _fapiCommand.ToString();
    }
}
