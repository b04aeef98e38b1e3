/*
 * View model exposing one bindable command, created in the constructor and routed to a private
 * handler.
 */
using System.Windows.Input;
using Foundation.Core.Ui.MVVM;
using Xamarin.Forms;

namespace AudioRouting.UI
{
	internal class AudioRoutingViewModel : PropertyChangedHandlerBase
    {
		public ICommand GetAudioOutputSourceCommand { get; set; } 


		public AudioRoutingViewModel()
		{
			// The Xamarin.Forms Command passes the bound CommandParameter to the handler as obj.
			GetAudioOutputSourceCommand = new Command(GetAudioOutputSource);
		}

		private void GetAudioOutputSource(object obj)
		{
			
		}
	}
}
