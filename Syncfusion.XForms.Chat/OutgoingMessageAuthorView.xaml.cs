/*
 * Shows the author name of an outgoing message. SetStyle binds the name label's text color, font
 * attributes, size and family to the outgoing-author properties of the chat's ChatStyle object, so
 * the label takes these values from that object instead of from its own binding context.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingMessageAuthorView : ContentView
    {
        public OutgoingMessageAuthorView()
        {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Must run after InitializeComponent has created authorNameLabel. Each binding names
        /// chat.ChatStyle as its explicit source, so the label's BindingContext plays no part.
        /// </summary>
        internal void SetStyle(MilaTra chat)
        {
            this.authorNameLabel.SetBinding(Label.TextColorProperty, new Binding("OutgoingMessageAuthorTextColor", BindingMode.Default, null, null, null, chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontAttributesProperty, new Binding("OutgoingMessageAuthorFontAttributes", BindingMode.Default, null, null, null, chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontSizeProperty, new Binding("OutgoingMessageAuthorFontSize", BindingMode.Default, null, null, null, chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontFamilyProperty, new Binding("OutgoingMessageAuthorFontFamily", BindingMode.Default, null, null, null, chat.ChatStyle));
        }
    }
}
