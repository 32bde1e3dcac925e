/*
 * Shows a LocalizationLabel as a native label and swaps the exact text "TODAY" for the localized
 * Today string whenever the text or the renderer changes.
 */
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Syncfusion.XForms.Chat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.LocalizationLabel), typeof(Syncfusion.XForms.iOS.Chat.LocalizationLabelRenderer))]

namespace Syncfusion.XForms.iOS.Chat
{
    internal class LocalizationLabelRenderer : LabelRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            // Syncs the shared resource manager first, so later Today lookups use the chat's
            // current resources.
            if (ChatResourceManager.Manager != MilaTraResources.ResourceManager)
            {
				MilaTraResources.ResourceManager = ChatResourceManager.Manager;
			}
        }
		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName == "Text" || e.PropertyName == "Renderer")
			{
                if (Control != null)
                {
					// The match is exact and case-sensitive; any other text, including "Today", is
					// copied through unchanged.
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
