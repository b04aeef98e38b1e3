// Stand-in for the maker's FAPI framework (DORVINIX device access contracts): the request that
// carries parameter reads, writes and commands to a hearing aid and, after the transfer, its answer.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    public enum FapiParameterType
    {
        ProductInput,
        ClientInput,
        ClientOutput,
        ClientOutputStatus,
        Command
    }

    /// <summary>How the written values are kept by the device.</summary>
    public enum FapiSettingType
    {
        ReadOnly,
        Permanent,
        Temporary
    }

    public enum FapiAccessType
    {
        Read,
        Write,
        Command
    }

    /// <summary>A parameter of a FAPI service: service id, key and kind.</summary>
    public class FapiParameterID : IEquatable<FapiParameterID>
    {
        public FapiParameterID(int serviceId, string key, FapiParameterType type)
        {
            ServiceId = serviceId;
            Key = key;
            Type = type;
        }

        public int ServiceId { get; }

        public string Key { get; }

        public FapiParameterType Type { get; }

        public bool Equals(FapiParameterID other) =>
            other != null && other.ServiceId == ServiceId && other.Key == Key && other.Type == Type;

        public override bool Equals(object obj) => Equals(obj as FapiParameterID);

        public override int GetHashCode() => HashCode.Combine(ServiceId, Key, Type);

        public override string ToString() => $"{ServiceId}/{Key}/{Type}";
    }

    public class NumericFapiParameterID : FapiParameterID
    {
        public NumericFapiParameterID(int serviceId, int index, FapiParameterType type)
            : base(serviceId, index.ToString(CultureInfo.InvariantCulture), type)
        {
        }
    }

    /// <summary>One read, write or command of a request, with the device's answer.</summary>
    public class FapiRequestEntry
    {
        public int ServiceId { get; set; }

        public string ServiceVersion { get; set; }

        public string Key { get; set; }

        public FapiParameterType ParameterType { get; set; }

        public FapiAccessType Access { get; set; }

        public int? Program { get; set; }

        public double[] Values { get; set; }

        public double[] Result { get; set; }

        public int? ErrorCode { get; set; }

        public bool Matches(FapiParameterID id) =>
            ServiceId == id.ServiceId && Key == id.Key && ParameterType == id.Type;
    }

    public class FapiRequest
    {
        public FapiSettingType SettingType { get; set; } = FapiSettingType.ReadOnly;

        public List<FapiRequestEntry> Entries { get; set; } = new List<FapiRequestEntry>();

        public bool HasResponse { get; set; }

        /// <summary>The bytes written to the hearing aid's FAPI characteristic.</summary>
        public byte[] Serialize() => JsonSerializer.SerializeToUtf8Bytes(this);

        public static FapiRequest Deserialize(byte[] data)
        {
            if (data == null || data.Length == 0)
            {
                throw new FormatException("Empty FAPI frame.");
            }

            return JsonSerializer.Deserialize<FapiRequest>(data);
        }

        /// <summary>Takes the device's answer to this request (read values and error codes).</summary>
        public void SetResponse(byte[] data)
        {
            var answer = Deserialize(data);
            if (answer.Entries.Count != Entries.Count)
            {
                throw new FormatException("FAPI answer does not match the request.");
            }

            for (var i = 0; i < Entries.Count; i++)
            {
                Entries[i].Result = answer.Entries[i].Result;
                Entries[i].ErrorCode = answer.Entries[i].ErrorCode;
            }

            HasResponse = true;
        }

        public FapiRequestEntry FindEntry(FapiParameterID id, int? program)
        {
            var entries = Entries.Where(e => e.Matches(id)).ToList();
            return entries.LastOrDefault(e => e.Program == program)
                   ?? entries.LastOrDefault(e => e.Program == null)
                   ?? entries.LastOrDefault();
        }
    }

    public class FapiRequestBuilder
    {
        public FapiRequestBuilder()
        {
            Request = new FapiRequest();
        }

        public FapiRequest Request { get; }
    }
}
