// Stand-in for the maker's FAPI framework: service descriptions used by the generated access layer.
using System;

namespace DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class ImplementsServiceAttribute : Attribute
    {
        public string Name { get; set; }

        public int ID { get; set; }

        public string Version { get; set; }

        public bool IsReleased { get; set; }
    }

    public class FapiServiceVersion
    {
        public FapiServiceVersion(string name, int id, Version version)
        {
            Name = name;
            Id = id;
            Version = version;
        }

        public string Name { get; }

        public int Id { get; }

        public Version Version { get; }
    }

    [Flags]
    public enum ParameterAttribute
    {
        None = 0,
        Dev = 1,
        Expert = 2,
        Read = 4
    }

    public class FapiParameter
    {
        public FapiParameter(string key, int version, ParameterAttribute attribute)
        {
            Key = key;
            Version = version;
            Attribute = attribute;
        }

        public string Key { get; }

        public int Version { get; }

        public ParameterAttribute Attribute { get; }
    }

    /// <summary>Number format of a parameter, e.g. "ufix&lt;24,23&gt;" (signed flag, bits, fraction bits).</summary>
    public class NumberParameter
    {
        public NumberParameter(string format)
        {
            Format = format;
        }

        public string Format { get; }
    }
}
