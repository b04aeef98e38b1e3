// Stand-in device: the FAPI services (id, name, contract version) the simulated hearing aids
// implement. The ids are the ones the access layer's Service classes carry.
using System;
using System.Collections.Generic;

namespace SimulatedHearingAids
{
    public class SimulatedFapiService
    {
        public SimulatedFapiService(string name, int id, Version version)
        {
            Name = name;
            Id = id;
            Version = version;
        }

        public string Name { get; }

        public int Id { get; }

        public Version Version { get; }
    }

    public static class SimulatedFapiCatalogue
    {
        public static IReadOnlyList<SimulatedFapiService> Services { get; } = new List<SimulatedFapiService>
        {
            new SimulatedFapiService("AuxMode", 1, new Version(4, 0)),
            new SimulatedFapiService("ChannelGain", 2, new Version(3, 3)),
            new SimulatedFapiService("ClassBasedFrequencyShaping", 3, new Version(5, 1)),
            new SimulatedFapiService("Datalogging", 4, new Version(9, 3)),
            new SimulatedFapiService("DigitalAssistant", 5, new Version(1, 0)),
            new SimulatedFapiService("FourBandEqualizer", 6, new Version(3, 0)),
            new SimulatedFapiService("GeneralHearingInstrumentDescription", 7, new Version(3, 1)),
            new SimulatedFapiService("Indicators", 8, new Version(3, 1)),
            new SimulatedFapiService("ManualSteerableBeam", 9, new Version(1, 0)),
            new SimulatedFapiService("MicMode", 10, new Version(6, 0)),
            new SimulatedFapiService("NaturalFocus", 11, new Version(2, 1)),
            new SimulatedFapiService("OwnVoiceDetection", 12, new Version(3, 0)),
            new SimulatedFapiService("PowerManagement", 13, new Version(7, 0)),
            new SimulatedFapiService("ProgramHandling", 14, new Version(2, 2)),
            new SimulatedFapiService("RcuConfiguration", 15, new Version(2, 3)),
            new SimulatedFapiService("SignalRouting", 16, new Version(8, 0)),
            new SimulatedFapiService("TinnitusTherapy", 17, new Version(3, 1)),
            new SimulatedFapiService("UserConfigurableFeatures", 18, new Version(3, 2)),
            new SimulatedFapiService("UserControl", 19, new Version(5, 0)),
            new SimulatedFapiService("VersionInfo", 20, new Version(2, 3)),
            new SimulatedFapiService("Wireless", 38, new Version(5, 3)),
            new SimulatedFapiService("BabyBoomer", 50, new Version(3, 0)),
        };
    }
}
