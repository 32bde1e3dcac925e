/*
 * Renders the chat's date picker on Android with no native background, margins or padding, and
 * hides the soft keyboard whenever the native picker gains focus. On the first attach it clears
 * the background and zeroes margins and padding on both the native control and the renderer view.
 * Every element change re-subscribes the focus handler, and Dispose removes it.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Views.InputMethods;
using Xamarin.Forms.Platform.Android;
using Syncfusion.XForms.Chat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.DatePickerView), typeof(Syncfusion.XForms.Android.Chat.DatePickerViewRenderer))]

namespace Syncfusion.XForms.Android.Chat
{
    internal class DatePickerViewRenderer : DatePickerRenderer
    {
        /// <summary>
        /// Limits the handler removal in Dispose to the first call.
        /// </summary>
        private bool alreadyDisposed = false;

        public DatePickerViewRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// To draw the desired view on top of the renderer view.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);
            if (e?.OldElement == null)
            {
                Control.Background = null;
                // Copies the control's current layout parameters into margin-capable ones; the
                // same object is then given to the renderer and the control.
                var margins = new MarginLayoutParams(Control.LayoutParameters);
                margins.SetMargins(0, 0, 0, 0);
                LayoutParameters = margins;
                Control.LayoutParameters = margins;
                Control.SetPadding(0, 0, 0, 0);
                // Padding is zeroed on the renderer view as well as on the native control, so
                // neither adds space.
                SetPadding(0, 0, 0, 0);
            }

            if (Control != null)
            {
                // Subscribed once, whatever the number of element changes, so Dispose removes it.
                Control.FocusChange -= this.OnDatePickerFocusChanged;
                Control.FocusChange += this.OnDatePickerFocusChanged;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!alreadyDisposed)
            {
                if (disposing)
                {
                    if (Control != null)
                    {
                        Control.FocusChange -= this.OnDatePickerFocusChanged;
                    }
                }
            }

            base.Dispose(disposing);
            alreadyDisposed = true;
        }

        /// <summary>
        /// Losing focus does nothing; only gaining focus hides the keyboard.
        /// </summary>
        private void OnDatePickerFocusChanged(object sender, FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                // Null when the context is not an activity, in which case no keyboard is hidden.
                var app = this.Context.GetActivity();
                if (app != null)
                {
                    var imm = this.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                    if (imm != null && app.CurrentFocus != null)
                    {
                        // Uses the window token of the activity's focused view, which is the
                        // picker itself once it has focus.
                        imm.HideSoftInputFromWindow(app.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                    }
                }
            }
        }
    }
}
