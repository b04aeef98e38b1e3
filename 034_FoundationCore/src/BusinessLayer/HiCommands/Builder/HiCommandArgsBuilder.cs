using System;
using System.Threading;
using System.Threading.Tasks;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    public class HiCommandArgsBuilder
    {
        private readonly HiCommandArgs<object> _args = new HiCommandArgs<object>();

        public HiCommandArgsBuilder AddHiCommand(IHiCommand hiCommand)
        {
            _args.HiCommands.Add(hiCommand ?? throw new ArgumentNullException(nameof(hiCommand)));
            return this;
        }

        public HiCommandArgsBuilder WithForcedChannel(HiCommandChannels channel)
        {
            _args.ForcedChannel = channel;
            return this;
        }

        public HiCommandArgsBuilder WithCommandIssueCallback(Func<HiCommandIssueArgs, Task<HiCommandIssueResolveArgs>> callback)
        {
            _args.CommandIssueCallback = callback;
            return this;
        }

        public HiCommandArgsBuilder WithCommandProcessedCallback(Action<HiCommandProcessedArgs<object>> callback)
        {
            _args.CommandProcessedCallback = callback;
            return this;
        }

        public HiCommandArgsBuilder WithCancellationToken(CancellationToken cancellationToken)
        {
            _args.CancellationToken = cancellationToken;
            return this;
        }

        public HiCommandArgs<object> Build()
        {
            if (_args.HiCommands.Count == 0)
            {
                throw new InvalidOperationException("No HiCommand added.");
            }

            return _args;
        }
    }
}
