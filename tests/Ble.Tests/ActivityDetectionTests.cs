using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ActivityDetection.Core;
using Android.Gms.Location;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.Manager;
using SimulatedHearingAids;
using Xunit;

namespace Ble.Tests
{
    [Collection("SimulatedRadio")]
    public class ActivityDetectionTests
    {
        private class PermissionManager : IPermissionManager
        {
            public PermissionStatus Status { get; set; } = PermissionStatus.Granted;

            public PermissionStatus GetPermissionStatus(PermissionType permissionType) => Status;

            public Task<Permission> RequestPermissionAsync(PermissionType permissionType, CancellationToken cancellationToken = default) =>
                Task.FromResult(new Permission(permissionType, Status));

            public void OnPermissionRequestResult(string[] permissions, int[] grantResults) { }
        }

        private static async Task<byte> MotionOf(bool left)
        {
            var motion = await SimulatedBleRadio.Devices.Single(d => d.IsLeft == left)
                .ReadAsync(SimulatedBleDevice.HiService, SimulatedBleDevice.MotionInformationCharacteristic, CancellationToken.None);
            return motion[0];
        }

        private static async Task Eventually(Func<Task<bool>> condition)
        {
            for (var i = 0; i < 100 && !await condition(); i++)
            {
                await Task.Delay(20);
            }

            Assert.True(await condition());
        }

        [Fact]
        public async Task OnFootCountsAsWalking_SoOnlyChangedActivitiesReachListenersAndTheAids()
        {
            var (_, system) = await BleTests.DiscoverAsync();
            IActivityDetectionManager manager = new ActivityDetection.Droid.ActivityDetectionManager(new PermissionManager());
            var received = new List<MotionInformation>();
            manager.MotionInformationChanged += (s, e) => received.Add(e);

            Assert.True(await manager.StartActivityDetection(CancellationToken.None, system));
            ActivityRecognition.Deliver(DetectedActivity.Walking);
            await Eventually(async () => await MotionOf(true) == (byte)MotionInformation.Walking && await MotionOf(false) == (byte)MotionInformation.Walking);
            ActivityRecognition.Deliver(DetectedActivity.OnFoot);
            ActivityRecognition.Deliver(DetectedActivity.Running);

            Assert.Equal(new[] { MotionInformation.Walking, MotionInformation.Running }, received);
            await Eventually(async () => await MotionOf(true) == (byte)MotionInformation.Running && await MotionOf(false) == (byte)MotionInformation.Running);
            Assert.True(await manager.StopActivityDetection(CancellationToken.None));
        }
    }
}
