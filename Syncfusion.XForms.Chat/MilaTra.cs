using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Buttons;
using Syncfusion.XForms.Themes;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Syncfusion.DataSource;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// MilaTra is a mobile interface control, it enables users to have real-time conversation in a chat-based application with 
    /// advanced functionalities like timestamp, author information, message grouping, text-based conversation, media 
    /// support, suggestions, touch actions, and other GUI-related customizations.
    /// </summary>
    [ContentProperty("Messages")]
    public class MilaTra : ContentView, IDisposable, IParentThemeElement, IThemeElement
    {
        /// <summary>
        /// Identifies the <see cref="Messages"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="Messages"/> attached property.
        /// </value>
        public static readonly BindableProperty MessagesProperty =
            BindableProperty.Create(nameof(Messages), typeof(IList<object>), typeof(MilaTra), null, BindingMode.TwoWay, null, OnMessagesCollectionChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsSource"/> attached property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ItemsSource"/> attached property.
        /// </value>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource),
            typeof(IEnumerable), typeof(MilaTra), null, BindingMode.TwoWay, null, OnItemsSourceChanged);

        /// <summary>
        /// Identifies the <see cref="ItemsSourceConverter"/> attached property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ItemsSourceConverter"/> attached property.
        /// </value>
        public static readonly BindableProperty ItemsSourceConverterProperty =
            BindableProperty.Create(nameof(ItemsSourceConverter), typeof(IChatMessageConverter), typeof(MilaTra), null, BindingMode.TwoWay, null, OnItemsSourceConverterChanged);

        /// <summary>
        /// Identifies <see cref="CurrentUser"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for the <see cref="CurrentUser"/> attached property.
        /// </value>
        public static readonly BindableProperty CurrentUserProperty =
            BindableProperty.Create(nameof(CurrentUser), typeof(Author), typeof(MilaTra), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="MessageTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageTemplateProperty =
            BindableProperty.Create(nameof(MessageTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay, null, OnMessageTemplateChanged);

        /// <summary>
        /// The bindable property for <see cref="MilaTra.Suggestions"/> property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MilaTra.Suggestions"/> property.
        /// </value>
        public static readonly BindableProperty SuggestionsProperty =
            BindableProperty.Create(nameof(Suggestions), typeof(ChatSuggestions), typeof(MilaTra), null, BindingMode.TwoWay, null, OnSuggestionsChanged);

        /// <summary>
        /// Indicates whether to show the message timestamp or not.
        /// To show the message timestamp, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowIncomingMessageTimestamp"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowIncomingMessageTimestampProperty =
            BindableProperty.Create(nameof(ShowIncomingMessageTimestamp), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show message outgoing timestamp or not. To show the message timestamp, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowOutgoingMessageTimestamp"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowOutgoingMessageTimestampProperty =
            BindableProperty.Create(nameof(ShowOutgoingMessageTimestamp), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show message incoming avatar or not. To show the message avatar, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowIncomingMessageAvatar"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowIncomingMessageAvatarProperty =
            BindableProperty.Create(nameof(ShowIncomingMessageAvatar), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show message outgoing avatar or not. To show the message avatar, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowOutgoingMessageAvatar"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowOutgoingMessageAvatarProperty =
            BindableProperty.Create(nameof(ShowOutgoingMessageAvatar), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay);

        /// <summary>
        /// To auto scroll to last message whenever new messages are added.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="CanAutoScrollToBottom"/> bindable property.
        /// </value>
        public static readonly BindableProperty CanAutoScrollToBottomProperty =
            BindableProperty.Create(nameof(CanAutoScrollToBottom), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to allow the message input view to shift into multiline or not. To shift into multiline single line view set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="AllowMultilineInput"/> bindable property.
        /// </value>
        public static readonly BindableProperty AllowMultilineInputProperty =
            BindableProperty.Create(nameof(AllowMultilineInput), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show message incoming author name or not. To show message incoming author name, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowIncomingMessageAuthorName"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowIncomingMessageAuthorNameProperty =
            BindableProperty.Create(nameof(ShowIncomingMessageAuthorName), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show message outgoing author name or not. To show message outgoing author name, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowOutgoingMessageAuthorName"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowOutgoingMessageAuthorNameProperty =
            BindableProperty.Create(nameof(ShowOutgoingMessageAuthorName), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Format(date string) to be applied for the incoming message timestamp.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="IncomingMessageTimestampFormat"/> bindable property.
        /// </value>
        public static readonly BindableProperty IncomingMessageTimestampFormatProperty =
            BindableProperty.Create(nameof(IncomingMessageTimestampFormat), typeof(string), typeof(MilaTra), "MM/dd/yyyy", BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show the attachment button or not. To show the attachment button, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowAttachmentButton"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowAttachmentButtonProperty =
            BindableProperty.Create(nameof(ShowAttachmentButton), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay, null, OnShowAttachmentButtonChanged);

        /// <summary>
        /// Format(string) to be applied for the outgoing message timestamp.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="OutgoingMessageTimestampFormat"/> bindable property.
        /// </value>
        public static readonly BindableProperty OutgoingMessageTimestampFormatProperty =
            BindableProperty.Create(nameof(OutgoingMessageTimestampFormat), typeof(string), typeof(MilaTra), "MM/dd/yyyy", BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show time break or not. To show time break, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowTimeBreak"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowTimeBreakProperty =
            BindableProperty.Create(nameof(ShowTimeBreak), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay, null, OnShowTimeBreakChanged);

        /// <summary>
        /// CustomView for time break.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="TimeBreakTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty TimeBreakTemplateProperty =
            BindableProperty.Create(nameof(TimeBreakTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay);

        /// <summary>
        /// View that appears above the message input view.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="AttachmentButtonTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty AttachmentButtonTemplateProperty =
            BindableProperty.Create(nameof(AttachmentButtonTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay, null, OnAttachmentTemplateChanged);

        /// <summary>
        /// Underlying parameter of the attachment button command.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="AttachmentButtonCommandParameter"/> bindable property.
        /// </value>
        public static readonly BindableProperty AttachmentButtonCommandParameterProperty =
            BindableProperty.Create(nameof(AttachmentButtonCommandParameter), typeof(object), typeof(MilaTra), null, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show the time break sticky header.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="StickyTimeBreak"/> bindable property.
        /// </value>
        public static readonly BindableProperty StickyTimeBreakProperty =
            BindableProperty.Create(nameof(StickyTimeBreak), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay, null, OnStickyTimeBreakChanged);

        /// <summary>
        /// Indicates whether to show the typing indicator or not.
        /// To show typing indicator, set this property to true.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowTypingIndicator"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowTypingIndicatorProperty =
            BindableProperty.Create(nameof(ShowTypingIndicator), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay, null, OnShowTypingIndicatorChanged);

        /// <summary>
        /// Identifies the <see cref="TypingIndicator"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="TypingIndicator"/> bindable property.
        /// </value>
        public static readonly BindableProperty TypingIndicatorProperty =
            BindableProperty.Create(nameof(TypingIndicator), typeof(ChatTypingIndicator), typeof(MilaTra), null, BindingMode.TwoWay);

        /// <summary>
        /// Indicates whether to show or hide the message input view.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowMessageInputView"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowMessageInputViewProperty =
            BindableProperty.Create(nameof(ShowMessageInputView), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay, null, OnShowMessageInputViewChanged);


        /// <summary>
        /// Bindable command that executes when clicking the send button.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="SendMessageCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty SendMessageCommandProperty =
            BindableProperty.Create(nameof(SendMessageCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay);

        /// <summary>
        /// Bindable command that executes when clicking the attachment button.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="AttachmentButtonCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty AttachmentButtonCommandProperty =
            BindableProperty.Create(nameof(AttachmentButtonCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay);

        /// <summary>
        /// Bindable command that executes when clicking the suggestions.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="SuggestionItemSelectedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty SuggestionItemSelectedCommandProperty =
            BindableProperty.Create(nameof(SuggestionItemSelectedCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay);

        /// <summary>
        /// Bindable command that executes when clicking the image message.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ImageTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty ImageTappedCommandProperty =
            BindableProperty.Create(nameof(ImageTappedCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay);

        /// <summary>
        /// Bindable command that executes when clicking the card message.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="CardCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty CardCommandProperty =
            BindableProperty.Create(nameof(CardCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay);

        /// <summary>
        /// Shape of the message content view.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageShape"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageShapeProperty =
            BindableProperty.Create(nameof(MessageShape), typeof(MessageShape), typeof(MilaTra), MessageShape.Rectangle, BindingMode.TwoWay);

        /// <summary>
        /// To show typing keyboard always. To hide the keyboard, set this property to false.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="ShowKeyboardAlways"/> bindable property.
        /// </value>
        public static readonly BindableProperty ShowKeyboardAlwaysProperty =
            BindableProperty.Create(nameof(ShowKeyboardAlways), typeof(bool), typeof(MilaTra), true, BindingMode.TwoWay);

        /// <summary>
        /// Gets or sets the template for loadmore option.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="LoadMoreTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty LoadMoreTemplateProperty =
            BindableProperty.Create(nameof(LoadMoreTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay, null, OnLoadMoreTemplateChanged);

        /// <summary>
        /// Gets or sets the load more command.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="LoadMoreCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty LoadMoreCommandProperty =
            BindableProperty.Create(nameof(LoadMoreCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.OneWay, null, OnLoadMoreCommandChanged);

        /// <summary>
        /// Gets or sets the load more command paramater.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="LoadMoreCommandParameter"/> bindable property.
        /// </value>
        public static readonly BindableProperty LoadMoreCommandParameterProperty =
            BindableProperty.Create(nameof(LoadMoreCommandParameter), typeof(object), typeof(MilaTra), null, BindingMode.TwoWay, null, OnLoadMoreCommandParameterChanged);

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MilaTra"/> is busy or not.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="IsBusy"/> bindable property.
        /// </value>
        public static readonly BindableProperty IsBusyProperty =
          BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay, null, OnIsBusyChanged);

        /// <summary>
        /// Holds the LoadMore behavior
        /// </summary>
        /// <value>
        /// The identifier for <see cref="LoadMoreBehavior"/> bindable property.
        /// </value>
        public static readonly BindableProperty LoadMoreBehaviorProperty =
            BindableProperty.Create(nameof(LoadMoreBehavior), typeof(LoadMoreOption), typeof(MilaTra), LoadMoreOption.None, BindingMode.TwoWay, null, OnLoadMoreBehaviorChanged);

        /// <summary>
        /// Gets or sets the command executed on message tap.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageTappedCommandProperty =
          BindableProperty.Create(nameof(MessageTappedCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.Default);

        /// <summary>
        /// Gets or sets the command executed on message double tap.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageDoubleTappedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageDoubleTappedCommandProperty =
          BindableProperty.Create(nameof(MessageDoubleTappedCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.Default);

        /// <summary>
        /// Gets or sets the command executed on message long press
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageLongPressedCommand"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageLongPressedCommandProperty =
          BindableProperty.Create(nameof(MessageLongPressedCommand), typeof(ICommand), typeof(MilaTra), null, BindingMode.Default);

        /// <summary>
        /// Indecates the TypingIndicatorView height.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="TypingIndicatorViewHeight"/> bindable property.
        /// </value>
        public static readonly BindableProperty TypingIndicatorViewHeightProperty =
          BindableProperty.Create(nameof(TypingIndicatorViewHeight), typeof(double), typeof(MilaTra), 20d, BindingMode.TwoWay, null, OnTypingIndicatorViewHeightChanged);

        /// <summary>
        /// Identifies the <see cref="AllowSwiping"/> bindable property
        /// </summary>
        /// <value>
        /// The identifier for <see cref="AllowSwiping"/> bindable property.
        /// </value>
        public static readonly BindableProperty AllowSwipingProperty =
            BindableProperty.Create(nameof(AllowSwiping), typeof(bool), typeof(MilaTra), false, BindingMode.TwoWay, null, OnAllowSwipingChanged);

        /// <summary>
        /// Identifies the <see cref="MaxSwipeOffset"/> bindable property
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MaxSwipeOffset"/> bindable property.
        /// </value>
        public static readonly BindableProperty MaxSwipeOffsetProperty =
            BindableProperty.Create(nameof(MaxSwipeOffset), typeof(double), typeof(MilaTra), 100d, BindingMode.TwoWay, null, OnMaxSwipeOffsetChanged);
        /// <summary>
        /// Identifies the <see cref="LeftSwipeViewTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="LeftSwipeViewTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty LeftSwipeViewTemplateProperty =
            BindableProperty.Create(nameof(LeftSwipeViewTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay, null, OnLeftSwipeViewTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="RightSwipeViewTemplate"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="RightSwipeViewTemplate"/> bindable property.
        /// </value>
        public static readonly BindableProperty RightSwipeViewTemplateProperty =
            BindableProperty.Create(nameof(RightSwipeViewTemplate), typeof(DataTemplate), typeof(MilaTra), null, BindingMode.TwoWay, null, OnRightSwipeViewTemplateChanged);

        /// <summary>
        /// Identifies the <see cref="MessageSpacing"/> bindable property.
        /// </summary>
        /// <value>
        /// The identifier for <see cref="MessageSpacing"/> bindable property.
        /// </value>
        public static readonly BindableProperty MessageSpacingProperty = BindableProperty.Create(
            nameof(MessageSpacing), typeof(double), typeof(MilaTra), 24d, defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnMessageSpacingChanged);

        /// <summary>
        /// Identifies the <see cref="ChatStyle"/> bindable property.
        /// </summary>
        internal static readonly BindableProperty ChatStyleProperty = BindableProperty.Create(
            nameof(ChatStyle), typeof(ChatStyle), typeof(MilaTra), null, BindingMode.TwoWay);

        /// <summary>
        /// Becomes true only for the span of Dispose(true) and is reset to false at its end. It is
        /// internal, so other types in the assembly can read it during teardown.
        /// </summary>
        internal bool currentlyDisposing = false;

        /// <summary>
        /// Root layout with two rows: row 0 takes all remaining height for the message list, row 1
        /// sizes to the footer. Dispose clears its children and drops the reference.
        /// </summary>
        private Grid mainGrid;

        /// <summary>
        /// Scroll offset computed when a load of older messages finishes (new total extent minus
        /// the extent saved when IsBusy turned true). OnLoadMoreBehaviorChanged reuses it when
        /// load-more is switched off, so the view does not jump.
        /// </summary>
        private double currentScrollY = 0;

        /// <summary>
        /// Wraps ItemsSource; its DisplayItems change notifications drive
        /// OnDataSourceDisplayItemsCollectionChanged, which mirrors every change into Messages.
        /// Disposed and nulled in Dispose after the handler is detached.
        /// </summary>
        internal DataSource.DataSource dataSource;

        /// <summary>
        /// True only while Messages is being edited in response to an ItemsSource change (the Add,
        /// Remove and Replace branches), and false again right after. It is internal, so other
        /// types in the assembly can tell such edits apart from direct ones; the Reset branch and
        /// ResetMessagesCollection do not set it.
        /// </summary>
        internal bool isItemsSourceChanging;

        /// <summary>
        /// Guards Dispose(bool) so that a second call, with either argument, does nothing.
        /// </summary>
        private bool alreadyDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="MilaTra"/> class.
        /// </summary>
        public MilaTra()
        {
            // License validation runs first, before any property is assigned or any child view is
            // built.
            Syncfusion.XForms.Core.LicenseHelper.ValidateLicense(this, true);
            // The style object is created before the child views and given this control as parent,
            // placing it in the control's element tree.
            ChatStyle = new ChatStyle();
            ChatStyle.Parent = this;
            // The default is an empty ObservableCollection. Assigning it fires
            // OnMessagesCollectionChanged while ChatListView is still null, so this assignment
            // does not push the list to the list view; the list view is created three lines below
            // with a reference to this control.
            Messages = new ObservableCollection<object>();
            // Default author for every outgoing message; CreateTextMessage and
            // RaiseSendButtonCommand stamp new messages with whatever CurrentUser holds at that
            // moment, so changing it affects only messages built afterwards.
            CurrentUser = new Author() { Name = "Current User" };
            // A non-null indicator object exists from the start, so bindings in the
            // typing-indicator view have a source; Dispose clears its Authors before dropping it.
            TypingIndicator = new ChatTypingIndicator();
            // The list view receives a back-reference to this control, which it uses to call the
            // Raise methods below.
            ChatListView = new ChatListView(this);
            // Fixed starting color; either theme-change callback later replaces it with the
            // dynamic resource MilaTraBackgroundColor.
            BackgroundColor = Color.FromHex("F1F1F1");
            // Zero row spacing keeps the footer flush against the list; the star row absorbs all
            // height left over after the Auto row is measured for the footer.
            mainGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }, new RowDefinition { Height = GridLength.Auto } }
            };
            // The footer is built with this control so its input view can report sends and
            // attachment taps back here.
            FooterView = new FooterView(this);
            // The public Editor property is get-only and fixed here to the footer's typing area;
            // RaiseSendButtonCommand clears it or restores its text through this reference.
            Editor = FooterView.MessageInputView.typingArea;
            // List in the star row, footer in the Auto row below it.
            mainGrid.Children.Add(ChatListView, 0, 0);
            mainGrid.Children.Add(FooterView, 0, 1);
            // The typing-indicator view binds against this control itself, so its bindings resolve
            // to MilaTra properties such as TypingIndicator and TypingIndicatorViewHeight.
            TypingIndicatorView = new TypingIndicatorView(this);
            TypingIndicatorView.BindingContext = this;
            // The footer template hands back the same view instance each time rather than creating
            // a new one, so the typing indicator is one shared view shown after the last message.
            ChatListView.FooterTemplate = new DataTemplate(() =>
            {
                return TypingIndicatorView;
            });

            // The grid becomes the whole visual content of this ContentView.
            Content = mainGrid;

            // Inside the constructor MessageTemplate still holds its default null, so the built-in
            // selector is installed; a later non-null MessageTemplate replaces it through
            // OnMessageTemplateChanged.
            if (MessageTemplate == null)
            {
                // The selector receives this control, letting it pick a template per message.
                ChatListView.ItemTemplate = new ChatMessageTemplateSelector(this);
            }

            // Created with no source; OnItemsSourceChanged assigns the source later, and the
            // subscription below is in place before that can happen.
            dataSource = new DataSource.DataSource();
            // Every change to the wrapped source now flows into Messages through
            // OnDataSourceDisplayItemsCollectionChanged; Dispose removes this handler before
            // disposing the data source.
            dataSource.DisplayItems.CollectionChanged += OnDataSourceDisplayItemsCollectionChanged;
            // Registers the control with the theming system under the key MilaTraTheme; the
            // dictionary it draws from comes from GetThemeDictionary below.
            ThemeElement.InitializeThemeResources(this, "MilaTraTheme");
        }
     
        /// <summary>
        /// Occurs when message is to send.
        /// </summary>
        public event EventHandler<SendMessageEventArgs> SendMessage;

        /// <summary>
        /// Occurs while clicking suggestion items.
        /// </summary>
        public event EventHandler<SuggestionItemSelectedEventArgs> SuggestionItemSelected;

        /// <summary>
        /// Occurs when the image message is tapped.
        /// </summary>
        public event EventHandler<ImageTappedEventArgs> ImageTapped;

        /// <summary>
        /// Occurs on tap of the attachment button.
        /// </summary>
        public event EventHandler AttachmentButtonClicked;

        /// <summary>
        /// Occurs while clicking card options i.e., Action Buttons.
        /// </summary>
        public event EventHandler<CardTappedEventArgs> CardTapped;

        /// <summary>
        /// Occurs when chat view is scrolled.
        /// </summary>
        public event EventHandler<ChatScrolledEventArgs> Scrolled;

        /// <summary>
        /// Occurs when messages swiping starts.
        /// </summary>
        public event EventHandler<MessageSwipingEventArgs> Swiping;

        /// <summary>
        /// Occurs when messages swiping is started.
        /// </summary>
        public event EventHandler<MessageSwipeStartedEventArgs> SwipeStarted;

        /// <summary>
        /// Triggers when the message swipe is ended.
        /// </summary>
        public event EventHandler<MessageSwipeEndedEventArgs> SwipeEnded;

        /// <summary>
        /// Occurs when a message is tapped.
        /// </summary>
        public event EventHandler<MessageTappedEventArgs> MessageTapped;

        /// <summary>
        /// Occurs when a message is double tapped.
        /// </summary>
        public event EventHandler<MessageDoubleTappedEventArgs> MessageDoubleTapped;

        /// <summary>
        /// Occurs when a message is long press.
        /// </summary>
        public event EventHandler<MessageLongPressedEventArgs> MessageLongPressed;

        #region Properties

        /// <summary>
        /// Gets or sets the collection of <see cref="MessageBase"/>.
        /// </summary>
        /// <value>
        /// It accepts the collection of <see cref="MessageBase"/>. The default value is null.
        /// </value>
        public IList<object> Messages
        {
            // Read straight from the bindable store; the constructor seeds it, so it is non-null
            // unless a caller or Dispose sets it to null.
            get { return (IList<object>)GetValue(MessagesProperty); }
            set
            {
                // Setting a list runs OnMessagesCollectionChanged, which hands a non-null list to
                // ChatListView as its items source; a null value is not passed on.
                SetValue(MessagesProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the collection of messages to be displayed in chat.
        /// </summary>
        /// <value>
        /// The items source.
        /// </value>
        public IEnumerable ItemsSource
        {
            // Assignment runs OnItemsSourceChanged; a null value also empties Messages, and a
            // non-null one rebuilds Messages only when a converter is already set.
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Gets or sets the items source converter.
        /// </summary>
        /// <value>
        /// The items source converter.
        /// </value>
        public IChatMessageConverter ItemsSourceConverter
        {
            // Every path that copies ItemsSource items into Messages converts them through this
            // object; assigning a non-null converter while ItemsSource is set rebuilds Messages at
            // once.
            get { return (IChatMessageConverter)GetValue(ItemsSourceConverterProperty); }
            set { SetValue(ItemsSourceConverterProperty, value); }
        }

        /// <summary>
        /// Identifies <see cref="CurrentUser"/> property.
        /// </summary>
        /// <value>
        /// It accepts the <see cref="Author"/>
        /// </value>
        public Author CurrentUser
        {
            // Read at the moment each outgoing message is created, not stored in earlier messages
            // afterwards.
            get { return (Author)GetValue(CurrentUserProperty); }
            set { SetValue(CurrentUserProperty, value); }
        }

        /// <summary>
        /// To auto scroll to last message whenever new messages are added.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool CanAutoScrollToBottom
        {
            get { return (bool)GetValue(CanAutoScrollToBottomProperty); }
            set { SetValue(CanAutoScrollToBottomProperty, value); }
        }

        /// <summary>
        /// Indicates whether to allow the message input view to shift into multiline or not. To shift into multiline single line view set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool AllowMultilineInput
        {
            get { return (bool)GetValue(AllowMultilineInputProperty); }
            set { SetValue(AllowMultilineInputProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ChatSuggestions"/>.
        /// </summary>
        /// <value>
        /// It accepts only the <see cref="ChatSuggestions"/>. The default value is null.
        /// </value>
        public ChatSuggestions Suggestions
        {
            get { return (ChatSuggestions)GetValue(SuggestionsProperty); }
            set
            {
                // Runs OnSuggestionsChanged, which shows the footer's suggestion list only when
                // the new object has at least one item at assignment time, and hides it for null
                // or empty.
                SetValue(SuggestionsProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the message template.
        /// </summary>
        /// <value>
        /// The message template.
        /// </value>
        public DataTemplate MessageTemplate
        {
            get { return (DataTemplate)GetValue(MessageTemplateProperty); }
            // A non-null template replaces the default selector on the list view; assigning null
            // leaves the current item template in place.
            set { SetValue(MessageTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message incoming timestamp should display or not.
        /// To show message timestamp, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowIncomingMessageTimestamp
        {
            get { return (bool)GetValue(ShowIncomingMessageTimestampProperty); }
            set
            {
                SetValue(ShowIncomingMessageTimestampProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message outgoing timestamp should display or not. To show message timestamp,
        /// set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowOutgoingMessageTimestamp
        {
            get { return (bool)GetValue(ShowOutgoingMessageTimestampProperty); }
            set
            {
                SetValue(ShowOutgoingMessageTimestampProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message incoming avatar should display or not. To show message avatar, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowIncomingMessageAvatar
        {
            get { return (bool)GetValue(ShowIncomingMessageAvatarProperty); }
            set
            {
                SetValue(ShowIncomingMessageAvatarProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message outgoing avatar should display or not. To show message avatar, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is false.
        /// </value>
        public bool ShowOutgoingMessageAvatar
        {
            get { return (bool)GetValue(ShowOutgoingMessageAvatarProperty); }
            set
            {
                SetValue(ShowOutgoingMessageAvatarProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message incoming author name should display or not.
        /// To show message incoming author name, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowIncomingMessageAuthorName
        {
            get { return (bool)GetValue(ShowIncomingMessageAuthorNameProperty); }
            set
            {
                SetValue(ShowIncomingMessageAuthorNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message outgoing author name should display or not. To show message outgoing author name, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowOutgoingMessageAuthorName
        {
            get { return (bool)GetValue(ShowOutgoingMessageAuthorNameProperty); }
            set
            {
                SetValue(ShowOutgoingMessageAuthorNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the format(date string) to be used for incoming message timestamp.
        /// </summary>
        /// <value>
        /// It accepts the incoming message timestamp format as string. The default format is "MM/dd/yyyy".
        /// </value>
        public string IncomingMessageTimestampFormat
        {
            get { return (string)GetValue(IncomingMessageTimestampFormatProperty); }
            set
            {
                SetValue(IncomingMessageTimestampFormatProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the attachment button should be shown or not.
        /// To show the attachment button, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default format is false.
        /// </value>
        public bool ShowAttachmentButton
        {
            get { return (bool)GetValue(ShowAttachmentButtonProperty); }
            set
            {
                // OnShowAttachmentButtonChanged passes the new value to the input view, which
                // shows or hides its attachment button.
                SetValue(ShowAttachmentButtonProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the format(string) to be applied for the outgoing message timestamp.
        /// </summary>
        /// <value>
        /// It accepts the outgoing message timestamp format as string. The default format is "MM/dd/yyyy".
        /// </value>
        public string OutgoingMessageTimestampFormat
        {
            get { return (string)GetValue(OutgoingMessageTimestampFormatProperty); }
            set
            {
                SetValue(OutgoingMessageTimestampFormatProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the time break to be displayed or not. To show time break, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default format is false.
        /// </value>
        public bool ShowTimeBreak
        {
            get { return (bool)GetValue(ShowTimeBreakProperty); }
            set
            {
                // OnShowTimeBreakChanged regroups the list by day. The value is also read by
                // OnLoadMoreBehaviorChanged, which skips placing the loading indicator in the list
                // header while time breaks are shown.
                SetValue(ShowTimeBreakProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the DataTemplate for time break.
        /// </summary>
        /// <value>
        /// It accepts only DataTemplate. The default value is null.
        /// </value>
        public DataTemplate TimeBreakTemplate
        {
            get { return (DataTemplate)GetValue(TimeBreakTemplateProperty); }
            set { SetValue(TimeBreakTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DataTemplate for attachment menu, which appears on the tap of mediaButton.
        /// </summary>
        /// <value>
        /// It accepts only DataTemplate. The default value is null.
        /// </value>
        public DataTemplate AttachmentButtonTemplate
        {
            get { return (DataTemplate)GetValue(AttachmentButtonTemplateProperty); }
            // A non-null template is instantiated once, at assignment; a ViewCell result is
            // unwrapped to its View before being loaded into the input view.
            set { SetValue(AttachmentButtonTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets an object, which is passed to the AttachmentButtonCommand as a parameter.
        /// </summary>
        /// <value>
        /// It accepts only object. The default value is null.
        /// </value>
        public object AttachmentButtonCommandParameter
        {
            get { return GetValue(AttachmentButtonCommandParameterProperty); }
            // The same object is given to both CanExecute and Execute of AttachmentButtonCommand.
            set { SetValue(AttachmentButtonCommandParameterProperty, value); }
        }

        /// <summary>
        /// To show Sticky TimeBreak Header always, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool StickyTimeBreak
        {
            get { return (bool)GetValue(StickyTimeBreakProperty); }
            // Copied directly to the list view's sticky group header setting, where day groups act
            // as time breaks.
            set { SetValue(StickyTimeBreakProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether typing indicator need to be shown or not. To show typing indicator, set this property to true.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default format is false.
        /// </value>
        public bool ShowTypingIndicator
        {
            get { return (bool)GetValue(ShowTypingIndicatorProperty); }
            // OnShowTypingIndicatorChanged uses a null-conditional call, so setting this after
            // Dispose has nulled the typing-indicator view does nothing.
            set { SetValue(ShowTypingIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ChatTypingIndicator"/>.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ChatTypingIndicator"/>. The default value is null.
        /// </value>
        public ChatTypingIndicator TypingIndicator
        {
            get { return (ChatTypingIndicator)GetValue(TypingIndicatorProperty); }
            set { SetValue(TypingIndicatorProperty, value); }
        }

        /// <summary>
        /// Gets the editor in which the message is typed.
        /// </summary>
        public Editor Editor { get; }

        /// <summary>
        /// Gets or sets a value indicating whether message input view needs to be shown or not.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowMessageInputView
        {
            get { return (bool)GetValue(ShowMessageInputViewProperty); }
            set
            {
                // OnShowMessageInputViewChanged forwards the value to the footer.
                SetValue(ShowMessageInputViewProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the shape of the message content view.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="MessageShape"/> value. The default value is <see cref="MessageShape.Rectangle"/>.
        /// </value>
        public MessageShape MessageShape
        {
            get { return (MessageShape)GetValue(MessageShapeProperty); }
            set { SetValue(MessageShapeProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when send button is clicked.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand SendMessageCommand
        {
            get { return (ICommand)GetValue(SendMessageCommandProperty); }
            // CanExecute and Execute receive a SendMessageEventArgs, not the raw text; setting
            // Handled inside Execute stops the control from adding the message and keeps the text
            // in the editor.
            set { SetValue(SendMessageCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when attachment button is clicked.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand AttachmentButtonCommand
        {
            get { return (ICommand)GetValue(AttachmentButtonCommandProperty); }
            // Takes precedence over AttachmentButtonClicked whenever its CanExecute returns true;
            // when it returns false the event fires instead.
            set { SetValue(AttachmentButtonCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when suggestions view is clicked.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand SuggestionItemSelectedCommand
        {
            get { return (ICommand)GetValue(SuggestionItemSelectedCommandProperty); }
            // Receives SuggestionItemSelectedEventArgs; clearing HideAfterSelection in Execute
            // keeps the suggestion view visible.
            set { SetValue(SuggestionItemSelectedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when image view is clicked.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand ImageTappedCommand
        {
            get { return (ICommand)GetValue(ImageTappedCommandProperty); }
            // Receives ImageTappedEventArgs; when present and executable, ImageTapped is not
            // raised.
            set { SetValue(ImageTappedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when card view is clicked.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand CardCommand
        {
            get { return (ICommand)GetValue(CardCommandProperty); }
            // Receives CardTappedEventArgs; setting Handled true skips the built-in card handling
            // that sends the button value or card title.
            set { SetValue(CardCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether need to show  typing keyboard always or hide.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is true.
        /// </value>
        public bool ShowKeyboardAlways
        {
            get { return (bool)GetValue(ShowKeyboardAlwaysProperty); }
            set { SetValue(ShowKeyboardAlwaysProperty, value); }
        }

        /// <summary>
        /// Gets or sets the load more template.
        /// </summary>
        /// <value>
        /// It accepts only DataTemplate.
        /// </value>
        public DataTemplate LoadMoreTemplate
        {
            get { return (DataTemplate)GetValue(LoadMoreTemplateProperty); }
            // OnLoadMoreTemplateChanged routes a non-null template to the list view's header for
            // Auto and AutoOnScroll, and to its load-more template otherwise, based on
            // LoadMoreBehavior at assignment time.
            set { SetValue(LoadMoreTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed to load more messages.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand LoadMoreCommand
        {
            get { return (ICommand)GetValue(LoadMoreCommandProperty); }
            // Only non-null values are forwarded to the list view. A non-null command also changes
            // ScrollToMessage from End alignment to MakeVisible.
            set { SetValue(LoadMoreCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets an object, which is passed to the LoadMoreCommandProperty as a parameter.
        /// </summary>
        /// <value>
        /// The load more command parameters.
        /// </value>
        public object LoadMoreCommandParameter
        {
            get { return GetValue(LoadMoreCommandParameterProperty); }
            // Only non-null values are forwarded to the list view's load-more command parameter.
            set { SetValue(LoadMoreCommandParameterProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value>
        ///   It accepts the boolean value. The default value is false.
        /// </value>
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            // Turning this on saves the list's current total extent; turning it off scrolls by the
            // extent added since then, so the reader stays on the same message after older ones
            // are inserted.
            set { SetValue(IsBusyProperty, value); }
        }

        /// <summary>
        /// Gets or sets the LoadMoreBehavior.
        /// </summary>
        /// <value>
        /// It accepts <see cref="T:Syncfusion.ListView.XForms.LoadMoreOption"/>.
        /// </value>
        public LoadMoreOption LoadMoreBehavior
        {
            get { return (LoadMoreOption)GetValue(LoadMoreBehaviorProperty); }
            // Each of None, Manual, Auto and AutoOnScroll reconfigures the list view differently;
            // see OnLoadMoreBehaviorChanged.
            set { SetValue(LoadMoreBehaviorProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the TypingIndicatorView.
        /// </summary>
        /// <value>
        /// It accepts only double value. The default value is 20.
        /// </value>
        public double TypingIndicatorViewHeight
        {
            get { return (double)GetValue(TypingIndicatorViewHeightProperty); }
            // Default 20; OnTypingIndicatorViewHeightChanged copies it to the typing-indicator
            // view's HeightRequest and the list's footer size.
            set { SetValue(TypingIndicatorViewHeightProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether need to show swiping option or not.
        /// </summary>
        /// <value>
        /// It accepts the boolean value. The default value is false.
        /// </value>
        public bool AllowSwiping
        {
            get { return (bool)GetValue(AllowSwipingProperty); }
            set
            {
                // Copied to the list view's AllowSwiping by OnAllowSwipingChanged.
                SetValue(AllowSwipingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the maximum swipe offset for ListView.
        /// </summary>
        /// <value>
        /// It accepts only double. The default value is 100.
        /// </value>
        public double MaxSwipeOffset
        {
            get { return (double)GetValue(MaxSwipeOffsetProperty); }
            set
            {
                // Copied to the list view's SwipeOffset, default 100.
                SetValue(MaxSwipeOffsetProperty, value);
            }
        }

        /// <summary>
        /// Sets the corresponding template based on the item
        /// </summary>
        /// <value>
        /// It accepts only DataTemplate.
        /// </value>
        public DataTemplate LeftSwipeViewTemplate
        {
            get { return (DataTemplate)GetValue(LeftSwipeViewTemplateProperty); }
            set
            {
                // Forwarded as the list view's left swipe template.
                SetValue(LeftSwipeViewTemplateProperty, value);
            }
        }

        /// <summary>
        /// Sets the corresponding template based on the item
        /// </summary>
        /// <value>
        /// It accepts only DataTemplate.
        /// </value>
        public DataTemplate RightSwipeViewTemplate
        {
            get { return (DataTemplate)GetValue(RightSwipeViewTemplateProperty); }
            set
            {
                // Forwarded as the list view's right swipe template.
                SetValue(RightSwipeViewTemplateProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a value that provides vertical spacing between the user messages.
        /// </summary>
        public double MessageSpacing
        {
            get { return (double)GetValue(MessageSpacingProperty); }
            // Applied as top-only item spacing; the default 24 becomes Thickness(0, 24, 0, 0), a
            // 24-unit gap above every message.
            set { SetValue(MessageSpacingProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when message is tapped.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand MessageTappedCommand
        {
            get { return (ICommand)GetValue(MessageTappedCommandProperty); }
            // Runs before MessageTapped, and both run when both are set.
            set { SetValue(MessageTappedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when message is double tapped.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand MessageDoubleTappedCommand
        {
            get { return (ICommand)GetValue(MessageDoubleTappedCommandProperty); }
            // Runs before MessageDoubleTapped, and both run when both are set.
            set { SetValue(MessageDoubleTappedCommandProperty, value); }
        }

        /// <summary>
        /// Gets or sets bindable command that is executed when message is long pressed.
        /// </summary>
        /// <value>
        /// It accepts only <see cref="ICommand"/>.
        /// </value>
        public ICommand MessageLongPressedCommand
        {
            get { return (ICommand)GetValue(MessageLongPressedCommandProperty); }
            // Runs before MessageLongPressed, and both run when both are set.
            set { SetValue(MessageLongPressedCommandProperty, value); }
        }

        /// <summary>
        /// The inner list view; internal so other types in the assembly can reach it. Dispose
        /// disposes it and sets it to null.
        /// </summary>
        internal ChatListView ChatListView { get; set; }

        /// <summary>
        /// Holds the input view and suggestion list; disposed and set to null in Dispose.
        /// </summary>
        internal FooterView FooterView { get; set; }

        /// <summary>
        /// The single view returned by the list's footer template; set to null in Dispose.
        /// </summary>
        internal TypingIndicatorView TypingIndicatorView { get; set; }

        /// <summary>
        /// Style object parented to this control in the constructor; set to null in Dispose.
        /// </summary>
        internal ChatStyle ChatStyle
        {
            get { return (ChatStyle)GetValue(ChatStyleProperty); }
            set { SetValue(ChatStyleProperty, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// This method resets the swipe offset if any item is swiped.
        /// </summary>
        public void ResetSwipeOffset()
        {
            // Forwards to the list view's ResetSwipe with false.
            ChatListView.ResetSwipe(false);
        }

        /// <summary>
        /// Scrolls to passed message.
        /// </summary>
        /// <param name="message"></param>
        public async void ScrollToMessage(object message)
        {
            // As an async void method it returns to the caller at this await and cannot be
            // awaited. The 100 ms delay runs before the scroll, and ConfigureAwait(true) resumes
            // on the captured synchronization context, so a call from the UI thread scrolls on the
            // UI thread.
            await Task.Delay(100).ConfigureAwait(true);
            // Checked after the delay because Dispose may have set ChatListView to null in the
            // meantime.
            if (ChatListView == null)
            {
                return;
            }
            // Without a load-more command the message is aligned to the end of the view; with one,
            // MakeVisible scrolls only as far as needed to bring it into view. Both scrolls are
            // animated.
            if (LoadMoreCommand == null)
            {
                ChatListView.ScrollTo(message, Syncfusion.ListView.XForms.ScrollToPosition.End, true);
            }
            else
            {
                ChatListView.ScrollTo(message, Syncfusion.ListView.XForms.ScrollToPosition.MakeVisible, true);
            }
        }
     
        /// <summary>
        /// Supplies the MilaTraStyles dictionary that the theme registration in the constructor
        /// draws on.
        /// </summary>
        ResourceDictionary IParentThemeElement.GetThemeDictionary()
        {
            return new MilaTraStyles();
        }

        /// <summary>
        /// Both theme-change paths bind the background to the MilaTraBackgroundColor resource,
        /// replacing the fixed color set in the constructor.
        /// </summary>
        void IThemeElement.OnControlThemeChanged(string oldTheme, string newTheme)
        {
            SetDynamicResource(BackgroundColorProperty, "MilaTraBackgroundColor");
        }

        void IThemeElement.OnCommonThemeChanged(string oldTheme, string newTheme)
        {
            SetDynamicResource(BackgroundColorProperty, "MilaTraBackgroundColor");
        }
        /// <summary>
        /// Runs the managed teardown in Dispose(true), then suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Prevent GC Collection since we have implemented Dispose()
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Builds a text message stamped with CurrentUser and the local time; it does not add the
        /// message to Messages.
        /// </summary>
        internal TextMessage CreateTextMessage(string itemData)
        {
            return new TextMessage()
            {
                Author = CurrentUser,
                DateTime = DateTime.Now,
                Text = itemData
            };
        }

        /// <summary>
        /// Nothing happens when neither a command nor a handler is set. A command whose CanExecute
        /// returns false falls through to the event, so the event fires only when the command is
        /// absent or declines.
        /// </summary>
        internal void RaiseAttachmentButtonEventAndCommand()
        {
            if (AttachmentButtonClicked != null || AttachmentButtonCommand != null)
            {
                if (AttachmentButtonCommand != null && AttachmentButtonCommand.CanExecute(AttachmentButtonCommandParameter))
                {
                    AttachmentButtonCommand.Execute(AttachmentButtonCommandParameter);
                }
                else if (AttachmentButtonClicked != null)
                {
                    var eventArgs = new EventArgs();
                    AttachmentButtonClicked(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Returns true only when a bound command or a SendMessage handler set Handled; false means
        /// the control itself added the message and cleared the editor. For example, with no
        /// command and no handler the message is added, the editor emptied and false returned; a
        /// command whose CanExecute is false with no handler reaches the inner else branch, which
        /// adds the message and returns the untouched false.
        /// </summary>
        internal bool RaiseSendButtonCommand(string text)
        {
            // The message is built before any handler runs, so the handler sees, and may change,
            // the exact object that will be added.
            TextMessage msg = new TextMessage
            {
                Author = CurrentUser,
                DateTime = DateTime.Now,
                Text = text,
            };

            if (SendMessageCommand != null || SendMessage != null)
            {
                var args = new SendMessageEventArgs();
                args.Message = msg;
                // Handled starts false, so a handler that ignores it leaves the default
                // add-and-clear behavior.
                args.Handled = false;

                // CanExecute and Execute receive the event args, letting the command set Handled.
                if (SendMessageCommand != null && SendMessageCommand.CanExecute(args))
                {
                    SendMessageCommand.Execute(args);
                    // Handled true means the receiver took charge of the message: it is not added
                    // and the original text is written back to the editor instead of clearing it.
                    if (!args.Handled)
                    {
                        Messages.Add(msg);
                        Editor.Text = string.Empty;
                    }
                    else
                        Editor.Text = text;
                }
                else if (SendMessage != null)
                {
                    // Reached when there is no command or its CanExecute returned false; the
                    // handler works on the same args object.
                    SendMessage(this, args);
                    if (!args.Handled)
                    {
                        Messages.Add(msg);
                        Editor.Text = string.Empty;
                    }
                    else
                        Editor.Text = text;
                }
                else
                {
                    Messages.Add(msg);
                    Editor.Text = string.Empty;
                }
                // Reports the Handled flag after whichever branch ran, so callers such as
                // CardTappedHandler can skip their own follow-up.
                return args.Handled;
            }
            else
            {
                Messages.Add(msg);
                Editor.Text = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Returns whether the suggestion view should hide: true by default, or the
        /// HideAfterSelection value a command or handler left. selectedItem is expected to be a
        /// Suggestion, whose Text is then sent as an outgoing message; for card suggestions
        /// messageBase must be supplied because its flag is written.
        /// </summary>
        internal bool RaiseSuggestionItemSelected(SuggestionType suggestionType, object selectedItem, MessageBase messageBase = null)
        {
            if (SuggestionItemSelectedCommand != null || SuggestionItemSelected != null)
            {
                // HideAfterSelection starts true so a handler only needs to change it to keep the
                // suggestions on screen.
                var eventArgs = new SuggestionItemSelectedEventArgs()
                {
                    Message = messageBase,
                    SuggestionType = suggestionType,
                    SelectedItem = selectedItem,
                    HideAfterSelection = true
                };

                if (SuggestionItemSelectedCommand != null && SuggestionItemSelectedCommand.CanExecute(eventArgs))
                {
                    SuggestionItemSelectedCommand.Execute(eventArgs);
                }
                else if (SuggestionItemSelected != null)
                {
                    SuggestionItemSelected(this, eventArgs);
                }
                // The suggestion's text is sent after the command or handler has run, and the
                // Handled result of that send is not used here.
                RaiseSendButtonCommand((selectedItem as Suggestion).Text);
                // Only card suggestions record the hide decision on their own message.
                if (suggestionType == SuggestionType.Inline)
                    messageBase.IsSuggestionViewHiddenAfterSelection = eventArgs.HideAfterSelection;
                return eventArgs.HideAfterSelection;
            }
            else
            {
                // With no command or handler, card suggestions are always marked hidden and the
                // method always reports true.
                if (suggestionType == SuggestionType.Inline)
                    messageBase.IsSuggestionViewHiddenAfterSelection = true;
                RaiseSendButtonCommand((selectedItem as Suggestion).Text);
                return true;
            }
        }

        /// <summary>
        /// Does nothing when neither the command nor the handler is set; the command takes
        /// precedence when its CanExecute returns true.
        /// </summary>
        internal void RaiseImageMessageTapped(IImageMessage message)
        {
            if (ImageTappedCommand != null || ImageTapped != null)
            {
                var eventArgs = new ImageTappedEventArgs()
                {
                    Message = message
                };

                if (ImageTappedCommand != null && ImageTappedCommand.CanExecute(eventArgs))
                {
                    ImageTappedCommand.Execute(eventArgs);
                }
                else if (ImageTapped != null)
                {
                    ImageTapped(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// The built-in handling in CardTappedHandler runs whenever nobody is listening, and also
        /// after a command or handler that leaves Handled false.
        /// </summary>
        internal void RaiseCardTapped(ICardMessage cardMessage, Card selectedCard, CardButton cardButton, Border.SfBorder actualMessageBorder)
        {
            if (CardCommand != null || CardTapped != null)
            {
                var eventArgs = new CardTappedEventArgs
                {
                    Message = cardMessage,
                    Handled = false,
                    Card = selectedCard,
                    Action = cardButton
                };

                if (CardCommand != null && CardCommand.CanExecute(eventArgs))
                {
                    CardCommand.Execute(eventArgs);
                }
                else if (CardTapped != null)
                {
                    CardTapped(this, eventArgs);
                }
                // Handled true means the receiver handled the tap, so no text is sent and the card
                // is left as it is.
                if (!eventArgs.Handled)
                {
                    CardTappedHandler(cardButton, selectedCard, cardMessage, actualMessageBorder);
                }
            }
            else
            {
                CardTappedHandler(cardButton, selectedCard, cardMessage, actualMessageBorder);
            }
        }

        /// <summary>
        /// Runs only with subscribers. The list item is cast to IMessage, and Handled is copied
        /// back onto the list view's args so a subscriber can act on the swipe in progress.
        /// </summary>
        internal void RaiseMessageSwipingEvent(Syncfusion.ListView.XForms.SwipingEventArgs e)
        {
            if (Swiping != null)
            {
                MessageSwipingEventArgs args = new MessageSwipingEventArgs((IMessage)e.ItemData, e.SwipeDirection);
                args.SwipeOffSet = e.SwipeOffSet;
                Swiping(this, args);
                e.Handled = args.Handled;
            }
        }

        /// <summary>
        /// Cancel is copied back onto the list view's args, letting a subscriber stop a swipe
        /// before it begins.
        /// </summary>
        internal void RaiseMessageSwipeStartedEvent(Syncfusion.ListView.XForms.SwipeStartedEventArgs e)
        {
            if (SwipeStarted != null)
            {
                MessageSwipeStartedEventArgs args = new MessageSwipeStartedEventArgs((IMessage)e.ItemData, e.SwipeDirection);
                SwipeStarted(this, args);
                e.Cancel = args.Cancel;
            }
        }

        /// <summary>
        /// Only the direction and final offset are passed out; nothing flows back to the list view.
        /// </summary>
        internal void RaiseMessageSwipeEndedEvent(Syncfusion.ListView.XForms.SwipeEndedEventArgs e)
        {
            if (SwipeEnded != null)
            {
                MessageSwipeEndedEventArgs args = new MessageSwipeEndedEventArgs((IMessage)e.ItemData, e.SwipeDirection);
                args.SwipeOffSet = e.SwipeOffset;
                SwipeEnded(this, args);
            }
        }

        /// <summary>
        /// Wraps the scroll position with the bottom and top flags computed by the caller; nothing
        /// is created when there are no subscribers.
        /// </summary>
        internal void RaiseChatScrolledEvent(bool bottom, bool top, Xamarin.Forms.ScrolledEventArgs scrollValues)
        {
            if (Scrolled != null)
            {
                ChatScrolledEventArgs eventArgs = new ChatScrolledEventArgs(scrollValues.ScrollX, scrollValues.ScrollY);
                eventArgs.IsBottomReached = bottom;
                eventArgs.IsTopReached = top;
                Scrolled(this, eventArgs);
            }
        }

        /// <summary>
        /// Unlike the send and card paths, the command does not replace the event here: both run,
        /// command first, sharing one args object.
        /// </summary>
        internal void RaiseMessageTapped(Syncfusion.ListView.XForms.ItemTappedEventArgs e)
        {
            if (MessageTapped != null || MessageTappedCommand != null)
            {
                var eventArgs = new MessageTappedEventArgs((IMessage)e.ItemData, e.Position);

                if (MessageTappedCommand != null && MessageTappedCommand.CanExecute(eventArgs))
                {
                    MessageTappedCommand.Execute(eventArgs);
                }

                if (MessageTapped != null)
                {
                    MessageTapped(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Same order as the single tap: the command runs first when it can execute, then the
        /// event.
        /// </summary>
        internal void RaiseMessageDoubleTapped(Syncfusion.ListView.XForms.ItemDoubleTappedEventArgs e)
        {
            if (MessageDoubleTapped != null || MessageDoubleTappedCommand != null)
            {
                var eventArgs = new MessageDoubleTappedEventArgs((IMessage)e.ItemData, e.Position);

                if (MessageDoubleTappedCommand != null && MessageDoubleTappedCommand.CanExecute(eventArgs))
                {
                    MessageDoubleTappedCommand.Execute(eventArgs);
                }

                if (MessageDoubleTapped != null)
                {
                    MessageDoubleTapped(this, eventArgs);
                }
            }
        }

        /// <summary>
        /// Same order as the single tap: the command runs first when it can execute, then the
        /// event.
        /// </summary>
        internal void RaiseMessageLongPressed(Syncfusion.ListView.XForms.ItemHoldingEventArgs e)
        {
            if (MessageLongPressed != null || MessageLongPressedCommand != null)
            {
                var eventArgs = new MessageLongPressedEventArgs((IMessage)e.ItemData, e.Position);

                if (MessageLongPressedCommand != null && MessageLongPressedCommand.CanExecute(eventArgs))
                {
                    MessageLongPressedCommand.Execute(eventArgs);
                }

                if (MessageLongPressed != null)
                {
                    MessageLongPressed(this, eventArgs);
                }
            }
        }
        #endregion

        #region Overrides
        /// <summary>Method that is called when a bound property is changed.</summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // The base call runs first; an AutomationId change is then passed to the footer so its
            // parts get matching identifiers.
            base.OnPropertyChanged(propertyName);
            if (propertyName == "AutomationId")
            {
                FooterView.SetAutomationID();
            }
        }

        /// <summary>
        /// With disposing true, child views are cleared and released, every command, template and
        /// collection property is set to null, and the data source is unhooked and disposed. With
        /// disposing false, only the flags are updated. Either way a second call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!alreadyDisposed)
            {
                if (disposing)
                {
                    // Marks the teardown window for the duration of the managed cleanup below.
                    currentlyDisposing = true;

                    if (mainGrid != null)
                    {
                        mainGrid.Children.Clear();
                        mainGrid = null;
                    }

                    if (FooterView != null)
                    {
                        FooterView.Children.Clear();
                        FooterView.Dispose();
                        FooterView = null;
                    }

                    if (TypingIndicatorView != null)
                    {
                        TypingIndicatorView.Children.Clear();
                        TypingIndicatorView = null;
                    }

                    if (CurrentUser != null)
                    {
                        // The avatar is released before the author itself is dropped.
                        CurrentUser.Avatar = null;
                        CurrentUser = null;
                    }

                    if (LoadMoreTemplate != null)
                    {
                        LoadMoreTemplate = null;
                    }

                    if (LoadMoreCommand != null)
                    {
                        LoadMoreCommand = null;
                    }

                    if (LoadMoreCommandParameter != null)
                    {
                        LoadMoreCommandParameter = null;
                    }

                    if (AttachmentButtonTemplate != null)
                    {
                        AttachmentButtonTemplate = null;
                    }

                    if (AttachmentButtonCommand != null)
                    {
                        AttachmentButtonCommand = null;
                    }

                    if (MessageTemplate != null)
                    {
                        MessageTemplate = null;
                    }

                    if (AttachmentButtonCommandParameter != null)
                    {
                        AttachmentButtonCommandParameter = null;
                    }

                    if (SendMessageCommand != null)
                    {
                        SendMessageCommand = null;
                    }

                    if (SuggestionItemSelectedCommand != null)
                    {
                        SuggestionItemSelectedCommand = null;
                    }

                    if (Suggestions != null)
                    {
                        // Items are emptied first, so any other holder of the same suggestions
                        // object also sees an empty list.
                        Suggestions.Items.Clear();
                        Suggestions = null;
                    }

                    if (TimeBreakTemplate != null)
                    {
                        TimeBreakTemplate = null;
                    }

                    if (TypingIndicator != null)
                    {
                        // Authors are emptied before the indicator is dropped, for the same reason
                        // as the suggestions.
                        TypingIndicator.Authors.Clear();
                        TypingIndicator = null;
                    }

                    if (SuggestionItemSelected != null)
                    {
                        SuggestionItemSelected = null;
                    }

                    if (dataSource != null)
                    {
                        // The handler is detached before disposal so no further source change is
                        // mirrored into Messages.
                        dataSource.DisplayItems.CollectionChanged -= OnDataSourceDisplayItemsCollectionChanged;
                        dataSource.Dispose();
                        dataSource = null;
                    }

                    if (ChatListView != null)
                    {
                        ChatListView.Dispose();
                        ChatListView = null;
                    }

                    if (this.ChatStyle != null)
                    {
                        this.ChatStyle = null;
                    }

                    // Clearing before setting null empties the list object itself, which callers
                    // may still hold.
                    if (Messages != null) 
                    {
                        this.Messages.Clear();
                        this.Messages = null;
                    }
                }
                // Both flags are updated even when disposing is false.
                currentlyDisposing = false;
                alreadyDisposed = true;
            }

        }
        #endregion

        #region Helpers

        /// <summary>
        /// Turns the spacing into top-only item spacing; 24 gives Thickness(0, 24, 0, 0).
        /// </summary>
        private static void OnMessageSpacingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            MilaTra milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                milaTra.ChatListView.ItemSpacing = new Thickness(0, milaTra.MessageSpacing, 0, 0);
            }
        }

        /// <summary>
        /// Copies the new height onto the typing-indicator view's HeightRequest and the list's footer size.
        /// </summary>
        private static void OnTypingIndicatorViewHeightChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                milaTra.TypingIndicatorView.HeightRequest = (double)newValue;
                milaTra.ChatListView.FooterSize = (double)newValue;
            }
        }
        /// <summary>
        /// Non-null commands are forwarded to the list view.
        /// </summary>
        private static void OnLoadMoreCommandChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                milaTra.ChatListView.LoadMoreCommand = (ICommand)newValue;
            }
        }

        /// <summary>
        /// Non-null parameters are forwarded to the list view.
        /// </summary>
        private static void OnLoadMoreCommandParameterChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                milaTra.ChatListView.LoadMoreCommandParameter = newValue;
            }
        }

        /// <summary>
        /// Auto and AutoOnScroll switch the list view's own load-more off and drive loading from
        /// the top, showing the busy indicator as a header unless time breaks are on. Manual uses
        /// the list view's built-in load-more at the top. Any other value removes both indicators
        /// and scrolls back by the height they took, keeping the same message in view.
        /// </summary>
        private static void OnLoadMoreBehaviorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                if ((LoadMoreOption)newValue == LoadMoreOption.Auto || (LoadMoreOption)newValue == LoadMoreOption.AutoOnScroll)
                {
                    if (!(milaTra.ShowTimeBreak))
                        milaTra.ChatListView.HeaderTemplate = milaTra.ChatListView.LoadMoreTemplate != null ? milaTra.ChatListView.LoadMoreTemplate : milaTra.ChatListView.CreateLoadMoreTemplate(true);
                    milaTra.ChatListView.LoadMoreTemplate = null;
                    // The list view's own load-more is turned off; loading is started from
                    // InitLoadMoreTop instead.
                    milaTra.ChatListView.LoadMoreOption = LoadMoreOption.None;
                    milaTra.ChatListView.IsBusy = true;
                    // Setting IsBusy here fires OnIsBusyChanged, which saves the current total
                    // extent for the scroll correction when loading ends.
                    milaTra.IsBusy = true;
                    milaTra.ChatListView.InitLoadMoreTop();

                }
                else if ((LoadMoreOption)newValue == LoadMoreOption.Manual)
                {
                    milaTra.ChatListView.IsBusy = false;
                    // Reuses an existing load-more template or creates one, then places the list
                    // view's built-in load-more row at the top.
                    milaTra.ChatListView.LoadMoreTemplate = milaTra.ChatListView.LoadMoreTemplate != null ? milaTra.ChatListView.LoadMoreTemplate : milaTra.ChatListView.CreateLoadMoreTemplate(false);
                    milaTra.ChatListView.LoadMoreOption = (LoadMoreOption)newValue;
                    milaTra.ChatListView.LoadMorePosition = LoadMorePosition.Top;
                }
                else
                {
                    // Reads TotalExtent from the scroll rows object by runtime property lookup,
                    // before the header and template are removed.
                    var extentBefore = milaTra.ChatListView.ScrollRows.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("TotalExtent")).GetValue(milaTra.ChatListView.ScrollRows);
                    milaTra.ChatListView.LoadMoreTemplate = null;
                    milaTra.ChatListView.HeaderTemplate = null;
                    milaTra.ChatListView.LoadMoreOption = (LoadMoreOption)newValue;
                    milaTra.ChatListView.IsBusy = false;
                    // The extent is read again after the removal. For example, with 1500 before,
                    // 1450 after and currentScrollY at 300, the list scrolls to 300 - (1500 -
                    // 1450) = 250.
                    var extentAfter = milaTra.ChatListView.ScrollRows.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("TotalExtent")).GetValue(milaTra.ChatListView.ScrollRows);
                    milaTra.ChatListView.ScrollTo(milaTra.currentScrollY - ((double)extentBefore - (double)extentAfter), true);
                }
            }
        }

        /// <summary>
        /// Only Manual forwards the busy flag to the list view. Turning busy on saves the list's
        /// total extent; turning it off measures the extent again, and the difference is the height
        /// of the messages inserted at the top. For example, 2000 saved and 2600 afterwards gives
        /// currentScrollY 600, and scrolling there keeps the previously first message where it was.
        /// </summary>
        private static void OnIsBusyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                if (milaTra.LoadMoreBehavior == LoadMoreOption.Manual)
                {
                    milaTra.ChatListView.IsBusy = (bool)newValue;
                }

                if ((bool)newValue)
                {
                    // Snapshot taken by runtime property lookup of TotalExtent on the scroll rows;
                    // stored on the list view for the comparison when busy turns off.
                    milaTra.ChatListView.TotalExtent = (double)milaTra.ChatListView.ScrollRows.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("TotalExtent")).GetValue(milaTra.ChatListView.ScrollRows);
                }
                else
                {
                    var totalExtent = (double)milaTra.ChatListView.ScrollRows.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("TotalExtent")).GetValue(milaTra.ChatListView.ScrollRows);
                    milaTra.currentScrollY = totalExtent - milaTra.ChatListView.TotalExtent;
                    milaTra.ChatListView.ScrollTo(milaTra.currentScrollY, true);
                }
            }
        }

        /// <summary>
        /// Auto and AutoOnScroll show loading through the list header, so the template goes there;
        /// Manual and None use the list view's load-more template slot.
        /// </summary>
        private static void OnLoadMoreTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                if (milaTra.LoadMoreBehavior == LoadMoreOption.Auto || milaTra.LoadMoreBehavior == LoadMoreOption.AutoOnScroll)
                {
                    milaTra.ChatListView.HeaderTemplate = (DataTemplate)newValue;
                }
                else
                {
                    milaTra.ChatListView.LoadMoreTemplate = (DataTemplate)newValue;
                }
            }
        }

        private static void OnStickyTimeBreakChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MilaTra).ChatListView.IsStickyGroupHeader = (bool)newValue;
        }

        private static void OnShowAttachmentButtonChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MilaTra).FooterView.MessageInputView.ChangeAttachmentButtonVisibilty((bool)newValue);
        }

        /// <summary>
        /// The template is instantiated once; a ViewCell's inner View is loaded, and any other
        /// result is cast to View.
        /// </summary>
        private static void OnAttachmentTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                var view = (newValue as DataTemplate).CreateContent();
                ViewCell viewCell = view as ViewCell;
                if (viewCell != null)
                    milaTra.FooterView.MessageInputView.LoadAttachmentTemplate(viewCell.View);
                else
                    milaTra.FooterView.MessageInputView.LoadAttachmentTemplate((View)view);
            }

        }

        /// <summary>
        /// Regroups the list by day when true and removes the grouping when false.
        /// </summary>
        private static void OnShowTimeBreakChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MilaTra).ChatListView.GroupChatMessagesByDay((bool)newValue);
        }

        private static void OnShowTypingIndicatorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MilaTra).TypingIndicatorView?.ChangeTypingIndicatorViewVisibilty((bool)newValue);
        }

        private static void OnShowMessageInputViewChanged(BindableObject bindable, object oldValue, object newValue)
        {
            (bindable as MilaTra).FooterView.SetMessageInputViewVisibility((bool)newValue);
        }

        /// <summary>
        /// Reads the property's current value, which already equals newValue when the callback
        /// runs.
        /// </summary>
        private static void OnAllowSwipingChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            milaTra.ChatListView.AllowSwiping = milaTra.AllowSwiping;
        }

        private static void OnMaxSwipeOffsetChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            milaTra.ChatListView.SwipeOffset = milaTra.MaxSwipeOffset;
        }

        private static void OnLeftSwipeViewTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            milaTra.ChatListView.LeftSwipeTemplate = milaTra.LeftSwipeViewTemplate;
        }

        private static void OnRightSwipeViewTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            milaTra.ChatListView.RightSwipeTemplate = milaTra.RightSwipeViewTemplate;
        }

        /// <summary>
        /// Visibility is decided only from the item count at assignment time; Dispose drops the
        /// footer before it clears the suggestions.
        /// </summary>
        private static void OnSuggestionsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            var chatSuggestions = newValue as ChatSuggestions;
            if (chatSuggestions != null && chatSuggestions.Items.Count > 0)
            {
                milaTra.FooterView?.ChangeSuggestionListVisibilty(true);
            }
            else
            {
                milaTra.FooterView?.ChangeSuggestionListVisibilty(false);
            }
        }

        /// <summary>
        /// A null list is ignored, and the list view is updated only once it exists.
        /// </summary>
        private static void OnMessagesCollectionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                var milaTra = bindable as MilaTra;
                if (milaTra.ChatListView != null)
                    milaTra.ChatListView.ItemsSource = newValue;
            }
        }

        /// <summary>
        /// Null clears both the data source and Messages. A non-null source is given to the data
        /// source, and Messages is rebuilt only when a converter is already set; otherwise Messages
        /// is left as it is until a converter arrives.
        /// </summary>
        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var chat = bindable as MilaTra;

            if (newValue == null)
            {
                chat.dataSource.Source = null;
                chat.Messages.Clear();
            }
            else
            {
                chat.dataSource.Source = newValue as IEnumerable;
                if (chat.ItemsSourceConverter != null)
                {
                    chat.ResetMessagesCollection(newValue as IEnumerable);
                }
            }
        }

        /// <summary>
        /// Rebuilds Messages from the current ItemsSource when a converter is assigned; assigning
        /// null changes nothing.
        /// </summary>
        private static void OnItemsSourceConverterChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (newValue != null)
            {
                var chat = bindable as MilaTra;
                if (chat.ItemsSource != null)
                {
                    chat.ResetMessagesCollection(chat.ItemsSource);
                }
            }
        }

        /// <summary>
        /// Non-null templates replace the list view's item template.
        /// </summary>
        private static void OnMessageTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var milaTra = bindable as MilaTra;
            if (newValue != null)
            {
                milaTra.ChatListView.ItemTemplate = newValue as DataTemplate;
            }
        }

        /// <summary>
        /// Mirrors data-source changes into Messages. Without a converter, added and replaced items
        /// wait for one (see OnItemsSourceConverterChanged). Added items are converted and appended
        /// at the end, whatever their source index. Removed items are matched by MessageBase.Data
        /// equality, first match only, and items with no match are skipped. Replace writes the
        /// first new item at the old index, so it expects Messages and the source to share
        /// positions.
        /// </summary>
        private void OnDataSourceDisplayItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when ItemsSourceConverter != null:
                    isItemsSourceChanging = true;
                    foreach (var item in e.NewItems)
                    {
                        Messages.Add(ItemsSourceConverter.ConvertToChatMessage(item, this));
                    }
                    isItemsSourceChanging = false;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    isItemsSourceChanging = true;
                    foreach (var item in e.OldItems)
                    {
                        // Entries are compared through MessageBase.Data, so only messages produced
                        // with Data set can be found here.
                        var chatMessage = Messages.FirstOrDefault(x => (x as MessageBase).Data != null && (x as MessageBase).Data.Equals(item));
                        if (chatMessage != null)
                            Messages.Remove(chatMessage);
                    }
                    isItemsSourceChanging = false;
                    break;
                case NotifyCollectionChangedAction.Replace when ItemsSourceConverter != null:
                    isItemsSourceChanging = true;
                    Messages[e.OldStartingIndex] = ItemsSourceConverter.ConvertToChatMessage(e.NewItems[0], this);
                    isItemsSourceChanging = false;
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Reset expects ItemsSource to be an IList. An empty source clears any
                    // messages; a non-empty one is rebuilt only when a converter is set and the
                    // counts differ, for example 5 source items against 3 messages, while 5
                    // against 5 keeps Messages untouched.
                    if ((ItemsSource as IList).Count == 0 && Messages.Count != 0)
                    {
                        Messages.Clear();
                    }
                    else if ((ItemsSource as IList).Count != 0 && ItemsSourceConverter != null && Messages.Count != (ItemsSource as IList).Count)
                    {
                        // BeginInit and EndInit bracket the clear and re-add, so the list view's
                        // data source processes them as one batch.
                        this.ChatListView.DataSource.BeginInit();
                        Messages.Clear();
                        foreach (var item in ItemsSource)
                        {
                            IMessage message = ItemsSourceConverter.ConvertToChatMessage(item, this);
                            Messages.Add(message);
                        }

                        this.ChatListView.DataSource.EndInit();
                    }
                    break;
            }
        }

        /// <summary>
        /// Full rebuild: clears Messages and converts every item in order, batched between
        /// BeginInit and EndInit. It does nothing when either the source or the converter is null.
        /// </summary>
        private void ResetMessagesCollection(IEnumerable messages)
        {
            if (messages != null && ItemsSourceConverter != null)
            {
                this.ChatListView.DataSource.BeginInit();
                Messages.Clear();

                foreach (object item in messages)
                {
                    IMessage message = ItemsSourceConverter.ConvertToChatMessage(item, this);
                    Messages.Add(message);
                }

                this.ChatListView.DataSource.EndInit();
            }
        }

        /// <summary>
        /// The button's Value takes priority, then the card's Title; an empty result sends nothing.
        /// When the send is not handled, the card flag and the border's visibility are both set
        /// from HideAfterSelection, and the row at the card message's display index is refreshed so
        /// the change shows.
        /// </summary>
        private void CardTappedHandler(CardButton cardButton, Card selectedCard, ICardMessage cardMessage, Border.SfBorder actualMessageBorder)
        {
            string text = string.Empty;
            if (cardButton != null)
            {
                text = cardButton.Value;
            }
            else if (selectedCard != null)
            {
                text = selectedCard.Title;
            }
            if (!string.IsNullOrEmpty(text) && !RaiseSendButtonCommand(text))
            {
                cardMessage.IsMessageContentHiddenAfterSelection = cardMessage.HideAfterSelection;
                actualMessageBorder.IsVisible = !cardMessage.HideAfterSelection;
                // The card message's position in the display items is used as both start and end
                // of the refresh range, so only that row is refreshed.
                var itemIndex = ChatListView.DataSource.DisplayItems.IndexOf(cardMessage);
                ChatListView.RefreshListViewItem(itemIndex, itemIndex, false);
            }
        }
        #endregion
    }
}
