/*
 * Contract for turning a QR code string into a hearing system.
 */
using Foundation.Core.BusinessLayer.DataStructures.HearingSystem;

namespace QrCode.Core.Contracts
{
	public interface IQrCodeConverter
	{
		IBasicHearingSystem<IBasicHearingAid> ToBasicHearingSystem(string qrCode);
	}
}
