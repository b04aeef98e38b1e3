using System;
using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.HiCommands.CommandFactory
{
    /// <summary>Turns a HiCommand into the commands of one execution channel (e.g. FAPI commands).</summary>
    public interface IHiCommandFactory<T>
    {
        IEnumerable<T> GetCommand(IHiCommand hiCommand);

        bool HasCommand(IHiCommand hiCommand);

        void RegisterCommandFactoryMapping(HiCommandFactoryMapping<T> hiCommandFactoryMapping);

        void RegisterCommandFactoryMappings(IEnumerable<HiCommandFactoryMapping<T>> hiCommandFactoryMappings);
    }

    public class HiCommandFactoryMapping<T>
    {
        public Type HiCommandType { get; set; }

        public Func<HiCommandFactoryResolveArgs<T>, IEnumerable<T>> CommandResolveFunc { get; set; }
    }

    public class HiCommandFactoryResolveArgs<T>
    {
        public IHiCommand HiCommand { get; set; }

        public IList<T> HiCommandBuffer { get; set; }
    }
}
