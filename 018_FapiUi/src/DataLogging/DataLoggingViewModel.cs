/*
 * Shows the data-logging counters read from the selected BLE hearing system as a table of rows
 * with left and right values. At construction, FillPropertyNames reflects over a default
 * DataLoggingDto and creates one row per counter: each uint property, each list slot and each
 * dictionary key. Both bound commands build a hi-command for the selected hearing system and queue
 * it on the forced DataLogging channel. Only the read command registers
 * DataLoggingCommandProcessed. That callback walks the same reflected properties and writes each
 * value into the row with the matching name, in the column for the hearing aid's side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using BleWrapper.Core.Models;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.ExtendedDataCollection;
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations;
using Foundation.Core.BusinessLayer.HiCommands.HiCommandImplementations.Base;
using Foundation.Core.BusinessLayer.Locator;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.DataLogging
{
    public class DataLoggingViewModel : PropertyChangedHandlerBase
    {
        #region Properties

        /// <summary>
        /// One row per data-logging counter, filled once by FillPropertyNames.
        /// DataLoggingCommandProcessed only updates values in existing rows and never adds or
        /// removes rows.
        /// </summary>
        public ObservableCollection<DisplayProperty> Properties
        {
            get => _properties;
            set => SetValue(ref _properties, value);
        }

        public string Title
        {
            get => _title;
            set => SetValue(ref _title, value);
        }

        public ICommand GetDataLoggingDataPressed
        {
            get => _getDataLoggingDataPressed;
            set => SetValue(ref _getDataLoggingDataPressed, value);
        }

        public ICommand ResetDataLoggingDataPressed
        {
            get => _resetDataLoggingDataPressed;
            set => SetValue(ref _resetDataLoggingDataPressed, value);
        }

        /// <summary>
        /// Read at each command build, so a command targets whichever hearing system is selected
        /// when it is pressed, not when this view model was created.
        /// </summary>
        private IBleHearingSystem HearingSystem => _bleWrapper.SelectedHearingSystem;

        #endregion

        #region Programm Logic

        public DataLoggingViewModel(ICommandFactoryService commandFactoryService, IHiCommandQueue hiCommandQueue,
            IBleWrapper bleWrapper)
        {
            Properties = new ObservableCollection<DisplayProperty>();
            _hiCommandQueue = hiCommandQueue;
            _bleWrapper = bleWrapper;
            
            // Must run after Properties is assigned, because it adds rows to that collection.
            FillPropertyNames();
            
            Title = "Data Logging";
            
            // Each command wraps a private method. The view model holds no state between presses
            // other than the rows.
            GetDataLoggingDataPressed = commandFactoryService.Create(GetDataLoggingData);
            ResetDataLoggingDataPressed = commandFactoryService.Create(ResetDataLogging);
        }
        

        /// <summary>
        /// Queues the reset without a processed callback, so the values shown in the rows are not
        /// cleared or refreshed by this command.
        /// </summary>
        private void ResetDataLogging()
        {
            var builder = new ResetStoredDataLoggingDataHiCommandBuilder();
            var hiCommand = builder.ForHearingSystem(HearingSystem).Build();
            var hiCommandBuilder = new HiCommandArgsBuilder();
            var hiCommandArgsDataLogging = hiCommandBuilder.AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.DataLogging)
                .Build();

            // The queue handles sending. This method returns as soon as the command is enqueued.
            _hiCommandQueue.EnqueueHiCommand(hiCommandArgsDataLogging);
        }
        

        private void GetDataLoggingData()
        {
            var builder = new GetDataLoggingHiCommandBuilder();
            var hiCommand = builder.ForHearingSystem(HearingSystem).Build();

            GenerateArgsAndSendDataLoggingCommand(hiCommand);
        }


        private void GenerateArgsAndSendDataLoggingCommand(IHiCommand hiCommand)
        {
            var hiCommandBuilder = new HiCommandArgsBuilder();
            // The callback is attached here, so only commands sent through this method update the
            // table.
            var hiCommandArgsDataLogging = hiCommandBuilder.AddHiCommand(hiCommand)
                .WithForcedChannel(HiCommandChannels.DataLogging)
                .WithCommandProcessedCallback(DataLoggingCommandProcessed)
                .Build();

            _hiCommandQueue.EnqueueHiCommand(hiCommandArgsDataLogging);
        }


        /// <summary>
        /// Called once per processed command, with the result of one hearing aid. The left and
        /// right columns are therefore filled by separate callbacks.
        /// </summary>
        private void DataLoggingCommandProcessed(HiCommandProcessedArgs<object> obj)
        {
            // Results that are not a DataLoggingDto, including a null result, leave the table
            // unchanged.
            if (obj.CommandResultValue is DataLoggingDto dataLoggingDto == false)
            {
                return;
            }


            // Only Left and Right write a value. A hearing aid with any other side updates nothing
            // below.
            var side = obj.HeaingAid.Side;

            // Uses the same property walk and naming scheme as FillPropertyNames, so each computed
            // name matches a row created there.
            foreach (var dataLoggingProperty in typeof(DataLoggingDto).GetRuntimeProperties())
            {
                var type = dataLoggingProperty.PropertyType;

                // typeof(UInt32) is the same type as uint. Properties of types other than the
                // three handled here are skipped.
                if (type == typeof(UInt32))
                {
                    var displayProperty = Properties.FirstOrDefault(x =>
                        x.PropertyName.Equals(dataLoggingProperty.Name ?? ""));
                    var objValue = dataLoggingProperty.GetValue(dataLoggingDto);
                    if (side == Side.Left)
                    {
                        displayProperty.ValueLeft = objValue.ToString();
                    }

                    if (side == Side.Right)
                    {
                        displayProperty.ValueRight = objValue.ToString();
                    }
                }
                else if (type == typeof(IList<uint>))
                {
                    // The index i is part of the row name, so a list entry only finds a row if the
                    // default DTO's list had at least i+1 entries.
                    var uintList = (IList<uint>) dataLoggingProperty.GetValue(dataLoggingDto);

                    for (int i = 0; i < uintList.Count; i++)
                    {
                        var displayProperty = Properties.FirstOrDefault(x =>
                            x.PropertyName.Equals($"{dataLoggingProperty.Name}{_propertyNameSeperator}{i}"));
                        var value = uintList.ElementAt(i);
                        if (side == Side.Left)
                        {
                            displayProperty.ValueLeft = value.ToString();
                        }

                        if (side == Side.Right)
                        {
                            displayProperty.ValueRight = value.ToString();
                        }
                    }
                }
                else if (type == typeof(IDictionary<IntelliZoomChangedArgs, uint>))
                {
                    var intelliZoomDictionary =
                        (IDictionary<IntelliZoomChangedArgs, uint>) dataLoggingProperty.GetValue(dataLoggingDto);

                    foreach (var value in intelliZoomDictionary)
                    {
                        // The key's ToString() forms the name suffix. It must give the same text
                        // as for the keys in the default DTO for the lookup to match.
                        var displayProperty = Properties.FirstOrDefault(x =>
                            x.PropertyName.Equals($"{dataLoggingProperty.Name}{_propertyNameSeperator}{value.Key}"));

                        if (side == Side.Left)
                        {
                            displayProperty.ValueLeft = value.Value.ToString();
                        }

                        if (side == Side.Right)
                        {
                            displayProperty.ValueRight = value.Value.ToString();
                        }
                    }
                }
            }
        }
        
        
        
        /// <summary>
        /// Row layout comes from a freshly constructed DataLoggingDto. The list lengths and
        /// dictionary keys of that default instance decide how many rows exist.
        /// </summary>
        private void FillPropertyNames()
        {
            var dataLoggingDto = new DataLoggingDto();
            foreach (var dataLoggingProperty in typeof(DataLoggingDto).GetRuntimeProperties())
            {
                var type = dataLoggingProperty.PropertyType;

                if (type == typeof(UInt32))
                {
                    var displayProperty = new DisplayProperty();
                    displayProperty.PropertyName = dataLoggingProperty.Name;
                    Properties.Add(displayProperty);
                }
                else if (type == typeof(IList<uint>))
                {
                    // Example: a list property named X whose default list holds three values gives
                    // the rows X__0, X__1 and X__2.
                    var uintList = (IList<uint>) dataLoggingProperty.GetValue(dataLoggingDto);

                    for (int i = 0; i < uintList.Count(); i++)
                    {
                        var displayProperty = new DisplayProperty();
                        displayProperty.PropertyName = $"{dataLoggingProperty.Name}{_propertyNameSeperator}{i}";
                        Properties.Add(displayProperty);
                    }
                }
                else if (type == typeof(IDictionary<IntelliZoomChangedArgs, uint>))
                {
                    // Adds one row per key present in the default dictionary, named property name,
                    // separator, key text.
                    var intelliZoomDictionary =
                        (IDictionary<IntelliZoomChangedArgs, uint>) dataLoggingProperty.GetValue(dataLoggingDto);

                    foreach (var value in intelliZoomDictionary)
                    {
                        var displayProperty = new DisplayProperty();
                        displayProperty.PropertyName =
                            $"{dataLoggingProperty.Name}{_propertyNameSeperator}{value.Key}";
                        Properties.Add(displayProperty);
                    }
                }
            }
        }

        #endregion


        #region Member

        private readonly IHiCommandQueue _hiCommandQueue;
        /// <summary>
        /// Joins a property name to a list index or dictionary key in row names. Both filling and
        /// lookup use it, so changing it changes the names used on both sides.
        /// </summary>
        private readonly string _propertyNameSeperator = "__";
        private ObservableCollection<DisplayProperty> _properties;
        private string _title;
        private ICommand _getDataLoggingDataPressed;
        private ICommand _resetDataLoggingDataPressed;
        private readonly IBleWrapper _bleWrapper;

        #endregion
    }
}
