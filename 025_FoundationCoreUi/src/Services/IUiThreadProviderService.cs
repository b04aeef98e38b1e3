/*
 * Declares an obsolete contract for running a delegate on the UI thread, with one variant that
 * also takes a callback; the attribute directs callers to IUiThreadProvider.
 */
namespace Foundation.Core.Ui.Services {
	using System;

	//----------------------------------------------------------------------

	[Obsolete("Use IUiThreadProvider , this implementation will be removed by 2020/09")]
	public interface IUiThreadProviderService {
		void ExecuteOnUiThread(Action toExecute);

		void ExecuteOnUiThreadWithCallback(Action toExecute, Action callbackOnExecuted);
	}

	//----------------------------------------------------------------------
}
//----------------------------------------------------------------------
