/*
 * Keeps a list of mappings from concrete high-level command types to resolver functions, and turns
 * an incoming IHiCommand into the FAPI commands its mapping produces. Mappings are added through
 * RegisterCommandFactoryMapping, which the batch overload only loops over, and they must be in
 * place before GetCommand runs. GetCommand has no fallback for an unmapped type, so callers can
 * ask HasCommand first.
 */
namespace Fapi.Core.Internals.HiCommands.CommandFactory
{
    using System.Collections.Generic;
    using System.Linq;

    using global::Fapi.Core.Contracts;

    using Foundation.Core.BusinessLayer.HiCommands;
    using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;

    /// <summary>
    /// Fapi HiCommand Factory that generates fapi commands out of IHiCommands
    /// </summary>
    internal class FapiHiCommandFactory : IHiCommandFactory<FapiHiCommandBase>
    {
        /// <summary>
        /// Kept in registration order. Duplicates are not rejected, and a lookup takes the earliest
        /// match for a type.
        /// </summary>
        private readonly IList<HiCommandFactoryMapping<FapiHiCommandBase>> _commandFactoryMappings;

        /// <summary>
        /// Initializes a new instance of the <see cref="FapiHiCommandFactory" /> class.
        /// </summary>
        public FapiHiCommandFactory()
        {
            _commandFactoryMappings = new List<HiCommandFactoryMapping<FapiHiCommandBase>>();
        }

        /// <inheritdoc />
        public IEnumerable<FapiHiCommandBase> GetCommand(IHiCommand hiCommand)
        {
            IList<FapiHiCommandBase> fapiCommands = new List<FapiHiCommandBase>();
            var hiCommandType = hiCommand.GetType();

            // Matches the exact runtime type, so a subclass of a mapped type does not match. First
            // throws InvalidOperationException when nothing matches.
            var hiCommandMapping = _commandFactoryMappings.First(x => x.HiCommandType == hiCommandType);

            var commandResolveArgs = new HiCommandFactoryResolveArgs<FapiHiCommandBase>
                                         {
                                             HiCommand = hiCommand,
                                             HiCommandBuffer = fapiCommands
                                         };

            // The resolver receives an empty buffer list that it can fill. The caller gets
            // whatever enumerable the resolver returns.
            return hiCommandMapping.CommandResolveFunc.Invoke(commandResolveArgs);
        }

        /// <inheritdoc />
        public bool HasCommand(IHiCommand hiCommand)
        {
            return _commandFactoryMappings.Any(x => x.HiCommandType == hiCommand.GetType());
        }

        /// <inheritdoc />
        public void RegisterCommandFactoryMapping(HiCommandFactoryMapping<FapiHiCommandBase> hiCommandFactoryMapping)
        {
            _commandFactoryMappings.Add(hiCommandFactoryMapping);
        }

        /// <inheritdoc />
        public void RegisterCommandFactoryMappings(IEnumerable<HiCommandFactoryMapping<FapiHiCommandBase>> hiCommandFactoryMappings)
        {
            foreach (var hiCommandFactoryMapping in hiCommandFactoryMappings)
            {
                RegisterCommandFactoryMapping(hiCommandFactoryMapping);
            }
        }
    }
}
