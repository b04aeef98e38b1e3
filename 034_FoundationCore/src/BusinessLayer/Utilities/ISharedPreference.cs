using System.Collections.Generic;

namespace Foundation.Core.BusinessLayer.Utilities
{
    /// <summary>
    /// Small values kept by key across starts of the app.
    /// </summary>
    public interface ISharedPreference
    {
        void SetInteger(string key, int value);

        int GetInteger(string key);

        void SetString(string key, string value);

        string GetString(string key);

        void SetBoolean(string key, bool value);

        bool GetBoolean(string key);

        void SetStringList(string key, List<string> values);

        List<string> GetStringList(string key);

        void SetByteArray(string key, byte[] value);

        byte[] GetByteArray(string key);

        void ClearValue(string key);
    }
}
