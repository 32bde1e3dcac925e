/*
 * Sets up a fixed avatar for chat messages: a 36 by 36 circle showing an icon, pinned to the top
 * of its cell, with no visible border.
 */
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;
namespace Syncfusion.XForms.Chat
{
    internal class AvatarView:SfAvatarView
    {

        public AvatarView()
        {
            this.WidthRequest = 36;
            this.HeightRequest = 36;
            // Half of the 36 width and height, so the avatar is drawn as a circle.
            this.CornerRadius = 18;
            this.SetValue(Xamarin.Forms.AutomationProperties.HelpTextProperty, "Avatar");
            this.HorizontalOptions = Xamarin.Forms.LayoutOptions.CenterAndExpand;
            this.ContentType =ContentType.Icon;
            this.VerticalOptions = Xamarin.Forms.LayoutOptions.StartAndExpand;
            this.BorderColor = Xamarin.Forms.Color.Transparent;
        }
    }
}
