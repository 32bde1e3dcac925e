/*
 * Label renderer that keeps the shared chat resource manager in MilaTraResources and replaces the
 * literal text TODAY with the localized "Today" string. Any other text is copied to the native
 * control unchanged.
 */
using System.ComponentModel;
using Syncfusion.XForms.Chat;
using Xamarin.Forms.Platform.UWP;

[assembly: Xamarin.Forms.Platform.UWP.ExportRenderer(typeof(Syncfusion.XForms.Chat.LocalizationLabel), typeof(Syncfusion.XForms.UWP.Chat.LocalizationLabelRenderer))]

namespace Syncfusion.XForms.UWP.Chat
{
    internal class LocalizationLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            // Copies the shared chat resource manager into MilaTraResources so later lookups use
            // the app's current localization.
            if (ChatResourceManager.Manager != MilaTraResources.ResourceManager)
            {
                MilaTraResources.ResourceManager = ChatResourceManager.Manager;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            // Reacting to "Renderer" as well as "Text" applies the text once the renderer is
            // attached, not only on later edits.
            if (e.PropertyName == "Text" || e.PropertyName == "Renderer")
            {
                if (Control != null)
                {
                    // The match is exact and case-sensitive: "Today" or "today" is shown as
                    // written, and only "TODAY" is localized.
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
