using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// A class that defines the incoming message appearance in MilaTra control.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseMessageTemplate : Grid,IDisposable
    {
        /// <summary>
        /// Any change of Chat, including the first assignment, runs SetStyle, which passes the new
        /// chat to the text border and the suggestion list.
        /// </summary>
        internal static readonly BindableProperty ChatProperty =
            BindableProperty.Create("Chat", typeof(MilaTra), typeof(BaseMessageTemplate), null, BindingMode.TwoWay, null,OnChatPropertyChanged);

        ContentView actualMessageView;

        bool alreadyDisposed;

        /// <summary>
        /// Gets or sets the view that shows the actual message.
        /// </summary>
        public ContentView ActualMessageView
        {
            get { return actualMessageView; }
            set
            {
                actualMessageView = value;
                // Setting the view also places it in actualMessageBorder, so assigning null
                // empties the border.
                actualMessageBorder.Content = ActualMessageView;
                OnPropertyChanged("ActualMessageView");
            }
        }

        /// <summary>
        /// Gets or sets the parent view.
        /// </summary>
        internal MilaTra Chat
        {
            get { return (MilaTra)GetValue(ChatProperty); }
            set { SetValue(ChatProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseMessageTemplate"/> class.
        /// </summary>
        public BaseMessageTemplate()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases all the resources used by the <see cref="BaseMessageTemplate"/> class.
        /// </summary>

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets the style.
        /// </summary>

        protected virtual void SetStyle()
        {
            // Overrides that replace this method must style the text border and the suggestion
            // list themselves.
            this.textMessageBorder.SetStyle(this.Chat);
            this.suggestionView.DefineTemplateAndSetStyle(this.Chat);
        }

        /// <summary>
        /// Releases all the resources used by the <see cref="BaseMessageTemplate"/> class.
        /// </summary>
        /// <param name="disposing">The boolean value indicates whether to call Dispose or not.</param>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!alreadyDisposed)
            {
                if (disposing)
                {
                    (this.BindingContext as IMessage)?.Dispose();
                    // Children are cleared before the parts are released so the grid no longer
                    // holds the views being taken apart below.
                    this.Children.Clear();
                    // The tap handler is detached before the list is disposed and set to null, so
                    // a late tap cannot reach a released list.
                    this.suggestionView.ItemTapped -= this.OnSuggestionViewItemTapped;
                    this.suggestionView.Dispose();
                    this.suggestionView = null;
                    this.ActualMessageView = null;
                    if (this.IncomingMessageAvatarView != null)
                    {
                        this.IncomingMessageAvatarView.Content = null;
                        this.IncomingMessageAvatarView = null;
                    }
                    
                    if (this.textMessageBorder != null)
                    {
                        this.textMessageBorder.Content = null;
                        this.textMessageBorder = null;
                    }
                    if (this.actualMessageBorder != null)
                    {
                        this.actualMessageBorder.Content = null;
                        this.actualMessageBorder = null;
                    }
                    if (this.suggestionViewBorder != null)
                    {
                        this.suggestionViewBorder.Content = null;
                        this.suggestionViewBorder = null;
                    }
                }
                // The flag is set whether or not disposing is true, so a second Dispose call does
                // nothing.
                alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Callback method for OnChatPropertyChanged.
        /// </summary>
        /// <param name="bindable">The bindable.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        static void OnChatPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as BaseMessageTemplate).SetStyle();
        }

        private void OnSuggestionViewItemTapped(object sender, ListView.XForms.ItemTappedEventArgs e)
        {
            // Only a true result from RaiseSuggestionItemSelected hides the suggestions and
            // redraws the row; on false the list stays as it is.
            if (this.Chat.RaiseSuggestionItemSelected(SuggestionType.Inline, e.ItemData, this.BindingContext as MessageBase))
            {
                this.suggestionListContainer.IsVisible = false;
                // The explicit false hides the suggestion list at once; the binding re-attached
                // afterwards lets the converter decide visibility again when the row is refreshed.
                this.suggestionListContainer.SetBinding(ContentView.IsVisibleProperty,new Binding(".",BindingMode.Default,suggestionViewVisibilityConverter,mainGrid));
                var item = this.BindingContext as ITextMessage;
                // The row is located by its position in DisplayItems, so the bound message must
                // still be in the list when a suggestion is tapped.
                var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(item);
                this.Chat.ChatListView.RefreshListViewItem(index,index,false);
                item = null;
            }
        }
    }
}
