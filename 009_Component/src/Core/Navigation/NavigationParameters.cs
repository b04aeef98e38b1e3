/*
 * Stores navigation parameters as a map from string keys to objects and reads them back as typed
 * values. Add keeps the first value for a key and returns false on a duplicate instead of
 * throwing. GetValue and TryGetValue both yield default(T) when the key is missing or the stored
 * value is not a T.
 */
using Component.Contracts.Models;
using System.Collections.Generic;

namespace Component.Core.Navigation
{
    public class NavigationParameters : INavigationParameters
    {
        private readonly IDictionary<string, object> _internalParameters = new Dictionary<string, object>();

        public bool Add(string key, object value)
        {
            if (_internalParameters.ContainsKey(key))
            {
                return false;
            }

            _internalParameters.Add(key, value);
            return true;
        }

        public bool ContainsKey(string key)
        {
            return _internalParameters.ContainsKey(key);
        }

        public int Count => _internalParameters.Count;

        public IEnumerable<string> Keys => _internalParameters.Keys;

        public T GetValue<T>(string key)
        {
            if (_internalParameters.ContainsKey(key))
            {
                var value = _internalParameters[key];
                // A stored null fails this check, so it comes back as default(T), which is the
                // same null for reference types.
                if (value is T)
                {
                    return (T)value;
                }
            }

            return default(T);
        }


        public bool TryGetValue<T>(string key, out T value)
        {
            if (_internalParameters.TryGetValue(key, out var valueAsObject) && valueAsObject is T)
            {
                value = (T)valueAsObject;
                return true;
            }

            value = default(T);
            return false;
        }
    }
}
