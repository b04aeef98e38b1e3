using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Security.Permissions;


namespace Component.ADB2CAuthorization.ViewModel {
    public class BaseViewModel : INotifyPropertyChanged {
        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="backingField">The backing field.</param>
        /// <param name="value">The value.</param>
        /// <param name="propertyName">Name of the property.</param>
        protected void SetValue<T>(ref T backingField, T value, [CallerMemberName] string propertyName = null) {
            // Equal values return early, so PropertyChanged fires only on an actual change.
            // propertyName defaults to the calling property's name.
            if (EqualityComparer<T>.Default.Equals(backingField, value)) {
                return;
            }

            backingField = value;

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
