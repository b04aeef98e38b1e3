using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.Models;

namespace Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations
{
    /// <summary>Reads whether the BabyBoomer (mask mode) feature is available in a program.</summary>
    public class GetBabyBoomerAvailableHiCommand : HiCommandBase
    {
        public GetBabyBoomerAvailableHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid, ProgramId programId)
            : base(hearingAid, otherHearingAid)
        {
            ProgramId = programId;
        }

        public ProgramId ProgramId { get; }
    }

    /// <summary>Reads the channel gains and mask-mode offsets (result: MaskModeInformation).</summary>
    public class GetChannelGainInformationHiCommand : HiCommandBase
    {
        public GetChannelGainInformationHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }

    /// <summary>Reads the FAPI rule-set version (result: System.Version).</summary>
    public class GetFapiRulesetHiCommand : HiCommandBase
    {
        public GetFapiRulesetHiCommand(IBasicHearingAid hearingAid, IBasicHearingAid otherHearingAid)
            : base(hearingAid, otherHearingAid)
        {
        }
    }
}
