/*
 * Shows the chat's send button as a font icon and passes taps to the owning MilaTra. SetProperties
 * must run after construction: it stores the MilaTra, makes it the binding context, builds the
 * icon with a font family chosen per platform, and then calls SetStyle. The icon's color is bound
 * to a color property on Chat.ChatStyle, and SetSendButtonColor switches it between the enabled
 * and disabled colors.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.PlatformConfiguration.UWPSpecific;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// SendMessage view interface.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SendMessageView: ContentView
    {    
        #region Fields

        /// <summary>
        /// Assigned only in SetProperties and null before that, so the other methods depend on
        /// SetProperties having run first.
        /// </summary>
        internal MilaTra Chat;
        FontImageSource sendIconImageSource;

        #endregion
        #region Constructor

        public SendMessageView()
        {
            this.InitializeComponent();           
        }
        #endregion

        #region Internal Methods
        internal void SetProperties(MilaTra chat)
        {

            Chat = chat;
            BindingContext = Chat;
            sendIconImageSource = new FontImageSource();
            sendIconImageSource.Glyph = "\uE700";
            // The icon starts in the disabled color until SetSendButtonColor(true) is called.
            sendIconImageSource.SetBinding(FontImageSource.ColorProperty, new Binding("SendButtonDisabledColor", Xamarin.Forms.BindingMode.Default, null, null, null, Chat.ChatStyle));
            // On any other platform SendIcon.Source is never assigned, though color switching
            // still updates the unused image source.
            if (Device.RuntimePlatform == Device.Android)
            {
                sendIconImageSource.FontFamily = "MilaTraFontIcons.ttf#";
                sendIconImageSource.Size = 16;
                SendIcon.Source = sendIconImageSource;
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                sendIconImageSource.FontFamily = "Chat-control-icons";
                sendIconImageSource.Size= 50;
                SendIcon.Source = sendIconImageSource;
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                // UWP keeps the default icon size.
                sendIconImageSource.FontFamily = "ms-appx:///Syncfusion.MilaTra.XForms.UWP/Assets/MilaTraFontIcons.ttf#Chat control icons";
                SendIcon.Source = sendIconImageSource;
            }
            
            SetStyle();
        }

        internal void SetStyle()
        {
            SendIcon.SetBinding(BackgroundColorProperty, new Binding("EditorBackgroundColor", Xamarin.Forms.BindingMode.Default, null, null, null, Chat.ChatStyle));
        }
        #endregion

        #region Internal Events
        void OnSendIconTapped(object sender, EventArgs e)
        {
            RaiseChatSendMessage();
        }
        
        internal void RaiseChatSendMessage()
        {
            // Passes the typing area's text as it is, with no empty or whitespace check here.
            Chat.RaiseSendButtonCommand(Chat.FooterView.MessageInputView.typingArea.Text);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Each call replaces the earlier color binding: true binds SendButtonColor, false binds
        /// SendButtonDisabledColor.
        /// </summary>
        internal void SetSendButtonColor(bool value)
        {
            if (value)
            {
                sendIconImageSource.SetBinding(FontImageSource.ColorProperty, new Binding("SendButtonColor", Xamarin.Forms.BindingMode.Default, null, null, null, Chat.ChatStyle));
            }
            else
            {
                sendIconImageSource.SetBinding(FontImageSource.ColorProperty, new Binding("SendButtonDisabledColor", Xamarin.Forms.BindingMode.Default, null, null, null, Chat.ChatStyle));
            }
        }
        #endregion    
    }
}
