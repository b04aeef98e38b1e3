/*
 * Declares the ElectroAcousticTest service descriptor and a nested catalogue of FapiParameter
 * handles for parameter set 2.0, each built from a string key, an integer and a ParameterAttribute
 * value. The class holds no logic of its own. It only constructs these descriptors once, in
 * declaration order, when the nested static class is first touched. What the framework does with
 * the key, the integer or the flags lies outside this code. The nested class is marked Obsolete,
 * so every reference to one of its fields compiles with an obsolete warning that asks for an
 * update to a newer service version.
 */
using System;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;

namespace FapiAccessLayer.ProductFapiService
    {
    public partial class ElectroAcousticTest : FapiAccessLayer.ProductFapiConfiguration.ElectroAcousticTest
        {
        
        /// <summary>
        /// This is the ElectroAcousticTest service description. If a newer ElectroAcousticTest service version is available, you must change your feature implementation.
        /// </summary>
        public static readonly FapiServiceVersion Service = new FapiServiceVersion("ElectroAcousticTest", 213, new Version("9.2"));

        /* -------------------------------------------
         *   P A R A M E T E R  D E F I N I T I O N
         * -------------------------------------------
         *
         * FAPI SERVICE: ELECTROACOUSTICTEST
         */
        [Obsolete("This is not the most recent FAPI service version, please update your feature implementation!")]
        public static partial class Parameters_2_0
            {
            /* [Parameters: ElectroAcousticTest = 2.0] */
            public static readonly FapiParameter AcceptableBer = new FapiParameter("13114", 8, ParameterAttribute.None);
            /// <summary>
            /// Keys take two forms in this class: purely numeric strings such as this one, and
            /// readable dotted or plain names such as "Amixer.DirUpper" or "InputMode". Lines
            /// follow the alphabetical order of the field names, not key order, so related numeric
            /// keys like the 81xx FogFrequencyShaping group end up spread across the list.
            /// </summary>
            public static readonly FapiParameter ActiveFogFrequencyShaping = new FapiParameter("8107", 9, ParameterAttribute.None);
            /// <summary>
            /// The three Agco entries use keys 3182, 3183 and 3184 with integer 5, but alphabetical
            /// field order lists them as 3184, 3182, 3183. Check the key itself, not the
            /// neighbouring line, when adding or changing one of them.
            /// </summary>
            public static readonly FapiParameter AgcoLowfreqFrequency = new FapiParameter("3184", 5, ParameterAttribute.None);
            public static readonly FapiParameter AgcoLowfreqThreshold = new FapiParameter("3182", 5, ParameterAttribute.None);
            public static readonly FapiParameter AgcoReserve = new FapiParameter("3183", 5, ParameterAttribute.None);
            /// <summary>
            /// The first entry whose flags combine two values with bitwise OR. Any code that tests
            /// these flags has to check for individual bits rather than compare against a single
            /// value. The Pau level entries further down use the same Dev and Expert pair.
            /// </summary>
            public static readonly FapiParameter AmixerDirUpper = new FapiParameter("Amixer.DirUpper", 17, ParameterAttribute.Dev | ParameterAttribute.Expert);
            public static readonly FapiParameter AmixerStatDir = new FapiParameter("Amixer.StatDir", 15, ParameterAttribute.Dev | ParameterAttribute.Expert);
            public static readonly FapiParameter AuxTCoilFelixGainPreAmpOut = new FapiParameter("13519", 8, ParameterAttribute.None);
            /// <summary>
            /// The five microphone biquad coefficients (A1, A2, B0, B1, B2) and the two scaling
            /// entries all share integer 28 and the Dev flag. Keep them consistent when editing one
            /// of them.
            /// </summary>
            public static readonly FapiParameter BiquadMicA1 = new FapiParameter("alex.biquad.coeff.micA1", 28, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadMicA2 = new FapiParameter("alex.biquad.coeff.micA2", 28, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadMicB0 = new FapiParameter("alex.biquad.coeff.micB0", 28, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadMicB1 = new FapiParameter("alex.biquad.coeff.micB1", 28, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadMicB2 = new FapiParameter("alex.biquad.coeff.micB2", 28, ParameterAttribute.Dev);
            /// <summary>
            /// Unlike the coefficient and scaling entries around it, the enable switch uses integer
            /// 11 and no flags, so it is set apart from the Dev-only members of the same group.
            /// </summary>
            public static readonly FapiParameter BiquadMicGlobalEnable = new FapiParameter("alex.biquad.GlobalEnable", 11, ParameterAttribute.None);
            public static readonly FapiParameter BiquadMicScalingIn = new FapiParameter("alex.biquad.ScalingIn", 28, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadMicScalingOut = new FapiParameter("alex.biquad.ScalingOut", 28, ParameterAttribute.Dev);
            /// <summary>
            /// The T-coil biquad group mirrors the microphone group line for line, using integer 27
            /// instead of 28. Its enable switch uses integer 17 and also carries no flags.
            /// </summary>
            public static readonly FapiParameter BiquadTcoilA1 = new FapiParameter("alex.biquad.coeff.TcoilA1", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilA2 = new FapiParameter("alex.biquad.coeff.TcoilA2", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilB0 = new FapiParameter("alex.biquad.coeff.TcoilB0", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilB1 = new FapiParameter("alex.biquad.coeff.TcoilB1", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilB2 = new FapiParameter("alex.biquad.coeff.TcoilB2", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilGlobalEnable = new FapiParameter("alex.biquad.GlobalEnableTCoil", 17, ParameterAttribute.None);
            public static readonly FapiParameter BiquadTcoilScalingIn = new FapiParameter("alex.biquad.ScalingInTCoil", 27, ParameterAttribute.Dev);
            public static readonly FapiParameter BiquadTcoilScalingOut = new FapiParameter("alex.biquad.ScalingOutTCoil", 27, ParameterAttribute.Dev);
            /// <summary>
            /// BroadbandGain, Gain and MasterGain are three separate keys, "Gain.Broadband", "3208"
            /// and "3147". The shared word in their names does not tie them together.
            /// </summary>
            public static readonly FapiParameter BroadbandGain = new FapiParameter("Gain.Broadband", 15, ParameterAttribute.None);
            public static readonly FapiParameter BroadbandMpoMode = new FapiParameter("Test.MPOmode.Broadband", 21, ParameterAttribute.None);
            public static readonly FapiParameter BwncNotAvailable = new FapiParameter("13115", 8, ParameterAttribute.None);
            public static readonly FapiParameter DeviceAcousticTestConfiguration = new FapiParameter("6803", 5, ParameterAttribute.None);
            public static readonly FapiParameter DirectionalCheckboxState = new FapiParameter("6804", 5, ParameterAttribute.None);
            /// <summary>
            /// Front1, Front2, Rear1 and Rear2 use even keys from 18760 to 18766 with integer 14.
            /// Front3, Rear3 and the scaling entry use integer 15, so the coefficient set does not
            /// share a single integer value.
            /// </summary>
            public static readonly FapiParameter FbcCoefficientFront1 = new FapiParameter("18760", 14, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientFront2 = new FapiParameter("18762", 14, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientFront3 = new FapiParameter("18882", 15, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientRear1 = new FapiParameter("18764", 14, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientRear2 = new FapiParameter("18766", 14, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientRear3 = new FapiParameter("18884", 15, ParameterAttribute.None);
            public static readonly FapiParameter FbcCoefficientScaling = new FapiParameter("18983", 15, ParameterAttribute.None);
            public static readonly FapiParameter FelixWirelessFrTrimOffset = new FapiParameter("13020", 8, ParameterAttribute.None);
            /// <summary>
            /// The lower limit carries the higher key, 13129, and the upper limit carries 13128.
            /// Swapping the two lines changes which key each name refers to.
            /// </summary>
            public static readonly FapiParameter FmmLimitLower = new FapiParameter("13129", 8, ParameterAttribute.None);
            public static readonly FapiParameter FmmLimitUpper = new FapiParameter("13128", 8, ParameterAttribute.None);
            public static readonly FapiParameter FmmMismatchFactor = new FapiParameter("13123", 8, ParameterAttribute.None);
            /// <summary>
            /// This index and the three Set1 entries below (8100 Omni, 8101 Dir, 8102 Tcoil) belong
            /// with ActiveFogFrequencyShaping at 8107. All of them use integer 9.
            /// </summary>
            public static readonly FapiParameter FogFrequencyShapingIndex = new FapiParameter("8106", 9, ParameterAttribute.None);
            public static readonly FapiParameter FogFrequencyShapingSet1Dir = new FapiParameter("8101", 9, ParameterAttribute.None);
            public static readonly FapiParameter FogFrequencyShapingSet1Omni = new FapiParameter("8100", 9, ParameterAttribute.None);
            public static readonly FapiParameter FogFrequencyShapingSet1Tcoil = new FapiParameter("8102", 9, ParameterAttribute.None);
            public static readonly FapiParameter Gain = new FapiParameter("3208", 5, ParameterAttribute.None);
            /// <summary>
            /// The three Gain.Bands entries are the only fields in the class that carry the Read
            /// flag. Each also has its own integer: 22, 24 and 26.
            /// </summary>
            public static readonly FapiParameter GainBandsAuxTcoil = new FapiParameter("Gain.Bands.AuxTcoil", 22, ParameterAttribute.Read);
            public static readonly FapiParameter GainBandsMicModeDual = new FapiParameter("Gain.Bands.MicModeDual", 24, ParameterAttribute.Read);
            public static readonly FapiParameter GainBandsMicModeSingle = new FapiParameter("Gain.Bands.MicModeSingle", 26, ParameterAttribute.Read);
            public static readonly FapiParameter GpioPinConfiguration = new FapiParameter("13033", 8, ParameterAttribute.None);
            /// <summary>
            /// The key is identical to the field name. Most readable keys elsewhere in the class
            /// differ from their field names.
            /// </summary>
            public static readonly FapiParameter InputMode = new FapiParameter("InputMode", 9, ParameterAttribute.None);
            public static readonly FapiParameter InputModeCurveMapping = new FapiParameter("8002", 9, ParameterAttribute.None);
            public static readonly FapiParameter InputTrimLevelmeter = new FapiParameter("9000", 9, ParameterAttribute.None);
            /// <summary>
            /// This entry is built from exactly the same three arguments as RfAvailable further
            /// down. The two are still separate objects, so editing one line leaves the other
            /// unchanged.
            /// </summary>
            public static readonly FapiParameter IsRfAvailable = new FapiParameter("13031", 8, ParameterAttribute.None);
            public static readonly FapiParameter IsWlsTrimmed = new FapiParameter("13027", 8, ParameterAttribute.None);
            public static readonly FapiParameter MasterGain = new FapiParameter("3147", 5, ParameterAttribute.None);
            public static readonly FapiParameter MauTrimStatus = new FapiParameter("13026", 8, ParameterAttribute.None);
            public static readonly FapiParameter MicCalOffset = new FapiParameter("13042", 8, ParameterAttribute.None);
            public static readonly FapiParameter MicConnection = new FapiParameter("3941", 5, ParameterAttribute.None);
            /// <summary>
            /// Shares key "13519", integer 8 and flags with AuxTCoilFelixGainPreAmpOut near the
            /// top. Keep this in mind before changing either line.
            /// </summary>
            public static readonly FapiParameter MicFelixGainPreAmpOut = new FapiParameter("13519", 8, ParameterAttribute.None);
            public static readonly FapiParameter MicFrequencyCompensationOffset = new FapiParameter("13127", 8, ParameterAttribute.None);
            public static readonly FapiParameter MicMode = new FapiParameter("13107", 8, ParameterAttribute.None);
            /// <summary>
            /// The key keeps the upper-case spelling of its last segment as written. It is not
            /// derived from the field name.
            /// </summary>
            public static readonly FapiParameter MicNfcMaxchannel = new FapiParameter("Mic.NFC.MAXCHANNEL", 20, ParameterAttribute.None);
            public static readonly FapiParameter MicPrimary = new FapiParameter("13106", 8, ParameterAttribute.None);
            public static readonly FapiParameter MicrophoneDistanceIndex = new FapiParameter("13102", 8, ParameterAttribute.None);
            /// <summary>
            /// The motion sensor entries take keys 13021 to 13024. MotionSensorAvailable takes the
            /// lowest of them, and the X, Y and Z accelerations follow in order.
            /// </summary>
            public static readonly FapiParameter MotionSensorAccelerationX = new FapiParameter("13022", 8, ParameterAttribute.None);
            public static readonly FapiParameter MotionSensorAccelerationY = new FapiParameter("13023", 8, ParameterAttribute.None);
            public static readonly FapiParameter MotionSensorAccelerationZ = new FapiParameter("13024", 8, ParameterAttribute.None);
            public static readonly FapiParameter MotionSensorAvailable = new FapiParameter("13021", 8, ParameterAttribute.None);
            public static readonly FapiParameter NfcNotAvailable = new FapiParameter("13116", 8, ParameterAttribute.None);
            /// <summary>
            /// The key "NumberOfActiveChannels" drops the word Gain that appears in the field name.
            /// UsedNumberOfActiveGainChannels does the same and also uses a different integer, 27.
            /// </summary>
            public static readonly FapiParameter NumberOfActiveGainChannels = new FapiParameter("NumberOfActiveChannels", 23, ParameterAttribute.None);
            public static readonly FapiParameter NumberOfActiveMicrophones = new FapiParameter("13105", 8, ParameterAttribute.None);
            public static readonly FapiParameter OlgFinished = new FapiParameter("13136", 8, ParameterAttribute.None);
            public static readonly FapiParameter OmniModeForMeasurement = new FapiParameter("13111", 8, ParameterAttribute.None);
            /// <summary>
            /// The four Pau level entries use keys in the 18000 range with integer 13 and carry Dev
            /// and Expert together. The matching trim-status entries use keys in the 13000 range,
            /// with integer 8 and no flags.
            /// </summary>
            public static readonly FapiParameter PauAmpLevF = new FapiParameter("18001", 13, ParameterAttribute.Dev | ParameterAttribute.Expert);
            public static readonly FapiParameter PauAmpLevR = new FapiParameter("18002", 13, ParameterAttribute.Dev | ParameterAttribute.Expert);
            /// <summary>
            /// Key "13021" is also used by MotionSensorAvailable, and PauMicTrimStatus below uses
            /// "13022" like MotionSensorAccelerationX. Each field is its own object, so editing one
            /// does not update the other.
            /// </summary>
            public static readonly FapiParameter PauAmpTrimStatus = new FapiParameter("13021", 8, ParameterAttribute.None);
            public static readonly FapiParameter PauMicLevF = new FapiParameter("18021", 13, ParameterAttribute.Dev | ParameterAttribute.Expert);
            public static readonly FapiParameter PauMicLevR = new FapiParameter("18022", 13, ParameterAttribute.Dev | ParameterAttribute.Expert);
            public static readonly FapiParameter PauMicTrimStatus = new FapiParameter("13022", 8, ParameterAttribute.None);
            /// <summary>
            /// Together with DeviceAcousticTestConfiguration (6803) and DirectionalCheckboxState
            /// (6804), this 68xx entry uses integer 5. That is the same integer used by the 3xxx
            /// keys.
            /// </summary>
            public static readonly FapiParameter PhaseInversionAtOutput = new FapiParameter("6810", 5, ParameterAttribute.None);
            public static readonly FapiParameter PhysicalGains = new FapiParameter("9123", 9, ParameterAttribute.None);
            public static readonly FapiParameter ResonanceCircuitQuality = new FapiParameter("3023", 5, ParameterAttribute.None);
            public static readonly FapiParameter RfAvailable = new FapiParameter("13031", 8, ParameterAttribute.None);
            /// <summary>
            /// The Rf entries from here through RfPartnerId occupy keys 13000 to 13008. Several of
            /// these keys are reused by the Vmic and Wireless fields at the end of the class.
            /// </summary>
            public static readonly FapiParameter RfBootState = new FapiParameter("13006", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfDeviceNameString = new FapiParameter("13000", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfHiIdOverride = new FapiParameter("13004", 8, ParameterAttribute.None);
            /// <summary>
            /// The high half of the address uses the larger key, 13008, and the low half uses
            /// 13007.
            /// </summary>
            public static readonly FapiParameter RfMacAddressHigh = new FapiParameter("13008", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfMacAddressLow = new FapiParameter("13007", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfManufacturerString = new FapiParameter("13002", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfModelNumberString = new FapiParameter("13001", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfOperatingMode = new FapiParameter("13005", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfPartnerId = new FapiParameter("13003", 8, ParameterAttribute.None);
            /// <summary>
            /// The production-test status and output use 13013 and 13014, outside the 13000 to
            /// 13008 block of the other Rf entries.
            /// </summary>
            public static readonly FapiParameter RfProductionTestOutput = new FapiParameter("13014", 8, ParameterAttribute.None);
            public static readonly FapiParameter RfProductionTestStatus = new FapiParameter("13013", 8, ParameterAttribute.None);
            public static readonly FapiParameter RockerSwitchEndlessTrimmerDirection = new FapiParameter("3192", 5, ParameterAttribute.None);
            public static readonly FapiParameter SignalSource = new FapiParameter("13109", 8, ParameterAttribute.None);
            public static readonly FapiParameter SlkNotAvailable = new FapiParameter("13118", 8, ParameterAttribute.None);
            public static readonly FapiParameter SyncPulseTreshold = new FapiParameter("13077", 8, ParameterAttribute.None);
            /// <summary>
            /// The T-coil Felix entries use keys 13516 to 13521. Key 13519 in that range belongs to
            /// the two GainPreAmpOut fields, which are listed under the Aux and Mic names.
            /// </summary>
            public static readonly FapiParameter TCoilConnected = new FapiParameter("13516", 8, ParameterAttribute.None);
            public static readonly FapiParameter TcoilFelixCurrBooster = new FapiParameter("13521", 8, ParameterAttribute.None);
            public static readonly FapiParameter TcoilFelixGainBooster = new FapiParameter("13520", 8, ParameterAttribute.None);
            public static readonly FapiParameter TCoilFelixGainPreAmpIn = new FapiParameter("13517", 8, ParameterAttribute.None);
            /// <summary>
            /// Uses a 3xxx key with integer 5, like the other 3xxx entries. The remaining T-coil
            /// fields above it use 135xx keys with integer 8.
            /// </summary>
            public static readonly FapiParameter TCoilType = new FapiParameter("3855", 5, ParameterAttribute.None);
            public static readonly FapiParameter TinnitusFrequencyShapingSet1 = new FapiParameter("13124", 8, ParameterAttribute.None);
            /// <summary>
            /// The tinnitus volume sync uses key 17032 with integer 12. The general
            /// VcBinauralSynchronization entry below uses key 16102 with integer 11, so the two are
            /// not interchangeable.
            /// </summary>
            public static readonly FapiParameter TinnitusVcBinauralSynchronization = new FapiParameter("17032", 12, ParameterAttribute.None);
            /// <summary>
            /// The sensitivity and magnitude trims occupy keys 13800 to 13803: mic sensitivity, mic
            /// magnitude matching, T-coil sensitivity, then receiver efficiency. The phase-matching
            /// trims sit at 13401 and 13411.
            /// </summary>
            public static readonly FapiParameter TrimMagnitudeMatchingMic = new FapiParameter("13801", 8, ParameterAttribute.None);
            public static readonly FapiParameter TrimMicSensitivity = new FapiParameter("13800", 8, ParameterAttribute.None);
            public static readonly FapiParameter TrimPhaseMatchingAmp = new FapiParameter("13411", 8, ParameterAttribute.None);
            public static readonly FapiParameter TrimPhaseMatchingMic = new FapiParameter("13401", 8, ParameterAttribute.None);
            public static readonly FapiParameter TrimReceiverEfficiency = new FapiParameter("13803", 8, ParameterAttribute.None);
            public static readonly FapiParameter TrimTCoilSensitivity = new FapiParameter("13802", 8, ParameterAttribute.None);
            public static readonly FapiParameter UsedNumberOfActiveGainChannels = new FapiParameter("UsedNumberOfActiveChannels", 27, ParameterAttribute.None);
            /// <summary>
            /// The four pin entries use consecutive keys 13086 to 13089, in the same order as the
            /// pin numbers.
            /// </summary>
            public static readonly FapiParameter UserConfigurationPin1 = new FapiParameter("13086", 8, ParameterAttribute.None);
            public static readonly FapiParameter UserConfigurationPin2 = new FapiParameter("13087", 8, ParameterAttribute.None);
            public static readonly FapiParameter UserConfigurationPin3 = new FapiParameter("13088", 8, ParameterAttribute.None);
            public static readonly FapiParameter UserConfigurationPin4 = new FapiParameter("13089", 8, ParameterAttribute.None);
            public static readonly FapiParameter VcBinauralSynchronization = new FapiParameter("16102", 11, ParameterAttribute.None);
            /// <summary>
            /// This entry and WirelessEnable on the next line are built from the same arguments as
            /// RfDeviceNameString. That gives three distinct fields for the key "13000".
            /// </summary>
            public static readonly FapiParameter VmicVcoilVoltage = new FapiParameter("13000", 8, ParameterAttribute.None);
            public static readonly FapiParameter WirelessEnable = new FapiParameter("13000", 8, ParameterAttribute.None);
            /// <summary>
            /// Keys 13007 and 13008 here repeat those of RfMacAddressLow and RfMacAddressHigh.
            /// WirelessProgrammingMiEnable likewise repeats RfManufacturerString's 13002.
            /// </summary>
            public static readonly FapiParameter WirelessMiSyncState = new FapiParameter("13007", 8, ParameterAttribute.None);
            public static readonly FapiParameter WirelessMiTrimSuccess = new FapiParameter("13008", 8, ParameterAttribute.None);
            public static readonly FapiParameter WirelessProgrammingMiEnable = new FapiParameter("13002", 8, ParameterAttribute.None);
            /// <summary>
            /// The Wls entries use keys 13119, 13120 and 13121 in the order transmission scheme,
            /// sync available, sync enable. WlsTestMode falls outside that run at 13110.
            /// </summary>
            public static readonly FapiParameter WlsAudioTransmissionScheme = new FapiParameter("13119", 8, ParameterAttribute.None);
            public static readonly FapiParameter WlsBinauralSyncAvailable = new FapiParameter("13120", 8, ParameterAttribute.None);
            public static readonly FapiParameter WlsBinauralSyncEnable = new FapiParameter("13121", 8, ParameterAttribute.None);
            public static readonly FapiParameter WlsTestMode = new FapiParameter("13110", 8, ParameterAttribute.None);
            }
        }
    }
