using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using ObjCRuntime;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Syncfusion.XForms.Chat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.DatePickerView), typeof(Syncfusion.XForms.iOS.Chat.DatePickerViewRenderer))]

namespace Syncfusion.XForms.iOS.Chat
{
    /// <summary>
    /// Date picker that uses a hidden text field so the wheel picker and toolbar appear in place of
    /// the keyboard.
    /// </summary>
    internal class DatePickerViewRenderer : ViewRenderer<DatePicker, UITextField>
    {
        #region Fields

        UIDatePicker picker;
        bool alreadyDisposed;

        #endregion

        #region Properties

        /// <summary>
        /// Get the element controller.
        /// </summary>
        IElementController ElementController => Element;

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
            // Walks eleven parents up to the chat; if the tree depth differs, the cast gives null
            // and nothing changes.
            var renderer = Platform.GetRenderer((Element?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent?.Parent as MilaTra)) as MilaTraControlRenderer;
            if (renderer != null)
            {
                // A touch on the picker clears the flag, so the message editor does not pull focus
                // back.
                renderer.ShouldRetainFocusInEditor = false;
                renderer = null;
            }

            return base.PointInside(point, uievent);
        }

        /// <summary>
        /// Handled when element are changed.
        /// </summary>
        /// <param name="e">Event args</param>
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);

            // A null new element means the renderer is being detached; no native control is built.
            if (e?.NewElement == null)
            {
                return;
            }

            // The native field is made only once, so reusing this renderer for another element
            // keeps the same field and picker.
            if (Control == null)
            {
                var entry = new UITextField { BorderStyle = UITextBorderStyle.None  };
                // Clear text and tint hide the field's own text and caret; only the picker is
                // meant to be seen.
                entry.TextColor = UIColor.Clear;
                entry.EditingDidBegin += OnControlStarted;
                entry.EditingDidEnd += OnControlEnded;
                entry.TintColor = UIColor.Clear;

                // Create the picker; dates are passed as UTC dates, so the picker shows them in UTC.
                picker = new UIDatePicker { Mode = UIDatePickerMode.Date, TimeZone = new NSTimeZone("UTC") };

                picker.TintColor = UIColor.Clear; // color is used to hide the cursor.

                // The toolbar spans the screen width at a fixed height of 44 points.
                var width = (float)UIScreen.MainScreen.Bounds.Width;
                var pickerToolBar = new UIToolbar(new CGRect(0, 0, width, 44)) { BarStyle = UIBarStyle.Default, Translucent = true };
                var cancelButton = new UIBarButtonItem(UIBarButtonSystemItem.Cancel, OnCanceled);
                var spacer = new UIBarButtonItem(UIBarButtonSystemItem.FlexibleSpace);
                var doneButton = new UIBarButtonItem(UIBarButtonSystemItem.Done, OnDone);
                pickerToolBar.SetItems(new[] { cancelButton, spacer, doneButton }, false);

                // In iOS 13.4 date picker style is changed,
                // so need to reset it as wheels to maintain previous version.
                if (UIDevice.CurrentDevice.CheckSystemVersion(13, 4))
                {
                    // The property is found by reflection, so an SDK binding that lacks it is
                    // skipped.
                    var preferredStyle = picker.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("PreferredDatePickerStyle"));
                    if (preferredStyle != null)
                    {
                        preferredStyle.SetValue(picker, (int)UIDatePickerStyle.Wheels);
                    }
                }

                // Setting the input view replaces the keyboard with the picker when the field
                // becomes first responder.
                entry.InputView = picker;
                entry.InputAccessoryView = pickerToolBar;

                SetNativeControl(entry);
            }

            // The date is set before the limits, and the limits are read again from the element on
            // every element change.
            UpdateDateFromModel(false);
            UpdateMaximumDate();
            UpdateMinimumDate();
        }

        /// <summary>
        /// Called when property is changed.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="e">Property changed arguments</param>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // A format change also refreshes the displayed text, since that text is built from the
            // format.
            if (e?.PropertyName == DatePicker.DateProperty.PropertyName || e?.PropertyName == DatePicker.FormatProperty.PropertyName)
            {
                UpdateDateFromModel(true);
            }
            else if (e?.PropertyName == DatePicker.MinimumDateProperty.PropertyName)
            {
                UpdateMinimumDate();
            }
            else if (e?.PropertyName == DatePicker.MaximumDateProperty.PropertyName)
            {
                UpdateMaximumDate();
            }          
        }

        /// <summary>
        /// Called when disposed.
        /// </summary>
        /// <param name="disposing">Value of disposing</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing after the first.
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

                // Handlers are detached so the field no longer calls back into a disposed
                // renderer.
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
            // Cancel only closes the picker; the element's date is left as it was.
            Control?.ResignFirstResponder();
        }

        /// <summary>
        /// Handled when done button is clicked.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="e">Event args</param>
        void OnDone(object sender, EventArgs e)
        {
            // Only the date part is written back, so any time component of the picker value is
            // dropped.
            ElementController.SetValueFromRenderer(DatePicker.DateProperty, picker.Date.ToDateTime().Date);
            
            Control?.ResignFirstResponder();
        }

        /// <summary>
        /// Called when control is ended editing.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="eventArgs">Event args</param>
        void OnControlEnded(object sender, EventArgs eventArgs)
        {
            ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
        }

        /// <summary>
        /// Called when editing is started.
        /// </summary>
        /// <param name="sender">Sender value</param>
        /// <param name="eventArgs">Event args</param>
        void OnControlStarted(object sender, EventArgs eventArgs)
        {
            ElementController.SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
        }

        /// <summary>
        /// Called for updating the picker value.
        /// </summary>
        /// <param name="animate">Animate value</param>
        void UpdateDateFromModel(bool animate)
        {
            // Compares calendar days only, so a different time of day on the same day does not
            // reset the picker.
            if (picker.Date.ToDateTime().Date != Element.Date.Date)
            {
                picker.SetDate(Element.Date.ToNSDate(), animate);
            }

           // Control is assumed non-null here; it is set in the element-changed path before this
           // is called.
           Control.Text = Element.Date.ToString(Element.Format);
        }

        /// <summary>
        /// Called for updating the maximum date.
        /// </summary>
        void UpdateMaximumDate()
        {
            picker.MaximumDate = Element.MaximumDate.ToNSDate();
        }

        /// <summary>
        /// Called for updating the minimum date.
        /// </summary>
        void UpdateMinimumDate()
        {
            picker.MinimumDate = Element.MinimumDate.ToNSDate();
        }

        #endregion
    }
}
