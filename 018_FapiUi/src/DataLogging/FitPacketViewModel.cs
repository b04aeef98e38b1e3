/*
 * Shows fit packet data for the selected hearing system as a table of named rows, each with
 * separate left and right values, and lets the user send four commands to that system. The
 * constructor builds the fixed row list once. Each button handler builds a hi command, wraps it in
 * args forced onto the high-priority channel and enqueues it. Two handlers register callbacks. The
 * fit packet callback finds rows by exact name and writes the column for the ear that answered,
 * and the offset callback writes a status line. Row names built at startup must match the names
 * used when filling, since lookup is by exact string.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DataLogging
{
    /// <summary>
    /// View model bound by the UI; every bindable property raises change notification through
    /// SetValue from the base class.
    /// </summary>
    public class FitPacketViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        /// <summary>
        /// Joins a package property name to its package index in row names, so each package's
        /// properties get distinct rows.
        /// </summary>
        private readonly string _propertyNameSeperator = "__";
        private readonly IBleWrapper _bleWrapper;

        private ObservableCollection<DisplayProperty> _properties;
        public ObservableCollection<DisplayProperty> Properties
        {
            get => _properties;
            set => SetValue(ref _properties, value);
        }

        private string _title;
        public string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }

        private string _latestReceivedFitPacketText;
        public string LatestReceivedFitPacketText
        {
            get => _latestReceivedFitPacketText;
            set => SetValue(ref _latestReceivedFitPacketText, value);
        }

        private string _setCurrentFitPacketDataOffsetEntry;
        public string SetCurrentFitPacketDataOffsetEntry
        {
            get => _setCurrentFitPacketDataOffsetEntry;
            set => SetValue(ref _setCurrentFitPacketDataOffsetEntry, value);
        }

        private ICommand _getFitPacketPressed;
        public ICommand GetFitPacketPressed
        {
            get => _getFitPacketPressed;
            set => SetValue(ref _getFitPacketPressed, value);
        }

        private ICommand _setCurrentFitPacketDataOffsetPressed;
        public ICommand SetCurrentFitPacketDataOffsetPressed
        {
            get => _setCurrentFitPacketDataOffsetPressed;
            set => SetValue(ref _setCurrentFitPacketDataOffsetPressed, value);
        }

        private ICommand _getLatestFitPacketOffsetPressed;
        public ICommand GetLatestFitPacketOffsetPressed
        {
            get => _getLatestFitPacketOffsetPressed;
            set => SetValue(ref _getLatestFitPacketOffsetPressed, value);
        }

        private ICommand _resetFitPacketPressed;
        public ICommand ResetFitPacketPressed
        {
            get => _resetFitPacketPressed;
            set => SetValue(ref _resetFitPacketPressed, value);
        }

        /// <summary>
        /// Read on each use rather than captured, so commands target whichever hearing system is
        /// selected when a button is pressed.
        /// </summary>
        private BleWrapper.Core.Contracts.IBleHearingSystem HearingSystem => _bleWrapper.SelectedHearingSystem;

        public FitPacketViewModel(
            ICommandFactoryService commandFactoryService,
            IHiCommandQueue hiCommandQueue,
            IBleWrapper bleWrapper
        )
        {
            Properties = new ObservableCollection<DisplayProperty>();

            _hiCommandQueue = hiCommandQueue;
            _bleWrapper = bleWrapper;

            // Must run before any fit packet arrives, because FIllProperties only updates rows
            // that already exist and never adds new ones.
            FillPropertyNames();

            Title = "Fit Packet";

            // Each button is bound to a private handler; the handlers run only when the UI invokes
            // these commands.
            GetFitPacketPressed = commandFactoryService.Create(GetFitPacket);
            SetCurrentFitPacketDataOffsetPressed = commandFactoryService.Create(SetCurrentFitPacketDataOffset);
            GetLatestFitPacketOffsetPressed = commandFactoryService.Create(GetLatestFitPacketOffset);
            ResetFitPacketPressed = commandFactoryService.Create(ResetFitPacket);
        }

        /// <summary>
        /// Creates two header rows, then one row per package property per package. The package
        /// count comes from a freshly constructed FitPacketDto, so the table size is fixed at that
        /// count. For example, 3 packages with 5 package properties give 2 + 3 × 5 = 17 rows.
        /// </summary>
        private void FillPropertyNames()
        {
            var dto = new FitPacketDto();
            Properties = new ObservableCollection<DisplayProperty>();

            Properties.Add(new DisplayProperty
            {
                PropertyName = nameof(dto.PackageNumber),
            });

            Properties.Add(new DisplayProperty
            {
                PropertyName = nameof(dto.DataLoggingLatestFitMinute),
            });

            // GetRuntimeProperties also returns non-public and inherited properties, so every such
            // property of FitPacketPackageDto gets a row.
            var packageProperties = typeof(FitPacketPackageDto).GetRuntimeProperties();
            var fitPackets = dto.FitPackages;

            for (int i = 0; i < fitPackets.Count(); i++)
            {
                foreach (var packageProperty in packageProperties)
                {
                    // Row name is property name, separator, then index, so property N of package 2
                    // becomes "N__2".
                    Properties.Add(new DisplayProperty
                    {
                        PropertyName = $"{packageProperty.Name}{this._propertyNameSeperator}{i}",
                    });
                }
            }
        }

        private void SetCurrentFitPacketDataOffset()
        {
            // Input that is empty, negative, non-numeric or above the uint range fails parsing,
            // and the command is then not sent.
            if (!uint.TryParse(SetCurrentFitPacketDataOffsetEntry, out uint offset))
            {
                return;
            }

            // Built for the currently selected hearing system with no callback, so nothing in this
            // view confirms that the offset was applied.
            var setCurrentFitPacketOffsetHiCommand = new SetCurrentFitPacketOffsetHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .WithOffset(offset)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(setCurrentFitPacketOffsetHiCommand)
                .WithForcedChannel(HiCommandChannels.HighPrio)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void GetFitPacket()
        {
            // An empty DTO handed to the builder; the callback does not read this local but casts
            // the command's result value instead.
            var fitPacket = new FitPacketDto();

            var hiCommand = new GetFitPacketHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .WithFitPacketDto(fitPacket)
                .Build();

            // Each processed result names the hearing aid it came from, so left and right answers
            // fill separate columns of the same rows.
            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(FitPacketReceived)
                .WithForcedChannel(HiCommandChannels.HighPrio)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void FitPacketReceived(HiCommandProcessedArgs<object> obj)
        {
            // A result that is null or not a FitPacketDto is ignored and leaves the table
            // unchanged.
            var fitPacket = obj.CommandResultValue as FitPacketDto;

            if (fitPacket == null)
            {
                return;
            }

            // Decides which column every row update below writes to.
            var earSide = obj.HeaingAid.Side;

            FIllProperties(fitPacket, earSide);
        }

        private void FIllProperties(FitPacketDto fitPacketDto, Side earSide)
        {
            var packageProperties = typeof(FitPacketPackageDto).GetRuntimeProperties();

            // Lookups match row names exactly; a missing name yields null and that value is
            // skipped.
            var propertyToFill = Properties.FirstOrDefault(x => x.PropertyName.Equals(nameof(fitPacketDto.PackageNumber)));
            if (propertyToFill != null)
            {
                // Only Left and Right write a value; any other side leaves both columns as they
                // were.
                if (earSide == Side.Right) propertyToFill.ValueRight = fitPacketDto.PackageNumber.ToString();
                if (earSide == Side.Left) propertyToFill.ValueLeft = fitPacketDto.PackageNumber.ToString();
            }

            propertyToFill = Properties.FirstOrDefault(x => x.PropertyName.Equals(nameof(fitPacketDto.DataLoggingLatestFitMinute)));
            if (propertyToFill != null)
            {
                if (earSide == Side.Right) propertyToFill.ValueRight = fitPacketDto.DataLoggingLatestFitMinute.ToString();
                if (earSide == Side.Left) propertyToFill.ValueLeft = fitPacketDto.DataLoggingLatestFitMinute.ToString();
            }

            // Iterates the received packet's packages, whose count may differ from the one used to
            // build rows; an index with no matching row is skipped by the null check.
            for (int i = 0; i < fitPacketDto.FitPackages.Count(); i++)
            {
                foreach (var fitPacketPackageProperty in packageProperties)
                {
                    // Rebuilds the same name format used in FillPropertyNames; changing either
                    // place alone breaks the match.
                    var propertyToFill2 = Properties.FirstOrDefault(x => x.PropertyName.Equals($"{fitPacketPackageProperty.Name}{this._propertyNameSeperator}{i}"));

                    if (propertyToFill2 != null)
                    {
                        // Fetched by position, so each row reads from the package at the same
                        // index as in its name.
                        var fitPacketPackageDto = fitPacketDto.FitPackages.ElementAt(i);

                        if (earSide == Side.Left)
                        {
                            // A reflective read that throws shows "Exception" in that cell instead
                            // of stopping the remaining rows; a null value shows as an empty
                            // string.
                            try
                            {
                                propertyToFill2.ValueLeft = fitPacketPackageProperty.GetValue(fitPacketPackageDto)?.ToString() ?? string.Empty;
                            }
                            catch (Exception)
                            {
                                propertyToFill2.ValueLeft = "Exception";
                            }
                        }
                        if (earSide == Side.Right)
                        {
                            try
                            {
                                propertyToFill2.ValueRight = fitPacketPackageProperty.GetValue(fitPacketPackageDto)?.ToString() ?? string.Empty;
                            }
                            catch (Exception)
                            {
                                propertyToFill2.ValueRight = "Exception";
                            }
                        }
                    }
                }
            }
        }

        private void GetLatestFitPacketOffset()
        {
            var hiCommand = new GetLatestFitPacketPositionHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithCommandProcessedCallback(LatestFitPacketOffsetReceived)
                .WithForcedChannel(HiCommandChannels.HighPrio)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }

        private void LatestFitPacketOffsetReceived(HiCommandProcessedArgs<object> obj)
        {
            // A null result gives "Latest offset: " with nothing after it; otherwise the value's
            // ToString text is appended.
            var offsetString = obj.CommandResultValue?.ToString() ?? string.Empty;
            LatestReceivedFitPacketText = "Latest offset: " + offsetString;
        }

        private void ResetFitPacket()
        {
            // Sent without a callback, so the table keeps showing previously received values after
            // the reset is queued.
            var hiCommand = new ResetStoredFitPacketDataHiCommandBuilder()
                .ForHearingSystem(HearingSystem)
                .Build();

            var hiCommandArgs = new HiCommandArgsBuilder()
                .AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.HighPrio)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
        }
    }
}
