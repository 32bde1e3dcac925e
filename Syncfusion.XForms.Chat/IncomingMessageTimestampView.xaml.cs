/*
 * Shows an incoming message's timestamp. The XAML part binds the label's text to the whole binding
 * context through a TimestampFormatConverter, which receives this view as its parameter. SetStyle
 * adds the styling from the chat.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a content view for the incoming MessageWrapper used in chat.
    /// </summary>
    public partial class IncomingMessageTimestampView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingMessageTimestampView"/> class.
        /// </summary>
        public IncomingMessageTimestampView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetStyle method use to set a style for incoming message's timestamp label.
        /// </summary>
        /// <param name="chat">The Current MilaTra instance.</param>
        internal void SetStyle(MilaTra chat)
        {
            // These bindings have chat.ChatStyle as their source. So the text comes from the
            // message, while color, font attributes, size and family come from the chat's style
            // settings. Calling SetStyle again replaces the earlier bindings.
            timestampLabel.SetBinding(Label.TextColorProperty, new Binding("IncomingMessageTimestampTextColor", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageTimestampFontAttributes", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageTimestampFontSize", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageTimestampFontFamily", source: chat.ChatStyle));           
        }
    }
}
