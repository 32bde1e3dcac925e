/*
 * Code-behind for an outgoing chat text bubble; SetStyle binds its background to the chat style
 * and hands the chat to the text, author and timestamp child views.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingTextMessageView : Syncfusion.XForms.Border.SfBorder
    {
        public OutgoingTextMessageView()
        {
            InitializeComponent();
        }

        internal void SetStyle(MilaTra chat)
        {
            // The binding is skipped when resources should supply the background for this type,
            // looked up by its full type name.
            if (!MilaTraHelpers.ShouldApplyBackgroundFromResources(this.GetType().ToString()))
                this.outgoingTextView.SetBinding(BackgroundColorProperty, new Binding("OutgoingMessageBackgroundColor", source: chat.ChatStyle));

            this.OutgoingMessageTextView.SetStyle(chat);
            this.OutgoingMessageAuthorView.SetStyle(chat);
            this.OutgoingMessageTimestampView.SetStyle(chat);
        }
    }
}
