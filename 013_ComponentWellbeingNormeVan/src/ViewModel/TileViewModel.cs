/*
 * Wraps a dashboard tile. Initialize takes a TileType, resolves the matching content view model
 * from Startup.ServiceProvider, initialises it and runs one Update with empty data. After that,
 * Update passes each WellbeingData through to that content. ViewModelBase is the base of the tile,
 * menu tile and tile content view models. It raises property change notifications through
 * IUiThreadService, provides a SetValue helper that skips notification for equal values, and has a
 * default Initialize that does nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Component.Contracts;
using Component.Wellbeing.NormeVan.Helper;
using Component.Wellbeing.NormeVan.ViewModel.HearingActivity;
using Component.Wellbeing.NormeVan.ViewModel.PhysicalActivity;
using Component.Wellbeing.NormeVan.ViewModel.SocialActivity;
using Component.Wellbeing.NormeVan.ViewModel.StepCounter;
using Component.Wellbeing.Annotations;
using JetBrains.Annotations;
using Component.Wellbeing.Contracts.Models;

namespace Component.Wellbeing.NormeVan.ViewModel
{
    public class TileViewModel :
        ViewModelBase
    {
        private TileType _tileType;
        private TileContentViewModel _tileContentViewModel;

        public TileType TileType
        {
            get => _tileType;
            set => SetValue(ref _tileType, value);
        }

        public TileContentViewModel TileContentViewModel
        {
            get => _tileContentViewModel;
            set => SetValue(ref _tileContentViewModel, value);
        }

        public TileViewModel(IUiThreadService uiThreadService)
            : base(uiThreadService)
        {
        }

        public virtual async Task Initialize(TileType tileType)
        {
            TileType = tileType;

            // The content view model must exist before the Update below, which would otherwise do
            // nothing.
            await InitializeContentViewModel(tileType);

            // Empty WellbeingData is pushed through so the content fills its fields from no data
            // before any real data arrives.
            Update(new WellbeingData(new List<ActualActivity>(), new List<HistoricActivity>()));
        }

        private async Task InitializeContentViewModel(TileType tileType)
        {
            switch (tileType)
            {
                case TileType.HearingActivity:
                    // Content view models are fetched from the container by concrete type and cast
                    // to the base class. The container's registration decides whether each call
                    // gets a new or a shared instance.
                    TileContentViewModel = (TileContentViewModel)Startup.ServiceProvider.GetService(typeof(HearingActivityTileContentViewModel));
                    break;
                case TileType.ModerateMovement:
                    TileContentViewModel = (TileContentViewModel)Startup.ServiceProvider.GetService(typeof(ModerateMovementTileContentViewModel));
                    break;
                case TileType.FastMovement:
                    TileContentViewModel = (TileContentViewModel)Startup.ServiceProvider.GetService(typeof(FastMovementTileContentViewModel));
                    break;
                case TileType.SocialActivity:
                    TileContentViewModel = (TileContentViewModel)Startup.ServiceProvider.GetService(typeof(SocialActivityTileContentViewModel));
                    break;
                case TileType.StepCounter:
                    TileContentViewModel = (TileContentViewModel)Startup.ServiceProvider.GetService(typeof(StepCounterTileContentViewModel));
                    break;
                default:
                    // Unknown tile types throw before any content is assigned.
                    throw new ArgumentOutOfRangeException(nameof(tileType), tileType, null);
            }

            // Runs the content's own Initialize, which sets its header from the TileType that its
            // constructor chose.
            await TileContentViewModel.Initialize();
        }

        public virtual void Update(WellbeingData wellbeingData)
        {
            // The null-conditional call means an Update before Initialize is ignored.
            TileContentViewModel?.Update(wellbeingData);
        }
    }

    [ExcludeFromCodeCoverage]
    public abstract class ViewModelBase :
        INotifyPropertyChanged
    {
        protected IUiThreadService UiThreadService { get; }

        protected ViewModelBase(IUiThreadService uiThreadService)
        {
            UiThreadService = uiThreadService;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Every notification is raised through ExecuteOnUiThread, so properties can be set
            // from background continuations.
            UiThreadService.ExecuteOnUiThread(() =>
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            });
        }

        protected bool SetValue<TValue>(ref TValue property, TValue value, [CallerMemberName] string propertyName = null)
        {
            // This is the static object.Equals, so two nulls count as equal and value types
            // compare by value. Setting the same value raises nothing and returns false.
            if (Equals(property, value))
            {
                return false;
            }

            // The field is written before the notification so that handlers read the new value.
            property = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The default does nothing; subclasses override it and may call it first.
        /// </summary>
        public virtual Task Initialize()
        {
            return Task.CompletedTask;
        }
    }
}
