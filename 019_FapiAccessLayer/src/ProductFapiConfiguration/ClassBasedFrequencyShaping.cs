// Generated FAPI access layer (service descriptions, request builders, setting viewers) for the
// services the app uses. Each member names its service parameter; the framework carries it.
using System.Collections.Generic;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiConfiguration.ClassBasedFrequencyShaping
{
    public class CommandInput_CbfsClassSelectionStep_5_1 : Step
    {
        public static readonly CommandInput_CbfsClassSelectionStep_5_1 Relax = new CommandInput_CbfsClassSelectionStep_5_1(0, "Relax");
        public static readonly CommandInput_CbfsClassSelectionStep_5_1 Car = new CommandInput_CbfsClassSelectionStep_5_1(1, "Car");
        public static readonly CommandInput_CbfsClassSelectionStep_5_1 Music = new CommandInput_CbfsClassSelectionStep_5_1(2, "Music");
        public static readonly CommandInput_CbfsClassSelectionStep_5_1 Challenging = new CommandInput_CbfsClassSelectionStep_5_1(4, "Challenging");
        public static readonly CommandInput_CbfsClassSelectionStep_5_1 NoiseShield = new CommandInput_CbfsClassSelectionStep_5_1(5, "NoiseShield");

        private CommandInput_CbfsClassSelectionStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } = new List<Step> { Relax, Car, Music, Challenging, NoiseShield };

        public static explicit operator CommandInput_CbfsClassSelectionStep_5_1(int id) =>
            Steps.OfType<CommandInput_CbfsClassSelectionStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CommandInput_CbfsClassSelectionStep_5_1(id, id.ToString());
    }

    public class CbfsGainOffsetCarStep_5_1 : Step
    {
        private CbfsGainOffsetCarStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-64, 128).Select(i => (Step)new CbfsGainOffsetCarStep_5_1(i, i.ToString())).ToList();

        public static explicit operator CbfsGainOffsetCarStep_5_1(int id) =>
            Steps.OfType<CbfsGainOffsetCarStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CbfsGainOffsetCarStep_5_1(id, id.ToString());
    }

    public class CbfsGainOffsetMusicStep_5_1 : Step
    {
        private CbfsGainOffsetMusicStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-64, 128).Select(i => (Step)new CbfsGainOffsetMusicStep_5_1(i, i.ToString())).ToList();

        public static explicit operator CbfsGainOffsetMusicStep_5_1(int id) =>
            Steps.OfType<CbfsGainOffsetMusicStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CbfsGainOffsetMusicStep_5_1(id, id.ToString());
    }

    public class CbfsGainOffsetRelaxStep_5_1 : Step
    {
        private CbfsGainOffsetRelaxStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-64, 128).Select(i => (Step)new CbfsGainOffsetRelaxStep_5_1(i, i.ToString())).ToList();

        public static explicit operator CbfsGainOffsetRelaxStep_5_1(int id) =>
            Steps.OfType<CbfsGainOffsetRelaxStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CbfsGainOffsetRelaxStep_5_1(id, id.ToString());
    }

    public class CbfsGainOffsetChallengingStep_5_1 : Step
    {
        private CbfsGainOffsetChallengingStep_5_1(int id, string name) : base(id, name)
        {
        }

        public static IReadOnlyList<Step> Steps { get; } =
            Enumerable.Range(-64, 128).Select(i => (Step)new CbfsGainOffsetChallengingStep_5_1(i, i.ToString())).ToList();

        public static explicit operator CbfsGainOffsetChallengingStep_5_1(int id) =>
            Steps.OfType<CbfsGainOffsetChallengingStep_5_1>().FirstOrDefault(s => s.ID == id) ?? new CbfsGainOffsetChallengingStep_5_1(id, id.ToString());
    }
}
