// Stand-in device: the FAPI side of one simulated hearing aid. It keeps every written setting
// and answers each read from what was last written (or the aid's initial state and the data it
// logged, which a file named by HEARINGAPP_AID_LOG gives).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace SimulatedHearingAids
{
    public class SimulatedFapiDevice
    {
        public const int ErrorServiceNotSupported = 1;
        public const int ErrorReadOnlySetting = 2;

        private readonly object _lock = new object();
        private readonly Dictionary<(int Service, string Key, FapiParameterType Type, int Program), double[]> _values =
            new Dictionary<(int, string, FapiParameterType, int), double[]>();

        /// <summary>
        /// A command that changes a readable setting: service id, command key, setting key, setting type, argument
        /// (or the fixed value it sets).
        /// </summary>
        private static readonly (int Service, string Command, string Setting, FapiParameterType Type, int Argument, double? Value)[] CommandEffects =
        {
            (18, "SetVolumePosition", "CurrentVcPosition", FapiParameterType.ClientOutput, 0, null),
            (18, "SetActiveHearingProgram", "CurrentHearingProgram", FapiParameterType.ClientOutput, 0, null),
            (14, "SetActiveHearingProgram", "CurrentHearingProgram", FapiParameterType.ClientOutput, 0, null),
            (9, "MsbmSetDirection", "MsbmCurrentDirection", FapiParameterType.ClientOutput, 0, null),
            (9, "MsbmSetDirection", "MsbmActive", FapiParameterType.ClientOutput, 0, 1),
            (9, "MsbmOff", "MsbmActive", FapiParameterType.ClientOutput, 0, 0),
            (50, "SetBabyBoomer", "BabyBoomerEnable", FapiParameterType.ClientInput, 0, null),
        };

        /// <summary>A command that clears what the aid logged: service id, command key, the key prefixes of the settings it clears.</summary>
        private static readonly (int Service, string Command, string[] Prefixes)[] Resets =
        {
            (4, "FitDataReset", new[] { "FitPacket", "LatestFitPacket" }),
            (4, "DataLoggingReset", new[] { "DataLogging" }),
        };

        /// <summary>The aid's initial state where it differs from 0: the features it offers, its programs and rule set.</summary>
        private static readonly (int Service, string Key, double Value)[] InitialState =
        {
            (50, "MaskModeAvailable", 1),
            (11, "NaturalFocusAvailable", 1),
            (9, "MsbmAllowed", 1),
            (14, "NumberOfActivePrograms", 4),
            (20, "RuleSetVersionMajor", 1),
        };

        public SimulatedFapiDevice(bool isLeft)
        {
            Contracts = SimulatedFapiCatalogue.Services.ToDictionary(s => s.Id, s => s.Version);
            foreach (var state in InitialState)
            {
                _values[(state.Service, state.Key, FapiParameterType.ClientOutput, -1)] = new[] { state.Value };
            }

            // The aid's firmware (2.1.0) counts no steps: its fit packet has no step counter.
            _values[(4, "FitPacketStepCounter", FapiParameterType.ClientInput, -1)] = new double[0];

            // What the aid logged (Datalogging parameters), one line a parameter:
            // <left|right> <ClientInput|ClientOutput> <parameter> <value> [<value> ...]; '#' starts a comment.
            var log = Environment.GetEnvironmentVariable("HEARINGAPP_AID_LOG");
            foreach (var line in string.IsNullOrEmpty(log) ? new string[0] : File.ReadAllLines(log))
            {
                var fields = line.Split('#')[0].Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length > 2 && fields[0] == (isLeft ? "left" : "right"))
                {
                    _values[(4, fields[2], Enum.Parse<FapiParameterType>(fields[1]), -1)] =
                        fields.Skip(3).Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                }
            }
        }

        /// <summary>Service id to the contract version this aid reports.</summary>
        public IDictionary<int, Version> Contracts { get; }

        /// <summary>The settings of this kind the aid holds: service id, key, program (-1: all programs), values.</summary>
        public IList<(int Service, string Key, int Program, double[] Values)> Held(FapiParameterType type)
        {
            lock (_lock)
            {
                return _values.Where(v => v.Key.Type == type).Select(v => (v.Key.Service, v.Key.Key, v.Key.Program, v.Value)).ToList();
            }
        }

        /// <summary>
        /// A change of the aid's state summary (active program info): field index and new value.
        /// Fields: 0 program, 2 BabyBoomer mode, 3 IntelliZoom, 4 mask mode, 5 SLNF direction.
        /// </summary>
        public event EventHandler<(int Field, byte Value)> ActiveProgramInfoChanged;

        /// <summary>Commands and writes that change the state summary: service, key, field, value (null: the first value).</summary>
        private static readonly (int Service, string Key, int Field, byte? Value)[] StateEffects =
        {
            (18, "SetActiveHearingProgram", 0, null),
            (14, "SetActiveHearingProgram", 0, null),
            (50, "SetBabyBoomer", 2, null),
            (50, "BabyBoomerEnable", 2, null),
            (18, "SetIntelliZoom1D", 3, null),
            (18, "SideLookNarrowFocusOff", 5, 0),
            (18, "SideLookNarrowFocusFront", 5, 1),
            (18, "SideLookNarrowFocusLeft", 5, 2),
            (18, "SideLookNarrowFocusBack", 5, 3),
            (18, "SideLookNarrowFocusRight", 5, 4),
        };

        public byte[] Process(byte[] requestFrame)
        {
            var request = FapiRequest.Deserialize(requestFrame);
            Process(request);
            return request.Serialize();
        }

        public void Process(FapiRequest request)
        {
            var stateChanges = new List<(int Field, byte Value)>();
            lock (_lock)
            {
                foreach (var entry in request.Entries)
                {
                    if (!Contracts.TryGetValue(entry.ServiceId, out var version) ||
                        (entry.ServiceVersion != null && !Version.Parse(entry.ServiceVersion).Equals(version)))
                    {
                        entry.ErrorCode = ErrorServiceNotSupported;
                        entry.Result = null;
                        continue;
                    }

                    if (entry.Access != FapiAccessType.Read && !(entry.Access == FapiAccessType.Write && request.SettingType == FapiSettingType.ReadOnly))
                    {
                        foreach (var effect in StateEffects.Where(e => e.Service == entry.ServiceId && e.Key == entry.Key))
                        {
                            var first = entry.Values != null && entry.Values.Length > 0 ? entry.Values[0] : 0;
                            var value = effect.Value ?? (byte)first;
                            stateChanges.Add((effect.Field, value));
                            if (effect.Field == 2)
                            {
                                // Mask mode is the BabyBoomer mode 1.
                                stateChanges.Add((4, (byte)(value == 1 ? 1 : 0)));
                            }
                        }
                    }

                    switch (entry.Access)
                    {
                        case FapiAccessType.Read:
                            entry.Result = ReadValue(entry.ServiceId, entry.Key, entry.ParameterType, entry.Program);
                            entry.ErrorCode = 0;
                            break;
                        case FapiAccessType.Write:
                            if (request.SettingType == FapiSettingType.ReadOnly)
                            {
                                entry.ErrorCode = ErrorReadOnlySetting;
                                break;
                            }

                            _values[(entry.ServiceId, entry.Key, entry.ParameterType, entry.Program ?? -1)] = entry.Values ?? new double[0];
                            // The answer to a write carries the value the aid now holds.
                            entry.Result = entry.Values ?? new double[0];
                            entry.ErrorCode = 0;
                            break;
                        case FapiAccessType.Command:
                            _values[(entry.ServiceId, entry.Key, FapiParameterType.Command, -1)] = entry.Values ?? new double[0];
                            foreach (var effect in CommandEffects.Where(e => e.Service == entry.ServiceId && e.Command == entry.Key))
                            {
                                var argument = entry.Values != null && entry.Values.Length > effect.Argument ? entry.Values[effect.Argument] : 0;
                                _values[(entry.ServiceId, effect.Setting, effect.Type, -1)] = new[] { effect.Value ?? argument };
                            }

                            foreach (var reset in Resets.Where(r => r.Service == entry.ServiceId && r.Command == entry.Key))
                            {
                                var cleared = _values.Keys.Where(k => k.Service == reset.Service && k.Type != FapiParameterType.Command
                                    && reset.Prefixes.Any(k.Key.StartsWith)).ToList();
                                cleared.ForEach(k => _values[k] = new double[0]);
                            }

                            entry.ErrorCode = 0;
                            break;
                    }
                }
            }

            foreach (var change in stateChanges)
            {
                ActiveProgramInfoChanged?.Invoke(this, change);
            }
        }

        private double[] ReadValue(int service, string key, FapiParameterType type, int? program)
        {
            if (program.HasValue && _values.TryGetValue((service, key, type, program.Value), out var inProgram))
            {
                return inProgram;
            }

            return _values.TryGetValue((service, key, type, -1), out var value) ? value : new double[] { 0 };
        }
    }
}
