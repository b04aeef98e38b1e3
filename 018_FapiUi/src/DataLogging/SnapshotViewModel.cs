/*
 * Shows a table of snapshot fields, with one value column for each hearing-aid side. At
 * construction it adds one row for each runtime property of SnapshotDto. Pressing the command
 * builds a get-snapshot command for the selected hearing system and enqueues it on the Info
 * channel with a callback. The callback matches rows to properties by name and fills the left or
 * right value, depending on the side of the device that answered.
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
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DataLogging
{
    public class SnapshotViewModel : PropertyChangedHandlerBase
    {
        private readonly IHiCommandQueue _hiCommandQueue;
        private readonly IBleWrapper _bleWrapper;

        private ObservableCollection<DisplayProperty> _properties;
        public ObservableCollection<DisplayProperty> Properties
        {
            get { return _properties; }
            set { SetValue(ref _properties, value); }
        }

        private string _title;

        public string Title
        {
            get { return _title; }
            set { SetValue(ref _title, value); }
        }

        private ICommand _getSnapshotPressed;

        public ICommand GetSnapshotPressed
        {
            get { return _getSnapshotPressed; }
            set { SetValue(ref _getSnapshotPressed, value); }
        }

        public SnapshotViewModel(ICommandFactoryService commandFactoryService, IHiCommandQueue hiCommandQueue, IBleWrapper bleWrapper)
        {
            Properties = new ObservableCollection<DisplayProperty>();
            _hiCommandQueue = hiCommandQueue;
            _bleWrapper = bleWrapper;

            Title = "Snapshot";

            // The factory wraps GetSnapshot so the view can bind a button to it.
            GetSnapshotPressed = commandFactoryService.Create(GetSnapshot);

            // Rows must exist before any result arrives, because SnapshotDataReceived only updates
            // rows it finds by name and never adds new ones.
            FillPropertyNames();
        }

        private void FillPropertyNames()
        {
            var snapshotProperties = typeof(SnapshotDto).GetRuntimeProperties();

            // Clearing first means a repeated call rebuilds the list instead of appending a second
            // copy of every row.
            Properties.Clear();

            foreach (var snapshotProperty in snapshotProperties)
            {
                var displayProperty = new DisplayProperty
                {
                    PropertyName = snapshotProperty.Name
                };

                Properties.Add(displayProperty);
            }
        }

        private void GetSnapshot()
        {
            // The target is read from the wrapper when the button is pressed, so the command goes
            // to whichever hearing system is selected at that moment.
            var command = new GetSnapshotHiCommandBuilder().ForHearingSystem(_bleWrapper.SelectedHearingSystem).Build();

            var args = new HiCommandArgsBuilder().AddHiCommand(command).WithForcedChannel(HiCommandChannels.Info).WithCommandProcessedCallback(SnapshotDataReceived).Build();

            _hiCommandQueue.EnqueueHiCommand(args);
        }

        private void SnapshotDataReceived(HiCommandProcessedArgs<object> hiCommandProcessedArgs)
        {
            // A result that is not a SnapshotDto, including null, leaves every row unchanged.
            if (!(hiCommandProcessedArgs.CommandResultValue is SnapshotDto snapshot))
            {
                return;
            }

            var snapshotProperties = typeof(SnapshotDto).GetRuntimeProperties();
            // A side that is neither Left nor Right matches neither branch below, so nothing is
            // written.
            var side = hiCommandProcessedArgs.HeaingAid.Side;

            foreach (var snapshotProperty in snapshotProperties)
            {
                // The lookup uses exact, case-sensitive name equality against the names stored by
                // FillPropertyNames.
                var displayProperty = Properties.FirstOrDefault(x => x.PropertyName.Equals(snapshotProperty.Name));
                if (displayProperty != null)
                {
                    if (side == Side.Left)
                    {
                        try
                        {
                            // A null property value shows as an empty cell, and an int value of 42
                            // shows as "42". A getter that throws shows "Exception" in that cell
                            // only, so the other rows are still filled.
                            displayProperty.ValueLeft = snapshotProperty.GetValue(snapshot)?.ToString() ?? string.Empty;
                        }
                        catch (Exception)
                        {
                            displayProperty.ValueLeft = "Exception";
                        }
                    }
                    if (side == Side.Right)
                    {
                        try
                        {
                            displayProperty.ValueRight = snapshotProperty.GetValue(snapshot)?.ToString() ?? string.Empty;
                        }
                        catch (Exception)
                        {
                            displayProperty.ValueRight = "Exception";
                        }
                    }
                }
            }
        }
    }
}
