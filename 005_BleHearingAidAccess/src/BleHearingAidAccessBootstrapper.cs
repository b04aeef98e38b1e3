using BleHearingAidAccess.Contracts;
using Foundation.Core.BusinessLayer.Locator;

namespace BleHearingAidAccess
{
	/// <summary>
	/// Registers the per-ear hearing aid access for the selected BLE hearing system.
	/// </summary>
	public static class BleHearingAidAccessBootstrapper
	{
		public static void Init(IBasicServiceCollection serviceCollection)
		{
			serviceCollection.RegisterSingleton<IBleHearingAidAccess, BleHearingAidAccess>();
		}
	}
}
