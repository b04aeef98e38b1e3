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
        internal static async Task<(BleWrapperService Wrapper, IBleHearingSystemInternal System)> DiscoverAsync()
        {
            SimulatedBleRadio.Reset();
            var wrapper = new BleWrapperService(new ActiveProgramInfoProtocol(), new FapiCommandProtocol(null, null), new AdvancedCommandProtocol());
            var results = new List<IDiscoveryResult>();
            await wrapper.DiscoverHearingSystemsAsync(r => { results.Remove(r); results.Add(r); }, CancellationToken.None);
            var system = (IBleHearingSystemInternal)Assert.Single(results).HearingSystem;
            await wrapper.SelectAsync(system, CancellationToken.None);

            return (wrapper, system);
        }

        [Fact]
        public async Task GattAccessToADisconnectedSideFails()
        {
            var (_, system) = await DiscoverAsync();

            SimulatedBleRadio.Devices.Single(d => d.IsLeft).Disconnect();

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
        public async Task HearingAidAccess_I2CSendFrame_TimesOutWithoutAnAnswer()
        {
            var (_, system) = await DiscoverAsync();
            var aid = new global::BleHearingAidAccess.BleHearingAid(system, Side.Right, new NullLogger());
            Assert.True(await aid.Connect(1000, 1));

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
