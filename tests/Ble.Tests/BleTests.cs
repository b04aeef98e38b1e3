using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BleHearingAidAccess.Contracts;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Manager.HearingSystem;
using BleWrapper.Core.Internals.Manager.ProtocolsManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;
using SimulatedHearingAids;
using Xunit;

namespace Ble.Tests
{
    [Collection("SimulatedRadio")]
    public class BleTests
    {
        internal static async Task<(BleWrapperService Wrapper, IBleHearingSystemInternal System)> DiscoverAsync(bool select = true)
        {
            SimulatedBleRadio.Reset();
            var wrapper = new BleWrapperService(new ActiveProgramInfoProtocol(), new FapiCommandProtocol(null, null), new AdvancedCommandProtocol());
            var results = new List<IDiscoveryResult>();
            await wrapper.DiscoverHearingSystemsAsync(r => { results.Remove(r); results.Add(r); }, CancellationToken.None);
            var system = (IBleHearingSystemInternal)Assert.Single(results).HearingSystem;
            if (select)
            {
                await wrapper.SelectAsync(system, CancellationToken.None);
            }

            return (wrapper, system);
        }

        [Fact]
        public async Task Scan_FindsThePair_AndSelectConnectsAndBondsBothSides()
        {
            var (wrapper, system) = await DiscoverAsync();

            Assert.True(system.IsBinaural());
            Assert.Same(system, wrapper.SelectedHearingSystem);
            Assert.All(system.HearingAids, aid =>
            {
                Assert.Equal(ConnectionState.Connected, aid.ConnectionState);
                Assert.Equal(BleWrapper.Core.Models.BondState.Bonded, aid.BondState);
            });
            Assert.Equal(new Version(2, 1, 0), await system.FirmwareVersionManager.GetFirmwareVersionAsync(Side.Right, CancellationToken.None));
            Assert.Equal("Sim", system.DiscoveryInformationManager.GetBrand(Side.Left).ToString());
        }

        [Fact]
        public async Task Disconnect_IsReportedPerSide_AndGattAccessFails()
        {
            var (_, system) = await DiscoverAsync();
            var changes = new List<ConnectionStatusChangeArgs>();
            system.DeviceStateManager.ConnectionStatusChanged += (s, e) => changes.Add(e);

            SimulatedBleRadio.Devices.Single(d => d.IsLeft).Disconnect();

            var change = Assert.Single(changes);
            Assert.Equal((Side.Left, ConnectionState.Disconnected), (change.Side, change.ConnectionState));
            Assert.Equal(BleConnectionState.Disconnected, system.DeviceStateManager.GetConnectionStatus(Side.Left));
            Assert.Equal(ConnectionState.Connected, system.ConnectionState);
            await Assert.ThrowsAsync<NotConnectedException>(() =>
                system.MotionManager.WriteMotionInfoAsync(MotionInformation.Walking, CancellationToken.None, ReceiverSide.Left));
        }

        [Fact]
        public async Task Protocols_AreDetectedFromTheCharacteristicsTheAidOffers()
        {
            var (_, system) = await DiscoverAsync();
            var protocols = system.ProtocolsManagerInternal;

            Assert.True(protocols.SupportsFapiProtocol(Side.Left));
            Assert.True(protocols.SupportsProgrammingService(Side.Left));
            Assert.False(await protocols.SupportsAdvancedControlProtocol(Side.Left));
            Assert.False(await protocols.SupportsBasicControlProtocol(Side.Left));
            Assert.True(await protocols.SupportsConfigFileProtocol(Side.Left));
            Assert.Equal(new Version(5, 0), await protocols.GetActiveProgramInfoVersion(Side.Left));
        }

        [Fact]
        public async Task ProgramWrite_IsReadBackAndRaisesProgramChanged()
        {
            var (_, system) = await DiscoverAsync();
            Assert.Equal(ProgramId.Hp1, await system.ProgramManager.GetCurrentProgramIdAsync(Side.Right, CancellationToken.None));
            var changed = new TaskCompletionSource<ProgramInfoChangedArgs>();
            system.ProgramManager.ProgramChanged += (s, e) => changed.TrySetResult(e);

            Assert.True(await new FapiCommandProtocol(null, null).WriteProgramAsync(ProgramId.Hp3, system, Side.Right, CancellationToken.None));

            var args = await changed.Task.WaitAsync(TimeSpan.FromSeconds(5));
            Assert.Equal((Side.Right, ProgramId.Hp3), (args.Side, args.ProgramId));
            Assert.Equal(ProgramId.Hp3, await system.ProgramManager.GetCurrentProgramIdAsync(Side.Right, CancellationToken.None));
        }

        [Fact]
        public async Task HearingAidAccess_Connect_ThrowsForAnUnbondedAid()
        {
            var (_, system) = await DiscoverAsync(select: false);
            await SimulatedBleRadio.Devices.Single(d => d.IsLeft).ConnectAsync(CancellationToken.None);
            var aid = new global::BleHearingAidAccess.BleHearingAid(system, Side.Left, new NullLogger());

            await Assert.ThrowsAsync<BleHearingAidNotPairedException>(() => aid.Connect(500, 1));
        }

        [Fact]
        public async Task HearingAidAccess_I2CSendFrame_GetsTheAnswer_OrTimesOut()
        {
            var (_, system) = await DiscoverAsync();
            var aid = new global::BleHearingAidAccess.BleHearingAid(system, Side.Right, new NullLogger());
            Assert.True(await aid.Connect(1000, 1));

            var answer = new byte[3];
            await aid.I2CSendFrame(new byte[] { 1, 2, 3 }, answer, 1000);
            Assert.Equal(new byte[] { 1, 2, 3 }, answer);

            var error = await Assert.ThrowsAsync<TaltalinProgrammingServiceException>(() => aid.I2CSendFrame(new byte[] { 9 }, new byte[4], 200));
            Assert.Equal(DORVINIX.SAT.FittingApps.FitAppBaseContracts.CloudProErrorCode.SPRESPTimeout, error.ErrorCode);
        }

        private class NullLogger : Logger.Contracts.ILogger
        {
            public void Log(Logger.Contracts.LogMessage message) { }
            public void LogAndPopulate(string source, string message, IDictionary<string, string> properties = null, string caller = null) { }
            public void LogAndPopulate(Logger.Contracts.LogMessage message, IDictionary<string, string> properties = null, string caller = null) { }
        }
    }
}
