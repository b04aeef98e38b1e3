/*
 * Writes the battery indicator interval as a permanent setting through the indicators service and
 * returns the step ID read back. The constructor maps the interval enum to a step number from 0 to
 * 3 and fetches the indicators contract version. InitFapiRequest and Deserialize then select
 * contract types by exact version: 2.1, 2.2 or 3.0, with every other version using the 3.1 types.
 */
using System;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiService.Indicators;
using FapiAccessLayer.ProductFapiConfiguration.Indicators;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace Fapi.Core.Internals.HiCommands.FapiCommandImplementations
{
    /// <summary>
    /// Implements the command to set indicator battery interval.
    /// </summary>
    internal class SetBatteryIndicatorIntervalFapiCommand : Contracts.FapiHiCommandBase
    {
        /// <summary>
        /// Holds the step number set by ResolveInterval (Off 0, Fast 1, Medium 2, Slow 3), which is
        /// later cast into whichever step type the contract uses.
        /// </summary>
        private int _interval;
        private readonly Version _contractVersion;

        public SetBatteryIndicatorIntervalFapiCommand(IndicatorBatteryInterval interval, IUnknownStepCallback unknownStepCallback)
            : base(unknownStepCallback)
        {
            ResolveInterval(interval);
            _contractVersion = FapiRepository.GetContractVersion(FapiAccessLayer.ProductFapiService.Indicators.Service.Id);
        }

        /// <summary>
        /// Any enum value outside the four cases, such as an undefined integer cast to the enum,
        /// throws ArgumentOutOfRangeException from the constructor, so no command object is created
        /// for it.
        /// </summary>
        private void ResolveInterval(IndicatorBatteryInterval interval)
        {
            switch (interval)
            {
                case IndicatorBatteryInterval.Off:
                    _interval = 0;
                    break;
                case IndicatorBatteryInterval.Fast:
                    _interval = 1;
                    break;
                case IndicatorBatteryInterval.Medium:
                    _interval = 2;
                    break;
                case IndicatorBatteryInterval.Slow:
                    _interval = 3;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(interval), interval, null);
            }
        }

        protected override FapiRequest InitFapiRequest()
        {
            // Versions are matched exactly, so 2.0 or 4.0 fall through to the 3.1 types at the
            // end.
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                return ((FapiCommunication)CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_1>()
                    .SetIndicatorBatteryInterval((IndicatorBatteryIntervalStep_2_1)_interval)).SerializeFapiCommunicationRequest();
            }
            if (_contractVersion.Equals(new Version(2, 2)))
            {
                return ((FapiCommunication)CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_2_2>()
                    .SetIndicatorBatteryInterval((IndicatorBatteryIntervalStep_2_2)_interval)).SerializeFapiCommunicationRequest();
            }
            if (_contractVersion.Equals(new Version(3, 0)))
            {
                return ((FapiCommunication)CreateFapiCommunication()
                    .AsPermanentSetting()
                    .SelectService<Communication_3_0>()
                    .SetIndicatorBatteryInterval((IndicatorBatteryIntervalStep_3_0)_interval)).SerializeFapiCommunicationRequest();
            }
            // Fallback for any version not matched above. For example, Slow on contract 3.1 sends
            // step 3 cast to IndicatorBatteryIntervalStep_3_1.
            return ((FapiCommunication)CreateFapiCommunication()
                .AsPermanentSetting()
                .SelectService<Communication_3_1>()
                .SetIndicatorBatteryInterval((IndicatorBatteryIntervalStep_3_1)_interval)).SerializeFapiCommunicationRequest();
        }

        public override object Deserialize()
        { 
            // The branch order mirrors InitFapiRequest, so the viewer type matches the
            // communication type used for sending.
            if (_contractVersion.Equals(new Version(2, 1)))
            {
                // Returns the ID of the step held for the setting as a boxed int, not an error
                // code.
                int stepId = ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_1>()
                .IndicatorBatteryInterval.Value).ID;
                return stepId;
            }
            if (_contractVersion.Equals(new Version(2, 2)))
            {
              int stepId = ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_2_2>()
                .IndicatorBatteryInterval.Value).ID;
                return stepId;
            }
            if (_contractVersion.Equals(new Version(3, 0)))
            {
                int stepId = ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_0>()
                .IndicatorBatteryInterval.Value).ID;
                return stepId;
            }
            return ((Step)GetFapiSettingsViewer()
                .SelectService<SettingViewer_3_1>()
                .IndicatorBatteryInterval.Value).ID;
        }
    }
}
