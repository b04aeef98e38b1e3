using System.Collections.Generic;
using System.Linq;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace Foundation.Core.BusinessLayer.HiCommands
{
    /// <summary>An operation on one hearing aid or on both aids of a hearing system.</summary>
    public interface IHiCommand
    {
        IBasicHearingAid HearingAid { get; }

        IBasicHearingAid OtherHearingAid { get; }
    }

    public abstract class HiCommandBase : IHiCommand
    {
        protected HiCommandBase(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
        {
            HearingAid = hearingAid;
            OtherHearingAid = otherHearingAid;
        }

        public IBasicHearingAid HearingAid { get; }

        public IBasicHearingAid OtherHearingAid { get; }

        public override string ToString() => GetType().Name;
    }

    public static class HiCommandExtensions
    {
        /// <summary>The aids the command runs on, in order (hearing aid first, then the other one).</summary>
        public static IList<IBasicHearingAid> GetTargetHearingAids(this IHiCommand hiCommand)
        {
            return new[] { hiCommand.HearingAid, hiCommand.OtherHearingAid }.Where(a => a != null).Distinct().ToList();
        }
    }
}
