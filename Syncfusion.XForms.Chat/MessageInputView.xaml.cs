using Syncfusion.XForms.Border;
using Syncfusion.XForms.EffectsView;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Class for MessageInputView.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MessageInputView : ContentView
    {
        #region Fields

        internal MilaTra Chat;

        /// <summary>
        /// This variable is used to check whereather dispose is called or not.
        /// </summary>
        private bool alreadyDisposed = false;

        /// <summary>
        /// This variable is used to save the android soft input
        /// </summary>
        private WindowSoftInputModeAdjust oldSoftInputMode;

        /// <summary>
        /// Font icon source for attachment button.
        /// </summary>
        private FontImageSource attachmentButtonImageSource;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInputView"/> class.
        /// </summary>
        public MessageInputView()
        {
            InitializeComponent();
            attachmentButtonImageSource = new FontImageSource();
            attachmentButtonImageSource.Glyph = "\xE702";
            // The attachment glyph is shared, but each platform needs its own font family and
            // size; on any other platform no icon source is set.
            if (Device.RuntimePlatform == Device.Android)
            {
                attachmentButtonImageSource.FontFamily = "MilaTraFontIcons.ttf#";
                attachmentButtonImageSource.Size = 16;
                AttachmentIcon.Source = attachmentButtonImageSource;
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                attachmentButtonImageSource.FontFamily = "Chat-control-icons";
                attachmentButtonImageSource.Size = 50;
                AttachmentIcon.Source = attachmentButtonImageSource;
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                // UWP gives no size, so the default size of the font image source applies.
                attachmentButtonImageSource.FontFamily =  "ms-appx:///Syncfusion.MilaTra.XForms.UWP/Assets/MilaTraFontIcons.ttf#Chat control icons";
                AttachmentIcon.Source = attachmentButtonImageSource;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Function to dispose the element
        /// </summary>
        public void Dispose()
        {
            // This passes true so that managed event handlers and references are released.
            Dispose(true);
        }

        #endregion

        #region Internal methods
        internal void SetStyle(MilaTra chat)
        {
            // The chat must be set before SetAutomationID or the attachment tap run, because both
            // read it.
            this.Chat = chat;            
            this.BindingContext = this.Chat;
            //Binding the value of typingArea
            this.typingArea.SetBinding(Editor.TextColorProperty, new Binding("EditorTextColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingArea.SetBinding(Editor.PlaceholderColorProperty, new Binding("EditorPlaceholderTextColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingArea.SetBinding(Editor.FontAttributesProperty, new Binding("EditorFontAttributes", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingArea.SetBinding(Editor.FontSizeProperty, new Binding("EditorFontSize", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingArea.SetBinding(Editor.FontFamilyProperty, new Binding("EditorFontFamily", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingArea.SetBinding(Editor.BackgroundColorProperty, new Binding("EditorBackgroundColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            // The border, the grid and the editor all bind to the same background colour, so the
            // rounded border shows no seam around the editor.
            this.typingAreaView.SetBinding(Syncfusion.XForms.Border.SfBorder.BackgroundColorProperty, new Binding("EditorBackgroundColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingAreaGrid.SetBinding(Grid.BackgroundColorProperty, new Binding("EditorBackgroundColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.typingAreaView.SetBinding(Syncfusion.XForms.Border.SfBorder.BorderColorProperty, new Binding("EditorBorderColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            //Binding the value of attachmentButtonImageSource
            this.attachmentButtonImageSource.SetBinding(FontImageSource.ColorProperty, new Binding("AttachmentButtonColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            //Binding the value of attachmentButtonEffectsView
            this.attachmentButtonEffectsView.SetBinding(SfEffectsView.HighlightColorProperty, new Binding("AttachmentButtonEffectColor", BindingMode.Default, null, null, null, Chat.ChatStyle));
            this.SendMessageView.SetProperties(this.Chat);
        }

        /// <summary>
        /// Function to set the automationproperties of MessageInputView.
        /// </summary>
        internal void SetAutomationID()
        {
            // Any existing value is cleared before the id is assigned, so the chat's id prefix
            // always wins over an earlier value.
            this.typingArea.ClearValue(Element.AutomationIdProperty);            
            this.typingArea.AutomationId = this.Chat.AutomationId + " MessageEditor";

            this.SendMessageView.ClearValue(Element.AutomationIdProperty);
            this.SendMessageView.AutomationId = this.Chat.AutomationId + " SendMessage";

            this.attachmentButtonContentView.ClearValue(Element.AutomationIdProperty);
            this.attachmentButtonContentView.AutomationId = this.Chat.AutomationId + " AttachmentButton";
        }

        /// <summary>
        /// Function to change the visibility of attachment button
        /// </summary>
        /// <param name="visibility"> Whether to show the attachment button</param>
        internal void ChangeAttachmentButtonVisibilty(bool visibility)
        {
            // The effects view is hidden by default in markup, so the attachment button appears
            // only after this is called with true.
            this.attachmentButtonEffectsView.IsVisible = visibility;
        }

        /// <summary>
        /// Function to used set a view for attachment button
        /// </summary> 
        /// <param name="view">interface for the class that are visual</param>
        internal void LoadAttachmentTemplate(View view)
        {
            // Replacing the content removes the default icon grid from the attachment button, but
            // the tap gesture stays on the effects view around it.
            this.attachmentButtonContentView.Content = view;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Disposing the elements of MessageInputView
        /// </summary>
        /// <param name="disposing">disposing value to dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    //Disposing the typing area editor
                    this.typingArea.TextChanged -= this.OnEditorTextTextChanged;
                    typingArea.Completed -= this.OnEditorCompleted;
                    this.typingArea.Focused -= this.OnEditorFocused;
                    this.typingArea.Unfocused -= this.OnEditorUnfocused;
                    //Disposing the attachment icon tapped event.
                    this.AttachmentGesture.Tapped -= this.OnAttachmentIconTapped;
                    //Disposing the attachment icon image source.
                    if (this.attachmentButtonImageSource != null)
                    {
                        this.attachmentButtonImageSource = null;
                    }

                    //Disposing the attachment icon image.
                    if (this.AttachmentIcon != null)
                    {
                        this.AttachmentIcon.GestureRecognizers.Clear();
                        this.AttachmentIcon.Source = null;
                        this.AttachmentIcon = null;
                    }

                    // After this, the attachment tap handler cannot run, because the gesture was
                    // detached above.
                    this.Chat = null;
                }
                this.alreadyDisposed = true;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Event to handle the editor focused event.
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param> 
        private void OnEditorFocused(object sender, FocusEventArgs e)
        {
            // The current Android soft input mode is saved on focus so it can be restored on
            // unfocus; the window is resized while typing so the keyboard does not cover the entry
            // bar.
            this.oldSoftInputMode = Xamarin.Forms.Application.Current.On<Android>().GetWindowSoftInputModeAdjust();
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
        }

        /// <summary>
        /// Event to handle the editor unfocused event 
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event argument</param>
        private void OnEditorUnfocused(object sender, FocusEventArgs e)
        {
            // This restores the mode saved on focus; if unfocus arrives before any focus, the
            // field still holds its default value.
            Xamarin.Forms.Application.Current.On<Android>().UseWindowSoftInputModeAdjust(this.oldSoftInputMode);
        }

        /// <summary>
        /// Event to handle Editor TextChanged Event.
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void OnEditorTextTextChanged(object sender, TextChangedEventArgs e)
        {
            // Whitespace-only text counts as empty, so a message of just spaces or newlines never
            // enables the send button; null text is treated the same way.
            if (!string.IsNullOrWhiteSpace(this.typingArea.Text))
            {
                // The enabled state is switched before the colour when turning on and after the
                // colour when turning off, so the button never shows the active colour while still
                // disabled.
                this.SendMessageView.IsEnabled = true;
                this.SendMessageView.SetSendButtonColor(true);
            }
            else
            {
                this.SendMessageView.SetSendButtonColor(false);
                this.SendMessageView.IsEnabled = false;
            }
        }

        /// <summary>
        /// When the return or done button is pressed, invoke the command and notifies subscribers
        /// </summary>
        /// <param name="sender">event sender</param>
        /// <param name="e">event arguments</param>
        private void OnEditorCompleted(object sender, EventArgs e)
        {
            // Completed is handled only when the editor reports an Enter key press; any other
            // completion, such as losing focus, leaves the text unsent.
            if (typingArea.EnterKeyPressed)
            {
                if (!string.IsNullOrWhiteSpace(this.typingArea.Text))
                {
                    // Sending is routed through the send view so Enter and the send button raise
                    // the same message path.
                    SendMessageView.RaiseChatSendMessage();
                }
                // Focus is requested again after sending so the user can keep typing without
                // tapping the editor.
                this.typingArea.Focus();
                // The flag is reset here so that a later Completed not caused by Enter is not
                // treated as a send.
                this.typingArea.EnterKeyPressed = false;
            }
        }

        /// <summary>
        /// Notifies subscribers of  the AttachmentIconTapEvent and notifies the Chat of the AttachmentIconTappedCommand.
        /// </summary>
        /// <param name="sender">Object for which command is associated.</param>
        /// <param name="e">Argument for event</param>
        private void OnAttachmentIconTapped(object sender, EventArgs e)
        {
            this.Chat.RaiseAttachmentButtonEventAndCommand();
        }
        #endregion
    }
}
