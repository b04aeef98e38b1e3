using System.Collections.Generic;

namespace Component.Contracts.Models
{
    /// <summary>
    /// Values handed to the page navigated to, by key.
    /// </summary>
    public interface INavigationParameters
    {
        bool Add(string key, object value);

        bool ContainsKey(string key);

        int Count { get; }

        IEnumerable<string> Keys { get; }

        T GetValue<T>(string key);

        bool TryGetValue<T>(string key, out T value);
    }
}
