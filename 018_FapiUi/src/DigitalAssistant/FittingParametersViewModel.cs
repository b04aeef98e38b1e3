/*
 * Reads the hearing instrument's experience level on demand and shows it as text. The command
 * builds a read command for the hearing system selected at the time it runs, then enqueues it with
 * a callback. When the queue reports the command processed, the callback stores the result's
 * string form in ExperienceLevel.
 */
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DigitalAssistant
{
    public class FittingParametersViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly ICommandFactoryService _commandFactoryService;
        private string _experienceLevel;
        private readonly IBleWrapper _bleWrapper;

        public string ExperienceLevel 
        { 
            get 
            {
                return _experienceLevel;
            } 
            set 
            {
                SetValue(ref _experienceLevel, value);
            }
        }
        public ICommand GetExperienceLevelCommand { get; set; }

        public FittingParametersViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
        {
            _hiCommandQueue = hiCommandQueue;
            _commandFactoryService = commandFactoryService;
            _bleWrapper = bleWrapper;
            ResolveCommands();
        }

        private void ResolveCommands()
        {
            // This is the only command in the class. It takes no parameter and maps directly to
            // GetExperienceLevel.
            GetExperienceLevelCommand = _commandFactoryService.Create(GetExperienceLevel);         
        }

        private void GetExperienceLevel()
        {
            var cmd = new GetExperienceLevelHiCommandBuilder()
                                .ForHearingSystem(_bleWrapper.SelectedHearingSystem)
                                .Build();
            // The callback is registered on the same arguments object as the command, so it fires
            // for this request's result.
            var hiArgs = new HiCommandArgsBuilder()
                .WithCommandProcessedCallback(ExperienceLevelReceived)
                .AddHiCommand(cmd)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiArgs);
        }

        private void ExperienceLevelReceived(HiCommandProcessedArgs<object> obj)
        {
            // A null result sets ExperienceLevel to null, which clears any value shown from an
            // earlier read.
            ExperienceLevel = obj.CommandResultValue?.ToString();
        }
    }
}
