/*
 * Exposes the version 5.3 Wireless service as a set of read-only parameter accessors that all read
 * from one FapiRequest. The constructor builds one accessor per parameter, addressing each by
 * service 38, an index and a FapiParameterType. It wraps each one as a number, number-vector,
 * step, program-dependent step or command accessor. Only step accessors receive the caller's
 * unknown-step callback. The accessors are stored in get-only virtual properties, so each viewer
 * stays bound to the request it was built with. The ImplementsService attribute registers the
 * class with IsReleased set to false.
 */
namespace FapiAccessLayer.ProductFapiService.Wireless
{
    /// <summary>
    /// The version 5.3 viewer sits in the service namespace, so other service versions can sit
    /// beside it under the same name.
    /// </summary>
    using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
    using FapiAccessLayer.ProductFapiConfiguration.Wireless;
        #region Classes
        /// <summary>
        /// The ID 38 given here is also the first argument of every NumericFapiParameterID built in
        /// the constructor, so the attribute and the accessors must change together or they will
        /// disagree about which service they describe.
        /// </summary>
        [ImplementsService(Name = "Wireless", ID = 38, Version = "5.3", IsReleased = false)]
        public class SettingViewer_5_3 : FapiSettingViewer
        {
            /// <summary>
            /// The callback comes first in this signature but second in the base call, so the
            /// arguments are swapped when passed on. Every accessor is created eagerly here, before
            /// any property can be read.
            /// </summary>
            public SettingViewer_5_3(IUnknownStepCallback unknownStepCallback, FapiRequest fapiRequest) : base(fapiRequest, unknownStepCallback)
            {
                // A parameter is identified by the whole triple, not by the index alone. Indices
                // restart within each FapiParameterType, so 12 is ResonanceCircuitQuality as
                // ProductInput and MiBerTestResult as ClientOutputStatus. A new entry needs an
                // index that is unused within its own type.
                AcceptableBerMaster = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 22, FapiParameterType.ProductInput), new NumberParameter("ufix<24,23>")));
                // Uses the same ufix<24,23> format string as AcceptableBerMaster and as the two
                // MiBerTest BER outputs, so all four BER values are decoded by one format.
                AcceptableBerSlave = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 14, FapiParameterType.ProductInput), new NumberParameter("ufix<24,23>")));
                // Step accessors take the Steps list of their step type together with the shared
                // unknownStepCallback. Number, vector and command accessors are built without the
                // callback.
                DynamicAdvertisingEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 32, FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
                E2eLightModeAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 33, FapiParameterType.ProductInput), YesNoStep.Steps), unknownStepCallback);
                // Only this entry and E2eLightModeIsActive use the program-dependent step
                // accessor. All other step parameters use the plain ReadOnlyStepParameterAccessor.
                E2eLightModeEnable = new ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 19, FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
                // This is one of only two ClientOutput parameters, the other being IsRfAvailable
                // at index 1. Index 9 does not clash with RfDeviceNameString, because that entry
                // is ClientInput.
                E2eLightModeIsActive = new ReadOnlyProgramDependentStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 9, FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
                // This format string and the one for RafTxPowerLevelPairingInAdData are the only
                // two without the u prefix that every other number format here carries.
                FelixWirelessFrTrimOffset = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 16, FapiParameterType.ProductInput), new NumberParameter("fix<6,0>")));
                IsRfAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 1, FapiParameterType.ClientOutput), YesNoStep.Steps), unknownStepCallback);
                // Index 15 is reused in other types: ProductInput 15 is
                // FelixWirelessFrTrimOffset's neighbour slot 16's predecessor-free gap, and
                // ClientOutputStatus 15 is MiBerTestTrimValueF0. These are separate parameters.
                IsWlsTrimmed = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 15, FapiParameterType.ClientInput), YesNoStep.Steps), unknownStepCallback);
                MiBerTestLocalBer = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 11, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<24,23>")));
                MiBerTestRemoteBer = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 10, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<24,23>")));
                MiBerTestResult = new ReadOnlyStepParameterAccessor<MiBerTestResultStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 12, FapiParameterType.ClientOutputStatus), MiBerTestResultStep_5_3.Steps), unknownStepCallback);
                // F0 is read with ufix<9,0>, while the Fm and Fp trim values use ufix<6,0>. The
                // three trim outputs therefore do not share one range.
                MiBerTestTrimValueF0 = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 15, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<9,0>")));
                MiBerTestTrimValueFm = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 13, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<6,0>")));
                MiBerTestTrimValueFp = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 14, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<6,0>")));
                // The vector accessor takes a single NumberParameter for the whole parameter.
                // Receiver and transmitter coefficients (ProductInput 21 and 20) both use
                // ufix<8,0>.
                MiWlsReceiverFilterCoeff = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 21, FapiParameterType.ProductInput), new NumberParameter("ufix<8,0>")));
                MiWlsTransmitterFilterCoeff = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 20, FapiParameterType.ProductInput), new NumberParameter("ufix<8,0>")));
                // The three bank vectors sit at consecutive ProductInput indices 23, 24 and 25,
                // and all use ufix<4,0>.
                RafBank0TxPower = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 23, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                RafBank1TxPower = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 24, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                RafBank2TxPower = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 25, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                // The single transmit-power levels occupy ProductInput 26 to 31. Assignments run
                // in name order rather than index order, so Scan is 30 and PairingInAdData is 31.
                // Finding a free index means scanning every entry of that type.
                RafTxPowerLevelAshaStream = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 26, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                RafTxPowerLevelConnection = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 27, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                RafTxPowerLevelNonPairing = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 28, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                RafTxPowerLevelPairing = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 29, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                // This level uses fix<8,0>, unlike the ufix<4,0> of the other RafTxPowerLevel
                // entries, so its values are not interchangeable with theirs.
                RafTxPowerLevelPairingInAdData = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 31, FapiParameterType.ProductInput), new NumberParameter("fix<8,0>")));
                RafTxPowerLevelScan = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 30, FapiParameterType.ProductInput), new NumberParameter("ufix<4,0>")));
                ResonanceCircuitQuality = new ReadOnlyStepParameterAccessor<ResonanceCircuitQualityStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 12, FapiParameterType.ProductInput), ResonanceCircuitQualityStep_5_3.Steps), unknownStepCallback);
                RfAvailable = new ReadOnlyStepParameterAccessor<RfAvailableStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 2, FapiParameterType.ProductInput), RfAvailableStep_5_3.Steps), unknownStepCallback);
                RfBootState = new ReadOnlyStepParameterAccessor<RfBootStateStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 5, FapiParameterType.ClientOutputStatus), RfBootStateStep_5_3.Steps), unknownStepCallback);
                // The device name, manufacturer and model "strings" are exposed as number vectors.
                // Name and model use ufix<16,0> and manufacturer uses ufix<8,0>. Any conversion to
                // text happens outside this class.
                RfDeviceNameString = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 9, FapiParameterType.ClientInput), new NumberParameter("ufix<16,0>")));
                RfHiIdOverride = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 8, FapiParameterType.ClientInput), new NumberParameter("ufix<24,0>")));
                // The MAC address is split across two ClientOutputStatus values, high at index 2
                // and low at index 3, each ufix<24,0>. This class does not combine them.
                RfMacAddressHigh = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 2, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<24,0>")));
                RfMacAddressLow = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 3, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<24,0>")));
                RfManufacturerString = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 10, FapiParameterType.ClientInput), new NumberParameter("ufix<8,0>")));
                RfModelNumberString = new ReadOnlyNumberVectorParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 18, FapiParameterType.ClientInput), new NumberParameter("ufix<16,0>")));
                RfOperatingMode = new ReadOnlyStepParameterAccessor<RfOperatingModeStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 4, FapiParameterType.ClientOutputStatus), RfOperatingModeStep_5_3.Steps), unknownStepCallback);
                RfPartnerId = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 7, FapiParameterType.ClientInput), new NumberParameter("ufix<24,0>")));
                // ufix<32,0> is the widest format in this class; every other number format here is
                // 24 bits or fewer.
                RfProductionTestOutput = new ReadOnlyNumberParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 6, FapiParameterType.ClientOutputStatus), new NumberParameter("ufix<32,0>")));
                RfProductionTestStatus = new ReadOnlyStepParameterAccessor<RfProductionTestStatusStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 7, FapiParameterType.ClientOutputStatus), RfProductionTestStatusStep_5_3.Steps), unknownStepCallback);
                // SyncPulseTreshold is read as ProductInput 13. ClientOutputStatus 13 is the
                // unrelated MiBerTestTrimValueFm.
                SyncPulseTreshold = new ReadOnlyStepParameterAccessor<SyncPulseTresholdStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 13, FapiParameterType.ProductInput), SyncPulseTresholdStep_5_3.Steps), unknownStepCallback);
                TinnitusVcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 5, FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
                VcBinauralSynchronization = new ReadOnlyStepParameterAccessor<OnOffLowercaseStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 4, FapiParameterType.ClientInput), OnOffLowercaseStep.Steps), unknownStepCallback);
                // Index 0 is used three times: WirelessEnable as ClientInput, WirelessMiSyncState
                // as ClientOutputStatus and ConfigureRfKeepAlive as Command.
                WirelessEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 0, FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
                WirelessMiSyncState = new ReadOnlyStepParameterAccessor<WirelessMiSyncStateStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 0, FapiParameterType.ClientOutputStatus), WirelessMiSyncStateStep_5_3.Steps), unknownStepCallback);
                WirelessMiTrimSuccess = new ReadOnlyStepParameterAccessor<WirelessMiTrimSuccessStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 8, FapiParameterType.ClientOutputStatus), WirelessMiTrimSuccessStep_5_3.Steps), unknownStepCallback);
                // WirelessProgrammingMiEnable is ProductInput 1 and uses OnOffStep. The
                // ClientInput enables at 0 and 17 use the same step type.
                WirelessProgrammingMiEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 1, FapiParameterType.ProductInput), OnOffStep.Steps), unknownStepCallback);
                WlsBinauralSyncAvailable = new ReadOnlyStepParameterAccessor<YesNoStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 3, FapiParameterType.ProductInput), YesNoStep.Steps), unknownStepCallback);
                WlsBinauralSyncEnable = new ReadOnlyStepParameterAccessor<OnOffStep>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 17, FapiParameterType.ClientInput), OnOffStep.Steps), unknownStepCallback);
                // The master/slave override and the test mode each have their own version-suffixed
                // step type. Their Steps lists belong to this 5.3 viewer rather than to the shared
                // OnOff or YesNo sets.
                WlsMasterSlaveConfigOverride = new ReadOnlyStepParameterAccessor<WlsMasterSlaveConfigOverrideStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 11, FapiParameterType.ClientInput), WlsMasterSlaveConfigOverrideStep_5_3.Steps), unknownStepCallback);
                WlsTestMode = new ReadOnlyStepParameterAccessor<WlsTestModeStep_5_3>(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 6, FapiParameterType.ClientInput), WlsTestModeStep_5_3.Steps), unknownStepCallback);
                // Command accessors are built from the ID alone, with no NumberParameter format
                // and no callback. The seven commands use Command indices 0 to 6, assigned here in
                // name order (0, 2, 4, 5, 1, 3, 6).
                ConfigureRfKeepAlive = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 0, FapiParameterType.Command)));
                RfClearBondingTable = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 2, FapiParameterType.Command)));
                RfClearBondingTableEepromSection = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 4, FapiParameterType.Command)));
                RfOff = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 5, FapiParameterType.Command)));
                RfOperationMode = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 1, FapiParameterType.Command)));
                RfReboot = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 3, FapiParameterType.Command)));
                TriggerMiBerTest = new ReadOnlyNumberCommandParameterAccessor(new FapiRequestParameterAccessor(fapiRequest, new NumericFapiParameterID(38, 6, FapiParameterType.Command)));
            }

            /// <summary>
            /// Every property is a get-only auto-property assigned only in the constructor. Being
            /// virtual, any of them can be overridden in a subclass to return a different accessor.
            /// </summary>
            public virtual ReadOnlyNumberParameterAccessor AcceptableBerMaster { get; }
            public virtual ReadOnlyNumberParameterAccessor AcceptableBerSlave { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffStep> DynamicAdvertisingEnable { get; }
            public virtual ReadOnlyStepParameterAccessor<YesNoStep> E2eLightModeAvailable { get; }
            /// <summary>
            /// These two properties are typed as the program-dependent accessor, matching the
            /// objects built for them in the constructor.
            /// </summary>
            public virtual ReadOnlyProgramDependentStepParameterAccessor<OnOffLowercaseStep> E2eLightModeEnable { get; }
            public virtual ReadOnlyProgramDependentStepParameterAccessor<YesNoStep> E2eLightModeIsActive { get; }
            public virtual ReadOnlyNumberParameterAccessor FelixWirelessFrTrimOffset { get; }
            public virtual ReadOnlyStepParameterAccessor<YesNoStep> IsRfAvailable { get; }
            public virtual ReadOnlyStepParameterAccessor<YesNoStep> IsWlsTrimmed { get; }
            public virtual ReadOnlyNumberParameterAccessor MiBerTestLocalBer { get; }
            public virtual ReadOnlyNumberParameterAccessor MiBerTestRemoteBer { get; }
            public virtual ReadOnlyStepParameterAccessor<MiBerTestResultStep_5_3> MiBerTestResult { get; }
            public virtual ReadOnlyNumberParameterAccessor MiBerTestTrimValueF0 { get; }
            public virtual ReadOnlyNumberParameterAccessor MiBerTestTrimValueFm { get; }
            public virtual ReadOnlyNumberParameterAccessor MiBerTestTrimValueFp { get; }
            /// <summary>
            /// The vector-typed properties are the receiver and transmitter coefficients, the three
            /// bank powers and the three Rf string parameters. All other numeric properties hold
            /// single values.
            /// </summary>
            public virtual ReadOnlyNumberVectorParameterAccessor MiWlsReceiverFilterCoeff { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor MiWlsTransmitterFilterCoeff { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor RafBank0TxPower { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor RafBank1TxPower { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor RafBank2TxPower { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelAshaStream { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelConnection { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelNonPairing { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelPairing { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelPairingInAdData { get; }
            public virtual ReadOnlyNumberParameterAccessor RafTxPowerLevelScan { get; }
            public virtual ReadOnlyStepParameterAccessor<ResonanceCircuitQualityStep_5_3> ResonanceCircuitQuality { get; }
            public virtual ReadOnlyStepParameterAccessor<RfAvailableStep_5_3> RfAvailable { get; }
            public virtual ReadOnlyStepParameterAccessor<RfBootStateStep_5_3> RfBootState { get; }
            /// <summary>
            /// Although named as strings, this and the manufacturer and model properties are
            /// number-vector accessors.
            /// </summary>
            public virtual ReadOnlyNumberVectorParameterAccessor RfDeviceNameString { get; }
            public virtual ReadOnlyNumberParameterAccessor RfHiIdOverride { get; }
            public virtual ReadOnlyNumberParameterAccessor RfMacAddressHigh { get; }
            public virtual ReadOnlyNumberParameterAccessor RfMacAddressLow { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor RfManufacturerString { get; }
            public virtual ReadOnlyNumberVectorParameterAccessor RfModelNumberString { get; }
            /// <summary>
            /// RfOperatingMode is a status read through the ClientOutputStatus step accessor. It is
            /// a separate parameter from the RfOperationMode command below.
            /// </summary>
            public virtual ReadOnlyStepParameterAccessor<RfOperatingModeStep_5_3> RfOperatingMode { get; }
            public virtual ReadOnlyNumberParameterAccessor RfPartnerId { get; }
            public virtual ReadOnlyNumberParameterAccessor RfProductionTestOutput { get; }
            public virtual ReadOnlyStepParameterAccessor<RfProductionTestStatusStep_5_3> RfProductionTestStatus { get; }
            public virtual ReadOnlyStepParameterAccessor<SyncPulseTresholdStep_5_3> SyncPulseTreshold { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> TinnitusVcBinauralSynchronization { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffLowercaseStep> VcBinauralSynchronization { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffStep> WirelessEnable { get; }
            public virtual ReadOnlyStepParameterAccessor<WirelessMiSyncStateStep_5_3> WirelessMiSyncState { get; }
            public virtual ReadOnlyStepParameterAccessor<WirelessMiTrimSuccessStep_5_3> WirelessMiTrimSuccess { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffStep> WirelessProgrammingMiEnable { get; }
            public virtual ReadOnlyStepParameterAccessor<YesNoStep> WlsBinauralSyncAvailable { get; }
            public virtual ReadOnlyStepParameterAccessor<OnOffStep> WlsBinauralSyncEnable { get; }
            public virtual ReadOnlyStepParameterAccessor<WlsMasterSlaveConfigOverrideStep_5_3> WlsMasterSlaveConfigOverride { get; }
            public virtual ReadOnlyStepParameterAccessor<WlsTestModeStep_5_3> WlsTestMode { get; }

            // Command parameters
            public virtual ReadOnlyNumberCommandParameterAccessor ConfigureRfKeepAlive { get; }
            /// <summary>
            /// RfClearBondingTable (Command 2) and RfClearBondingTableEepromSection (Command 4) are
            /// distinct command parameters.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor RfClearBondingTable { get; }
            public virtual ReadOnlyNumberCommandParameterAccessor RfClearBondingTableEepromSection { get; }
            public virtual ReadOnlyNumberCommandParameterAccessor RfOff { get; }
            /// <summary>
            /// RfOperationMode is Command 1. Its name differs by one word from the RfOperatingMode
            /// status property, so check which one a caller means.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor RfOperationMode { get; }
            public virtual ReadOnlyNumberCommandParameterAccessor RfReboot { get; }
            /// <summary>
            /// TriggerMiBerTest is Command 6, the highest command index in this class, so a new
            /// command would take 7 unless a lower one is freed.
            /// </summary>
            public virtual ReadOnlyNumberCommandParameterAccessor TriggerMiBerTest { get; }
        }
        #endregion
    }
