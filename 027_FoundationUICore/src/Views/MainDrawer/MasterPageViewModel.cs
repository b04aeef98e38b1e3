/*
 * Holds the drawer menu's items, burger logo settings and current selection. A selection arrives
 * either by assigning SelectedItem or through MasterPageItemSelectedCommand with an item title.
 * Every assignment raises SelectedMasterPageItemChanged for the listener, which does the actual
 * page switching.
 */
using Foundation.Core.Ui.MVVM;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterPageViewModel : PropertyChangedHandlerBase
    {

        public event EventHandler<MasterPageItem> SelectedMasterPageItemChanged;

        private readonly ICommandFactoryService _commandFactoryService;
        private IEnumerable<MasterPageItem> _masterPageItems;
        private string _burgerLogoImage;
        private bool _burgerLogoImageIsVisible;
        private MasterPageItem _selectedItem;
        private ICommand _masterPageItemSelectedCommand;

        public IEnumerable<MasterPageItem> MasterPageItems
        {
            get => _masterPageItems;
            set => SetValue(ref _masterPageItems, value);
        }

        public string BurgerLogoImage
        {
            get => _burgerLogoImage;
            set => SetValue(ref _burgerLogoImage, value);
        }

        public bool BurgerLogoImageIsVisible
        {
            get => _burgerLogoImageIsVisible;
            set => SetValue(ref _burgerLogoImageIsVisible, value);
        }

        public MasterPageItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                // The event fires after SetValue on every assignment, including an unchanged or
                // null value.
                SetValue(ref _selectedItem, value);
                SelectedMasterPageItemChanged?.Invoke(this, value);
            }
        }

        public ICommand MasterPageItemSelectedCommand
        {
            get => _masterPageItemSelectedCommand;
            set => SetValue(ref _masterPageItemSelectedCommand, value);
        }

        public MasterPageViewModel(IEnumerable<MasterPageItem> masterPageItems, ICommandFactoryService commandFactoryService)
        {
            // The factory service must be stored before the command is created from it.
            _commandFactoryService = commandFactoryService;
            MasterPageItems = masterPageItems;
            InitMasterPageItemSelectedCommand();
        }

        private void InitMasterPageItemSelectedCommand()
        {
            // The parameter must be a string title; anything else is ignored.
            MasterPageItemSelectedCommand = _commandFactoryService.Create(itemTitleAsObject =>
            {
                if (!(itemTitleAsObject is string itemTitle)) { return; }

                var selectedMasterPageItem = MasterPageItems;
                if (selectedMasterPageItem == null) { return;}

                // Picks the first item whose Title equals the parameter; if nothing matches,
                // SelectedItem becomes null and the event still fires.
                SelectedItem = selectedMasterPageItem.FirstOrDefault(item => Equals(item.Title, itemTitle));
            });
        }
    }
}
