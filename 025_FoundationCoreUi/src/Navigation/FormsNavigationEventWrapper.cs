using System;
using Xamarin.Forms;

namespace Foundation.Core.Ui.Navigation
{
    /// <summary>
    ///     Forms navigation event wrapper which encapsulates forms navigation events.
    /// </summary>
    public class FormsNavigationEventWrapper : IFormsNavigationEventWrapper, IPlatformNavigationEventProvider
    {
        /// <summary>
        ///     Gets or sets the navigation pushed event
        /// </summary>
        public EventHandler NavigationPushed { get; set; }

        /// <summary>
        ///     Gets or sets the navigation popped event
        /// </summary>
        public EventHandler NavigationPopped { get; set; }

        /// <summary>
        ///     Called when a page has been pushed onto the navigation stack
        /// </summary>
        /// <param name="sender">The sender navigation</param>
        /// <param name="pushedEventArgs">The navigationEvent arguments</param>
        public virtual void OnNavigationPushed(object sender, NavigationEventArgs pushedEventArgs)
        {
            // Without subscribers the event is dropped.
            if (NavigationPushed == null)
                return;

            // The sender and original args are not passed on; subscribers receive only that a push
            // happened.
            NavigationPushed(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Called when we are navigating back on the navigation stack
        /// </summary>
        /// <param name="sender">The sender navigation</param>
        /// <param name="pushedEventArgs">The navigationEvent arguments</param>
        public virtual void OnNavigationPopped(object sender, NavigationEventArgs pushedEventArgs)
        {
            if (NavigationPopped == null)
                return;

            NavigationPopped(this, EventArgs.Empty);
        }

        /// <summary>
        ///     Sets up event handling for an navigation page.
        /// </summary>
        /// <param name="navigationPage">The navigationPage</param>
        public void SetupFromNavigationPage(NavigationPage navigationPage)
        {
            // A null page is ignored, so no handlers are attached.
            if (navigationPage == null)
                return;

            // Handlers are added on every call, so setting up the same page twice raises each
            // event twice.
            navigationPage.Pushed += OnNavigationPushed;
            navigationPage.Popped += OnNavigationPopped;
            // Pop-to-root is reported as a normal pop.
            navigationPage.PoppedToRoot += OnNavigationPopped;
        }
    }
}
