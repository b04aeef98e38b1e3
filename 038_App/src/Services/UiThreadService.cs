using System;
using System.Threading.Tasks;
using Component.Contracts;
using Xamarin.Forms;

namespace HearingApp.Services
{
    public class UiThreadService : IUiThreadService
    {
        public Task ExecuteOnUiThread(Action action)
        {
            return Device.InvokeOnMainThreadAsync(action);
        }
    }
}
