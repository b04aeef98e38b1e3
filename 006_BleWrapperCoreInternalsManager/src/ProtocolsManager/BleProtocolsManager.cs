/*
 * Works out which communication protocols each side's hearing aid supports by querying its BLE
 * device for particular services or characteristics. For most protocols the answer is cached per
 * side in a three-state field, so later calls skip the device query. Each public check reads the
 * cached state through a private getter and returns at once unless it is NotTested. Otherwise it
 * queries the device through HearingSystem and stores the result through a private setter, which
 * also logs it. The active program info check and the last characteristic check do not use the
 * cache and query the device on every call.
 */
namespace BleWrapper.Core.Internals.Manager.ProtocolsManager
{
    using BleWrapper.Core.Contracts;
    using BleWrapper.Core.Internals.Contracts;
    using BleWrapper.Core.Internals.GattServices.FapiService;
    using BleWrapper.Core.Internals.GattServices.HiService;
    using BleWrapper.Core.Internals.GattServices.ProgrammingService;
    using Foundation.Core.BusinessLayer.DataStructures.Configuration;
    using Foundation.Core.BusinessLayer.Logger;
    using System;
    using System.Threading.Tasks;

    internal class BleProtocolsManager : IBleProtocolsManagerInternal
    {
        /// <summary>
        /// Each protocol has a Left and a Right field, starting at NotTested. NotTested means the
        /// device has not been asked yet. Once a check stores Supported or NotSupported, no member
        /// of this class sets the field back, so that answer holds for the life of the instance.
        /// </summary>
        private ProtocolState _fapiLeft = ProtocolState.NotTested;

        private ProtocolState _fapiRight = ProtocolState.NotTested;

        private ProtocolState _programmingLeft = ProtocolState.NotTested;

        private ProtocolState _programmingRight = ProtocolState.NotTested;

        private ProtocolState _advancedControlLeft = ProtocolState.NotTested;

        private ProtocolState _advancedControlRight = ProtocolState.NotTested;

        private ProtocolState _basicControlLeft = ProtocolState.NotTested;

        private ProtocolState _basicControlRight = ProtocolState.NotTested;

        private ProtocolState _configFileLeft = ProtocolState.NotTested;

        private ProtocolState _configFileRight = ProtocolState.NotTested;

        /// <summary>
        /// Source of the per-side hearing aid whose BleDevice is queried. It also supplies the side
        /// label passed to every log message through ToString(side).
        /// </summary>
        internal IBleHearingSystemInternal HearingSystem { get; }

        public BleProtocolsManager(IBleHearingSystemInternal hearingSystem)
        {
            HearingSystem = hearingSystem;
        }

        /// <summary>
        /// Only a service-level check, with no characteristic. The first call for a side queries
        /// the device and caches the answer, and later calls return the cached value.
        /// </summary>
        public bool SupportsFapiProtocol(Side side)
        {
            var state = GetFapiProtocolState(side);
            if (state != ProtocolState.NotTested)
            {
                return state == ProtocolState.Supported;
            }

            // The value returned by HasServiceAsync is used directly as a bool, with no await, so
            // this method stays synchronous.
            var isSupported = HearingSystem.GetHearingAidInternal(side).BleDevice
                                           .HasServiceAsync(FapiService.Service);

            // Caching NotSupported as well as Supported keeps a device without the service from
            // being queried again.
            SetFapiProtocolState(side, isSupported ? ProtocolState.Supported : ProtocolState.NotSupported);
            return isSupported;
        }

        /// <summary>
        /// Check if the device has protocol FAb.
        /// </summary>
        public bool SupportsProgrammingService(Side side)
        {
            var state = GetProgrammingProtocolState(side);
            if (state != ProtocolState.NotTested)
            {
                return state == ProtocolState.Supported;
            }

            // The same service-level check as the Fapi one, against ProgrammingService.Service,
            // with its own pair of cached fields.
            var isSupported = HearingSystem.GetHearingAidInternal(side).BleDevice
                                           .HasServiceAsync(ProgrammingService.Service);

            SetProgrammingProtocolState(side, isSupported ? ProtocolState.Supported : ProtocolState.NotSupported);
            return isSupported;
        }

        public async Task<bool> SupportsAdvancedControlProtocol(Side side)
        {
            var state = GetAdvancedControlProtocolState(side);
            if (state != ProtocolState.NotTested)
            {
                return state == ProtocolState.Supported;
            }

            // The service alone is not enough here. The check looks for
            // AdvanceControlCommand.Characteristic inside HiService.Service, so a device that has
            // the service but lacks this characteristic is cached as NotSupported.
            var isSupported = await HearingSystem.GetHearingAidInternal(side).BleDevice
                                           .HasCharacteristicAsync(HiService.Service, AdvanceControlCommand.Characteristic);

            SetAdvancedControlProtocolState(side, isSupported ? ProtocolState.Supported : ProtocolState.NotSupported);
            return isSupported;
        }

        public async Task<bool> SupportsBasicControlProtocol(Side side)
        {
            var state = GetBasicControlProtocolState(side);
            if (state != ProtocolState.NotTested)
            {
                return state == ProtocolState.Supported;
            }

            // Unlike the other characteristic checks, this call passes an extra identifier after
            // the characteristic. The answer depends on how HasCharacteristicAsync uses that
            // argument.
            var isSupported = await HearingSystem.GetHearingAidInternal(side).BleDevice
                                           .HasCharacteristicAsync(HiService.Service,
                                                                   BasicControlCommand.Characteristic,
                                                                   Guid.Parse("c8f747ac-21b2-45b8-87f8-bd49a13eff49"));

            SetBasicControlProtocolState(side, isSupported ? ProtocolState.Supported : ProtocolState.NotSupported);
            return isSupported;
        }

        /// <summary>
        /// This characteristic contains meta information of the active program.
        /// Version 2: 'c8f7fac0-21b2-45b8-87f8-bd49a13eff49'
        /// Version 3: 'c8f7a5ab-21b2-45b8-87f8-bd49a13eff49'
        /// Version 4: 'c8f79346-21b2-45b8-87f8-bd49a13eff49'
        /// Version 5: 'c8f7ac86-21b2-45b8-87f8-bd49a13eff49'
        /// The version 1 is hardcoded ('8b8225e0-0f0c-40bb-b422-3770fa72a864')
        /// </summary>
        /// <returns>The version of the active program info </returns>
        public async Task<Version> GetActiveProgramInfoVersion(Side side)
        {
            // The version is read from the Id of the characteristic the device returns for
            // ActiveProgramInfo.Characteristic. Nothing is cached, so every call queries the
            // device.
            var characteristic = await HearingSystem.GetHearingAidInternal(side).BleDevice.GetCharacteristicAsync(
                HiService.Service, ActiveProgramInfo.Characteristic);

            // Each branch compares the Id with one fixed identifier from the summary above and
            // maps it to a major version with minor 0. For example, a match on the second
            // identifier returns 2.0.
            if (characteristic.Id.Equals(Guid.Parse("8b8225e0-0f0c-40bb-b422-3770fa72a864")))
            {
                return  new Version(1, 0);
            }
            else if (characteristic.Id.Equals(Guid.Parse("c8f7fac0-21b2-45b8-87f8-bd49a13eff49")))
            {
                return new Version(2, 0);
            }
            else if (characteristic.Id.Equals(Guid.Parse("c8f7a5ab-21b2-45b8-87f8-bd49a13eff49")))
            {
                return new Version(3, 0);
            }
            else if (characteristic.Id.Equals(Guid.Parse("c8f79346-21b2-45b8-87f8-bd49a13eff49")))
            {
                return new Version(4, 0);
            }
            else if (characteristic.Id.Equals(Guid.Parse("c8f7ac86-21b2-45b8-87f8-bd49a13eff49")))
            {
                return new Version(5, 0);
            }
            else
            {
                // An Id that matches none of the listed identifiers gives 0.0 rather than an
                // exception. Callers can treat 0.0 as an unknown version.
                return new Version(0, 0);
            }
        }

        public async Task<bool> SupportsConfigFileProtocol(Side side)
        {
            var state = GetConfigFileProtocolState(side);
            if (state != ProtocolState.NotTested)
            {
                return state == ProtocolState.Supported;
            }

            // The same characteristic-level check and per-side caching as the control protocols,
            // here for ConfigurationFile.Characteristic.
            var isSupported = await HearingSystem.GetHearingAidInternal(side).BleDevice
                                           .HasCharacteristicAsync(HiService.Service, ConfigurationFile.Characteristic);

            SetConfigFileProtocolState(side, isSupported ? ProtocolState.Supported : ProtocolState.NotSupported);
            return isSupported;
        }


        /// <summary>
        /// Unlike the other Supports methods, this check has no state fields and calls
        /// HasCharacteristicAsync on every call.
        /// </summary>
        public async Task<bool> SupportsFitBitProtocol(Side side)
        {
            return await HearingSystem.GetHearingAidInternal(side).BleDevice
                .HasCharacteristicAsync(HiService.Service, Fb4HData.Characteristic);
        }

        private ProtocolState GetFapiProtocolState(Side side)
        {
            // Any side other than Left reads the Right field. The other getters below follow the
            // same pattern.
            return (side == Side.Left) ? _fapiLeft : _fapiRight;
        }

        private void SetFapiProtocolState(Side side, ProtocolState value)
        {
            // Only Left and Right store a value. Any other side leaves both fields unchanged, so
            // that side stays NotTested and is queried again on the next call.
            switch (side)
            {
                case Side.Left:
                    _fapiLeft = value;
                    break;
                case Side.Right:
                    _fapiRight = value;
                    break;
            }
            // The log line is written even when the switch stored nothing. It records the result
            // of every query made for this protocol.
            Log.Message($"Fapi Protocol Support: { value }.", HearingSystem.ToString(side));
        }

        private ProtocolState GetProgrammingProtocolState(Side side)
        {
            // Same Left/Right selection as the Fapi getter, for the programming fields.
            return (side == Side.Left) ? _programmingLeft : _programmingRight;
        }

        private void SetProgrammingProtocolState(Side side, ProtocolState value)
        {
            // Stores and logs in the same way as SetFapiProtocolState, for the programming fields.
            switch (side)
            {
                case Side.Left:
                    _programmingLeft = value;
                    break;
                case Side.Right:
                    _programmingRight = value;
                    break;
            }
            Log.Message($"Programming Protocol Support: { value }.", HearingSystem.ToString(side));
        }

        private ProtocolState GetAdvancedControlProtocolState(Side side)
        {
            // Reads the cached AdvancedControl state. Any side other than Left falls through to
            // the Right field.
            return (side == Side.Left) ? _advancedControlLeft : _advancedControlRight;
        }

        private void SetAdvancedControlProtocolState(Side side, ProtocolState value)
        {
            // The AdvancedControl setter keeps the same rule: a side other than Left or Right
            // stores nothing but is still logged.
            switch (side)
            {
                case Side.Left:
                    _advancedControlLeft = value;
                    break;
                case Side.Right:
                    _advancedControlRight = value;
                    break;
            }
            Log.Message($"AdvancedControl Protocol Support: { value }.", HearingSystem.ToString(side));
        }

        private ProtocolState GetBasicControlProtocolState(Side side)
        {
            // Reads the cached BasicControl state with the same Left/else-Right choice.
            return (side == Side.Left) ? _basicControlLeft : _basicControlRight;
        }

        private void SetBasicControlProtocolState(Side side, ProtocolState value)
        {
            // The BasicControl setter uses the same switch, so an unknown side is logged but stays
            // uncached.
            switch (side)
            {
                case Side.Left:
                    _basicControlLeft = value;
                    break;
                case Side.Right:
                    _basicControlRight = value;
                    break;
            }
            Log.Message($"BasicControl Protocol Support: { value }.", HearingSystem.ToString(side));
        }

        private ProtocolState GetConfigFileProtocolState(Side side)
        {
            // Reads the cached ConfigFile state. A side other than Left maps to the Right field.
            return (side == Side.Left) ? _configFileLeft : _configFileRight;
        }

        private void SetConfigFileProtocolState(Side side, ProtocolState value)
        {
            // The ConfigFile setter follows the same store-then-log order as the other setters.
            switch (side)
            {
                case Side.Left:
                    _configFileLeft = value;
                    break;
                case Side.Right:
                    _configFileRight = value;
                    break;
            }
            Log.Message($"ConfigFile Protocol Support: { value }.", HearingSystem.ToString(side));
        }
    }
}
