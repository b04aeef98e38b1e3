using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;

namespace Fapi.Core.Internals.BasicHiCommand
{
    /// <summary>A command of the Basic channel (hearing aids without FAPI).</summary>
    public abstract class BasicHiCommandBase
    {
        public abstract Task<object> ExecuteAsync(IBasicHearingAid hearingAid, CancellationToken cancellationToken);
    }

    /// <summary>Maps HiCommands to Basic channel commands (registered mappings, exact type).</summary>
    public class BasicHiCommandFactory : IHiCommandFactory<BasicHiCommandBase>
    {
        private readonly IList<HiCommandFactoryMapping<BasicHiCommandBase>> _commandFactoryMappings =
            new List<HiCommandFactoryMapping<BasicHiCommandBase>>();

        public IEnumerable<BasicHiCommandBase> GetCommand(IHiCommand hiCommand)
        {
            var mapping = _commandFactoryMappings.First(x => x.HiCommandType == hiCommand.GetType());
            return mapping.CommandResolveFunc(new HiCommandFactoryResolveArgs<BasicHiCommandBase>
            {
                HiCommand = hiCommand,
                HiCommandBuffer = new List<BasicHiCommandBase>()
            });
        }

        public bool HasCommand(IHiCommand hiCommand) => _commandFactoryMappings.Any(x => x.HiCommandType == hiCommand.GetType());

        public void RegisterCommandFactoryMapping(HiCommandFactoryMapping<BasicHiCommandBase> hiCommandFactoryMapping) =>
            _commandFactoryMappings.Add(hiCommandFactoryMapping);

        public void RegisterCommandFactoryMappings(IEnumerable<HiCommandFactoryMapping<BasicHiCommandBase>> hiCommandFactoryMappings)
        {
            foreach (var mapping in hiCommandFactoryMappings)
            {
                RegisterCommandFactoryMapping(mapping);
            }
        }
    }

    /// <summary>The Basic channel: runs the Basic commands mapped to a HiCommand.</summary>
    public class BasicHiCommandExecution : IHiCommandExecution
    {
        private readonly IHiCommandFactory<BasicHiCommandBase> _basicHiCommandFactory;

        public BasicHiCommandExecution(IHiCommandFactory<BasicHiCommandBase> basicHiCommandFactory)
        {
            _basicHiCommandFactory = basicHiCommandFactory;
        }

        public bool CanExecute(IHiCommand hiCommand) => _basicHiCommandFactory.HasCommand(hiCommand);

        public async Task<HiCommandExecutionResult> ExecuteAsync(IHiCommand hiCommand, IBasicHearingAid hearingAid, CancellationToken cancellationToken)
        {
            object value = null;
            foreach (var command in _basicHiCommandFactory.GetCommand(hiCommand))
            {
                value = await command.ExecuteAsync(hearingAid, cancellationToken).ConfigureAwait(false);
            }

            return HiCommandExecutionResult.Success(value);
        }
    }
}
