using System.Xml.Serialization;
using Syncfusion.XForms.Chat.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
	/// <summary>
	/// This is a internal view class for OutgoingMessageTimestampView.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OutgoingMessageTimestampView : ContentView
    {
        #region constructor

        /// <summary>
        /// Constructor for OutgoingMessageTimestampView class
        /// </summary>
        public OutgoingMessageTimestampView()
        {
            // Creates the converter resource and resolves the x:Reference, so the converter
            // receives this view as its parameter.
            InitializeComponent();
        }

		/// <summary> 
		/// This method is called for set the style. 
		/// </summary>
		/// <param name="chat"></param> 
		internal void SetStyle(MilaTra chat)
        {
            // Bound to chat.ChatStyle, not the message, so style changes update the label live;
            // chat must not be null.
            timestampLabel.SetBinding(Label.TextColorProperty, new Binding("OutgoingMessageTimestampTextColor", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontAttributesProperty, new Binding("OutgoingMessageTimestampFontAttributes", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontSizeProperty, new Binding("OutgoingMessageTimestampFontSize", source: chat.ChatStyle));
            timestampLabel.SetBinding(Label.FontFamilyProperty, new Binding("OutgoingMessageTimestampFontFamily", source: chat.ChatStyle));
        }

		#endregion 
	}
}
