/*
 * A time picker that starts visible, has a two-way bindable focus flag, and passes a chosen time
 * string to subscribers when RaiseTimeSelected is called.
 */
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    class TimePickerView : TimePicker
    {
        internal TimePickerView()
        {
            IsVisible = true;
        }

        internal event EventHandler<string> TimePickerViewTimeSelected;

        internal bool FocusChanged
        {
            get
            {
                return (bool)GetValue(FocusProperty);
            }

            set
            {
                SetValue(FocusProperty, value);
            }
        }

        /// <summary>
        /// Registered under the wrapper's name with a default of false. TwoWay lets a binding also
        /// receive values set on the picker.
        /// </summary>
        internal static readonly BindableProperty FocusProperty = BindableProperty.Create("FocusChanged", typeof(bool), typeof(TimePickerView), false, BindingMode.TwoWay);

        internal void RaiseTimeSelected(string time)
        {
            // Does nothing when there are no subscribers.
            TimePickerViewTimeSelected?.Invoke(this, time);
        }
    }
}
