/*
 * Implements the device commands for one side of a BLE hearing system, each public method
 * returning whether the aid accepted a change or the value it read. Commands take one of two
 * routes. Some are built as HiCommands and handed to a HiCommand queue, whose issue and processed
 * callbacks complete a TaskCompletionSource that the method awaits. Others read the side's FAPI
 * service contracts, pick the Communication and SettingViewer classes matching the contract's
 * major and minor version, write the serialized request through the FapiServiceManager, then read
 * an error code or value back from that same request object. Mask mode, configuration reads and RF
 * disabling chain several steps whose order the code depends on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Internals.Contracts;
using BleWrapper.Core.Internals.Manager.MaskModeManager;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer;
using Foundation.Core.BusinessLayer.DataStructures;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.BusinessLayer.Logger;
using Foundation.Core.Models;
using FapiAccessLayer;
using FapiAccessLayer.ProductFapiConfiguration.Wireless;
using FapiProtocol.Core.Models;
using DORVINIX.SAT.Fitting.DeviceAccess.FapiFramework.Contracts;
using ProductFapiService = FapiAccessLayer.ProductFapiService;
using ProductFapiConfiguration = FapiAccessLayer.ProductFapiConfiguration;
using UserConfigurableFeatures = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures;
using PowerManagement = FapiAccessLayer.ProductFapiService.PowerManagement;
using Communication_2_5 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_2_5;
using Communication_3_0 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_0;
using Communication_3_1 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_1;
using Communication_3_2 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.Communication_3_2;
using RecMuteHiCommand = Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations.RecMuteHiCommand;
using RecMuteHiCommandBuilder = Foundation.Core.BusinessLayer.HiCommands.Builder.RecMuteHiCommandBuilder;
using SettingViewer_2_5 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.SettingViewer_2_5;
using SettingViewer_3_0 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.SettingViewer_3_0;
using SettingViewer_3_1 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.SettingViewer_3_1;
using SettingViewer_3_2 = FapiAccessLayer.ProductFapiService.UserConfigurableFeatures.SettingViewer_3_2;
using Channel = Foundation.Core.BusinessLayer.HiCommands.Channel;

namespace BleWrapper.Core.Internals.Manager.ProtocolsManager
{
    /// <summary>
    /// Keeps no per-call state in fields: every method takes the hearing system and side it works
    /// on, and every result comes from locals or completion sources created for that call.
    /// </summary>
    internal class FapiCommandProtocol : IFapiCommandProtocol
    {
        /// <summary>
        /// Passed to every FapiSettingViewer this class creates, so each response read uses the
        /// same callback.
        /// </summary>
        private readonly IUnknownStepCallback _unknownStepCallback;
        /// <summary>
        /// Queue that EnqueueBoolCommandAsync, EnqueueGenericCommand and SendCommand put their
        /// HiCommands on; ReadRuleSetVersionAsync resolves its queue from BasicLocator instead.
        /// </summary>
        private readonly IHiCommandQueue _hiCommandQueue;
        /// <summary>
        /// Contract Id compared with the side's FAPI contracts to find the BabyBoomer service
        /// version in WriteMaskModeStateAsync and IsMaskModeSupportedAsync.
        /// </summary>
        private const int BabyBoomerServiceId = 50;

        /// <summary>
        /// Stores both dependencies as given; nothing is sent to a device until a method is called.
        /// </summary>
        public FapiCommandProtocol(IUnknownStepCallback unknownStepCallback, IHiCommandQueue hiCommandQueue)
        {
            _unknownStepCallback = unknownStepCallback;
            _hiCommandQueue = hiCommandQueue;
        }

        /// <summary>
        /// Builds an acoustic pairing HiCommand carrying the address for the aid on the given side
        /// and returns the queued bool result; a discarded command or a non-bool result yields
        /// false, as EnqueueBoolCommandAsync arranges.
        /// </summary>
        public async Task<bool> WriteArcAddressAsync(AcousticAddress acousticAddress, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var acousticPairingHiCommand = new AcousticPairingHiCommandBuilder().WithAcousticPairingAdress(acousticAddress.Address)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side)).Build();
            return await EnqueueBoolCommandAsync(acousticPairingHiCommand, cancellationToken);
        }

        /// <summary>
        /// Sets the CROS volume through the FAPI route: read the side's contracts, find the
        /// UserConfigurableFeatures version, build a permanent-setting request with the
        /// Communication class for that version, write it, then read the error code through the
        /// matching SettingViewer. WriteProgramAsync, WriteSoundBalanceAsync,
        /// WriteTinnitusVolumeAsync and WriteVolumeAsync follow the same steps with other commands.
        /// </summary>
        public async Task<bool> WriteCrosVolumeAsync(CrosVolume crosVolume, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var crosVcPosition = crosVolume.Position;
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            // FirstOrDefault yields null when the side reports no contract with this Id, and the
            // null-conditional then leaves version null instead of throwing.
            var userConfigurableFeaturesContract = contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            // Without a version no Communication class can be chosen, so the method logs and
            // returns false before anything is written.
            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            // A permanent-setting request, unlike the AsReadOnlySetting requests that
            // IsMaskModeSupportedAsync and IsBatteryRechargeableAsync use for reads.
            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            FapiRequest request;
            // Only the exact pairs 2.5, 3.0 and 3.1 get their own Communication class; any other
            // pair, for example 2.4, 3.3 or 4.0, falls to Communication_3_2.
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    // The one position is passed as all six arguments, so each of them receives
                    // the same value.
                    request = fapiCommunication.SelectService<Communication_2_5>()
                        .SendSetCrosVcVolumeForAllHpCommand(crosVcPosition, crosVcPosition, crosVcPosition, crosVcPosition,
                            crosVcPosition, crosVcPosition)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 0):
                    request = fapiCommunication.SelectService<Communication_3_0>()
                        .SendSetCrosVcVolumeForAllHpCommand(crosVcPosition, crosVcPosition, crosVcPosition, crosVcPosition,
                            crosVcPosition, crosVcPosition)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 1):
                    request = fapiCommunication.SelectService<Communication_3_1>()
                        .SendSetCrosVcVolumeForAllHpCommand(crosVcPosition, crosVcPosition, crosVcPosition, crosVcPosition,
                            crosVcPosition, crosVcPosition)
                        .SerializeFapiCommunicationRequest();
                    break;
                default:
                    request = fapiCommunication.SelectService<Communication_3_2>()
                        .SendSetCrosVcVolumeForAllHpCommand(crosVcPosition, crosVcPosition, crosVcPosition, crosVcPosition,
                            crosVcPosition, crosVcPosition)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            // Awaited before the viewer is built, because the viewer below reads its result from
            // this same request object.
            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            // Mirrors the request switch: 2.5, 3.0 and 3.1 use their own viewer, and every other
            // pair uses SettingViewer_3_2, the same version the request used. For example, 2.0
            // reaches it through the inner default and 5.2 through the outer one.
            var errorCode = version.Major switch
            {
                2 => version.Minor switch
                {
                    5 => viewer.SelectService<SettingViewer_2_5>().SetCrosVcVolumeForAllHp.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetCrosVcVolumeForAllHp.ErrorCode
                },
                3 => version.Minor switch
                {
                    0 => viewer.SelectService<SettingViewer_3_0>().SetCrosVcVolumeForAllHp.ErrorCode,
                    1 => viewer.SelectService<SettingViewer_3_1>().SetCrosVcVolumeForAllHp.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetCrosVcVolumeForAllHp.ErrorCode
                },
                _ => viewer.SelectService<SettingViewer_3_2>().SetCrosVcVolumeForAllHp.ErrorCode,
            };

            // ErrorCode is nullable here, and GetValueOrDefault turns a null code into 0, so a
            // response without an error code counts as success.
            return errorCode.GetValueOrDefault() == 0;
        }

        /// <summary>
        /// Asks only the aid on the given side, with null as the other aid, whether BabyBoomer is
        /// available for the program. The answer is the queued bool result, which is false when the
        /// command is discarded or its result is not a bool.
        /// </summary>
        public async Task<bool> IsBabyBoomerSupportedAsync(ProgramId programId, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var getBabyBoomerAvailableHiCommand =
                new GetBabyBoomerAvailableHiCommand(hearingSystem.GetHearingAidInternal(side),
                    otherHearingAid: null, programId);
            return await EnqueueBoolCommandAsync(getBabyBoomerAvailableHiCommand, cancellationToken);
        }

        /// <summary>
        /// Sends the requested BabyBoomer value unchanged as the enable value for the aid on the
        /// given side.
        /// </summary>
        public async Task<bool> WriteBabyBoomerStateAsync(BabyBoomer babyBoomer, IBleHearingSystemInternal hearingSystem,
            Side side,
            CancellationToken cancellationToken)
        {
            var babyBoomerHiCommand = new SetBabyBoomerEnabledHiCommandBuilder()
                .WithBabyBoomerEnableValue(babyBoomer)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(babyBoomerHiCommand, cancellationToken);
        }

        /// <summary>
        /// Three branches. Off disables BabyBoomer outright. Any other value enables mask mode
        /// through the BabyBoomer command when that service is version 3 or newer. Otherwise, mask
        /// mode is produced by reading channel gain information and writing computed channel gains.
        /// </summary>
        public async Task<bool> WriteMaskModeStateAsync(MaskMode maskMode, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            // Off is handled by setting BabyBoomer to Off, whatever the service version is.
            if (maskMode == MaskMode.Off)
            {
                var maskModeDisableHiCommand = new SetBabyBoomerEnabledHiCommandBuilder()
                    .WithBabyBoomerEnableValue(BabyBoomerMode.Off)
                    .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                    .Build();

                return await EnqueueBoolCommandAsync(maskModeDisableHiCommand, cancellationToken);
            }

            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            // Contracts are read only on the enabling path, so an Off request sends a single
            // command and nothing else.
            var babyBoomerServiceVersion = contracts.FirstOrDefault(c => c.Id == BabyBoomerServiceId)?.Version;
            // The lifted comparison is false when the version is null, so a side without the
            // BabyBoomer contract takes the channel-gain fallback, as does a version such as 2.9.
            // Versions such as 3.0 or 4.1 take the command below.
            if (babyBoomerServiceVersion?.Major >= 3)
            {
                var maskModeEnableHiCommand = new SetBabyBoomerEnabledHiCommandBuilder()
                    .WithBabyBoomerEnableValue(BabyBoomerMode.MaskMode)
                    .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                    .Build();

                return await EnqueueBoolCommandAsync(maskModeEnableHiCommand, cancellationToken);
            }

            // Fallback for older or absent BabyBoomer services, setting mask mode through channel
            // gains instead of a BabyBoomer mode.
            return await WriteChannelGainMaskModeAsync(hearingSystem, side, cancellationToken);
        }

        /// <summary>
        /// Two queued commands in order: read the channel gain information, compute the mask mode
        /// gains from it, then write those gains. The write is not attempted when the read yields
        /// nothing.
        /// </summary>
        public async Task<bool> WriteChannelGainMaskModeAsync(IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var maskModeInformation = await ReadChannelGainInformationAsync(hearingSystem, side, cancellationToken);
            // EnqueueGenericCommand yields default, which is null here, when the read is discarded
            // or does not complete successfully, and that ends the method with false.
            if (maskModeInformation == null)
            {
                return false;
            }

            // The gains are computed from what the aid reported, so the values written depend on
            // the preceding read.
            var calculateChannelGains = maskModeInformation.CalculateMaskModeChannelGain();
            return await WriteChannelGainsAsync(calculateChannelGains, hearingSystem, side, cancellationToken);
        }

        /// <summary>
        /// Sends the IntelliZoom position through a HiCommand for the given side and returns the
        /// queued bool result.
        /// </summary>
        public async Task<bool> WriteIntelliZoomAsync(IntelliZoomPosition intelliZoomPosition, IBleHearingSystemInternal hearingSystem,
            Side side,
            CancellationToken cancellationToken)
        {
            var intelliZoomHiCommand = new IntelliZoomHiCommandBuilder()
                .WithIntelliZoomValue(intelliZoomPosition)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(intelliZoomHiCommand, cancellationToken);
        }

        /// <summary>
        /// Sets the SideLookNarrowFocus direction through the version-dependent FAPI route.
        /// Building the request and reading its error code are each split into four helpers, one
        /// per supported Communication or SettingViewer version.
        /// </summary>
        public async Task<bool> WriteSlnfInfoAsync(SlnfInfo slnfInfo, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var userConfigurableFeaturesContract =
                contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            // Starts null and is passed into the chosen helper, which returns it unchanged if
            // slnfInfo matches none of its five cases.
            FapiRequest request = null;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    request = GetSlnfRequest25(slnfInfo, fapiCommunication, request);
                    break;
                case (3, 0):
                    request = GetSlnfRequest30(slnfInfo, fapiCommunication, request);
                    break;
                case (3, 1):
                    request = GetSlnfRequest31(slnfInfo, fapiCommunication, request);
                    break;
                default:
                    request = GetSlnfRequest32(slnfInfo, fapiCommunication, request);
                    break;
            }

            // Written before either response helper runs, since they read the error code from this
            // request.
            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            // Starts at 0 and is passed into the response helper, which keeps that 0 when slnfInfo
            // matches none of its cases. A matched case replaces it with the viewer's code, and a
            // null code also becomes 0.
            var errorCode = 0;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    errorCode = GetSlnfResponse25(slnfInfo, request, errorCode);
                    break;
                case (3, 0):
                    errorCode = GetSlnfResponse30(slnfInfo, request, errorCode);
                    break;
                case (3, 1):
                    errorCode = GetSlnfResponse31(slnfInfo, request, errorCode);
                    break;
                default:
                    errorCode = GetSlnfResponse32(slnfInfo, request, errorCode);
                    break;
            }

            return errorCode == 0;
        }

        /// <summary>
        /// Reads the error code for the direction just written from a version 3.2 viewer on the
        /// written request. The same slnfInfo must be passed here as to GetSlnfRequest32 so that
        /// the field read belongs to the command sent.
        /// </summary>
        private int GetSlnfResponse32(SlnfInfo slnfInfo, FapiRequest request, int errorCode)
        {
            // An instance method, unlike the request helpers, because the viewer needs the
            // injected unknown-step callback.
            var viewer32 = FapiSettingViewer.Create(request, _unknownStepCallback).SelectService<SettingViewer_3_2>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    errorCode = viewer32.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Front:
                    errorCode = viewer32.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Left:
                    errorCode = viewer32.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Back:
                    errorCode = viewer32.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Right:
                    errorCode = viewer32.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault();
                    break;
            }

            return errorCode;
        }

        /// <summary>
        /// Version 3.1 counterpart of GetSlnfResponse32, reading the same five fields from
        /// SettingViewer_3_1.
        /// </summary>
        private int GetSlnfResponse31(SlnfInfo slnfInfo, FapiRequest request, int errorCode)
        {
            var viewer31 = FapiSettingViewer.Create(request, _unknownStepCallback).SelectService<SettingViewer_3_1>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    errorCode = viewer31.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Front:
                    errorCode = viewer31.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Left:
                    errorCode = viewer31.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Back:
                    errorCode = viewer31.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Right:
                    errorCode = viewer31.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault();
                    break;
            }

            return errorCode;
        }

        /// <summary>
        /// Version 3.0 counterpart of GetSlnfResponse32, reading from SettingViewer_3_0.
        /// </summary>
        private int GetSlnfResponse30(SlnfInfo slnfInfo, FapiRequest request, int errorCode)
        {
            var viewer30 = FapiSettingViewer.Create(request, _unknownStepCallback).SelectService<SettingViewer_3_0>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    errorCode = viewer30.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Front:
                    errorCode = viewer30.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Left:
                    errorCode = viewer30.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Back:
                    errorCode = viewer30.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Right:
                    errorCode = viewer30.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault();
                    break;
            }

            return errorCode;
        }

        /// <summary>
        /// Version 2.5 counterpart of GetSlnfResponse32, reading from SettingViewer_2_5.
        /// </summary>
        private int GetSlnfResponse25(SlnfInfo slnfInfo, FapiRequest request, int errorCode)
        {
            var viewer25 = FapiSettingViewer.Create(request, _unknownStepCallback).SelectService<SettingViewer_2_5>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    errorCode = viewer25.SideLookNarrowFocusOff.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Front:
                    errorCode = viewer25.SideLookNarrowFocusFront.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Left:
                    errorCode = viewer25.SideLookNarrowFocusLeft.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Back:
                    errorCode = viewer25.SideLookNarrowFocusBack.ErrorCode.GetValueOrDefault();
                    break;
                case SlnfInfo.Right:
                    errorCode = viewer25.SideLookNarrowFocusRight.ErrorCode.GetValueOrDefault();
                    break;
            }

            return errorCode;
        }

        /// <summary>
        /// Maps each of the five SlnfInfo values to its own SideLookNarrowFocus command on
        /// Communication_3_2 and serializes that single command. It is static because building a
        /// request needs no callback.
        /// </summary>
        private static FapiRequest GetSlnfRequest32(SlnfInfo slnfInfo, FapiCommunication fapiCommunication,
            FapiRequest request)
        {
            var communication32 = fapiCommunication.SelectService<Communication_3_2>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    request = communication32.SendSideLookNarrowFocusOffCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Front:
                    request = communication32.SendSideLookNarrowFocusFrontCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Left:
                    request = communication32.SendSideLookNarrowFocusLeftCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Back:
                    request = communication32.SendSideLookNarrowFocusBackCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Right:
                    request = communication32.SendSideLookNarrowFocusRightCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            return request;
        }

        /// <summary>
        /// Same five-case mapping as GetSlnfRequest32, on Communication_3_1.
        /// </summary>
        private static FapiRequest GetSlnfRequest31(SlnfInfo slnfInfo, FapiCommunication fapiCommunication,
            FapiRequest request)
        {
            var communication31 = fapiCommunication.SelectService<Communication_3_1>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    request = communication31.SendSideLookNarrowFocusOffCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Front:
                    request = communication31.SendSideLookNarrowFocusFrontCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Left:
                    request = communication31.SendSideLookNarrowFocusLeftCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Back:
                    request = communication31.SendSideLookNarrowFocusBackCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Right:
                    request = communication31.SendSideLookNarrowFocusRightCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            return request;
        }

        /// <summary>
        /// Same five-case mapping as GetSlnfRequest32, on Communication_3_0.
        /// </summary>
        private static FapiRequest GetSlnfRequest30(SlnfInfo slnfInfo, FapiCommunication fapiCommunication,
            FapiRequest request)
        {
            var communication30 = fapiCommunication.SelectService<Communication_3_0>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    request = communication30.SendSideLookNarrowFocusOffCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Front:
                    request = communication30.SendSideLookNarrowFocusFrontCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Left:
                    request = communication30.SendSideLookNarrowFocusLeftCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Back:
                    request = communication30.SendSideLookNarrowFocusBackCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Right:
                    request = communication30.SendSideLookNarrowFocusRightCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            return request;
        }

        /// <summary>
        /// Same five-case mapping as GetSlnfRequest32, on Communication_2_5.
        /// </summary>
        private static FapiRequest GetSlnfRequest25(SlnfInfo slnfInfo, FapiCommunication fapiCommunication,
            FapiRequest request)
        {
            var communication25 = fapiCommunication.SelectService<Communication_2_5>();
            switch (slnfInfo)
            {
                case SlnfInfo.Off:
                    request = communication25.SendSideLookNarrowFocusOffCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Front:
                    request = communication25.SendSideLookNarrowFocusFrontCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Left:
                    request = communication25.SendSideLookNarrowFocusLeftCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Back:
                    request = communication25.SendSideLookNarrowFocusBackCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
                case SlnfInfo.Right:
                    request = communication25.SendSideLookNarrowFocusRightCommand()
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            return request;
        }

        /// <summary>
        /// Writes the given gains through the enable-mask-mode HiCommand. The list goes to the
        /// builder as is, so its length and order are whatever the caller, such as
        /// WriteChannelGainMaskModeAsync, produced.
        /// </summary>
        public async Task<bool> WriteChannelGainsAsync(IList<double> gains, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var maskModeEnableHiCommand = new EnableMaskModeHiCommandBuilder()
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .WithChannelGainValues(gains)
                .Build();

            return await EnqueueBoolCommandAsync(maskModeEnableHiCommand, cancellationToken);
        }

        /// <summary>
        /// Answers in two stages: the BabyBoomer service must be at least version 3, and then the
        /// aid is asked, through a read-only request, whether mask mode is available in the given
        /// program.
        /// </summary>
        public async Task<bool> IsMaskModeSupportedAsync(IBleHearingSystemInternal hearingSystem, Side side, ProgramId programId,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var babyBoomerServiceVersion = contracts.FirstOrDefault(c => c.Id == BabyBoomerServiceId)?.Version;
            // For example, no BabyBoomer contract or a 2.x version returns false without any
            // device read; the log line then shows the version, which is empty when it is null.
            if (babyBoomerServiceVersion == null || babyBoomerServiceVersion.Major < 3)
            {
                Log.Message("Mask Mode not available for Baby Boomer Service Version " + babyBoomerServiceVersion);
                return false;
            }

            // The program id is cast to byte to select the program. Communication_3_0 is used for
            // every version that reaches here, whether 3.0, 3.5 or 4.0.
            var request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                .SelectService<ProductFapiService.BabyBoomer.Communication_3_0>().GetMaskModeAvailable((byte) programId)
                .SerializeFapiCommunicationRequest();
            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            // After the awaited write, the same request object carries the value the viewer reads
            // for that program, converted to bool.
            return FapiSettingViewer.Create(request, _unknownStepCallback).SelectService<ProductFapiService.BabyBoomer.SettingViewer_3_0>()
                .MaskModeAvailable.GetValueInProgram((byte) programId).ToBool();
        }

        /// <summary>
        /// Reads channel gain information for the given side alone, with null as the other aid, and
        /// returns null when the command is discarded or fails.
        /// </summary>
        public async Task<MaskModeInformation> ReadChannelGainInformationAsync(IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand =
                new GetChannelGainInformationHiCommand(hearingSystem.GetHearingAidInternal(side), otherHearingAid: null);
            return await EnqueueGenericCommand<MaskModeInformation>(cancellationToken, hiCommand);
        }

        /// <summary>
        /// Only MicrophoneState.Mute sends true; every other state sends false.
        /// </summary>
        public async Task<bool> WriteMicrophoneStateAsync(MicrophoneState muteState, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new MicMuteHiCommandBuilder()
                .WithMicMuteValue(muteState == MicrophoneState.Mute)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Only NeleState.Start sends true to the NeleAudioStream command; any other state sends
        /// false.
        /// </summary>
        public async Task<bool> WriteNeleStateAsync(NeleState neleState, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new NeleAudioStreamHiCommandBuilder()
                .WithNeleAudioStreamValue(neleState == NeleState.Start)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Activates a hearing program through the FAPI route described at WriteCrosVolumeAsync.
        /// </summary>
        public async Task<bool> WriteProgramAsync(ProgramId id, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var userConfigurableFeaturesContract = contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            FapiRequest request;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    // The program id enum is cast to double because the command takes a numeric
                    // step; YesNoStep.No is passed in all four branches.
                    request = fapiCommunication.SelectService<Communication_2_5>()
                        .SendSetActiveHearingProgramCommand((double) id, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 0):
                    request = fapiCommunication.SelectService<Communication_3_0>()
                        .SendSetActiveHearingProgramCommand((double) id, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 1):
                    request = fapiCommunication.SelectService<Communication_3_1>()
                        .SendSetActiveHearingProgramCommand((double) id, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                default:
                    request = fapiCommunication.SelectService<Communication_3_2>()
                        .SendSetActiveHearingProgramCommand((double) id, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);

            // Chooses the viewer the same way as the request switch above, so the error code is
            // read from the version the request was built with.
            var errorCode = version.Major switch
            {
                2 => version.Minor switch
                {
                    5 => viewer.SelectService<SettingViewer_2_5>().SetActiveHearingProgram.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetActiveHearingProgram.ErrorCode
                },
                3 => version.Minor switch
                {
                    0 => viewer.SelectService<SettingViewer_3_0>().SetActiveHearingProgram.ErrorCode,
                    1 => viewer.SelectService<SettingViewer_3_1>().SetActiveHearingProgram.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetActiveHearingProgram.ErrorCode
                },
                _ => viewer.SelectService<SettingViewer_3_2>().SetActiveHearingProgram.ErrorCode,
            };

            return errorCode.GetValueOrDefault() == 0;
        }

        /// <summary>
        /// Writes the sound balance position through the same version-dependent FAPI steps, with
        /// YesNoStep.No as the second argument in each branch.
        /// </summary>
        public async Task<bool> WriteSoundBalanceAsync(SoundBalance soundBalance, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var userConfigurableFeaturesContract =
                contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            FapiRequest request;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    request = fapiCommunication.SelectService<Communication_2_5>()
                        .SendSetSoundBalancePositionCommand(soundBalance.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 0):
                    request = fapiCommunication.SelectService<Communication_3_0>()
                        .SendSetSoundBalancePositionCommand(soundBalance.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 1):
                    request = fapiCommunication.SelectService<Communication_3_1>()
                        .SendSetSoundBalancePositionCommand(soundBalance.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                default:
                    request = fapiCommunication.SelectService<Communication_3_2>()
                        .SendSetSoundBalancePositionCommand(soundBalance.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            var errorCode = version.Major switch
            {
                2 => version.Minor switch
                {
                    5 => viewer.SelectService<SettingViewer_2_5>().SetSoundBalancePosition.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetSoundBalancePosition.ErrorCode
                },
                3 => version.Minor switch
                {
                    0 => viewer.SelectService<SettingViewer_3_0>().SetSoundBalancePosition.ErrorCode,
                    1 => viewer.SelectService<SettingViewer_3_1>().SetSoundBalancePosition.ErrorCode,
                    _ => viewer.SelectService<SettingViewer_3_2>().SetSoundBalancePosition.ErrorCode
                },
                _ => viewer.SelectService<SettingViewer_3_2>().SetSoundBalancePosition.ErrorCode,
            };

            return errorCode.GetValueOrDefault() == 0;
        }

        /// <summary>
        /// Passes the loudness value unchanged to the system sound loudness HiCommand for the given
        /// side.
        /// </summary>
        public async Task<bool> WriteSystemLoudnessAsync(SystemSoundLoudness loudness, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new SystemSoundLoudnessHiCommandBuilder()
                .WithSystemSoundLoudnessValue(loudness)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Sends the standby command with value true and without a sound indicator; the result is
        /// the queued bool.
        /// </summary>
        public async Task<bool> GoToStandbyAsync(IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var standByHiComand = new StandByHiCommandBuilder()
                .WithStandByValue(true)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .WithoutSoundIndicator()
                .Build();

            return await EnqueueBoolCommandAsync(standByHiComand, cancellationToken);
        }

        /// <summary>
        /// Only State.On starts the TV box stream; any other state sends false.
        /// </summary>
        public async Task<bool> StartStopTvBoxAsync(State state, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new TvBoxStreamHiCommandBuilder()
                .WithTvBoxStreamValue(state == State.On)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Only State.On sends true to the phone clip remote mic command; any other state sends
        /// false.
        /// </summary>
        public async Task<bool> StartStopPhoneClipAsync(State state, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var phoneClipRemoteMicHiCommand = new PhoneClipRemoteMicHiCommandBuilder()
                .WithPhoneClipRemoteMicValue(state == State.On)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(phoneClipRemoteMicHiCommand, cancellationToken);
        }

        /// <summary>
        /// Copies the four band gains of the tele audiology settings into a new dictionary keyed by
        /// EnumFourBandEqualizer, the form the four-band equalizer builder takes, and sends it for
        /// the given side.
        /// </summary>
        public async Task<bool> WriteTeleAudiologyAsync(TeleAudiology teleAudiology, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var teleAudiologyBands = new Dictionary<EnumFourBandEqualizer, int>
            {
                {EnumFourBandEqualizer.GainBand1, teleAudiology.Bands.GainBand1},
                {EnumFourBandEqualizer.GainBand2, teleAudiology.Bands.GainBand2},
                {EnumFourBandEqualizer.GainBand3, teleAudiology.Bands.GainBand3},
                {EnumFourBandEqualizer.GainBand4, teleAudiology.Bands.GainBand4},
            };
            var hiCommand = new FourBandEqualizerHiCommandBuilder()
                .WithFourBandEqualizerValue(teleAudiologyBands)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Writes the tinnitus noiser volume position through the FAPI route. Unlike
        /// WriteCrosVolumeAsync, each switch arm already applies GetValueOrDefault, so errorCode is
        /// a plain int and a null code still counts as 0.
        /// </summary>
        public async Task<bool> WriteTinnitusVolumeAsync(TinnitusVolume tinnitusVolume, IBleHearingSystemInternal hearingSystem,
            Side side,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var userConfigurableFeaturesContract =
                contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            FapiRequest request;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    request = fapiCommunication.SelectService<Communication_2_5>()
                        .SendSetTinnitusNoiserVolumePositionCommand(tinnitusVolume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 0):
                    request = fapiCommunication.SelectService<Communication_3_0>()
                        .SendSetTinnitusNoiserVolumePositionCommand(tinnitusVolume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 1):
                    request = fapiCommunication.SelectService<Communication_3_1>()
                        .SendSetTinnitusNoiserVolumePositionCommand(tinnitusVolume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                default:
                    request = fapiCommunication.SelectService<Communication_3_2>()
                        .SendSetTinnitusNoiserVolumePositionCommand(tinnitusVolume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            // Same viewer choice as the request switch, for example 3.1 to SettingViewer_3_1 and
            // 2.0 to SettingViewer_3_2.
            var errorCode = version.Major switch
            {
                2 => version.Minor switch
                {
                    5 => viewer.SelectService<SettingViewer_2_5>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault(),
                    _ => viewer.SelectService<SettingViewer_3_2>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault()
                },
                3 => version.Minor switch
                {
                    0 => viewer.SelectService<SettingViewer_3_0>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault(),
                    1 => viewer.SelectService<SettingViewer_3_1>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault(),
                    _ => viewer.SelectService<SettingViewer_3_2>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault()
                },
                _ => viewer.SelectService<SettingViewer_3_2>().SetTinnitusNoiserVolumePosition.ErrorCode.GetValueOrDefault()
            };

            return errorCode == 0;
        }

        /// <summary>
        /// Reads the FAPI ruleset version and throws OperationFailedException when the command does
        /// not complete successfully. Unlike the other queued commands, it enqueues on the queue
        /// resolved from BasicLocator.CurrentBasic rather than the injected one.
        /// </summary>
        public async Task<Version> ReadRuleSetVersionAsync(IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            // Completed only from the processed callback; the method awaits its task, so either
            // the version or the exception surfaces to the caller.
            var getFapiRulesetCompletionTask = new TaskCompletionSource<Version>();
            // The arguments force the foreground channel, discard the command if the issue
            // callback is consulted, and report through the processed callback below.
            var hiCommandArgs =
                new HiCommandArgsBuilder()
                    .AddHiCommand(new GetFapiRulesetHiCommand(hearingSystem.GetHearingAidInternal(side), otherHearingAid: null))
                    .WithForcedChannel(HiCommandChannels.Foreground)
                    .WithCommandIssueCallback(_ => Task.FromResult(new HiCommandIssueResolveArgs() {DiscardCommand = true}))
                    .WithCommandProcessedCallback(args =>
                    {
                        // A failed completion becomes an exception on the awaited task rather than
                        // a null result.
                        if (!args.CompletionSuccessful)
                        {
                            getFapiRulesetCompletionTask.TrySetException(
                                new OperationFailedException("Not able to read RuleSet version."));
                            return;
                        }

                        // The as cast yields null when the result is not a Version, so a
                        // successful command can still return null.
                        getFapiRulesetCompletionTask.TrySetResult(args.CommandResultValue as Version);
                    })
                    .WithCancellationToken(cancellationToken)
                    .Build();

            // The caller's token is attached to the command arguments, so cancellation is left to
            // the queue; this method only awaits the completion source.
            BasicLocator.CurrentBasic.Resolve<IHiCommandQueue>().EnqueueHiCommand(hiCommandArgs);
            return await getFapiRulesetCompletionTask.Task;
        }

        /// <summary>
        /// Writes the volume position through the FAPI route; as in WriteTinnitusVolumeAsync, the
        /// error code is defaulted inside each arm and 0 means success.
        /// </summary>
        public async Task<bool> WriteVolumeAsync(Volume volume, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var userConfigurableFeaturesContract =
                contracts.FirstOrDefault(c => c.Id == UserConfigurableFeatures.Service.Id);
            var version = userConfigurableFeaturesContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(UserConfigurableFeatures)} Service version is null.");
                return false;
            }

            var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();

            FapiRequest request;
            switch (version.Major, version.Minor)
            {
                case (2, 5):
                    request = fapiCommunication.SelectService<Communication_2_5>()
                        .SendSetVolumePositionCommand(volume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 0):
                    request = fapiCommunication.SelectService<Communication_3_0>()
                        .SendSetVolumePositionCommand(volume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                case (3, 1):
                    request = fapiCommunication.SelectService<Communication_3_1>()
                        .SendSetVolumePositionCommand(volume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
                default:
                    request = fapiCommunication.SelectService<Communication_3_2>()
                        .SendSetVolumePositionCommand(volume.Position, YesNoStep.No)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            var errorCode = version.Major switch
            {
                2 => version.Minor switch
                {
                    5 => viewer.SelectService<SettingViewer_2_5>().SetVolumePosition.ErrorCode.GetValueOrDefault(),
                    _ => viewer.SelectService<SettingViewer_3_2>().SetVolumePosition.ErrorCode.GetValueOrDefault()
                },
                3 => version.Minor switch
                {
                    0 => viewer.SelectService<SettingViewer_3_0>().SetVolumePosition.ErrorCode.GetValueOrDefault(),
                    1 => viewer.SelectService<SettingViewer_3_1>().SetVolumePosition.ErrorCode.GetValueOrDefault(),
                    _ => viewer.SelectService<SettingViewer_3_2>().SetVolumePosition.ErrorCode.GetValueOrDefault()
                },
                _ => viewer.SelectService<SettingViewer_3_2>().SetVolumePosition.ErrorCode.GetValueOrDefault()
            };

            return errorCode == 0;
        }

        /// <summary>
        /// Passes the bool unchanged as the RecMute value for the given side.
        /// </summary>
        public async Task<bool> WriteReceiverMuteStateAsync(bool muteReceiver, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new RecMuteHiCommandBuilder().WithRecMuteValue(muteReceiver)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Decides rechargeability from the PowerManagement service. Versions 4.x, 5.0 and 5.1 read
        /// the battery type and treat anything other than ZincAir as rechargeable. Every other
        /// version reads the IsRechargeable value of the 7_0 classes directly.
        /// </summary>
        public async Task<bool> IsBatteryRechargeableAsync(Side side, IBleHearingSystemInternal hearingSystem,
            CancellationToken cancellationToken)
        {
            var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
            var powerManagementServiceContract = contracts.FirstOrDefault(c => c.Id == PowerManagement.Service.Id);
            var version = powerManagementServiceContract?.Version;

            if (version == null)
            {
                Log.Error($"{nameof(PowerManagement)} Service version is null.");
                return false;
            }

            FapiRequest request;
            // Any 4.x minor version, for example 4.0 or 4.3, uses the 4_1 classes.
            if (version.Major == 4)
            {
                request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                    .SelectService<ProductFapiService.PowerManagement.Communication_4_1>()
                    .GetBatteryType()
                    .SerializeFapiCommunicationRequest();
            }
            else if (version.Major == 5 && version.Minor == 0)
            {
                request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                    .SelectService<ProductFapiService.PowerManagement.Communication_5_0>()
                    .GetBatteryType()
                    .SerializeFapiCommunicationRequest();
            }
            else if (version.Major == 5 && version.Minor == 1)
            {
                request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                    .SelectService<ProductFapiService.PowerManagement.Communication_5_1>()
                    .GetBatteryType()
                    .SerializeFapiCommunicationRequest();
            }
            else
            {
                // Reached for every version not matched above, such as 3.0, 5.2, 6.0 or 7.0, all
                // of which use the 7_0 classes.
                request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                    .SelectService<ProductFapiService.PowerManagement.Communication_7_0>()
                    .GetIsRechargeable()
                    .SerializeFapiCommunicationRequest();
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            // The nested conditions repeat the request branches in the same order, so the viewer
            // version always matches the one the request was built with; for 6.0 the last arm
            // reads IsRechargeable.
            return version.Major == 4
                ? viewer.SelectService<ProductFapiService.PowerManagement.SettingViewer_4_1>().BatteryType.Value !=
                  ProductFapiConfiguration.PowerManagement.BatteryTypeStep_4_1.ZincAir
                : version.Major == 5 && version.Minor == 0
                    ? viewer.SelectService<ProductFapiService.PowerManagement.SettingViewer_5_0>().BatteryType.Value !=
                      ProductFapiConfiguration.PowerManagement.BatteryTypeStep_5_0.ZincAir
                    : version.Major == 5 && version.Minor == 1
                        ? viewer.SelectService<ProductFapiService.PowerManagement.SettingViewer_5_1>().BatteryType.Value !=
                          ProductFapiConfiguration.PowerManagement.BatteryTypeStep_5_1.ZincAir
                        : viewer.SelectService<ProductFapiService.PowerManagement.SettingViewer_7_0>().IsRechargeable.Value.ToBool();
        }

        /// <summary>
        /// Reads the stored name of one of the programs Hp1 to Hp6 with a read-only ProgramHandling
        /// 2.2 request and decodes the returned elements as UTF-8.
        /// </summary>
        public async Task<string> ReadCustomProgramNameAsync(ProgramId programId, Side side, IBleHearingSystemInternal hearingSystem,
            CancellationToken cancellationToken)
        {
            // Only Hp1 through Hp6 set a request, and the same six cases choose the matching
            // viewer field below.
            FapiRequest request = null;
            switch (programId)
            {
                case ProgramId.Hp1:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp1()
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp2:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp2()
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp3:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp3()
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp4:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp4()
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp5:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp5()
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp6:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsReadOnlySetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().GetRfProgramNameHp6()
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            byte[] modeNameByte = null;
            switch (programId)
            {
                case ProgramId.Hp1:
                    // Each returned element is cast to a byte, giving back the raw byte buffer
                    // that WriteCustomProgramNameAsync filled.
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp1
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
                case ProgramId.Hp2:
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp2
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
                case ProgramId.Hp3:
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp3
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
                case ProgramId.Hp4:
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp4
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
                case ProgramId.Hp5:
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp5
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
                case ProgramId.Hp6:
                    modeNameByte = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>().RfProgramNameHp6
                        .GetElements()
                        .Select(d => (byte) d).ToArray();
                    break;
            }

            // Stays null only when programId matched none of the six cases, which yields an empty
            // name.
            if (modeNameByte == null)
            {
                return string.Empty;
            }

            // Every zero byte is dropped, not only the padding at the end. For example, a 30-byte
            // buffer holding a 6-byte name followed by 24 zeros decodes from those 6 bytes.
            modeNameByte = modeNameByte.Where(d => d != 0).ToArray();
            // Removing zero bytes cannot split a character, because in UTF-8 every byte of a
            // multi-byte sequence is non-zero.
            return Encoding.UTF8.GetString(modeNameByte, 0, modeNameByte.Length);
        }

        /// <summary>
        /// Writes a name into one of the program name slots Hp1 to Hp6 with a permanent
        /// ProgramHandling 2.2 request. It reports success only when that slot's error code is
        /// present and 0.
        /// </summary>
        public async Task<bool> WriteCustomProgramNameAsync(string programName, ProgramId programId, Side side,
            IBleHearingSystemInternal hearingSystem,
            CancellationToken cancellationToken)
        {
            // The check counts the UTF-8 bytes the 30-byte buffer below holds, so a name with
            // multi-byte characters, for example 20 characters of 2 bytes each, is refused there.
            VerifyProgramNameLength(programName);
            var bytes = Encoding.UTF8.GetBytes(programName);
            // The new array is zero-filled, so every byte past the name stays 0;
            // ReadCustomProgramNameAsync strips these again.
            var finalBytes = new byte[30];
            // Copying bytes.Length bytes cannot overrun the 30-byte buffer, because
            // VerifyProgramNameLength has already thrown for anything longer; for a 5-byte name,
            // bytes 5 to 29 remain 0.
            Array.Copy(bytes, 0, finalBytes, 0, bytes.Length);
            // Each byte becomes a double for the setter, giving 30 values whatever the name
            // length.
            var doubles = finalBytes.Select(p => (double) p);
            // Stays null for a programId outside Hp1 to Hp6.
            FapiRequest request = null;
            switch (programId)
            {
                case ProgramId.Hp1:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp1(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp2:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp2(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp3:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp3(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp4:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp4(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp5:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp5(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
                case ProgramId.Hp6:
                    request = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting()
                        .SelectService<ProductFapiService.ProgramHandling.Communication_2_2>().SetRfProgramNameHp6(doubles)
                        .SerializeFapiCommunicationRequest();
                    break;
            }

            await hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);

            var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
            // Starts at 0, and each of the six matched cases overwrites it.
            var errorCode = 0;
            // All six program name slots are read from one ProgramHandling 2.2 viewer, the same
            // version the request used.
            var settingViewer = viewer.SelectService<ProductFapiService.ProgramHandling.SettingViewer_2_2>();
            switch (programId)
            {
                case ProgramId.Hp1:
                    // GetValueOrDefault(-1) makes a null error code count as failure, the opposite
                    // of the FAPI writes above, where a null code becomes 0.
                    errorCode = settingViewer.RfProgramNameHp1.GetErrorCode().GetValueOrDefault(-1);
                    break;
                case ProgramId.Hp2:
                    errorCode = settingViewer.RfProgramNameHp2.GetErrorCode().GetValueOrDefault(-1);
                    break;
                case ProgramId.Hp3:
                    errorCode = settingViewer.RfProgramNameHp3.GetErrorCode().GetValueOrDefault(-1);
                    break;
                case ProgramId.Hp4:
                    errorCode = settingViewer.RfProgramNameHp4.GetErrorCode().GetValueOrDefault(-1);
                    break;
                case ProgramId.Hp5:
                    errorCode = settingViewer.RfProgramNameHp5.GetErrorCode().GetValueOrDefault(-1);
                    break;
                case ProgramId.Hp6:
                    errorCode = settingViewer.RfProgramNameHp6.GetErrorCode().GetValueOrDefault(-1);
                    break;
            }

            return errorCode == 0;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException when the UTF-8 encoding exceeds 30 bytes; exactly 30
        /// bytes is allowed.
        /// </summary>
        private static void VerifyProgramNameLength(string programName)
        {
            if (Encoding.UTF8.GetByteCount(programName) > 30)
            {
                throw new ArgumentOutOfRangeException(nameof(programName), $"Program name cannot exceed 30 bytes");
            }
        }

        /// <summary>
        /// Disables the RF chip of the hearing aid by sending the RF off command.
        /// Returns as soon as either the response has been received or the device has disconnected.
        /// </summary>
        /// <param name="hearingSystem">The hearing system to disable the RF-Chip on</param>
        /// <param name="side">The side of the hearing aid on which the command should be executed</param>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>True, if the command succeeded or the device disconnected in the process, false otherwise</returns>
        public async Task<bool> DisableRfChipAsync(IBleHearingSystemInternal hearingSystem, Side side, CancellationToken cancellationToken)
        {
            // Completed only by the connection handler when this side disconnects, so it wins the
            // race below only through a disconnect.
            var connectionTaskCompletion = new TaskCompletionSource<bool>();
            // Created before the try so the finally block unsubscribes the same delegate instance
            // that was subscribed.
            var connectionStatusChangedHandler = DeviceStateManagerOnConnectionStatusChanged(side, connectionTaskCompletion);
            try
            {
                var contracts = await hearingSystem.FapiServiceManager.GetFapiContractsAsync(side, cancellationToken);
                // The Wireless service contract, not UserConfigurableFeatures, decides which RF
                // command is sent.
                var wirelessServiceContract = contracts.FirstOrDefault(c => c.Id == ProductFapiService.Wireless.Service.Id);
                var version = wirelessServiceContract?.Version;

                if (version == null)
                {
                    Log.Error($"{nameof(ProductFapiService.Wireless)} Service version is null.");
                    return false;
                }

                // Unlike the other FAPI writes, the Send call below is made on this communication
                // for its effect, and the request is serialized afterwards from fapiCommunication
                // itself.
                var fapiCommunication = FapiCommunication.Create(new FapiRequestBuilder()).AsPermanentSetting();
                // Versions 2.6, 2.7 and 5.1 set the RF operation mode to RF_off, and 2.8 sends its
                // own RF off command. Every other version, for example 5.2 or 6.0, uses the RF off
                // command of Communication_5_3.
                switch (version.Major, version.Minor)
                {
                    case (2, 6):
                        fapiCommunication.SelectService<ProductFapiService.Wireless.Communication_2_6>()
                            .SendRfOperationModeCommand(CommandInput_RfOpModeStep_2_6.RF_off);
                        break;
                    case (2, 7):
                        fapiCommunication.SelectService<ProductFapiService.Wireless.Communication_2_7>()
                            .SendRfOperationModeCommand(CommandInput_RfOpModeStep_2_7.RF_off);
                        break;
                    case (2, 8):
                        fapiCommunication.SelectService<ProductFapiService.Wireless.Communication_2_8>().SendRfOffCommand();
                        break;
                    case (5, 1):
                        fapiCommunication.SelectService<ProductFapiService.Wireless.Communication_5_1>()
                            .SendRfOperationModeCommand(CommandInput_RfOpModeStep_5_1.RF_off);
                        break;
                    default:
                        fapiCommunication.SelectService<ProductFapiService.Wireless.Communication_5_3>().SendRfOffCommand();
                        break;
                }

                // Serialized once; this request object is both written and then read by the
                // viewer.
                var request = fapiCommunication.SerializeFapiCommunicationRequest();

                // Subscribed after the request is built but before the write starts, so a
                // disconnect during the write reaches the handler.
                hearingSystem.DeviceStateManager.ConnectionStatusChanged += connectionStatusChangedHandler;

                // The write task is not awaited directly, so a disconnect can end the wait before
                // any response arrives.
                var writeFapiData = hearingSystem.FapiServiceManager.WriteFapiDataAsync(side, request, cancellationToken);
                await Task.WhenAny(connectionTaskCompletion.Task, writeFapiData);

                // Checked first, so if both the disconnect and the write have completed, the
                // method still returns true through this branch. The write task is not awaited on
                // this path.
                if (connectionTaskCompletion.Task.IsCompleted)
                {
                    Log.Message("We have lost the connection before receiving a flight mode response - return true as standby is obviously active.",
                        hearingSystem.ToString(side));
                    return true;
                }

                var viewer = FapiSettingViewer.Create(request, _unknownStepCallback);
                // Matches the request switch. Versions 2.6 and 2.7 read RfOperationMode, 2.8 reads
                // RfOff from its own viewer, and 5.1 reads RfOperationMode. Other pairs, such as
                // 2.9 or 5.0, read RfOff from SettingViewer_5_3.
                var errorCode = version.Major switch
                {
                    2 => version.Minor switch
                    {
                        6 => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_2_6>().RfOperationMode.ErrorCode,
                        7 => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_2_7>().RfOperationMode.ErrorCode,
                        8 => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_2_8>().RfOff.ErrorCode,
                        _ => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_5_3>().RfOff.ErrorCode,
                    },
                    5 => version.Minor switch
                    {
                        1 => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_5_1>().RfOperationMode.ErrorCode,
                        _ => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_5_3>().RfOff.ErrorCode,
                    },
                    _ => viewer.SelectService<ProductFapiService.Wireless.SettingViewer_5_3>().RfOff.ErrorCode,
                };

                // A null error code counts as success here too.
                return errorCode.GetValueOrDefault() == 0;
            }
            finally
            {
                // Runs on every exit, so the handler, which holds the completion source, does not
                // stay attached after the method returns.
                hearingSystem.DeviceStateManager.ConnectionStatusChanged -= connectionStatusChangedHandler;
            }
        }

        /// <summary>
        /// Builds the handler that completes the source with true when the given side reports
        /// Disconnected; events for the other side and all other connection states are ignored.
        /// </summary>
        private static EventHandler<ConnectionStatusChangeArgs> DeviceStateManagerOnConnectionStatusChanged(Side side,
            TaskCompletionSource<bool> connectionTaskCompletion)
        {
            return (sender, args) =>
            {
                if (args.Side != side) return;
                if (args.ConnectionState != ConnectionState.Disconnected) return;
                // TrySetResult lets repeated disconnect events arrive without throwing; only the
                // first one completes the task.
                connectionTaskCompletion.TrySetResult(true);
            };
        }

        /// <summary>
        /// The beep interval enum value is cast to byte for the low battery interval command.
        /// </summary>
        public async Task<bool> WriteLowBatteryBeepIntervalAsync(BeepInterval beepInterval, IBleHearingSystemInternal hearingSystem,
            Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new LowBatteryIntervalHiCommandBuilder()
                .WithLowBatteryIntervalValue((byte) beepInterval)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Passes the delay unchanged to the power-on delay HiCommand for the given side.
        /// </summary>
        public async Task<bool> WritePowerOnDelayAsync(Delay delay, IBleHearingSystemInternal hearingSystem, Side side,
            CancellationToken cancellationToken)
        {
            var hiCommand = new PowerOnDelayHiCommandBuilder()
                .WithPowerOnDelayValue(delay)
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .Build();

            return await EnqueueBoolCommandAsync(hiCommand, cancellationToken);
        }

        /// <summary>
        /// Builds the configuration in two queued reads. The configuration file command fills a DTO
        /// seeded with the checksum and three fixed flags. The program-specific command then
        /// continues from the DTO the first one returned. A failure in either read throws from
        /// SendCommand, and when the first read fails the second is never sent.
        /// </summary>
        public async Task<Configuration> GetConfigurationAsync(IBleHearingSystemInternal hearingSystem, Side side, int checkSum,
            CancellationToken cancellationToken)
        {
            Log.Message("Reading Fapi Configuration.", hearingSystem.ToString(side));
            // Starting values that the first command receives through WithConfigFileDto; the
            // caller's checksum passes through unchanged.
            var configFileDto = new Configuration
            {
                Checksum = checkSum,
                ArcEnabled = true,
                ArcPairingOverRfDisabled = false,
                AutomaticActivityDetectionEnabled = false
            };

            var getConfigurationFileHiCommand = new GetConfigurationFileHiCommandBuilder()
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .WithConfigFileDto(configFileDto)
                .Build();
            // The returned object replaces configFileDto, so the second command works on what the
            // first one produced rather than on the seeded DTO.
            configFileDto = await SendCommand<Configuration>(
                getConfigurationFileHiCommand, cancellationToken);

            var getProgramSpecificInformationHiCommand = new GetProgramSpecificInformationHiCommandBuilder()
                .ForHearingAid(hearingSystem.GetHearingAidInternal(side))
                .WithConfigFileDto(configFileDto)
                .Build();
            configFileDto = await SendCommand<Configuration>(
                getProgramSpecificInformationHiCommand, cancellationToken);

            return configFileDto;
        }

        /// <summary>
        /// Enqueues one command on the foreground channel and maps its outcome onto a typed task:
        /// canceled, the result when its runtime type is exactly T, or a BleWrapperException with
        /// the details otherwise. The issue callback only discards and does not complete the task.
        /// </summary>
        private async Task<T> SendCommand<T>(IHiCommand hiCommand, CancellationToken cancellationToken)
        {
            // Throws before anything is queued when cancellation has already been requested.
            cancellationToken.ThrowIfCancellationRequested();

            var completionSource = new TaskCompletionSource<T>();
            var arguments = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandIssueCallback(_ => Task.FromResult(new HiCommandIssueResolveArgs() {DiscardCommand = true}))
                .WithCommandProcessedCallback(args =>
                {
                    // A canceled command completes the task as canceled; the checks below still
                    // run, but their TrySet calls then have no effect.
                    if (args.IsCancelled)
                    {
                        completionSource.TrySetCanceled();
                    }

                    // The type test is exact. For T such as Configuration, a null result is
                    // compared as object and fails, and a result whose runtime type derives from T
                    // fails too; both end in the exception branch.
                    if (args.CompletionSuccessful && (args.CommandResultValue?.GetType() ?? typeof(object)) == typeof(T))
                    {
                        completionSource.TrySetResult((T) args.CommandResultValue);
                    }
                    else
                    {
                        completionSource.TrySetException(new BleWrapperException("Failed to read configuration: " + args.Details));
                    }
                })
                .WithForcedChannel(HiCommandChannels.Foreground)
                .WithCancellationToken(cancellationToken)
                .Build();

            // Enqueueing returns before the command runs; the await below is what waits for one of
            // the callbacks.
            _hiCommandQueue.EnqueueHiCommand(arguments);
            return await completionSource.Task;
        }

        /// <summary>
        /// Queues a command that answers with a bool and turns every outcome into one: the
        /// command's bool result, or false when it is discarded at issue or its result is not a
        /// bool. No forced channel is set here, unlike the read helpers.
        /// </summary>
        private async Task<bool> EnqueueBoolCommandAsync(HiCommandBase command, CancellationToken cancellationToken)
        {
            TaskCompletionSource<bool> tcs = new TaskCompletionSource<bool>();

            var argument = new HiCommandArgsBuilder()
                .AddHiCommand(command)
                .WithCommandIssueCallback(_ =>
                {
                    var resolveArgs = new HiCommandIssueResolveArgs();
                    resolveArgs.DiscardCommand = true;
                    // When the queue consults the issue callback, the command is discarded and the
                    // caller gets false at once rather than waiting for a processed callback.
                    tcs.TrySetResult(false);
                    return Task.FromResult(resolveArgs);
                })
                .WithCommandProcessedCallback(args =>
                {
                    // Any non-bool result, including null from a failed command, becomes false
                    // rather than an exception.
                    if (args.CommandResultValue is bool b)
                    {
                        tcs.TrySetResult(b);
                    }
                    else
                    {
                        tcs.TrySetResult(false);
                    }
                })
                .WithCancellationToken(cancellationToken)
                .Build();

            // The method returns only once one of the two callbacks has set the completion source.
            _hiCommandQueue.EnqueueHiCommand(argument);
            return await tcs.Task;
        }

        /// <summary>
        /// Like EnqueueBoolCommandAsync, but typed and on the foreground channel. A discarded or
        /// unsuccessful command yields default(T), which is null for MaskModeInformation, and a
        /// successful one casts the result to T.
        /// </summary>
        private async Task<T> EnqueueGenericCommand<T>(CancellationToken cancellationToken,
            GetChannelGainInformationHiCommand hiCommand)
        {
            TaskCompletionSource<T> tcs = new TaskCompletionSource<T>();

            var argument = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandIssueCallback(_ =>
                {
                    var resolveArgs = new HiCommandIssueResolveArgs();
                    resolveArgs.DiscardCommand = true;
                    // Completing with default(T) on discard means callers must treat null as
                    // failure, as WriteChannelGainMaskModeAsync does.
                    tcs.TrySetResult(default(T));
                    return Task.FromResult(resolveArgs);
                })
                .WithCommandProcessedCallback(args => { tcs.TrySetResult(args.CompletionSuccessful ? (T) args.CommandResultValue : default(T)); })
                .WithCancellationToken(cancellationToken)
                .WithForcedChannel(HiCommandChannels.Foreground)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(argument);
            return await tcs.Task;
        }
    }
}
