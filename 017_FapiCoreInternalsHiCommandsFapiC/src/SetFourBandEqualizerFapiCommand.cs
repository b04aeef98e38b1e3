/*
 * Sends four equalizer values in one permanent SetFourBandEqualizerInCurrentHp command through the
 * FourBandEqualizer 3.0 service, and returns the device's error code from the matching 3.0 viewer.
 * No contract version is checked.
 */
using System.Collections;
using System.Collections.Generic;
using Fapi.Core.Contracts;
using Foundation.Core.BusinessLayer;
using FapiAccessLayer;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    internal class SetFourBandEqualizerFapiCommand : FapiHiCommandBase
    {
        /// <summary>
        /// Holds the caller's dictionary reference, not a copy, so entries changed before
        /// InitFapiRequest runs are the ones sent.
        /// </summary>
        private readonly IDictionary<EnumFourBandEqualizer, int> _fourBandEqualizer;
        public SetFourBandEqualizerFapiCommand(IDictionary<EnumFourBandEqualizer, int> fourBandEqualizer,
            IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            _fourBandEqualizer = fourBandEqualizer;
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Values are read by key in the order POWER, BASS, TREBLE, HEAD_ROOM; a missing key
            // throws KeyNotFoundException, a null dictionary throws NullReferenceException, and
            // extra keys are ignored.
            return CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<FapiAccessLayer.ProductFapiService.FourBandEqualizer.Communication_3_0>()
                .SendSetFourBandEqualizerInCurrentHpCommand(_fourBandEqualizer[EnumFourBandEqualizer.POWER],
                                                            _fourBandEqualizer[EnumFourBandEqualizer.BASS],
                                                            _fourBandEqualizer[EnumFourBandEqualizer.TREBLE],
                                                            _fourBandEqualizer[EnumFourBandEqualizer.HEAD_ROOM])
                .SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        {
            return GetFapiSettingsViewer()
                .SelectService<FapiAccessLayer.ProductFapiService.FourBandEqualizer.SettingViewer_3_0>()
                .SetFourBandEqualizerInCurrentHp.ErrorCode.GetValueOrDefault();
        }
    }
}
