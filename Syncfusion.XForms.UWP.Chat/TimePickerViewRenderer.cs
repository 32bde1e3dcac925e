/*
 * Replaces the time picker's own interaction with a bottom-placed TimePickerFlyout that is set as
 * the control's context flyout. The flyout opens when the TimePickerView's FocusChanged becomes
 * true. A picked time is formatted as a 12-hour string and passed to RaiseTimeSelected, and
 * closing the flyout sets FocusChanged back to false so that a later true is a new change.
 */
using System;
using System.Globalization;
using Syncfusion.XForms.Chat;
using Windows.UI.Xaml.Controls;

[assembly: Xamarin.Forms.Platform.UWP.ExportRenderer(typeof(Syncfusion.XForms.Chat.TimePickerView), typeof(Syncfusion.XForms.UWP.Chat.TimePickerViewRenderer))]

namespace Syncfusion.XForms.UWP.Chat
{
    internal class TimePickerViewRenderer : Xamarin.Forms.Platform.UWP.TimePickerRenderer
    {
        private TimePickerView pickerView;
        private TimePickerFlyout flyout;
        private bool alreadyDisposed = false;
        protected override void OnElementChanged(Xamarin.Forms.Platform.UWP.ElementChangedEventArgs<Xamarin.Forms.TimePicker> e)
        {
            base.OnElementChanged(e);
            pickerView = Element as TimePickerView;
            // The ContextFlyout check creates and subscribes the flyout at most once per control.
            if (Control != null && Control.ContextFlyout == null)
            {
                flyout = new TimePickerFlyout();
                flyout.Placement = Windows.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.Bottom;
                flyout.TimePicked += OnFlyoutTimePicked;
                flyout.Closed += OnFlyoutClosed;
                Control.ContextFlyout = flyout;
            }
        }

        /// <inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Elements that are not a TimePickerView skip all handling below.
            if (pickerView == null)
            {
                return;
            }

            if (e.PropertyName != "Renderer")
            {
                pickerView.IsVisible = false;
            }
            if (e.PropertyName == "FocusChanged" && pickerView.FocusChanged)
            {
                Control.ContextFlyout.ShowAt(Control);
            }
        }

        private void OnFlyoutClosed(object sender, object e)
        {
            // Without this reset, FocusChanged would stay true and setting it true again would
            // raise no property change.
            pickerView.FocusChanged = false;
        }

        private void OnFlyoutTimePicked(TimePickerFlyout sender, TimePickedEventArgs args)
        {
            // The TimeSpan's ticks become a time on the first day of year 1, and only that time of
            // day is formatted; 14:05 gives "2:05 PM" under the invariant culture, whatever the
            // user's locale.
            pickerView.RaiseTimeSelected(new DateTime(args.NewTime.Ticks).ToString("h:mm tt", CultureInfo.InvariantCulture));
        }
    }
}
