using System.Collections;
using System.Collections.Generic;

namespace Component.Contracts.Models
{
    /// <summary>
    /// An analytics event: its name and its properties, added one by one (also in a collection
    /// initializer or chained).
    /// </summary>
    public class DataTrackingEvent : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>();

        public DataTrackingEvent(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public IReadOnlyDictionary<string, object> Properties => _properties;

        /// <summary>
        /// Sets the property; a second value for the same key replaces the first.
        /// </summary>
        public DataTrackingEvent Add(string key, object value)
        {
            _properties[key] = value;
            return this;
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
