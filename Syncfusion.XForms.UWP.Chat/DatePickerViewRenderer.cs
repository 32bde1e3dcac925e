/*
 * Replaces the date picker's own interaction with a bottom-placed DatePickerFlyout that is set as
 * the control's context flyout. The flyout opens when the DatePickerView's FocusChanged becomes
 * true. A picked date is passed to RaiseDateSelected, and closing the flyout sets FocusChanged
 * back to false so that a later true is a new change.
 */
using System;
using Syncfusion.XForms.Chat;
using Windows.UI.Xaml.Controls;

[assembly: Xamarin.Forms.Platform.UWP.ExportRenderer(typeof(Syncfusion.XForms.Chat.DatePickerView), typeof(Syncfusion.XForms.UWP.Chat.DatePickerViewRenderer))]

namespace Syncfusion.XForms.UWP.Chat
{
    internal class DatePickerViewRenderer : Xamarin.Forms.Platform.UWP.DatePickerRenderer
    {
        private DatePickerView pickerView;
        private DatePickerFlyout flyout;
        private bool alreadyDisposed = false;
        protected override void OnElementChanged(Xamarin.Forms.Platform.UWP.ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            pickerView = Element as DatePickerView;
            // The ContextFlyout check creates and subscribes the flyout at most once per control.
            if (Control != null && Control.ContextFlyout == null)
            {
                flyout = new DatePickerFlyout();
                flyout.Placement = Windows.UI.Xaml.Controls.Primitives.FlyoutPlacementMode.Bottom;
                flyout.DatePicked += OnFlyoutDatePicked;
                flyout.Closed += OnFlyoutClosed;
                Control.ContextFlyout = flyout;
            }
        }

        /// <inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Elements that are not a DatePickerView skip all handling below.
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

        private void OnFlyoutDatePicked(DatePickerFlyout sender, DatePickedEventArgs args)
        {
            // NewDate is a DateTimeOffset; only its DateTime part, without the offset, is passed
            // on.
            pickerView.RaiseDateSelected(args.NewDate.DateTime);
        }
    }
}
