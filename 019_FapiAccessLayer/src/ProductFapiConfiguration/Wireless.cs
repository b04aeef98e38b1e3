// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.Wireless
{
    public class CommandInput_RfOpModeStep_2_6 : Step
    {
        public static readonly CommandInput_RfOpModeStep_2_6 RF_off = new CommandInput_RfOpModeStep_2_6(0, "RF_off");
        public static readonly CommandInput_RfOpModeStep_2_6 RF_on = new CommandInput_RfOpModeStep_2_6(1, "RF_on");

        private CommandInput_RfOpModeStep_2_6(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { RF_off, RF_on };

        public static explicit operator CommandInput_RfOpModeStep_2_6(bool value) => value ? RF_on : RF_off;

        public static explicit operator CommandInput_RfOpModeStep_2_6(int id) =>
            Steps.OfType<CommandInput_RfOpModeStep_2_6>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_RfOpModeStep_2_6(id, id.ToString());
    }

    public class CommandInput_RfOpModeStep_2_7 : Step
    {
        public static readonly CommandInput_RfOpModeStep_2_7 RF_off = new CommandInput_RfOpModeStep_2_7(0, "RF_off");
        public static readonly CommandInput_RfOpModeStep_2_7 RF_on = new CommandInput_RfOpModeStep_2_7(1, "RF_on");

        private CommandInput_RfOpModeStep_2_7(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { RF_off, RF_on };

        public static explicit operator CommandInput_RfOpModeStep_2_7(bool value) => value ? RF_on : RF_off;

        public static explicit operator CommandInput_RfOpModeStep_2_7(int id) =>
            Steps.OfType<CommandInput_RfOpModeStep_2_7>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_RfOpModeStep_2_7(id, id.ToString());
    }

    public class CommandInput_RfOpModeStep_5_1 : Step
    {
        public static readonly CommandInput_RfOpModeStep_5_1 RF_off = new CommandInput_RfOpModeStep_5_1(0, "RF_off");
        public static readonly CommandInput_RfOpModeStep_5_1 RF_on = new CommandInput_RfOpModeStep_5_1(1, "RF_on");

        private CommandInput_RfOpModeStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { RF_off, RF_on };

        public static explicit operator CommandInput_RfOpModeStep_5_1(bool value) => value ? RF_on : RF_off;

        public static explicit operator CommandInput_RfOpModeStep_5_1(int id) =>
            Steps.OfType<CommandInput_RfOpModeStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_RfOpModeStep_5_1(id, id.ToString());
    }

    public class CommandInput_KeepAliveSendIntervalStep_2_6 : Step
    {
        private CommandInput_KeepAliveSendIntervalStep_2_6(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_KeepAliveSendIntervalStep_2_6(i, i.ToString())).ToList();

        public static explicit operator CommandInput_KeepAliveSendIntervalStep_2_6(int id) =>
            Steps.OfType<CommandInput_KeepAliveSendIntervalStep_2_6>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_KeepAliveSendIntervalStep_2_6(id, id.ToString());
    }

    public class CommandInput_KeepAliveSendIntervalStep_2_7 : Step
    {
        private CommandInput_KeepAliveSendIntervalStep_2_7(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_KeepAliveSendIntervalStep_2_7(i, i.ToString())).ToList();

        public static explicit operator CommandInput_KeepAliveSendIntervalStep_2_7(int id) =>
            Steps.OfType<CommandInput_KeepAliveSendIntervalStep_2_7>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_KeepAliveSendIntervalStep_2_7(id, id.ToString());
    }

    public class CommandInput_KeepAliveSendIntervalStep_2_8 : Step
    {
        private CommandInput_KeepAliveSendIntervalStep_2_8(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_KeepAliveSendIntervalStep_2_8(i, i.ToString())).ToList();

        public static explicit operator CommandInput_KeepAliveSendIntervalStep_2_8(int id) =>
            Steps.OfType<CommandInput_KeepAliveSendIntervalStep_2_8>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_KeepAliveSendIntervalStep_2_8(id, id.ToString());
    }

    public class CommandInput_KeepAliveSendIntervalStep_5_1 : Step
    {
        private CommandInput_KeepAliveSendIntervalStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_KeepAliveSendIntervalStep_5_1(i, i.ToString())).ToList();

        public static explicit operator CommandInput_KeepAliveSendIntervalStep_5_1(int id) =>
            Steps.OfType<CommandInput_KeepAliveSendIntervalStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_KeepAliveSendIntervalStep_5_1(id, id.ToString());
    }

    public class CommandInput_KeepAliveSendIntervalStep_5_3 : Step
    {
        private CommandInput_KeepAliveSendIntervalStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 8).Select(i => (Step)new CommandInput_KeepAliveSendIntervalStep_5_3(i, i.ToString())).ToList();

        public static explicit operator CommandInput_KeepAliveSendIntervalStep_5_3(int id) =>
            Steps.OfType<CommandInput_KeepAliveSendIntervalStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_KeepAliveSendIntervalStep_5_3(id, id.ToString());
    }

    public class MiBerTestResultStep_5_3 : Step
    {
        private MiBerTestResultStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new MiBerTestResultStep_5_3(i, i.ToString())).ToList();

        public static explicit operator MiBerTestResultStep_5_3(int id) =>
            Steps.OfType<MiBerTestResultStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new MiBerTestResultStep_5_3(id, id.ToString());
    }

    public class ResonanceCircuitQualityStep_5_3 : Step
    {
        private ResonanceCircuitQualityStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new ResonanceCircuitQualityStep_5_3(i, i.ToString())).ToList();

        public static explicit operator ResonanceCircuitQualityStep_5_3(int id) =>
            Steps.OfType<ResonanceCircuitQualityStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new ResonanceCircuitQualityStep_5_3(id, id.ToString());
    }

    public class RfAvailableStep_5_3 : Step
    {
        private RfAvailableStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new RfAvailableStep_5_3(i, i.ToString())).ToList();

        public static explicit operator RfAvailableStep_5_3(int id) =>
            Steps.OfType<RfAvailableStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new RfAvailableStep_5_3(id, id.ToString());
    }

    public class RfBootStateStep_5_3 : Step
    {
        private RfBootStateStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new RfBootStateStep_5_3(i, i.ToString())).ToList();

        public static explicit operator RfBootStateStep_5_3(int id) =>
            Steps.OfType<RfBootStateStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new RfBootStateStep_5_3(id, id.ToString());
    }

    public class RfOperatingModeStep_5_3 : Step
    {
        private RfOperatingModeStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new RfOperatingModeStep_5_3(i, i.ToString())).ToList();

        public static explicit operator RfOperatingModeStep_5_3(int id) =>
            Steps.OfType<RfOperatingModeStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new RfOperatingModeStep_5_3(id, id.ToString());
    }

    public class RfProductionTestStatusStep_5_3 : Step
    {
        private RfProductionTestStatusStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new RfProductionTestStatusStep_5_3(i, i.ToString())).ToList();

        public static explicit operator RfProductionTestStatusStep_5_3(int id) =>
            Steps.OfType<RfProductionTestStatusStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new RfProductionTestStatusStep_5_3(id, id.ToString());
    }

    public class SyncPulseTresholdStep_5_3 : Step
    {
        private SyncPulseTresholdStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new SyncPulseTresholdStep_5_3(i, i.ToString())).ToList();

        public static explicit operator SyncPulseTresholdStep_5_3(int id) =>
            Steps.OfType<SyncPulseTresholdStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new SyncPulseTresholdStep_5_3(id, id.ToString());
    }

    public class WirelessMiSyncStateStep_5_3 : Step
    {
        private WirelessMiSyncStateStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new WirelessMiSyncStateStep_5_3(i, i.ToString())).ToList();

        public static explicit operator WirelessMiSyncStateStep_5_3(int id) =>
            Steps.OfType<WirelessMiSyncStateStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new WirelessMiSyncStateStep_5_3(id, id.ToString());
    }

    public class WirelessMiTrimSuccessStep_5_3 : Step
    {
        private WirelessMiTrimSuccessStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new WirelessMiTrimSuccessStep_5_3(i, i.ToString())).ToList();

        public static explicit operator WirelessMiTrimSuccessStep_5_3(int id) =>
            Steps.OfType<WirelessMiTrimSuccessStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new WirelessMiTrimSuccessStep_5_3(id, id.ToString());
    }

    public class WlsMasterSlaveConfigOverrideStep_5_3 : Step
    {
        private WlsMasterSlaveConfigOverrideStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new WlsMasterSlaveConfigOverrideStep_5_3(i, i.ToString())).ToList();

        public static explicit operator WlsMasterSlaveConfigOverrideStep_5_3(int id) =>
            Steps.OfType<WlsMasterSlaveConfigOverrideStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new WlsMasterSlaveConfigOverrideStep_5_3(id, id.ToString());
    }

    public class WlsTestModeStep_5_3 : Step
    {
        private WlsTestModeStep_5_3(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(0, 4).Select(i => (Step)new WlsTestModeStep_5_3(i, i.ToString())).ToList();

        public static explicit operator WlsTestModeStep_5_3(int id) =>
            Steps.OfType<WlsTestModeStep_5_3>().FirstOrDefault(s => s.ID == id) ?? new WlsTestModeStep_5_3(id, id.ToString());
    }
}
