// Stand-in for the maker's FAPI framework: reads a request's answer through the service viewers of
// the access layer.
using System;
using System.Collections.Generic;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public class FapiSettingViewer
    {
        public FapiSettingViewer(FapiRequest fapiRequest, IUnknownStepValueCallback unknownStepCallback)
        {
            Request = fapiRequest;
            UnknownStepCallback = unknownStepCallback;
            Parameters = new List<ReadOnlyParameterAccessor>();
        }

        public FapiRequest Request { get; }

        public IUnknownStepValueCallback UnknownStepCallback { get; }

        /// <summary>Accessors of a generated viewer in catalogue order.</summary>
        protected IList<ReadOnlyParameterAccessor> Parameters { get; }

        public static FapiSettingViewer Create(FapiRequest fapiRequest, IUnknownStepValueCallback unknownStepCallback)
        {
            return new FapiSettingViewer(fapiRequest, unknownStepCallback);
        }

        /// <summary>Service viewers take (IUnknownStepValueCallback, FapiRequest).</summary>
        public T SelectService<T>() where T : FapiSettingViewer
        {
            return (T)Activator.CreateInstance(typeof(T), UnknownStepCallback, Request);
        }
    }
}
