/*
 * Base for bindable objects. Property setters call SetValue, which stores the value and raises
 * PropertyChanged only when the value really changed, using the property name the compiler fills
 * in from the calling member.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Foundation.Core.Ui.MVVM
{
    public abstract class PropertyChangedHandlerBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected bool SetValue<TValue>(
            ref TValue property,
            TValue value,
            [CallerMemberName] string propertyName = null)
        {
            // Static object.Equals treats two nulls as equal, so setting null over null returns
            // false and raises nothing.
            if (Equals(property, value))
            {
                return false;
            }

            property = value;
            NotifyPropertyChange(propertyName);
            return true;
        }

        protected void NotifyPropertyChange([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged == null || string.IsNullOrEmpty(propertyName))
            {
                return;
            }

            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
