/*
 * Shows an incoming text message inside a border and passes the chat's styling down to its text,
 * author and timestamp child views.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextMessageView : SfBorder
    {
        public TextMessageView()
        {
            this.InitializeComponent();
        }
        
        internal void SetStyle(MilaTra chat)
        {
            // The helper is given this view's full type name. When it says resources supply the
            // background, this binding is skipped, but the three child views are still styled.
            if (!MilaTraHelpers.ShouldApplyBackgroundFromResources(this.GetType().ToString()))
            {
                this.textView.SetBinding(Grid.BackgroundColorProperty, new Binding("IncomingMessageBackgroundColor", BindingMode.Default, null, null, null, chat.ChatStyle));
            }
            this.IncomingMessageTextView.SetStyle(chat);
            this.IncomingMessageAuthorView.SetStyle(chat);
            this.IncomingMessageTimestampView.SetStyle(chat);
        }
    }
}
