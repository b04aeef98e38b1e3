using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fapi.Core.Contracts;
using FapiProtocol.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.CommandFactory;
using Foundation.Core.BusinessLayer.Logger;

namespace Fapi.Core.Internals.HiCommands
{
    /// <summary>
    /// The FAPI channel: runs the FAPI commands mapped to a HiCommand on a hearing aid, through the
    /// hearing aid's FAPI service (IFapiDevice).
    /// </summary>
    public class FapiHiCommandExecution : IHiCommandExecution
    {
        private readonly IHiCommandFactory<FapiHiCommandBase> _fapiHiCommandFactory;

        public FapiHiCommandExecution(IHiCommandFactory<FapiHiCommandBase> fapiHiCommandFactory)
        {
            _fapiHiCommandFactory = fapiHiCommandFactory;
        }

        public bool CanExecute(IHiCommand hiCommand) => _fapiHiCommandFactory.HasCommand(hiCommand);

        public async Task<HiCommandExecutionResult> ExecuteAsync(IHiCommand hiCommand, IBasicHearingAid hearingAid, CancellationToken cancellationToken)
        {
            if (!(hearingAid is IFapiDevice fapiDevice))
            {
                return HiCommandExecutionResult.Issue($"Hearing aid {hearingAid?.Side} offers no FAPI access.");
            }

            IEnumerable<FapiContract> contracts;
            try
            {
                contracts = await fapiDevice.GetFapiContractsAsync(cancellationToken).ConfigureAwait(false);
            }
            catch (InvalidOperationException ex)
            {
                return HiCommandExecutionResult.Issue(ex.Message);
            }

            // The FAPI commands read the versions while they are created and while they build and
            // read their requests, all within this execution.
            FapiRepository.SetContracts(contracts);
            var fapiCommands = _fapiHiCommandFactory.GetCommand(hiCommand).ToList();

            object value = null;
            foreach (var fapiCommand in fapiCommands)
            {
                var request = fapiCommand.FapiRequest;
                try
                {
                    await fapiDevice.WriteFapiDataAsync(request, cancellationToken).ConfigureAwait(false);
                }
                catch (InvalidOperationException ex)
                {
                    return HiCommandExecutionResult.Issue(ex.Message);
                }

                var failedEntry = request.Entries.FirstOrDefault(e => e.ErrorCode.GetValueOrDefault() != 0);
                if (failedEntry != null)
                {
                    Log.Message($"{fapiCommand} failed on {hearingAid.Side}: FAPI error {failedEntry.ErrorCode} for {failedEntry.Key}.");
                    return HiCommandExecutionResult.Failure($"FAPI error {failedEntry.ErrorCode} ({failedEntry.Key}).", failedEntry.ErrorCode);
                }

                try
                {
                    value = fapiCommand.Deserialize();
                }
                catch (Exception ex) when (ex is InvalidOperationException || ex is FapiException || ex is InvalidCastException || ex is NullReferenceException)
                {
                    return HiCommandExecutionResult.Failure($"{fapiCommand}: {ex.Message}");
                }
            }

            return HiCommandExecutionResult.Success(value);
        }
    }
}
