using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands.Builder
{
    /// <summary>Target selection shared by the HiCommand builders.</summary>
    public abstract class HiCommandBuilderBase<TBuilder> where TBuilder : HiCommandBuilderBase<TBuilder>
    {
        protected IBasicHearingAid HearingAid { get; private set; }

        protected IBasicHearingAid OtherHearingAid { get; private set; }

        /// <summary>Runs the command on this hearing aid only.</summary>
        public TBuilder ForHearingAid(IBasicHearingAid hearingAid)
        {
            HearingAid = hearingAid;
            OtherHearingAid = null;
            return (TBuilder)this;
        }

        /// <summary>Runs the command on each hearing aid of the system (left, then right).</summary>
        public TBuilder ForHearingSystem(IBasicHearingSystem<IBasicHearingAid> hearingSystem)
        {
            HearingAid = hearingSystem?.Left;
            OtherHearingAid = hearingSystem?.Right;
            return (TBuilder)this;
        }
    }
}
