using System;

namespace Component.Contracts.Models
{
    /// <summary>
    /// Tells which setting was written (by its key id) and its new value.
    /// </summary>
    public class ConfigurationChangedEventArgs : EventArgs
    {
        public ConfigurationChangedEventArgs(string id, object value)
        {
            Id = id;
            Value = value;
        }

        public string Id { get; }

        public object Value { get; }

        /// <summary>
        /// True when the change is of this key; value is then the new value.
        /// </summary>
        public bool TryGetValue<T>(ConfigurationKey<T> key, out T value)
        {
            if (key != null && key.Id == Id && (Value is T || Value == null && default(T) == null))
            {
                value = (T)Value;
                return true;
            }

            value = default(T);
            return false;
        }
    }
}
