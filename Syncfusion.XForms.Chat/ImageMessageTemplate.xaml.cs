/*
 * Displays an image message inside a chat view. The constructor shows the message border and gives
 * the text container bottom padding. SetStyle then binds the image view's background to the chat
 * style, and its size and the border's corner radius to converters that receive the chat control
 * itself. Dispose runs its cleanup once, and a tap on the image hands the bound message to the
 * chat.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImageMessageTemplate : BaseMessageTemplate
    {
        public ImageMessageTemplate()
        {
            InitializeComponent();

            //Actual message border property and container padding set to base image message template.
            actualMessageBorder.IsVisible = true;
            textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
        }

        protected override void SetStyle()
        {
            base.SetStyle();
            chatImageView.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IncomingMessageBackgroundColor", source: this.Chat.ChatStyle));
            // Binding to "." passes the whole chat control to the converter, so the width comes
            // from its state, not from a single property.
            chatImageView.Image.SetBinding(VisualElement.WidthRequestProperty, new Binding(".", converter: new ImageMessageWidthConverter(), source: this.Chat));
            chatImageView.Image.SetBinding(VisualElement.HeightRequestProperty, new Binding(".", converter: new ImageMessageHeightConverter(), source: this.Chat));
            actualMessageBorder.SetBinding(Syncfusion.XForms.Border.SfBorder.CornerRadiusProperty, new Binding(".", converter: new ImageMessageBorderShapeConverter(), source: this.Chat));
        }

        bool alreadyDisposed = false;

        protected override void Dispose(bool disposing)
        {
            // The flag makes later Dispose calls do nothing, and when disposing is false only the
            // flag is set.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    base.Dispose(disposing);

                    if (this.chatImageView != null)
                    {
                        this.chatImageView.GestureRecognizers.Clear();
                        this.chatImageView = null;
                    }
                }

                this.alreadyDisposed = true;
            }
        }

        private void OnImageTapped(object sender, System.EventArgs e)
        {
            // The "as" cast gives null when the binding context is not an IImageMessage, and that
            // null is passed on.
            this.Chat.RaiseImageMessageTapped((this.BindingContext as IImageMessage));
        }
    }
}
