using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
#pragma warning disable 618

namespace FoundationUI.Core.Notifications
{
    /// <summary>
    /// Provides a <see cref="TriggerAction{T}" /> for
    /// the <see cref="NotificationView" />.
    /// The trigger will be executed when the binded ViewModel
    /// is changed.
    /// This is used to change the popup view content for example
    /// after the ViewModel got changed.
    /// </summary>
    public class NotificationChangedTriggerAction : TriggerAction<NotificationView>
    {
        /// <summary>
        /// Invokes the trigger based on the current <see cref="BindingContext" /> set in the <see cref="NotificationView" />.
        /// "Re-Creates" the view content in case the ViewModel got changed.
        /// </summary>
        /// <param name="sender">A <see cref="NotificationView" />.</param>
        protected override void Invoke(NotificationView sender)
        {
            // change the content views
            var changedViewModel = sender?.BindingContext;
            // Each guard below quietly leaves the current content in place when something needed
            // is missing. This includes any view model that is not centered, such as a top
            // notification.
            if (changedViewModel is null)
                return; // nothing to do here
            
            var centeredNotificationViewModel = changedViewModel as CenteredNotificationViewModel;
            if (centeredNotificationViewModel is null)
                return; // nothing to do here
            
            var contentViewModels = centeredNotificationViewModel.ContentViewModels;
            if (contentViewModels is null)
                return; // nothing to do here
            
            var resolveViewForViewModelService = centeredNotificationViewModel.ResolveViewForViewModelService;
            if (resolveViewForViewModelService is null)
                return; // nothing to do here

            var contentLayout = sender.ContentLayout;

            if (contentLayout is null)
                return; // nothing to do here
            
            // Old views are cleared before rebuilding so content from the previous view model does
            // not stay on screen. An empty ContentViewModels list leaves the layout empty.
            contentLayout.Children.Clear();
            
            foreach (var contentViewModel in contentViewModels) {
                // A view is created for each content model in list order, and that order becomes
                // the on-screen order.
                var contentView = (View) resolveViewForViewModelService.CreateForViewModel<View, PropertyChangedHandlerBase>(contentViewModel);
                // The binding context is set explicitly so each view binds to its own model rather
                // than inheriting the popup's context.
                contentView.BindingContext = contentViewModel;
                contentLayout.Children.Add(contentView);
            }
        }
    }
}
