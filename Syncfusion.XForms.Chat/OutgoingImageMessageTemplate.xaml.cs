using System;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Class defines the template for outgoing image message.
    /// </summary>
    /// <seealso cref="Syncfusion.XForms.Chat.OutgoingMessageTemplate" />
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingImageMessageTemplate : OutgoingMessageTemplate
    {
        private bool alreadyDisposed = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingImageMessageTemplate"/> class.
        /// </summary>
        public OutgoingImageMessageTemplate()
        {
            this.InitializeComponent();
            this.outgoingActualMessage.IsVisible = true;
            this.textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
            // The image view replaces the outgoing message content.
            this.outgoingActualMessage.Content = this.chatImageView;
        }

        /// <summary>
        /// Sets the style.
        /// </summary>
        protected override void SetStyle()
        {
            base.SetStyle();
            this.chatImageView.SetBinding(BackgroundColorProperty, new Binding(nameof(this.Chat.ChatStyle.OutgoingMessageBackgroundColor), source: this.Chat.ChatStyle));
            // The converters bind to the Chat itself ("." path), so the image size and corner
            // shape are worked out from the whole chat control, not from one ChatStyle property.
            this.chatImageView.Image.SetBinding(WidthRequestProperty, new Binding(".", converter: new ImageMessageWidthConverter(), source: this.Chat));
            this.chatImageView.Image.SetBinding(HeightRequestProperty, new Binding(".", converter: new ImageMessageHeightConverter(), source: this.Chat));
            this.outgoingActualMessage.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", converter: new ImageMessageBorderShapeConverter(), source: this.Chat));
        }

        /// <summary>
        /// Dispose the managed and un managed resources used in the outgoing image message template.
        /// </summary>
        /// <param name="disposing">A Boolean value to indicate whether this object is disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls do nothing after the first one.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    // The base is disposed only when disposing is true; a call with false marks
                    // the template as disposed without releasing anything.
                    base.Dispose(disposing);
                    if (this.chatImageView != null)
                    {
                        // The tap recognizer is cleared so that the image view no longer holds the
                        // OnImageMessageTapped handler.
                        this.chatImageView.GestureRecognizers.Clear();
                        this.chatImageView = null;
                    }
                }

                this.alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Called when image message is tapped.
        /// </summary>
        /// <param name="sender">Event sender value.</param>
        /// <param name="e">Event arguments</param>
        private void OnImageMessageTapped(object sender, EventArgs e)
        {
            // BindingContext is cast with "as", so a context that is not an IImageMessage is
            // passed on as null rather than throwing.
            this.Chat.RaiseImageMessageTapped(this.BindingContext as IImageMessage);
        }
    }
}
