/*
 * Renders chat labels on Android, replacing the literal text "TODAY" with the localized word. On
 * element change it keeps the shared resource manager in step with the chat's and sets the shared
 * context if unset, so MilaTraResources.Today can resolve. On Text or Renderer property changes it
 * copies the element's text into the native label, substituting the localized word.
 */
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Java.Lang;
using System.ComponentModel;
using Syncfusion.XForms.Android.Chat;
using Syncfusion.XForms.Chat;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.LocalizationLabel), typeof(Syncfusion.XForms.Android.Chat.LocalizationLabelRenderer))]

namespace Syncfusion.XForms.Android.Chat
{
    internal class LocalizationLabelRenderer : LabelRenderer
    {
        public LocalizationLabelRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// To draw the desired view on top of the renderer view.
        /// </summary>    
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            // Assigned only when it differs; the result matches an unconditional assignment.
            if (ChatResourceManager.Manager != MilaTraResources.ResourceManager)
            {
                MilaTraResources.ResourceManager = ChatResourceManager.Manager;
            }

            if (MilaTraResources.Context == null)
            {
                MilaTraResources.Context = this.Context;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Also reacting to Renderer lets the text be applied when that property is set, not
            // only on later Text edits.
            if (e.PropertyName == "Text" || e.PropertyName == "Renderer")
            {
                if (Control != null)
                {
                    // Exact, case-sensitive match; "Today" or "today" passes through unchanged.
                    if ((Element as LocalizationLabel).Text == "TODAY")
                    {
                        Control.Text = MilaTraResources.Today;
                    }
                    else
                    {
                        Control.Text = (Element as LocalizationLabel).Text;
                    }
                }
            }
        }
    }
}
