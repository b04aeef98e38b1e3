/*
 * Exception raised when QR code data yields no device configurations or no program slots; each
 * constructor puts the collection's count, or null, in the message.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DORVINIX.SAT.FittingApps.FitAppBaseContracts;

namespace QrCode.Core.Contracts
{
	[Serializable]
	public class InvalidQrCodeConfigurationException : Exception
	{
		/// <summary>
		/// An empty collection yields a count of 0 in the message, e.g. "Length of QR Code
		/// configuration is invalid: 0".
		/// </summary>
		public InvalidQrCodeConfigurationException(ICollection<AppSmartRelayConfigDto> qrConfiguration)
			: base("Length of QR Code configuration is invalid: " + (qrConfiguration != null ? qrConfiguration.Count.ToString() : "null"))
		{
		}

		public InvalidQrCodeConfigurationException(ICollection<ProgramSlotConfigDto> programSlotConfigList)
			: base("Length of QR Code programs is invalid: " + (programSlotConfigList != null ? programSlotConfigList.Count.ToString() : "null"))
		{
		}

		protected InvalidQrCodeConfigurationException(SerializationInfo serializationInfo, StreamingContext streamingContext)
		{
		}
	}
}
