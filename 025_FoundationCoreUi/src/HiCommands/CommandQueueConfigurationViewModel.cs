using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.Ui.MVVM;

namespace Foundation.Core.Ui.HiCommands
{
    /// <summary>
    /// Debug view model for the run-time settings of the HiCommand queue: pausing and resuming a
    /// lane, and the interval of the LowPrioTimed lane.
    /// </summary>
    public class CommandQueueConfigurationViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private string _selectedChannel;
        private string _lowPrioTimedInterval;
        private string _channelStates;

        public string Title => "Command Queue Configuration";

        public IEnumerable<string> ChannelNames { get; }

        public string SelectedChannel
        {
            get => _selectedChannel;
            set => SetValue(ref _selectedChannel, value);
        }

        public string LowPrioTimedInterval
        {
            get => _lowPrioTimedInterval;
            set => SetValue(ref _lowPrioTimedInterval, value);
        }

        public string ChannelStates
        {
            get => _channelStates;
            set => SetValue(ref _channelStates, value);
        }

        public ICommand PauseChannelCommand { get; }
        public ICommand ResumeChannelCommand { get; }
        public ICommand SetLowPrioTimedIntervalCommand { get; }
        public ICommand RefreshCommand { get; }

        public CommandQueueConfigurationViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService)
        {
            _hiCommandQueue = hiCommandQueue;
            ChannelNames = _hiCommandQueue.Channels.Select(channel => channel.Name).ToList();
            SelectedChannel = ChannelNames.FirstOrDefault();

            PauseChannelCommand = commandFactoryService.Create(() => SetSelectedChannelPaused(true));
            ResumeChannelCommand = commandFactoryService.Create(() => SetSelectedChannelPaused(false));
            SetLowPrioTimedIntervalCommand = commandFactoryService.Create(SetLowPrioTimedInterval);
            RefreshCommand = commandFactoryService.Create(Refresh);
            Refresh();
        }

        private void SetSelectedChannelPaused(bool isPaused)
        {
            var channel = _hiCommandQueue.Channels.FirstOrDefault(c => c.Name == SelectedChannel);
            if (channel == null)
            {
                return;
            }

            channel.IsPaused = isPaused;
            Refresh();
        }

        private void SetLowPrioTimedInterval()
        {
            // Text that is not a non-negative whole number is ignored; the shown value stays the
            // queue's.
            if (int.TryParse(LowPrioTimedInterval, out var intervalMs) && intervalMs >= 0)
            {
                _hiCommandQueue.LowPrioTimedIntervalMs = intervalMs;
            }

            Refresh();
        }

        private void Refresh()
        {
            LowPrioTimedInterval = _hiCommandQueue.LowPrioTimedIntervalMs.ToString();
            ChannelStates = string.Join("\n", _hiCommandQueue.Channels.Select(
                channel => $"{channel.Name}: {(channel.IsPaused ? "paused" : "running")}, {channel.PendingCount} pending"));
        }
    }
}
