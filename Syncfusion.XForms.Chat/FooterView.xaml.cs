using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// FooterView class
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FooterView : Grid, IDisposable
    {
        /// <summary>
        /// Specifies the indictor for already disposed
        /// </summary>
        private bool alreadyDisposed = false;

        #region Constructor

        /// <summary>
        /// Initializes a new instance for FooterView
        /// </summary>
        /// <param name="chat">Chat instance</param>
        internal FooterView(MilaTra chat)
        {
            // Chat is assigned first because SetStyle reads it. InitializeComponent must run
            // before SetStyle so that the suggestion and input views exist.
            this.Chat = chat;
            this.InitializeComponent();
            this.BindingContext = chat;
            // The suggestion list binds to the chat directly, as the footer itself does.
            suggestionView.BindingContext = chat;
            SetStyle();
        }

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Call the dispose method
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Everything is released in Dispose(true), so finalization is not needed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing">Disposing value</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    suggestionView.ItemTapped -= OnSuggestionListItemTapped;
                    if (this.suggestionView != null)
                    {
                        this.suggestionView.Dispose();
                        this.suggestionView = null;
                    }

                    // Dropping the chat reference means the handlers that use Chat must not run
                    // after disposal.
                    this.Chat = null;
                }
            }

            // This is set even when disposing is false, so every later call does nothing.
            this.alreadyDisposed = true;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Event handler for suggestion listview item tapped
        /// </summary>
        /// <param name="sender">Instance of sender</param>
        /// <param name="e">Event arguments</param>
        private void OnSuggestionListItemTapped(object sender, Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            // The suggestions are cleared only when the raise call returns true. Otherwise the
            // list stays as it is.
            if (this.Chat.RaiseSuggestionItemSelected(SuggestionType.Outline, e.ItemData, null))
            {
                this.Chat.Suggestions = null;
            }
        }
        #region Change visibility

        /// <summary>
        /// Method to change the visibility of suggestion list
        /// </summary>
        /// <param name="visibility">Represents the visibility value.</param>
        internal void ChangeSuggestionListVisibilty(bool visibility)
        {
            this.suggestionView.IsVisible = visibility;
            if (visibility)
            {
                // Showing suggestions hides the typing indicator. Hiding them does not show it
                // again.
                this.Chat.TypingIndicatorView.ChangeTypingIndicatorViewVisibilty(false);
            }
        }

        #endregion

        /// <summary>
        /// Set style to footer
        /// </summary>
        private void SetStyle()
        {
            this.suggestionView.DefineTemplateAndSetStyle(this.Chat);
            // The binding source is the ChatStyle instance held at this moment. Changes to that
            // instance's colour carry through, but a ChatStyle assigned to the chat later is not
            // picked up.
            this.MessageInputView.SetBinding(VisualElement.BackgroundColorProperty, new Binding("MessageInputViewBackgroundColor", source: this.Chat.ChatStyle));
            this.MessageInputView.SetStyle(this.Chat);
        }

        /// <summary>
        /// Represents the chat instance
        /// </summary>
        internal MilaTra Chat;

        #region Change visibility

        /// <summary>
        /// Method to set the MessageViewVisbility
        /// </summary>
        /// <param name="newValue">Visibility value</param>
        internal void SetMessageInputViewVisibility(bool newValue)
        {
            this.MessageInputView.IsVisible = newValue;
        }

        #endregion

        /// <summary>
        /// Method to set automation id
        /// </summary>
        internal void SetAutomationID()
        {
            this.MessageInputView.SetAutomationID();
        }
        #endregion

        #endregion
    }
}
