using System;
using System.Collections.Generic;
using System.Linq;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Manager.AudioShoeManager;
using BleWrapper.Core.Internals.Manager.BabyBoomerManager;
using BleWrapper.Core.Internals.Manager.ConfigurationManager;
using BleWrapper.Core.Internals.Manager.IntelliZoomManager;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Internals.Manager.ProtocolsManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;

namespace BleWrapper.Core.Internals.Manager.HearingSystem
{
    /// <summary>
    /// One or two hearing aids found together in a scan, with the managers that work on them.
    /// </summary>
    internal class BleHearingSystem : IBleHearingSystemInternal
    {
        private readonly string _name;
        private readonly List<BleHearingAid> _hearingAids;
        private ConnectionState _connectionState;

        public event EventHandler<ConnectionStateChangeArgs> ConnectionStateChanged;

        public BleHearingSystem(string name, IEnumerable<BleHearingAid> hearingAids, IActiveProgramInfoProtocol activeProgramInfoProtocol,
            IFapiCommandProtocol fapiCommandProtocol, IAdvancedCommandProtocol advancedCommandProtocol)
        {
            _name = name;
            _hearingAids = hearingAids.OrderBy(aid => aid.Side).ToList();
            foreach (var hearingAid in _hearingAids)
            {
                hearingAid.HearingSystem = this;
                hearingAid.ConnectionStateChanged += OnHearingAidConnectionStateChanged;
            }

            _connectionState = ConnectionState;

            ProtocolsManagerInternal = new BleProtocolsManager(this);
            FapiServiceManager = new FapiServiceManager(this);
            ActiveProgramInfoManager = new ActiveProgramInfoManager(this);
            DeviceStateManager = new DeviceStateManager(this);
            DiscoveryInformationManager = new DiscoveryInformationManager(this);
            ProgramManager = new ProgramManager(this, activeProgramInfoProtocol);
            SlnfManager = new SlnfManager(this, activeProgramInfoProtocol);
            MotionManager = new MotionManager(this);
            FirmwareVersionManager = new FirmwareVersionManager(this);
            RuleSetVersionManager = new RuleSetVersionManager(this, fapiCommandProtocol);
            ProgrammingServiceManager = new ProgrammingServiceManager(this);
            BatteryManager = new BatteryManager(this);
            ConfigurationManagerInternal = new ConfigurationManager(this, fapiCommandProtocol);
            AudioShoeManager = new BleAudioShoeManager(this, activeProgramInfoProtocol);
            BabyBoomerManager = new BleBabyBoomerManager(this, activeProgramInfoProtocol, fapiCommandProtocol);
            IntelliZoomManager = new BleIntelliZoomManager(this, activeProgramInfoProtocol, advancedCommandProtocol, fapiCommandProtocol);
            MaskModeManager = new BleMaskModeManager(this, activeProgramInfoProtocol, fapiCommandProtocol);
        }

        internal IReadOnlyList<BleHearingAid> HearingAidsInternal => _hearingAids;

        public IBleHearingAid Left => _hearingAids.FirstOrDefault(aid => aid.Side == Side.Left);

        public IBleHearingAid Right => _hearingAids.FirstOrDefault(aid => aid.Side == Side.Right);

        public IEnumerable<IBleHearingAid> HearingAids => _hearingAids;

        public IEnumerable<Side> Sides => _hearingAids.Select(aid => aid.Side);

        public Side MasterSide => HasLeft() ? Side.Left : Side.Right;

        /// <summary>
        /// Connected while at least one hearing aid is connected.
        /// </summary>
        public ConnectionState ConnectionState => _hearingAids.Any(aid => aid.ConnectionState == ConnectionState.Connected)
            ? ConnectionState.Connected
            : ConnectionState.Disconnected;

        public IBleDeviceStateManager DeviceStateManager { get; }
        public IBleDiscoveryInformationManager DiscoveryInformationManager { get; }
        public IBleProgramManager ProgramManager { get; }
        public IBleMotionManager MotionManager { get; }
        public IBleFirmwareVersionManager FirmwareVersionManager { get; }
        public IBleRuleSetVersionManager RuleSetVersionManager { get; }
        public IBleProgrammingServiceManager ProgrammingServiceManager { get; }
        public IBleBatteryManager BatteryManager { get; }
        public IBleAudioShoeManager AudioShoeManager { get; }
        public IBleBabyBoomerManager BabyBoomerManager { get; }
        public IBleIntelliZoomManager IntelliZoomManager { get; }
        public IBleMaskModeManager MaskModeManager { get; }
        public IActiveProgramInfoManager ActiveProgramInfoManager { get; }
        public IFapiServiceManager FapiServiceManager { get; }
        public ISlnfManager SlnfManager { get; }
        public IBleProtocolsManagerInternal ProtocolsManagerInternal { get; }
        public IConfigurationManagerInternal ConfigurationManagerInternal { get; }

        public bool HasLeft() => Left != null;

        public bool HasRight() => Right != null;

        public bool IsMonaural() => _hearingAids.Count == 1;

        public bool IsBinaural() => HasLeft() && HasRight();

        public IBleHearingAid GetHearingAid(Side side) => _hearingAids.FirstOrDefault(aid => aid.Side == side);

        public IBleHearingAidInternal GetHearingAidInternal(Side side)
        {
            return _hearingAids.FirstOrDefault(aid => aid.Side == side) ?? throw new InvalidSideException(side);
        }

        public override string ToString() => _name;

        public string ToString(Side side) => $"{_name} [{side}]";

        private void OnHearingAidConnectionStateChanged(object sender, ConnectionState e)
        {
            var state = ConnectionState;
            if (state == _connectionState)
            {
                return;
            }

            _connectionState = state;
            ConnectionStateChanged?.Invoke(this, new ConnectionStateChangeArgs(state));
        }
    }
}
