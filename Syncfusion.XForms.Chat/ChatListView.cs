/*
 * Displays the messages of a MilaTra control in an SfListView and keeps that control and its items
 * source in step with the list. The constructor binds ItemsSource to Chat.Messages and hooks item,
 * swipe and display-item events. Item and swipe handlers forward to Chat's Raise methods, and the
 * display-item handler copies added, removed and replaced messages into Chat.ItemsSource through
 * Chat.ItemsSourceConverter. Load-more setup runs once, after the first Loaded event or, on UWP,
 * the first LayoutChanged; it hooks the inner scroll view and the header item whose visibility can
 * trigger LoadMoreCommand. LayoutChildren queues a scroll to the newest message, and every
 * OnSizeAllocated re-arms that scroll.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Syncfusion.DataSource;
using Syncfusion.GridCommon.ScrollAxis;
using Syncfusion.ListView.XForms;
using ItemTappedEventArgs = Syncfusion.ListView.XForms.ItemTappedEventArgs;
using ScrollToPosition = Syncfusion.ListView.XForms.ScrollToPosition;
using SelectionMode = Syncfusion.ListView.XForms.SelectionMode;
using SwipeStartedEventArgs = Syncfusion.ListView.XForms.SwipeStartedEventArgs;
using SwipeEndedEventArgs = Syncfusion.ListView.XForms.SwipeEndedEventArgs;
using Syncfusion.ListView.XForms.Control.Helpers;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the chat message view that displays the chat messages.
    /// </summary> 
    internal class ChatListView : SfListView
    {
        #region CustomProperty

        #region bool
        /// <summary>
        /// Set by the first SetupLoadMore call, so the initial scroll and the scroll and header
        /// hooks are wired only once.
        /// </summary>
        bool isLoadMoreInitialized;
        /// <summary>
        /// Set once LayoutChildren has queued the scroll to the last item. OnSizeAllocated clears
        /// it, so the next layout after a size change scrolls again.
        /// </summary>
        bool isScrolledToBottom;
        #endregion

        #region double
        /// <summary>
        /// Last size seen by OnSizeAllocated, so the image-size work is skipped when the size has
        /// not changed.
        /// </summary>
        double width;
        double height;
        /// <summary>
        /// Total row extent read from ScrollRows each time RaiseLoadMoreCommand runs; it stays 0
        /// until then.
        /// </summary>
        internal double TotalExtent = 0;
        #endregion

        #region MilaTra
        /// <summary>
        /// Owning chat control. Its settings, Messages, editor and Raise methods are used
        /// throughout, so it must not be null.
        /// </summary>
        internal MilaTra Chat;
        #endregion

        #region Elements
        /// <summary>
        /// LOAD MORE label of the footer button; each view built by the non-header template
        /// replaces it.
        /// </summary>
        internal Label LoadMoreLabel;
        /// <summary>
        /// Image message size. OnSizeAllocated sets it only while both width and height are still
        /// 0.
        /// </summary>
        internal double ImageMessageWidth;
        internal double ImageMessageHeight;
        /// <summary>
        /// True after any user scroll. It blocks the LayoutChildren auto scroll and is required
        /// before the automatic load-more command runs. OnSizeAllocated resets it.
        /// </summary>
        private bool isScrolled = false;
        #endregion

        #region View
        /// <summary>
        /// Row axis of the visual container; its visible line indexes drive the top and bottom
        /// checks in ScrollView_Scrolled.
        /// </summary>
        internal ScrollAxisBase ScrollRows;
        /// <summary>
        /// Inner scroll view, found in SetupLoadMore; null until setup runs.
        /// </summary>
        internal ExtendedScrollView ScrollView;
        VisualContainer container;
        /// <summary>
        /// First container child whose type name contains "header". Changes to its Visibility drive
        /// load-more.
        /// </summary>
        HeaderItem headerItem;
        /// <summary>
        /// Border of the LOAD MORE button; each view built by the non-header template replaces it.
        /// </summary>
        SfBorder loadMoreBorder;
        #endregion

        #endregion

        #region Constructor
#pragma warning disable SA1135
        /// <summary>
        /// Reads MessageSpacing, TypingIndicatorViewHeight and Messages from chat, so chat is
        /// needed before any other setup.
        /// </summary>
        internal ChatListView(MilaTra chat)
        {
            Chat = chat;
            this.BackgroundColor = Color.Transparent;
            // Spacing is applied only above each item, giving a gap of MessageSpacing between
            // messages.
            this.ItemSpacing = new Thickness(0, Chat.MessageSpacing, 0, 0);
            this.AutoFitMode = AutoFitMode.DynamicHeight;
            // The footer is sized to the typing indicator and kept sticky, so it stays at the
            // bottom instead of scrolling as a row.
            this.FooterSize = Chat.TypingIndicatorViewHeight;
            this.IsStickyFooter = true;
            this.SelectionMode = SelectionMode.None;
            this.IsScrollBarVisible = false;
            // The binding has no path, so the Messages collection itself becomes the items source.
            this.SetBinding(ItemsSourceProperty, new Binding() { Source = chat.Messages });
            // Display-item changes drive the auto scroll and the copying of messages into
            // Chat.ItemsSource.
            this.DataSource.DisplayItems.CollectionChanged += this.OnDisplayItemsCollectionChanged;
            this.ItemTapped += OnChatListViewItemTapped;
            this.ItemDoubleTapped += OnChatListViewItemDoubleTapped;
            this.ItemHolding += OnChatListViewItemHolding;
            this.Swiping += OnChatListViewSwiping;
            this.SwipeStarted += OnChatListViewSwipeStarted;
            this.SwipeEnded += OnChatListViewSwipeEnded;
            // AllowDataShaping keeps messages added later inside the grouping and sorting set up
            // in GroupChatMessagesByDay.
            this.DataSource.LiveDataUpdateMode = LiveDataUpdateMode.AllowDataShaping;
            // Load-more setup starts from LayoutChanged on UWP and from Loaded elsewhere. Dispose
            // makes the same check so it unhooks the matching event.
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.UWP)
            {
                this.LayoutChanged += OnChatListViewLayoutChanged;
            }
            else
            {
                this.Loaded += OnListViewLoaded;
            }
            // The container and its row axis are fetched once and kept for the scroll and header
            // logic.
            container = SfListViewHelper.GetVisualContainer(this);
            ScrollRows = container.ScrollRows;
        }
#pragma warning restore SA1135

        #endregion

        #region Override Methods

        /// <summary>
        /// Before each layout, if auto scroll is on, items exist, and neither a queued scroll nor a
        /// user scroll has happened since the last size change, writes the layout manager's scroll
        /// fields. base.LayoutChildren then lands on the last item.
        /// </summary>
        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            if (Chat.CanAutoScrollToBottom && this.DataSource.DisplayItems.Count > 0 && !isScrolledToBottom && !isScrolled)
            {
#pragma warning disable 
                // The index counts the load-more header row. With LoadMoreOption.None and 5 items
                // it is 0 + 5 - 1 = 4; with a header it is 1 + 5 - 1 = 5, still the last message's
                // row.
                this.LayoutManager.GetType().GetField("ScrollIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.LayoutManager, (Chat.LoadMoreBehavior == LoadMoreOption.None ? 0 : 1) + this.DataSource.DisplayItems.Count - 1);
                this.LayoutManager.GetType().GetField("ScrollToPosition", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.LayoutManager, ScrollToPosition.End);
                this.LayoutManager.GetType().GetField("DisableAnimaion", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(this.LayoutManager, true);

#pragma warning restore

                // Stops later layouts from queuing the scroll again until OnSizeAllocated resets
                // the flag.
                isScrolledToBottom = true;
            }

            base.LayoutChildren(x, y, width, height);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the same handlers the constructor wired, so the chat control's events
                // are no longer raised from this list.
                this.DataSource.DisplayItems.CollectionChanged -= this.OnDisplayItemsCollectionChanged;
                this.ItemTapped -= OnChatListViewItemTapped;
                this.ItemDoubleTapped -= OnChatListViewItemDoubleTapped;
                this.ItemHolding -= OnChatListViewItemHolding;
                this.Swiping -= this.OnChatListViewSwiping;
                this.SwipeStarted -= this.OnChatListViewSwipeStarted;
                this.SwipeEnded -= this.OnChatListViewSwipeEnded;
                if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.UWP)
                {
                    this.LayoutChanged -= OnChatListViewLayoutChanged;
                }
                else
                {
                    this.Loaded -= OnListViewLoaded;
                }

                // ScrollView and headerItem exist only after load-more setup and header wiring
                // have run, hence the null checks before unhooking.
                if (ScrollView != null)
                {
                    ScrollView.Scrolled -= ScrollView_Scrolled;
                }

                if (this.headerItem != null)
                {
                    this.headerItem.PropertyChanged -= HeaderItem_PropertyChanged;
                }

                // The cached container references are dropped only after their events have been
                // unhooked above.
                if (ScrollRows != null)
                {
                    ScrollRows = null;
                }

                if (container != null)
                {
                    container = null;
                }

                if (ScrollView != null)
                {
                    ScrollView = null;
                }
            }

            base.Dispose(disposing);
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            if (this.width != width || this.height != height)
            {
                this.width = width;
                this.height = height;
                var page = Xamarin.Forms.Application.Current.MainPage;
                // On a portrait page the image size comes from this view's allocation; in
                // landscape it comes from the page with height and width swapped. Example:
                // portrait width 400 and height 600 give 400 × 0.544 = 217.6 by 600 × 0.25 = 150.
                if (page.Height > page.Width)
                {
                    // Only the first allocation sets the size; later size changes keep the first
                    // values.
                    if (this.ImageMessageHeight == 0 && this.ImageMessageWidth == 0)
                    {
                        this.ImageMessageWidth = width * 0.544;
                        this.ImageMessageHeight = height * 0.25;
                    }
                }
                else
                {
                    if (this.ImageMessageWidth == 0 && this.ImageMessageHeight == 0)
                    {
                        this.ImageMessageWidth = page.Height * 0.544;
                        this.ImageMessageHeight = page.Width * 0.25;
                    }
                }
            }

            // Reset on every call, even when the size is unchanged, so the next LayoutChildren
            // scrolls to the bottom again unless the user scrolls first.
            isScrolled = false;
            isScrolledToBottom = false;
            base.OnSizeAllocated(width, height);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Hooks the header item once, and only when a header template exists and the container
        /// already has children.
        /// </summary>
        internal void InitLoadMoreTop()
        {
            if (this.HeaderTemplate != null && container.Children.Count > 0)
            {
                if (this.headerItem == null)
                {
                    WireHeaderItemEvent();
                }
            }
        }

        /// <summary>
        /// Groups messages by calendar day under time-break headers and sorts them by DateTime.
        /// Passing false clears only the group descriptors; the sort descriptor and
        /// GroupHeaderTemplate stay.
        /// </summary>
        internal void GroupChatMessagesByDay(bool canGroup)
        {
            if (canGroup)
            {
                // Time-break headers stick to the top only when Chat.StickyTimeBreak is set.
                this.IsStickyGroupHeader = Chat.StickyTimeBreak;
                DataSource.GroupDescriptors.Add(new GroupDescriptor()
                {
                    PropertyName = "DateTime",
                    KeySelector = (object obj) =>
                    {
                        var item = obj as MessageBase;
                        // The key joins day, month and year with slashes and no zero padding, so
                        // all messages of one calendar day share a group whatever their time.
                        return item.DateTime.Day.ToString() + "/" + item.DateTime.Month.ToString() + "/" + item.DateTime.Year.ToString();
                    },
                });
                this.GroupHeaderTemplate = new TimeBreakTemplateSelector(Chat);
                // CustomSortComparer orders messages by DateTime inside and across the day groups.
                DataSource.SortDescriptors.Add(new SortDescriptor
                {
                    PropertyName = "DateTime",
                    Comparer = new CustomSortComparer()
                });
            }
            else
            {
                this.DataSource.GroupDescriptors.Clear();
            }
        }

        /// <summary>
        /// The header variant shows only a busy indicator for automatic loading. The other variant
        /// shows a LOAD MORE button that IsBusy swaps for the indicator.
        /// </summary>
        internal DataTemplate CreateLoadMoreTemplate(bool isHeader = false)
        {
            if (isHeader)
            {
                return new DataTemplate(() =>
                {
#pragma warning disable SA1400
                    var grid = new Grid();
                    var loadMoreIndicator = new LoadMoreIndicator();
                    // Colors come from Chat.ChatStyle through a binding, so style changes apply to
                    // views already built.
                    loadMoreIndicator.SetBinding(LoadMoreIndicator.ColorProperty, new Binding("LoadMoreIndicatorColor", source: this.Chat.ChatStyle));
                    loadMoreIndicator.HeightRequest = 40;
                    loadMoreIndicator.WidthRequest = 40;
                    loadMoreIndicator.Margin = new Thickness(0, 16, 0, 16);
                    // The indicator runs and shows only while this list view's IsBusy is true.
                    loadMoreIndicator.SetBinding(LoadMoreIndicator.IsRunningProperty, new Binding("IsBusy", source: this));
                    loadMoreIndicator.SetBinding(LoadMoreIndicator.IsVisibleProperty, new Binding("IsBusy", source: this));
                    grid.Children.Add(loadMoreIndicator);
                    return grid;
#pragma warning restore SA1400
                });
            }

            return new DataTemplate(() =>
            {
                var mainGrid = new Grid();

                // These fields are overwritten by each view this template creates, so they refer
                // to the most recent one.
                loadMoreBorder = new SfBorder();
                LoadMoreLabel = new Label
                {
                    Text = "LOAD MORE",
                    FontSize = 14,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = "Roboto-Medium",
                    FontAttributes = FontAttributes.Bold
                };
                loadMoreBorder.Content = LoadMoreLabel;
                loadMoreBorder.BorderWidth = 1;
                LoadMoreLabel.SetBinding(Label.TextColorProperty, new Binding("LoadMoreTextColor", source: Chat.ChatStyle));
                LoadMoreLabel.SetBinding(Label.BackgroundColorProperty, new Binding("LoadMoreBackgroundColor", source: this.Chat.ChatStyle));
                loadMoreBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("LoadMoreBorderColor", source: Chat.ChatStyle));
                loadMoreBorder.CornerRadius = 4;
                loadMoreBorder.HeightRequest = 36;
                // InverseBoolConverter hides the button and label while busy, so the button and
                // the indicator are never shown together.
                loadMoreBorder.SetBinding(SfBorder.IsVisibleProperty, new Binding("IsBusy", converter: new Syncfusion.ListView.XForms.Helpers.InverseBoolConverter(), source: this));
                LoadMoreLabel.SetBinding(Label.IsVisibleProperty, new Binding("IsBusy", converter: new Syncfusion.ListView.XForms.Helpers.InverseBoolConverter(), source: this));
                loadMoreBorder.Margin = new Thickness(24, 16, 24, 16);
                var loadMoreIndicator = new LoadMoreIndicator();
                loadMoreIndicator.SetBinding(LoadMoreIndicator.ColorProperty, new Binding("LoadMoreIndicatorColor", source: Chat.ChatStyle));
                loadMoreIndicator.HeightRequest = 40;
                loadMoreIndicator.WidthRequest = 40;
                loadMoreIndicator.Margin = new Thickness(0, 16, 0, 16);
                loadMoreIndicator.SetBinding(LoadMoreIndicator.IsRunningProperty, new Binding("IsBusy", source: this));
                loadMoreIndicator.SetBinding(LoadMoreIndicator.IsVisibleProperty, new Binding("IsBusy", source: this));
                // Both go into the same grid cell and overlap; visibility decides which one shows.
                mainGrid.Children.Add(loadMoreBorder);
                mainGrid.Children.Add(loadMoreIndicator);
                return mainGrid;
            });
        }

#pragma warning restore

        #endregion

        #region Private Methods

        private void OnChatListViewLayoutChanged(object sender, EventArgs e)
        {
            // Waits for the first layout pass on UWP, when the scroll view and container children
            // can be looked up.
            SetupLoadMore();
        }

        /// <summary>
        /// Order matters: scroll to the newest message first, then hook scrolling, then look for
        /// the header among the container's children.
        /// </summary>
        private void SetupLoadMore()
        {
            if (!this.isLoadMoreInitialized)
            {
                this.isLoadMoreInitialized = true;
                ScrollListViewOnInitialLoading();
                ScrollView = SfListViewHelper.GetScrollView(this);
                ScrollView.Scrolled += ScrollView_Scrolled;
                InitLoadMoreTop();
            }
        }

        private void ScrollListViewOnInitialLoading()
        {
            if (Chat.CanAutoScrollToBottom && this.DataSource.DisplayItems.Count > 0)
            {
                // Jumps without animation so the last display item's end is in view.
                this.ScrollTo(this.DataSource.DisplayItems[this.DataSource.DisplayItems.Count - 1], ScrollToPosition.End, false);
            }
        }

        /// <summary>
        /// Runs LoadMoreCommand with its parameter only when the command is set and CanExecute
        /// returns true.
        /// </summary>
        private void LoadMoreOnTop()
        {
            if (this.LoadMoreCommand != null)
            {
                if (LoadMoreCommand.CanExecute(LoadMoreCommandParameter))
                {
                    this.LoadMoreCommand.Execute(LoadMoreCommandParameter);
                }
            }
        }

        private void OnDisplayItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add scrolls new messages into view and copies them to Chat.ItemsSource. Remove,
            // Replace and Reset do the matching change in ItemsSource. Other actions do nothing.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    if (Chat.CanAutoScrollToBottom)
                    {
#pragma warning disable SA1137
                        // For an image message from the current user that has no text, the
                        // editor's pending text moves into the message and the editor is cleared.
                        foreach (var item in e.NewItems)
                        {
                            if (item is IImageMessage && (item as ITextMessage).Author == Chat.CurrentUser && string.IsNullOrEmpty((item as ITextMessage).Text) && !string.IsNullOrEmpty(Chat.Editor.Text))
                            {
                                (item as ITextMessage).Text = this.Chat.Editor.Text;
                                this.Chat.Editor.Text = string.Empty;
                            }

                            // Scrolling is skipped only while Chat.IsBusy and the behavior is
                            // neither Auto nor AutoOnScroll.
                            if (!Chat.IsBusy || Chat.LoadMoreBehavior == LoadMoreOption.Auto || Chat.LoadMoreBehavior == LoadMoreOption.AutoOnScroll)
                            {
                                Chat.ScrollToMessage(item);
                            }
                        }
#pragma warning restore SA1137
                    }

                    // Copying to the user's ItemsSource needs a converter and is skipped while
                    // Chat.isItemsSourceChanging is set. BeginInit and EndInit wrap the batch.
                    if (Chat.ItemsSource != null && Chat.ItemsSourceConverter != null && !Chat.isItemsSourceChanging)
                    {
                        Chat.dataSource.BeginInit();
                        foreach (var item in e.NewItems)
                        {
                            if (item is IMessage)
                            {
                                var list = Chat.ItemsSource as System.Collections.IList;
                                // The converted data is stored on the message's Data, which Remove
                                // uses later to find the entry.
                                var data = Chat.ItemsSourceConverter.ConvertToData(item, Chat);
                                (item as IMessage).Data = data;
                                list.Add(data);
                            }
                        }

                        Chat.dataSource.EndInit();
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    if (Chat.ItemsSource != null && Chat.ItemsSourceConverter != null && !Chat.isItemsSourceChanging)
                    {
                        Chat.dataSource.BeginInit();
#pragma warning disable SA1137

                        foreach (var item in e.OldItems)
                        {
                            // Matches the removed message's Data by equality in Chat.dataSource.
                            // Items with no match leave ItemsSource unchanged.
                            var data = Chat.dataSource.DisplayItems.FirstOrDefault(x => x.Equals((item as MessageBase).Data));
                            if (data != null)
                            {
                                (Chat.ItemsSource as System.Collections.IList).Remove(data);
                            }
                        }

#pragma warning restore SA1137
                        Chat.dataSource.EndInit();
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    if (Chat.ItemsSource != null && Chat.ItemsSourceConverter != null && !Chat.isItemsSourceChanging)
                    {
                        Chat.dataSource.BeginInit();
                        var list = Chat.ItemsSource as System.Collections.IList;
                        // Only the first replaced item is converted. It is written at the index
                        // the message had in the display list.
                        var data = Chat.ItemsSourceConverter.ConvertToData(e.NewItems[0], Chat);
                        (e.NewItems[0] as Syncfusion.XForms.Chat.IMessage).Data = data;
                        list[e.OldStartingIndex] = data;
                        Chat.dataSource.EndInit();
                    }

                    break;
                case NotifyCollectionChangedAction.Reset:
                    if (Chat.ItemsSource != null && Chat.ItemsSourceConverter != null)
                    {
                        // A reset that empties Messages also clears a non-empty ItemsSource; any
                        // other reset changes nothing.
                        if (Chat.Messages.Count == 0 && (Chat.ItemsSource as System.Collections.IList).Count != 0)
                        {
                            (Chat.ItemsSource as System.Collections.IList).Clear();
                        }
                    }

                    break;
            }
        }

        private void OnListViewLoaded(object sender, ListViewLoadedEventArgs e)
        {
            SetupLoadMore();
        }

        private void HeaderItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Visibility run the load-more check; other property changes are
            // ignored.
            if (e.PropertyName == "Visibility")
            {
                RaiseLoadMoreCommand();
            }
        }

        private void RaiseLoadMoreCommand()
        {
            // TotalExtent is read through reflection from a runtime property of ScrollRows each
            // time this runs.
            TotalExtent = (double)this.ScrollRows.GetType().GetRuntimeProperties().FirstOrDefault(x => x.Name.Equals("TotalExtent")).GetValue(this.ScrollRows);
            if (Chat.LoadMoreBehavior == LoadMoreOption.Auto || Chat.LoadMoreBehavior == LoadMoreOption.AutoOnScroll)
            {
                if (headerItem.Visibility)
                {
                    // Needs both Auto or AutoOnScroll behavior and isScrolled before the command
                    // runs.
                    if (isScrolled)
                    {
                        LoadMoreOnTop();
                    }
                }
            }
        }

        private void WireHeaderItemEvent()
        {
            // Matches on the lower-cased full type name. If nothing matches, headerItem stays null
            // and a later scroll to the top retries.
            this.headerItem = container.Children.FirstOrDefault(x => x.GetType().ToString().ToLower().Contains("header")) as HeaderItem;
            if (this.headerItem != null)
            {
                this.headerItem.PropertyChanged += HeaderItem_PropertyChanged;
            }
        }

        /// <summary>
        /// Marks that the user has scrolled, wires the header when row 0 is reached, and reports to
        /// Chat whether the view is at the bottom, at the top, or neither.
        /// </summary>
        private void ScrollView_Scrolled(object sender, ScrolledEventArgs e)
        {
            isScrolled = true;
            int lastBodyVisible = ScrollRows.LastBodyVisibleLineIndex;
            int firstBodyVisible = ScrollRows.ScrollLineIndex;
            int headerCount;
            if (Chat.LoadMoreBehavior == LoadMoreOption.None)
            {
                headerCount = 0;
            }
            else
            {
                // Any load-more behavior other than None puts a header in row 0, which shifts the
                // message rows down by one.
                headerCount = 1;
            }

            int footerCount;
            // A non-sticky footer is counted as a row; the sticky typing-indicator footer is not.
            if (this.FooterTemplate != null && !this.IsStickyFooter)
            {
                footerCount = 1;
            }
            else
            {
                footerCount = 0;
            }

            // Example: 10 messages with a load-more header and a sticky footer give 10 + 0 + 1 =
            // 11 rows, so the last row index is 10.
            int totalCount = this.DataSource.DisplayItems.Count + footerCount + headerCount;
            // The header is wired here when row 0 is reached. If it is already visible, the check
            // runs at once, because no Visibility change will follow.
            if (firstBodyVisible == 0 && headerItem == null)
            {
                if (Chat.LoadMoreBehavior == LoadMoreOption.Auto || Chat.LoadMoreBehavior == LoadMoreOption.AutoOnScroll)
                {
                    this.WireHeaderItemEvent();
                    if (headerItem != null)
                    {
                        if (headerItem.Visibility)
                        {
                            this.RaiseLoadMoreCommand();
                        }
                    }
                }
            }

            // The bottom check wins over the top check. With a header and 10 messages,
            // lastBodyVisible 10 reports the bottom, and otherwise firstBodyVisible 1 reports the
            // top.
            if (lastBodyVisible == totalCount - 1)
            {
                this.Chat.RaiseChatScrolledEvent(true, false, e);
            }
            else if (firstBodyVisible == headerCount)
            {
                this.Chat.RaiseChatScrolledEvent(false, true, e);
            }
            else
            {
                this.Chat.RaiseChatScrolledEvent(false, false, e);
            }
        }

        private void OnChatListViewItemHolding(object sender, ItemHoldingEventArgs e)
        {
            // Only record rows, which hold messages, raise message events; header, footer and
            // group rows are ignored.
            if (e.ItemType == ItemType.Record)
            {
                this.Chat.RaiseMessageLongPressed(e);
            }
        }

        private void OnChatListViewItemDoubleTapped(object sender, ItemDoubleTappedEventArgs e)
        {
            if (e.ItemType == ItemType.Record)
            {
                this.Chat.RaiseMessageDoubleTapped(e);
            }
        }

        private void OnChatListViewItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.ItemType == ItemType.Record)
            {
                this.Chat.RaiseMessageTapped(e);
            }
        }

        private void OnChatListViewSwiping(object sender, SwipingEventArgs e)
        {
            // Swipe events go to Chat without filtering by item type.
            this.Chat.RaiseMessageSwipingEvent(e);
        }

        private void OnChatListViewSwipeStarted(object sender, SwipeStartedEventArgs e)
        {
            this.Chat.RaiseMessageSwipeStartedEvent(e);
        }

        private void OnChatListViewSwipeEnded(object sender, SwipeEndedEventArgs e)
        {
            this.Chat.RaiseMessageSwipeEndedEvent(e);
        }

        #endregion
    }
}
