using System;
using System.ComponentModel;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Syncfusion.XForms.Chat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.TimePickerView), typeof(Syncfusion.XForms.iOS.Chat.TimePickeViewRenderer))]

namespace Syncfusion.XForms.iOS.Chat
{
    /// <summary>
    /// Time picker that uses a hidden text field and reports the chosen time through the element.
    /// </summary>
    internal class TimePickeViewRenderer : ViewRenderer<TimePicker, UITextField>
    {
        #region Fields

        UIDatePicker picker;
        bool alreadyDisposed;
        TimePickerView formsElement;

        #endregion

        #region Methods

        /// <summary>
        /// Checks whether the touch point is inside the screen.
        /// </summary>
        /// <param name="point">Touch point</param>
        /// <param name="uievent">Event args</param>
        /// <returns>Returns whether touch point is inside the screen</returns>
        public override bool PointInside(CGPoint point, UIEvent uievent)
        {
            // Uses the same eleven-level parent walk as the date picker to reach the chat
            // renderer.
            var renderer = Platform.GetRenderer((Element?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent as MilaTra)) as MilaTraControlRenderer;
            if (renderer != null)
            {
                renderer.ShouldRetainFocusInEditor = false;
                renderer = null;
            }

            return base.PointInside(point, uievent);
        }

        /// <summary>
        /// Handled when element are changed.
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnElementChanged(ElementChangedEventArgs<TimePicker> e)
        {
            base.OnElementChanged(e);

            if (e?.NewElement == null)
            {
                return;
            }

            if (Control == null)
            {
                var entry = new UITextField { BorderStyle = UITextBorderStyle.None };
                entry.TextColor = UIColor.Clear;
                entry.EditingDidBegin += OnControlStarted;
                entry.EditingDidEnd += OnControlEnded;

                // Create the picker; the element's time is passed as a UTC date, so the picker shows
                // it in UTC to keep it unshifted.
                picker = new UIDatePicker { Mode = UIDatePickerMode.Time, TimeZone = new NSTimeZone("UTC") };             
                TintColor = UIColor.Clear;
                DateTime.SpecifyKind(picker.Date.ToDateTime(), DateTimeKind.Utc).ToLocalTime();

                var width = (float)UIScreen.MainScreen.Bounds.Width;
                var pickerToolBar = new UIToolbar(new CGRect(0, 0, width, 44)) { BarStyle = UIBarStyle.Default, Translucent = true };
                var cancelButton = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, OnCanceled);
                var spacer = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace);
                var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, OnDone);
                pickerToolBar.SetItems(new[] { cancelButton, spacer, doneButton }, false);     
                
                entry.InputView = picker;
                entry.InputAccessoryView = pickerToolBar;

                SetNativeControl(entry);
                // The element is cached as TimePickerView, and later handlers rely on it not being
                // null.
                formsElement = Element as TimePickerView;
            }

            UpdateDateFromModel(false);         
        }

        /// <summary>
        /// Called when property is changed.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="e">Property changed arguments</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e?.PropertyName == TimePicker.TimeProperty.PropertyName || e?.PropertyName == TimePicker.FormatProperty.PropertyName)
            {
                UpdateDateFromModel(true);
            }
        }

        /// <summary>
        /// Called when disposed.
        /// </summary>
        /// <param name="disposing">Value of disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (alreadyDisposed)
            {
                return;
            }

            alreadyDisposed = true;

            if (disposing)
            {
                if (picker != null)
                {
                    picker.RemoveFromSuperview();
                    picker.Dispose();
                    picker = null;
                }

                if (Control != null)
                {
                    Control.EditingDidBegin -= OnControlStarted;
                    Control.EditingDidEnd -= OnControlEnded;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Handled when cancel button is clicked.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="e">Event args</param>
        void OnCanceled(object sender, EventArgs e)
        {
            Control?.ResignFirstResponder();
        }

        /// <summary>
        /// Handled when done button is clicked.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="e">Event args</param>
        void OnDone(object sender, EventArgs e)
        {
            // Done reports a short, localized time string, in the picker's time zone, through the
            // element instead of writing the Time property.
            formsElement.RaiseTimeSelected(new NSDateFormatter { DateStyle = NSDateFormatterStyle.None, TimeStyle = NSDateFormatterStyle.Short, TimeZone = picker.TimeZone }.ToString(picker.Date));
            Control?.ResignFirstResponder();
        }

        /// <summary>
        /// Called when control is ended editing.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="eventArgs">Event args</param>
        void OnControlEnded(object sender, EventArgs eventArgs)
        {
            formsElement.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        /// <summary>
        /// Called when editing is started.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="eventArgs">Event args</param>
        void OnControlStarted(object sender, EventArgs eventArgs)
        {
            formsElement.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>
        /// Called for updating the picker value.
        /// </summary>
        /// <param name="animate">Animate value</param>
        void UpdateDateFromModel(bool animate)
        {
            // Treats the time span's ticks as a date on the first day of year one, to pass to the
            // picker and to format.
            DateTime dateTime = new DateTime(Element.Time.Ticks);
            // Whole-tick comparison, so the picker is reset whenever its value differs from the
            // span even slightly.
            if (picker.Date.ToDateTime().Ticks != Element.Time.Ticks)
            {
                picker.SetDate(dateTime.ToNSDate(), animate);
            }

            Control.Text = new DateTime(Element.Time.Ticks).ToString(Element.Format);
        }

        #endregion
    }
}
