/*
 * Registers the QR code converter and its config manager with a service collection, so Init must
 * run before either interface is resolved.
 */
using Foundation.Core.BusinessLayer.Locator;
using QrCode.Core.Contracts;
using QrCode.Core.Internals;
using DORVINIX.SAT.FittingApps.FitAppBase;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;

namespace QrCode.Core
{
	public static class QrCode
	{
		public static void Init(IBasicServiceCollection serviceCollection)
		{
			serviceCollection.Register<IQrCodeConverter, QrCodeConverter>();
			serviceCollection.Register<IQrCodeConfigManager, QrCodeConfigManager>();
		}
	}
}
