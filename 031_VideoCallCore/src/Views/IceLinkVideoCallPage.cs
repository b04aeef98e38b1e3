/*
 * Xamarin.Forms page whose lifecycle overrides write a debug line and then defer to the base
 * implementation. Only the back button adds behaviour, by raising BackButtonPressed.
 */
using System;
using System.Diagnostics;
using VideoCall.Core.ViewModels;
using Xamarin.Forms;

namespace VideoCall.Core.Views
{
    public class IceLinkVideoCallPage : ContentPage
    {
        public event EventHandler BackButtonPressed;

        protected override void OnAppearing()
        {
            Debug.WriteLine("OnAppearing");
            base.OnAppearing();
        }

        protected override void OnChildAdded(Element child)
        {
            Debug.WriteLine("OnChildAdded");
            base.OnChildAdded(child);
        }

        protected override void OnParentSet()
        {
            Debug.WriteLine("OnParentSet");
            base.OnParentSet();
        }

        protected override void OnDisappearing()
        {
            Debug.WriteLine("OnDisappearing");
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            Debug.WriteLine("OnBackButtonPressed");

            // Subscribers run before the base handler, and the returned value is still the base
            // result, so raising the event does not by itself stop the default back navigation.
            BackButtonPressed?.Invoke(this, EventArgs.Empty);

            return base.OnBackButtonPressed();
        }
    }
}
