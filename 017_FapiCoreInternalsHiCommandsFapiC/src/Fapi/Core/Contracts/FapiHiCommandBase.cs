using System;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using FapiAccessLayer;
using FapiProtocol.Core.Models;
using Fapi.Core.Internals.HiCommands;
using TinnitusTherapy = FapiAccessLayer.ProductFapiService.TinnitusTherapy;

namespace Fapi.Core.Contracts
{
    /// <summary>
    /// A FAPI command for one hearing aid: it builds its request for the contract versions the aid
    /// reported and reads the aid's answer from the same request.
    /// </summary>
    public abstract class FapiHiCommandBase
    {
        private readonly IUnknownStepCallback _unknownStepCallback;
        private FapiRequest _fapiRequest;

        protected FapiHiCommandBase(IUnknownStepCallback unknownStepCallback)
        {
            _unknownStepCallback = unknownStepCallback;
        }

        /// <summary>Error code reported by commands that return their input value.</summary>
        public FapiErrorCode? ErrorCode { get; set; }

        /// <summary>The request to send; built once.</summary>
        public FapiRequest FapiRequest => _fapiRequest ??= InitFapiRequest();

        public abstract object Deserialize();

        protected abstract FapiRequest InitFapiRequest();

        protected FapiCommunication CreateFapiCommunication()
        {
            return FapiCommunication.Create(new FapiRequestBuilder());
        }

        protected FapiSettingViewer GetFapiSettingsViewer()
        {
            return FapiSettingViewer.Create(FapiRequest, _unknownStepCallback);
        }

        /// <summary>The TinnitusTherapy contract version the aid reported.</summary>
        protected Version GetTinnitusTherapyServiceVersion()
        {
            return FapiRepository.GetContractVersion(TinnitusTherapy.Service.Id);
        }

        public override string ToString() => GetType().Name;
    }
}
