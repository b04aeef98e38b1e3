using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Component.Contracts;
using Xamarin.Forms;

namespace HearingApp.Services
{
    /// <summary>An action sheet on the current page; the chosen option goes to the callback.</summary>
    public class AlertService : IAlertService
    {
        public async Task ShowActionAlert(IEnumerable<string> options, Action<string> onSelected, string title)
        {
            var choice = await Application.Current.MainPage.DisplayActionSheet(title, null, null, options.ToArray());
            if (choice != null)
            {
                onSelected?.Invoke(choice);
            }
        }
    }
}
