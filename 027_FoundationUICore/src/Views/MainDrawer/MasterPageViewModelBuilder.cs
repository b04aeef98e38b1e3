/*
 * Gathers the items, initial selection, selection listener and command factory for a
 * MasterPageViewModel. The With calls can come in any order, since each only stores its value and
 * returns the same builder. Build creates a new view model on each call and subscribes the stored
 * listener to it.
 */
using Foundation.Core.Ui.MVVM;
using System;
using System.Collections.Generic;

namespace FoundationUI.Core.Views.MainDrawer
{
    public class MasterPageViewModelBuilder
    {
        private IEnumerable<MasterPageItem> _masterPageItems;
        private EventHandler<MasterPageItem> _onSelectedItemChangedListener;
        private MasterPageItem _selectedItem;
        private ICommandFactoryService _commandFactoryService;

        public MasterPageViewModel Build()
        {
            // The command factory must be supplied before Build, because the constructor creates
            // the selection command from it.
            var viewModel = new MasterPageViewModel(_masterPageItems, _commandFactoryService)
            {
                SelectedItem = _selectedItem
            };

            // Subscribing a null listener adds no handler, so without WithListenerForSelectedItem
            // the view model's selections reach no one.
            viewModel.SelectedMasterPageItemChanged += _onSelectedItemChangedListener;

            return viewModel;
        }

        public MasterPageViewModelBuilder WithMasterPageItems(IEnumerable<MasterPageItem> masterPageItems)
        {
            _masterPageItems = masterPageItems;
            return this;
        }

        public MasterPageViewModelBuilder WithListenerForSelectedItem(EventHandler<MasterPageItem> onSelectedItemChangedListener)
        {
            _onSelectedItemChangedListener = onSelectedItemChangedListener;
            return this;
        }

        public MasterPageViewModelBuilder WithSelectedItem(MasterPageItem selectedItem)
        {
            _selectedItem = selectedItem;
            return this;
        }

        public MasterPageViewModelBuilder WithCommandFactoryService(ICommandFactoryService commandFactoryService)
        {
            _commandFactoryService = commandFactoryService;
            return this;
        }
    }
}
