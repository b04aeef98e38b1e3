using System;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Component.Wellbeing.Data.Services;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;

namespace HearingApp.Services
{
    /// <summary>
    /// Reads the activity packets that the hearing aid logged (the FitPacket command) whenever the
    /// selected hearing system connects, and stores its master side's packets for the wellbeing
    /// data.
    /// </summary>
    public class WellbeingPacketReader
    {
        private readonly IBleWrapper _bleWrapper;
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly IFitbitPackageRepository _fitbitPackageRepository;
        private IBleHearingSystem _hearingSystem;

        public WellbeingPacketReader(IBleWrapper bleWrapper, IHiCommandQueue hiCommandQueue, IFitbitPackageRepository fitbitPackageRepository)
        {
            _bleWrapper = bleWrapper;
            _hiCommandQueue = hiCommandQueue;
            _fitbitPackageRepository = fitbitPackageRepository;
            _bleWrapper.SelectedHearingSystemChanged += (sender, args) => Follow(_bleWrapper.SelectedHearingSystem);
            Follow(_bleWrapper.SelectedHearingSystem);
        }

        private void Follow(IBleHearingSystem hearingSystem)
        {
            if (_hearingSystem != null)
            {
                _hearingSystem.ConnectionStateChanged -= OnConnectionStateChanged;
            }

            _hearingSystem = hearingSystem;
            if (_hearingSystem == null)
            {
                return;
            }

            _hearingSystem.ConnectionStateChanged += OnConnectionStateChanged;
            if (_hearingSystem.ConnectionState == ConnectionState.Connected)
            {
                ReadPackets(_hearingSystem);
            }
        }

        private void OnConnectionStateChanged(object sender, ConnectionStateChangeArgs args)
        {
            if (_hearingSystem?.ConnectionState == ConnectionState.Connected)
            {
                ReadPackets(_hearingSystem);
            }
        }

        public void ReadPackets(IBleHearingSystem hearingSystem)
        {
            var getFitPacket = new GetFitPacketHiCommandBuilder()
                .ForHearingSystem(hearingSystem)
                .WithFitPacketDto(new FitPacketDto())
                .Build();

            _hiCommandQueue.EnqueueHiCommand(new HiCommandArgsBuilder()
                .AddHiCommand(getFitPacket)
                .WithCommandProcessedCallback(args =>
                {
                    if (args.CompletionSuccessful && args.CommandResultValue is FitPacketDto fitPacket && args.HeaingAid?.Side == hearingSystem.MasterSide)
                    {
                        _fitbitPackageRepository.SaveAll(FitPacketConverter.ToFitbitPackages(fitPacket, DateTime.Now));
                    }
                })
                .Build());
        }
    }
}
