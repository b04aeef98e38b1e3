/*
 * Maps each error popup type to the localisation keys for its header, description and additional
 * description, so a caller gets all the texts of one popup in a single lookup.
 */
using System.Collections.Generic;

namespace Component.Wellbeing.NormeVan.Helper
{
	public static class PopupHelper
	{
		private static readonly IDictionary<ErrorPopupType, Dictionary<NormeVanPopupTranslationKeys, string>>
			PopupTextKeyMapper =
				new Dictionary<ErrorPopupType, Dictionary<NormeVanPopupTranslationKeys, string>>
				{
					{
						ErrorPopupType.BluetoothError, new Dictionary<NormeVanPopupTranslationKeys, string>
						{
							{
								NormeVanPopupTranslationKeys.PopupHeaderTitle,
								"WellbeingNormeVan_Error_Header_Bluetooth"
							},
							{
								NormeVanPopupTranslationKeys.PopupDescription,
								"WellbeingNormeVan_Error_Description_Bluetooth"
							},
							{ NormeVanPopupTranslationKeys.PopupAdditionalDescription, "" }
						}
					},
					{
						ErrorPopupType.OvdError, new Dictionary<NormeVanPopupTranslationKeys, string>
						{
							{
								NormeVanPopupTranslationKeys.PopupHeaderTitle,
								"WellbeingNormeVan_Error_Header_Ovd"
							},
							{
								NormeVanPopupTranslationKeys.PopupDescription,
								"WellbeingNormeVan_Error_Binaural_No_OVP"
							},
							{ NormeVanPopupTranslationKeys.PopupAdditionalDescription, "" }
						}
					}
				};

		public static IDictionary<NormeVanPopupTranslationKeys, string> GetTranslationKeysForPopupType(ErrorPopupType popupType)
		{
			// A type with no entry yields null, so callers must handle a missing mapping. Only the
			// Bluetooth and OVD types are mapped.
			PopupTextKeyMapper.TryGetValue(popupType, out var translationKeys);

			return translationKeys;
		}
	}
}
