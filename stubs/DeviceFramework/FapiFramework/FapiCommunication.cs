// Stand-in for the maker's FAPI framework: the fluent request builder. A service class of the
// access layer derives from it and adds its reads, writes and commands to the shared request.
using System;
using System.Linq;
using System.Reflection;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public class FapiCommunication
    {
        private FapiRequestBuilder _builder;

        public static FapiCommunication Create(FapiRequestBuilder builder)
        {
            return new FapiCommunication { _builder = builder };
        }

        public FapiCommunication AsReadOnlySetting() => WithSettingType(FapiSettingType.ReadOnly);

        public FapiCommunication AsPermanentSetting() => WithSettingType(FapiSettingType.Permanent);

        public FapiCommunication AsTemporarySetting() => WithSettingType(FapiSettingType.Temporary);

        public T SelectService<T>() where T : FapiCommunication, new()
        {
            var service = new T();
            service._builder = _builder;
            return service;
        }

        public FapiRequest SerializeFapiCommunicationRequest() => _builder.Request;

        protected void Read(FapiParameterID id, int? program = null) => Add(id, FapiAccessType.Read, program, null);

        protected void Write(FapiParameterID id, int? program, params double[] values) => Add(id, FapiAccessType.Write, program, values);

        protected void Command(FapiParameterID id, params double[] arguments) => Add(id, FapiAccessType.Command, null, arguments);

        private FapiCommunication WithSettingType(FapiSettingType settingType)
        {
            _builder.Request.SettingType = settingType;
            return this;
        }

        private void Add(FapiParameterID id, FapiAccessType access, int? program, double[] values)
        {
            if (_builder == null)
            {
                throw new InvalidOperationException("Select the service from a created FapiCommunication.");
            }

            var service = GetType().GetCustomAttribute<ImplementsServiceAttribute>();
            _builder.Request.Entries.Add(new FapiRequestEntry
            {
                ServiceId = id.ServiceId,
                ServiceVersion = service?.Version,
                Key = id.Key,
                ParameterType = id.Type,
                Access = access,
                Program = program,
                Values = values ?? Array.Empty<double>()
            });
        }
    }
}
