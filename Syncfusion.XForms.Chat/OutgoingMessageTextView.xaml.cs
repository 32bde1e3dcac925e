using System.Xml.Serialization;
using Syncfusion.XForms.Chat.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
	/// <summary>
	/// This is a internal view class for OutgoingMessageTextView.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OutgoingMessageTextView : ContentView
    {
        #region constructor

        /// <summary>
        /// Constructor for OutgoingMessageTextView class
        /// </summary>
        public OutgoingMessageTextView()
        {
            // The label's Text binds to the BindingContext, expected to be the message object.
            InitializeComponent();
        }

		/// <summary>
		/// This method is called for set the style. 
		/// </summary>
		/// <param name="chat"></param> 
		public void SetStyle(MilaTra chat)
        {
            // Style bindings use chat.ChatStyle as source, not the message context, so later style
            // changes reach the label. chat must not be null; calling again replaces these
            // bindings.
            messageLabel.SetBinding(Label.TextColorProperty, new Binding("OutgoingMessageTextColor", source: chat.ChatStyle));
            messageLabel.SetBinding(Label.FontAttributesProperty, new Binding("OutgoingMessageFontAttributes", source: chat.ChatStyle));
            messageLabel.SetBinding(Label.FontSizeProperty, new Binding("OutgoingMessageFontSize", source: chat.ChatStyle));
            messageLabel.SetBinding(Label.FontFamilyProperty, new Binding("OutgoingMessageFontFamily", source: chat.ChatStyle));
        }
        #endregion
    }
}
