using System;
using System.Reflection;

namespace Foundation.Core.BusinessLayer.MetaInformation
{
    /// <summary>
    /// Name and version of a component, read from the assembly of one of its types.
    /// </summary>
    public class MetaInformationData
    {
        public string Name { get; private set; }

        public string AssemblyName { get; private set; }

        public string Version { get; private set; }

        public static MetaInformationData FromType(Type type)
        {
            var assembly = type.Assembly;
            var assemblyName = assembly.GetName();
            var informational = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;

            return new MetaInformationData
            {
                Name = type.Name,
                AssemblyName = assemblyName.Name,
                Version = informational ?? assemblyName.Version?.ToString()
            };
        }

        public override string ToString()
        {
            return $"{Name} ({AssemblyName}) {Version}";
        }
    }
}
