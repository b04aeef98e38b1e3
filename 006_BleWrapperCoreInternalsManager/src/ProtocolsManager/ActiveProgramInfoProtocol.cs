using System;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.GattServices.HiService;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.Models;

namespace BleWrapper.Core.Internals.Manager.ProtocolsManager
{
    /// <summary>
    /// Decodes active program info. The version follows from the characteristic id; each version
    /// adds fields: [program, audio shoe (v2), baby boomer and IntelliZoom (v3), mask mode (v4),
    /// SLNF (v5)].
    /// </summary>
    internal class ActiveProgramInfoProtocol : IActiveProgramInfoProtocol
    {
        public ProgramId ToProgramId(Guid id, byte[] data) => (ProgramId)(int)Field(id, data, 0, 1);

        public AudioShoeState ToAudioShoeDetected(Guid id, byte[] data) => (AudioShoeState)(int)Field(id, data, 1, 2);

        public BabyBoomer ToBabyBoomerState(Guid id, byte[] data) => (BabyBoomer)(int)Field(id, data, 2, 3);

        public IntelliZoomPosition ToIntelliZoomState(Guid id, byte[] data) => (IntelliZoomPosition)(int)Field(id, data, 3, 3);

        public MaskMode ToMaskModeState(Guid id, byte[] data) => (MaskMode)(int)Field(id, data, 4, 4);

        public SlnfInfo ToSlnfInfo(Guid id, byte[] data) => (SlnfInfo)Field(id, data, 5, 5);

        private static byte Field(Guid id, byte[] data, int index, int sinceVersion)
        {
            var version = Array.IndexOf(ActiveProgramInfo.Versions, id) + 1;
            if (version < sinceVersion)
            {
                throw new ActiveProgramInfoVersionDoesNotSupportException(new Version(version, 0));
            }

            return data != null && data.Length > index ? data[index] : (byte)0;
        }
    }

    /// <summary>
    /// Commands over the advanced control characteristic: [command, value].
    /// </summary>
    internal class AdvancedCommandProtocol : IAdvancedCommandProtocol
    {
        private const byte IntelliZoomCommand = 0x01;

        public async Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken)
        {
            await hearingSystem.GetHearingAidInternal(side).BleDevice.WriteAsync(HiService.Service, AdvanceControlCommand.Characteristic,
                new[] { IntelliZoomCommand, Convert.ToByte(intelliZoomPosition) }, cancellationToken);
            return true;
        }
    }
}
