/*
 * Shows an incoming message's text. The XAML part binds the label to Text of the binding context
 * and sets word wrap with centered text. SetStyle then takes its look from the chat.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    public partial class IncomingMessageTextView
    {
        public IncomingMessageTextView()
        {
            InitializeComponent();
        }

        public void SetStyle(MilaTra chat)
        {
            // Each binding uses chat.ChatStyle as its source, not the binding context, so chat
            // must not be null. A repeated call replaces the earlier bindings.
            incomingLabel.SetBinding(Label.TextColorProperty, new Binding("IncomingMessageTextColor", source: chat.ChatStyle));
            incomingLabel.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageFontAttributes", source: chat.ChatStyle));
            incomingLabel.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageFontSize", source: chat.ChatStyle));
            incomingLabel.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageFontFamily", source: chat.ChatStyle));         
        }
    }
}
