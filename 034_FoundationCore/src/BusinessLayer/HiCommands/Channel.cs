namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>One lane of the HiCommand queue with its run-time settings.</summary>
    public class Channel
    {
        private volatile bool _isPaused;

        public Channel(HiCommandChannels id)
        {
            Id = id;
        }

        public HiCommandChannels Id { get; }

        public string Name => Id.ToString();

        /// <summary>A paused lane keeps its commands until it is resumed.</summary>
        public bool IsPaused
        {
            get => _isPaused;
            set => _isPaused = value;
        }

        /// <summary>Commands waiting in this lane.</summary>
        public int PendingCount { get; internal set; }
    }
}
