/*
 * Extends the Xamarin.Forms date picker with a two-way bindable focus flag and a date-selected
 * event, which callers fire through RaiseDateSelected with the chosen date.
 */
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class DatePickerView : DatePicker
    {
        /// <summary>
        /// Registered under the name FocusChanged and defaulting to false; two-way binding pushes
        /// changes made on the view back to the bound source.
        /// </summary>
        internal static readonly BindableProperty FocusProperty = BindableProperty.Create(
            nameof(FocusChanged),
            typeof(bool),
            typeof(DatePickerView),
            default(bool),
            BindingMode.TwoWay,
            propertyChanged: null);

        internal DatePickerView()
        {
            this.IsVisible = true;
        }

        #region events

        internal event EventHandler<DateTime> DatePickerViewDateSelected;

        #endregion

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

        internal void RaiseDateSelected(DateTime dateTime)
        {
            // Without subscribers the null-conditional call does nothing.
            this.DatePickerViewDateSelected?.Invoke(this, dateTime);
        }
    }
}
