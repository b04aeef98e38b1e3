/*
 * Copies FAPI input data from one hearing aid to another through two UI commands that take a Side
 * parameter. The read command queues a command that reads every program's FAPI inputs from the
 * chosen side's device. Its callback caches the returned list per side and reports the outcome in
 * MigrationReadText. The write command queues a command that sends the cached list for that side
 * to whichever hearing system is selected at that moment, so a read must finish before a write for
 * the same side. Both commands run through the shared command queue, and their results arrive only
 * in callbacks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using BleWrapper.Core.Contracts;
using Fapi.Core.Migration.MigrationCommands;
using Foundation.Core.BusinessLayer.DataStructures.Configuration;
using Foundation.Core.BusinessLayer.DataStructures.FapiServiceStructure;
using Foundation.Core.BusinessLayer.HiCommands;
using Foundation.Core.BusinessLayer.HiCommands.Builder;
using Foundation.Core.Ui.MVVM;

namespace Fapi.Ui.Migration
{
  public class FapiDataMigrationViewModel : PropertyChangedHandlerBase
  {
    private readonly IHiCommandQueue _hiCommandQueue;
    private readonly ICommandFactoryService _commandFactoryService;
    private string _migrationReadText;
    private string _migrationWriteText;
    /// <summary>
    /// Per-side caches filled only by the read callback. A side stays null until a read for it has
    /// completed, and writes read from these fields.
    /// </summary>
    private IList<FapiMigrationDto> _leftMigrationDtos;
    private IList<FapiMigrationDto> _rightMigrationDtos;
    private readonly IBleWrapper _bleWrapper;

    public FapiDataMigrationViewModel(IHiCommandQueue hiCommandQueue, ICommandFactoryService commandFactoryService, IBleWrapper bleWrapper)
    {
      _hiCommandQueue = hiCommandQueue;
      _commandFactoryService = commandFactoryService;
      _bleWrapper = bleWrapper;
      // The command properties are assigned here, so they exist as soon as construction finishes.
      CreateCommands();
    }
    
    public ICommand GetAllFapiDataCommand { get; set; }

    public ICommand SetAllFapiDataCommand { get; set; }

    public string MigrationReadText
    {
      get => _migrationReadText;
      set => SetValue(ref _migrationReadText, value);
    }

    public string MigrationWriteText
    {
      get => _migrationWriteText;
      set => SetValue(ref _migrationWriteText, value);
    }

    private void CreateCommands()
    {
      GetAllFapiDataCommand = _commandFactoryService.Create(GetAllFapiData);
      SetAllFapiDataCommand = _commandFactoryService.Create(SetAllFapiData);
    }

    /// <summary>
    /// Any parameter that is not a Side is silently ignored, and the write text stays unchanged.
    /// </summary>
    private void SetAllFapiData(object param)
    {
      if (!(param is Side))
      {
        return;
      }

      var side = (Side) param;

      // The cached list is taken at call time, before the hearing aid is looked up. A later read
      // therefore does not change what this write sends.
      var inputsToMigrate = side == Side.Left ? _leftMigrationDtos : _rightMigrationDtos;

      var service = _bleWrapper.SelectedHearingSystem;

      var selectedHearingAid = side == Side.Left ? service.Left : service.Right;

      // A null cache means no read has completed for this side yet, so nothing is queued.
      if (inputsToMigrate == null)
      {
        MigrationWriteText = string.Format("No Inputs to write available for {0} side", side);
        return;
      }

      var setAllFapiInputsHiCommand = new SetAllFapiInputsHiCommandBuilder()
        .ForHearingAid(selectedHearingAid)
        .WithFapiMigrationDtos(inputsToMigrate)
        .Build();

      var hiCommandArgs = new HiCommandArgsBuilder()
        .AddHiCommand(setAllFapiInputsHiCommand)
        .WithCommandProcessedCallback(args =>
        {
          var writtenSide = args.HeaingAid.Side;
          // The count comes from the list captured when the write was queued, and the side comes
          // from the device named in the callback arguments.
          MigrationWriteText = string.Format("Written {0} FAPI Inputs for {1} side; Was successful: {2}",
            inputsToMigrate.Count, writtenSide, args.CompletionSuccessful);
        })
        .Build();

      _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
    }

    public void GetAllFapiData(object param)
    {
      if (!(param is Side))
      {
        return;
      }

      var requestedSide = (Side) param;
      var hearingSystem = _bleWrapper.SelectedHearingSystem;
      var bleHearingAid = requestedSide == Side.Left ? hearingSystem.Left : hearingSystem.Right;

      if (bleHearingAid == null)
      {
        MigrationReadText = string.Format("No HearingAid for {0} available", requestedSide);
        return;
      }

      // The device's program count, narrowed to a byte, sets how many programs the read command
      // covers.
      var amountOfProgramsToBeRead = (byte) bleHearingAid.Configuration.Programs.Count;

      var getAllFapiInputsHiCommand = new GetAllFapiInputsHiCommandBuilder()
        .ForHearingAid(bleHearingAid)
        .WithAmountOfProgramsToBeRead(amountOfProgramsToBeRead)
        .Build();

      var hiCommandArgs = new HiCommandArgsBuilder()
        .AddHiCommand(getAllFapiInputsHiCommand)
        .WithCommandProcessedCallback(args =>
        {
          // If the result is not a FAPI list, null is cached for that side. That clears any
          // earlier data, so a later write reports that no inputs are available.
          var listFapiNewconnection = args.CommandResultValue as IList<FapiMigrationDto>;

          var side = args.HeaingAid.Side;

          // The cache is chosen by the side reported in the callback, not by requestedSide. A side
          // that is neither Left nor Right changes no cache but still updates the text.
          if (side == Side.Left)
          {
            _leftMigrationDtos = listFapiNewconnection;
          }
          else if (side == Side.Right)
          {
            _rightMigrationDtos = listFapiNewconnection;
          }

          MigrationReadText = string.Format("Read {0} FAPI Inputs for {1} side; Was successful: {2}",
            listFapiNewconnection?.Count, side, args.CompletionSuccessful);
        })
        .Build();

      _hiCommandQueue.EnqueueHiCommand(hiCommandArgs);
    }
  }
}
