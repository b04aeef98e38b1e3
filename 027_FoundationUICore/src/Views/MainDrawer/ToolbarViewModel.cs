/*
 * Base class for the toolbar state that MainDrawerPage shares across detail pages: the
 * ToolbarItems it copies onto each page, the OverlayView it moves between pages, and a flag for
 * keeping the overlay on sub-pages.
 */
using System.Collections.Generic;
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace FoundationUI.Core.Views.MainDrawer
{
    public abstract class ToolbarViewModel : PropertyChangedHandlerBase
    {
        public IEnumerable<ToolbarItem> ToolbarItems { get; set; }
        public View OverlayView { get; set; }
        public bool OverlayViewOnSubPagesEnabled { get; set; }

        /// <summary>
        /// Both accessors use OverlayView, so it must be set first; hiding also makes the view and
        /// a ContentView parent input transparent, so touches pass through to what lies beneath.
        /// </summary>
        public bool OverlayVisibility
        {
            get => OverlayView.IsVisible;
            set
            {
                OverlayView.IsVisible = value;
                OverlayView.InputTransparent = !value;
               
                if( OverlayView.Parent is ContentView container)
                {
                    container.InputTransparent = !value;
                }
                
                NotifyPropertyChange();
            }
        }
    }
}
