using System.Collections.Generic;
using Android.Content;
using Android.Preferences;
using Foundation.Core.BusinessLayer.Configuration;
using Foundation.Core.BusinessLayer.Logger;
using Org.Json;

namespace Foundation.Droid.ApplicationLayer.Utilities
{
	/// <inheritdoc />
	public class SharedPreference:Core.BusinessLayer.Utilities.ISharedPreference
	{
		/// <summary>
		/// Log tag for shared preferences.
		/// </summary>
		private const string LogTag = "Shared Preferences";
		
		/// <summary>
		/// context variable
		/// </summary>
		private Context _context;
		
		/// <summary>
		/// Shared preferences instance
		/// </summary>
		private ISharedPreferences _preferences;

		/// <inheritdoc />
		public void SetInteger(string key, int value)
		{
			Log.Message("Shared Preferences Inside SetInteger method.", "");
			// The context is captured only on the first call; later calls keep the first context
			// and preferences instance even if the passed context changes.
			GetSharedPreferences(AppData.ApplicationContext);
			ISharedPreferencesEditor editor = _preferences.Edit();
			editor.PutInt(key, value);
			editor.Apply();
		}

		/// <inheritdoc />
		public int GetInteger(string key)
		{
			Log.Message("Shared Preferences Inside GetInteger method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			// A missing key reads as 0, so an unset key is indistinguishable from a stored zero.
			return _preferences.GetInt(key, 0);
		}

		/// <inheritdoc />
		public void SetString(string key, string value)
		{
			Log.Message("Shared Preferences Inside SetString method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			ISharedPreferencesEditor editor = _preferences.Edit();
			editor.PutString(key, value);
			editor.Apply();
		}

		/// <inheritdoc />
		public string GetString(string key)
		{
			Log.Message("Shared Preferences Inside GetString method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			// A missing key reads as an empty string, never null.
			return _preferences.GetString(key, string.Empty);
		}

		/// <inheritdoc />
		public void SetBoolean(string key, bool value)
		{
			Log.Message("Shared Preferences Inside SetBoolean method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			ISharedPreferencesEditor editor = _preferences.Edit();
			editor.PutBoolean(key, value);
			editor.Apply();
		}

		/// <inheritdoc />
		public bool GetBoolean(string key)
		{
			Log.Message("Shared Preferences Inside GetBool method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			return _preferences.GetBoolean(key, false);
		}

		/// <inheritdoc />
		public void SetStringList(string key, List<string> values)
		{
			Log.Message("Shared Preferences Inside SetStringAsList method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			ISharedPreferencesEditor editor = _preferences.Edit();

			// Items are stored as a JSON object keyed "1", "2", ... in list order, so ["a","b"]
			// becomes {"1":"a","2":"b"}; an empty list stores "{}".
			JSONObject jsonObject = new JSONObject();
			var itemNumber = 0;

			foreach (var value in values)
			{
				itemNumber += 1;
				jsonObject.Put(itemNumber.ToString(), value);
			}

			editor.PutString(key, jsonObject.ToString());
			editor.Apply();
		}
		
		/// <inheritdoc />
		public List<string> GetStringList(string key)
		{
			Log.Message("Shared Preferences Inside GetStringList method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			var value = _preferences.GetString(key, string.Empty);
			if (string.IsNullOrEmpty(value))
				return new List<string>();

			JSONObject jsonObject = new JSONObject(value);
			if (jsonObject.Length() == 0)
				return new List<string>();

			List<string> values = new List<string>();
			// Keys are read back from "1" up to the key count, so the list must have been written
			// by SetStringList with consecutive keys starting at 1.
			for (var iterator = 1; iterator <= jsonObject.Length(); iterator++)
			{
				values.Add(jsonObject.Get(iterator.ToString()).ToString());
			}

			return values;
		}

		/// <summary>
		/// Sets the value of the preference with the specified key.
		/// </summary>
		/// <param name="key">preference key</param>
		/// <param name="value">value to set</param>
		public void SetByteArray(string key, byte[] value)
		{
			// Binary data is kept as Base64 text because preferences hold only simple types; a
			// null array is not handled here.
			var encodedValue = System.Convert.ToBase64String(value);
			SetString(key, encodedValue);
		}

		/// <summary>
		/// Gets the byte[] value of the preference with the specified key.
		/// </summary>
		/// <param name="key">preference key</param>
		/// <returns>byte value returned from preference with given key</returns>
		public byte[] GetByteArray(string key)
		{
			var value = GetString(key);
			// GetString returns an empty string for a missing key, and decoding an empty string
			// gives an empty array.
			if (value != null)
				return System.Convert.FromBase64String(value);
			else return new byte[0];
		}

		/// <summary>
		/// Clears the value of given key.
		/// </summary>
		/// <param name="key">preference key to clear</param>
		public void ClearValue(string key)
		{
			Log.Message("Shared Preferences Inside GetValueAsList method.", "");
			GetSharedPreferences(AppData.ApplicationContext);
			Log.Message("Shared Preferences Checking if preference contains key.", "");
			// Clearing removes the key, so GetString, GetStringList and GetByteArray read it as
			// empty.
			if (_preferences.Contains(key))
			{
				Log.Message("Shared Preferences Preference contains key.", "");
				ISharedPreferencesEditor editor = _preferences.Edit();
				Log.Message("Shared Preferences Clearing key.", "");
				editor.Remove(key);
				Log.Message("Shared Preferences Saving Preference.", "");
				editor.Apply();
			}
		}

		/// <summary>
		/// Initializes application shared preferences.
		/// </summary>
		/// <param name="context">context to set.</param>
		private void GetSharedPreferences(Context context)
		{
			// Both fields are set once and reused, so every getter and setter shares one default
			// preferences file.
			if (_context == null)
			{
				_context = context;
			}
			if (_preferences == null)
			{
				_preferences = PreferenceManager.GetDefaultSharedPreferences(_context);
			}
		}
	}
}
