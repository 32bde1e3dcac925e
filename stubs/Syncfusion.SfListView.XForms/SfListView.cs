// Stand-in for the vendor's list view (Syncfusion.ListView.XForms.SfListView) built from Xamarin.Forms
// views: a ScrollView over a VisualContainer that holds one row per display item (and group
// header, header, load-more row and footer), each made from the item template. Taps and double taps
// come through the rows' gesture recognizers; a long press and a swipe, which Xamarin.Forms has no
// gesture for, come through SendItemHolding and SendSwipe, as a platform renderer would call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Syncfusion.DataSource.Extensions;
using Syncfusion.GridCommon.ScrollAxis;
using Xamarin.Forms;

namespace Syncfusion.ListView.XForms
{
    public enum AutoFitMode { None, Height, DynamicHeight }

    public enum SelectionMode { None, Single, SingleDeselect, Multiple }

    public enum LoadMoreOption { None, Manual, Auto, AutoOnScroll }

    public enum LoadMorePosition { Top, Bottom }

    public enum ScrollToPosition { MakeVisible, Start, Center, End }

    public enum ItemType { Record, Header, Footer, GroupHeader, LoadMore }

    public enum SwipeDirection { Left, Right }

    public enum Orientation { Vertical, Horizontal }

    public class ItemTappedEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }

        public ItemType ItemType { get; internal set; }

        public Point Position { get; internal set; }
    }

    public class ItemDoubleTappedEventArgs : ItemTappedEventArgs
    {
    }

    public class ItemHoldingEventArgs : ItemTappedEventArgs
    {
    }

    public class SwipeStartedEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }

        public SwipeDirection SwipeDirection { get; internal set; }

        public bool Cancel { get; set; }
    }

    public class SwipingEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }

        public SwipeDirection SwipeDirection { get; internal set; }

        public double SwipeOffSet { get; internal set; }

        public bool Handled { get; set; }
    }

    public class SwipeEndedEventArgs : EventArgs
    {
        public object ItemData { get; internal set; }

        public SwipeDirection SwipeDirection { get; internal set; }

        public double SwipeOffset { get; internal set; }
    }

    public class ListViewLoadedEventArgs : EventArgs
    {
    }

    // Pending scroll request that the list applies at its next layout.
    public class LayoutManager
    {
#pragma warning disable IDE0044, CS0649
        private int ScrollIndex = -1;
        private ScrollToPosition ScrollToPosition;
        private bool DisableAnimaion;
#pragma warning restore IDE0044, CS0649

        internal bool TakeRequest(out int index, out ScrollToPosition position)
        {
            index = ScrollIndex;
            position = ScrollToPosition;
            ScrollIndex = -1;
            DisableAnimaion = false;
            return index >= 0;
        }
    }

    public class ExtendedScrollView : ScrollView
    {
    }

    public class HeaderItem : ContentView
    {
        private bool visibility;

        internal DataTemplate Template { get; set; }

        public bool Visibility
        {
            get
            {
                return visibility;
            }

            internal set
            {
                if (visibility != value)
                {
                    visibility = value;
                    OnPropertyChanged();
                }
            }
        }
    }

    internal class ListViewItem : ContentView
    {
        internal object ItemData { get; set; }

        internal ItemType ItemType { get; set; }

        private View itemView;

        // The swiped item slides aside over its swipe view, which the row shows beneath it; reset
        // puts the item back alone.
        internal void ShowSwipe(View swipeView, double translation)
        {
            var item = itemView ?? Content;
            Content = null;
            (item.Parent as Grid)?.Children.Remove(item);
            item.TranslationX = translation;
            Content = swipeView == null ? item : new Grid { Children = { swipeView, item } };
            itemView = swipeView == null ? null : item;
        }
    }

    // Stacks the rows and records where each line starts.
    public class VisualContainer : Layout<View>
    {
        internal VisualContainer(SfListView listView)
        {
            ListView = listView;
        }

        public ScrollAxisBase ScrollRows { get; } = new ScrollAxisBase();

        internal SfListView ListView { get; }

        private bool Horizontal => ListView.Orientation == Orientation.Horizontal;

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            double along = 0, across = 0;
            foreach (var child in Children.Where(c => c.IsVisible))
            {
                var size = child.Measure(Horizontal ? double.PositiveInfinity : widthConstraint, Horizontal ? heightConstraint : double.PositiveInfinity, MeasureFlags.IncludeMargins).Request;
                along += Horizontal ? size.Width : size.Height;
                across = Math.Max(across, Horizontal ? size.Height : size.Width);
            }

            return new SizeRequest(Horizontal ? new Size(along, across) : new Size(double.IsInfinity(widthConstraint) ? across : widthConstraint, along));
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            ScrollRows.LineStarts.Clear();
            ScrollRows.LineSizes.Clear();
            double offset = 0;
            foreach (var child in Children)
            {
                double size = 0;
                if (child.IsVisible)
                {
                    var request = child.Measure(Horizontal ? double.PositiveInfinity : width, Horizontal ? height : double.PositiveInfinity, MeasureFlags.IncludeMargins).Request;
                    size = Horizontal ? request.Width : request.Height;
                    LayoutChildIntoBoundingRegion(child, Horizontal ? new Rectangle(x + offset, y, size, height) : new Rectangle(x, y + offset, width, size));
                }

                ScrollRows.LineStarts.Add(offset);
                ScrollRows.LineSizes.Add(size);
                offset += size;
            }

            ScrollRows.TotalExtent = offset;
        }
    }

    public class SfListView : Layout<View>, IDisposable
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(SfListView), null, propertyChanged: (b, o, n) => ((SfListView)b).DataSource.Source = n as IEnumerable);

        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty HeaderTemplateProperty =
            BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty FooterTemplateProperty =
            BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty LoadMoreTemplateProperty =
            BindableProperty.Create(nameof(LoadMoreTemplate), typeof(DataTemplate), typeof(SfListView), null, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty LoadMoreOptionProperty =
            BindableProperty.Create(nameof(LoadMoreOption), typeof(LoadMoreOption), typeof(SfListView), LoadMoreOption.None, propertyChanged: OnTemplateChanged);

        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(SfListView), false);

        public static readonly BindableProperty ItemSpacingProperty =
            BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness), propertyChanged: OnTemplateChanged);

        private readonly Dictionary<object, ListViewItem> recordRows = new Dictionary<object, ListViewItem>();
        private readonly ExtendedScrollView scrollView;
        private readonly VisualContainer container;
        private View stickyFooter;
        private ListViewItem swipedRow;
        private bool loaded;
        private LoadMorePosition loadMorePosition;

        public SfListView()
        {
            container = new VisualContainer(this);
            scrollView = new ExtendedScrollView { Content = container };
            scrollView.Scrolled += OnScrolled;
            Children.Add(scrollView);
            DataSource = new DataSource.DataSource();
            DataSource.Changed += OnDataSourceChanged;
        }

        public event EventHandler<ItemTappedEventArgs> ItemTapped;

        public event EventHandler<ItemDoubleTappedEventArgs> ItemDoubleTapped;

        public event EventHandler<ItemHoldingEventArgs> ItemHolding;

        public event EventHandler<SwipeStartedEventArgs> SwipeStarted;

        public event EventHandler<SwipingEventArgs> Swiping;

        public event EventHandler<SwipeEndedEventArgs> SwipeEnded;

        public event EventHandler<ListViewLoadedEventArgs> Loaded;

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }

        public DataTemplate FooterTemplate
        {
            get { return (DataTemplate)GetValue(FooterTemplateProperty); }
            set { SetValue(FooterTemplateProperty, value); }
        }

        public DataTemplate GroupHeaderTemplate
        {
            get { return (DataTemplate)GetValue(GroupHeaderTemplateProperty); }
            set { SetValue(GroupHeaderTemplateProperty, value); }
        }

        public DataTemplate LoadMoreTemplate
        {
            get { return (DataTemplate)GetValue(LoadMoreTemplateProperty); }
            set { SetValue(LoadMoreTemplateProperty, value); }
        }

        public LoadMoreOption LoadMoreOption
        {
            get { return (LoadMoreOption)GetValue(LoadMoreOptionProperty); }
            set { SetValue(LoadMoreOptionProperty, value); }
        }

        /// <summary>
        /// Here IsBusy only holds back the load-more command. No busy indicator appears in the
        /// load-more row, as it does in the vendor list.
        /// </summary>
        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        public Thickness ItemSpacing
        {
            get { return (Thickness)GetValue(ItemSpacingProperty); }
            set { SetValue(ItemSpacingProperty, value); }
        }

        public LoadMorePosition LoadMorePosition
        {
            get
            {
                return loadMorePosition;
            }

            set
            {
                loadMorePosition = value;
                RefreshView();
            }
        }

        public ICommand LoadMoreCommand { get; set; }

        public object LoadMoreCommandParameter { get; set; }

        /// <summary>
        /// This size is used only for a sticky footer. A footer placed among the rows takes its
        /// measured size instead.
        /// </summary>
        public double FooterSize { get; set; }

        public bool IsStickyFooter { get; set; }

        /// <summary>
        /// Stored only: group headers scroll away with their items here, unlike the vendor list,
        /// which can pin them.
        /// </summary>
        public bool IsStickyGroupHeader { get; set; }

        public bool AllowSwiping { get; set; }

        public double SwipeOffset { get; set; } = 100;

        public DataTemplate LeftSwipeTemplate { get; set; }

        public DataTemplate RightSwipeTemplate { get; set; }

        /// <summary>
        /// Stored only: each row takes its measured size, whereas the vendor list in None mode
        /// gives rows a fixed item size.
        /// </summary>
        public AutoFitMode AutoFitMode { get; set; }

        /// <summary>
        /// Stored only: a tap selects and highlights nothing here, unlike the vendor list.
        /// </summary>
        public SelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Stored only: the scroll bar shows as the inner ScrollView's platform default decides,
        /// whereas the vendor list hides it when this is false.
        /// </summary>
        public bool IsScrollBarVisible { get; set; }

        public Orientation Orientation
        {
            get
            {
                return scrollView.Orientation == ScrollOrientation.Horizontal ? Orientation.Horizontal : Orientation.Vertical;
            }

            set
            {
                scrollView.Orientation = value == Orientation.Horizontal ? ScrollOrientation.Horizontal : ScrollOrientation.Vertical;
            }
        }

        public DataSource.DataSource DataSource { get; }

        public LayoutManager LayoutManager { get; } = new LayoutManager();

        internal VisualContainer Container => container;

        internal ExtendedScrollView ScrollView => scrollView;

        private double Viewport => Orientation == Orientation.Horizontal ? scrollView.Width : scrollView.Height;

        private double Offset => Orientation == Orientation.Horizontal ? scrollView.ScrollX : scrollView.ScrollY;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The animated flag is ignored here, as in the other ScrollTo and in ResetSwipe. The
        /// position always jumps at once, whereas the vendor list can animate it.
        /// </summary>
        public void ScrollTo(double offset, bool animated)
        {
            double max = Math.Max(0, container.ScrollRows.TotalExtent - Math.Max(0, Viewport));
            offset = Math.Max(0, Math.Min(offset, max));
            if (Orientation == Orientation.Horizontal)
            {
                scrollView.SetScrolledPosition(offset, 0);
            }
            else
            {
                scrollView.SetScrolledPosition(0, offset);
            }
        }

        public void ScrollTo(object item, ScrollToPosition position, bool animated)
        {
            var row = recordRows.TryGetValue(item ?? string.Empty, out var found) ? found : null;
            ScrollToLine(container.Children.IndexOf(row), position);
        }

        public void RefreshListViewItem(int startIndex, int endIndex, bool canReload)
        {
            for (int index = Math.Max(0, startIndex); index <= endIndex && index < DataSource.DisplayItems.Count; index++)
            {
                recordRows.Remove(DataSource.DisplayItems[index]);
            }

            RefreshView();
        }

        public void ResetSwipe(bool animated)
        {
            if (swipedRow != null)
            {
                swipedRow.ShowSwipe(null, 0);
                swipedRow = null;
            }
        }

        // Called for a long press on the row that shows the item.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SendItemHolding(object itemData)
        {
            var row = container.Children.OfType<ListViewItem>().FirstOrDefault(r => Equals(r.ItemData, itemData));
            if (row != null)
            {
                ItemHolding?.Invoke(this, new ItemHoldingEventArgs { ItemData = row.ItemData, ItemType = row.ItemType, Position = new Point(row.X, row.Y) });
            }
        }

        // Called for a horizontal drag of the given length on the row that shows the item: positive
        // drags to the right, showing the left swipe template.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SendSwipe(object itemData, double distance)
        {
            if (!AllowSwiping || !recordRows.TryGetValue(itemData, out var row))
            {
                return;
            }

            var direction = distance > 0 ? SwipeDirection.Right : SwipeDirection.Left;
            var started = new SwipeStartedEventArgs { ItemData = itemData, SwipeDirection = direction };
            SwipeStarted?.Invoke(this, started);
            if (started.Cancel)
            {
                return;
            }

            ResetSwipe(false);
            double offset = Math.Min(Math.Abs(distance), SwipeOffset);
            // Swiping is raised once per call with the final offset, and SwipeEnded follows at
            // once. The vendor list raises Swiping repeatedly as the finger moves and SwipeEnded
            // when it lifts.
            var swiping = new SwipingEventArgs { ItemData = itemData, SwipeDirection = direction, SwipeOffSet = offset };
            Swiping?.Invoke(this, swiping);
            if (swiping.Handled)
            {
                return;
            }

            var template = direction == SwipeDirection.Right ? LeftSwipeTemplate : RightSwipeTemplate;
            var swipeView = CreateView(template, itemData);
            if (swipeView != null)
            {
                swipeView.WidthRequest = offset;
                swipeView.HorizontalOptions = direction == SwipeDirection.Right ? LayoutOptions.Start : LayoutOptions.End;
            }

            row.ShowSwipe(swipeView, direction == SwipeDirection.Right ? offset : -offset);
            swipedRow = row;
            SwipeEnded?.Invoke(this, new SwipeEndedEventArgs { ItemData = itemData, SwipeDirection = direction, SwipeOffset = offset });
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DataSource.Changed -= OnDataSourceChanged;
                scrollView.Scrolled -= OnScrolled;
                recordRows.Clear();
                container.Children.Clear();
            }
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            var size = container.Measure(widthConstraint, heightConstraint).Request;
            return new SizeRequest(new Size(double.IsInfinity(widthConstraint) ? size.Width : widthConstraint, Math.Min(size.Height, heightConstraint)));
        }

        // As on a device, the list is laid out only once its page gives it a size: until then an
        // added child just invalidates its measure instead of forcing a layout at -1 x -1.
        protected override void InvalidateLayout()
        {
            if (Width < 0 || Height < 0)
            {
                InvalidateMeasure();
                return;
            }

            base.InvalidateLayout();
        }

        protected override void LayoutChildren(double x, double y, double width, double height)
        {
            double footer = stickyFooter != null ? FooterSize : 0;
            LayoutChildIntoBoundingRegion(scrollView, new Rectangle(x, y, width, Math.Max(0, height - footer)));
            if (stickyFooter != null)
            {
                LayoutChildIntoBoundingRegion(stickyFooter, new Rectangle(x, y + height - footer, width, footer));
            }

            if (LayoutManager.TakeRequest(out int index, out var position))
            {
                ScrollToLine(index, position);
            }

            UpdateVisibleLines(false);
            if (!loaded)
            {
                loaded = true;
                Loaded?.Invoke(this, new ListViewLoadedEventArgs());
            }
        }

        private static void OnTemplateChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var listView = (SfListView)bindable;
            listView.recordRows.Clear();
            listView.RefreshView();
        }

        private void OnDataSourceChanged(object sender, EventArgs e)
        {
            RefreshView();
        }

        private void OnScrolled(object sender, ScrolledEventArgs e)
        {
            UpdateVisibleLines(true);
        }

        private void ScrollToLine(int line, ScrollToPosition position)
        {
            var rows = container.ScrollRows;
            if (line < 0 || line >= rows.LineStarts.Count)
            {
                return;
            }

            double start = rows.LineStarts[line], end = start + rows.LineSizes[line], viewport = Math.Max(0, Viewport);
            switch (position)
            {
                case ScrollToPosition.Start:
                    ScrollTo(start, false);
                    break;
                case ScrollToPosition.Center:
                    ScrollTo(start - ((viewport - (end - start)) / 2), false);
                    break;
                case ScrollToPosition.End:
                    ScrollTo(end - viewport, false);
                    break;
                default:
                    if (start < Offset)
                    {
                        ScrollTo(start, false);
                    }
                    else if (end > Offset + viewport)
                    {
                        ScrollTo(end - viewport, false);
                    }

                    break;
            }
        }

        private void UpdateVisibleLines(bool scrolled)
        {
            var rows = container.ScrollRows;
            rows.UpdateVisibleLines(Offset, Math.Max(0, Viewport));
            for (int line = 0; line < container.Children.Count; line++)
            {
                bool visible = rows.IsLineVisible(line, Offset, Math.Max(0, Viewport));
                if (container.Children[line] is HeaderItem header)
                {
                    header.Visibility = visible;
                }
                else if (visible && !IsBusy && container.Children[line] is ListViewItem row && row.ItemType == ItemType.LoadMore
                    && (LoadMoreOption == LoadMoreOption.Auto || (LoadMoreOption == LoadMoreOption.AutoOnScroll && scrolled)))
                {
                    ExecuteLoadMore();
                }
            }
        }

        private void ExecuteLoadMore()
        {
            if (LoadMoreCommand != null && LoadMoreCommand.CanExecute(LoadMoreCommandParameter))
            {
                LoadMoreCommand.Execute(LoadMoreCommandParameter);
            }
        }

        private void RefreshView()
        {
            var rows = new List<View>();
            if (HeaderTemplate != null)
            {
                // The header keeps its view while its template stays, as rows keep theirs.
                var header = container.Children.OfType<HeaderItem>().FirstOrDefault() ?? new HeaderItem();
                if (header.Template != HeaderTemplate)
                {
                    header.Template = HeaderTemplate;
                    header.Content = CreateView(HeaderTemplate, BindingContext);
                }

                rows.Add(header);
            }

            if (LoadMoreOption != LoadMoreOption.None && LoadMorePosition == LoadMorePosition.Top)
            {
                rows.Add(CreateLoadMoreRow());
            }

            var groups = DataSource.GroupDescriptors.Count > 0 ? DataSource.Groups : new List<GroupResult> { null };
            foreach (var group in groups)
            {
                if (group != null)
                {
                    rows.Add(CreateRow(GroupHeaderTemplate, group, ItemType.GroupHeader));
                }

                foreach (var item in group?.Items ?? DataSource.DisplayItems)
                {
                    if (!recordRows.TryGetValue(item, out var row))
                    {
                        row = CreateRow(ItemTemplate, item, ItemType.Record);
                        row.Padding = ItemSpacing;
                        recordRows[item] = row;
                    }

                    rows.Add(row);
                }
            }

            foreach (var removed in recordRows.Keys.Except(DataSource.DisplayItems).ToList())
            {
                recordRows.Remove(removed);
            }

            if (LoadMoreOption != LoadMoreOption.None && LoadMorePosition == LoadMorePosition.Bottom)
            {
                rows.Add(CreateLoadMoreRow());
            }

            if (stickyFooter != null)
            {
                Children.Remove(stickyFooter);
                stickyFooter = null;
            }

            if (FooterTemplate != null)
            {
                var footer = CreateView(FooterTemplate, BindingContext);
                if (IsStickyFooter)
                {
                    stickyFooter = footer;
                    Children.Add(footer);
                }
                else
                {
                    rows.Add(footer);
                }
            }

            container.Children.Clear();
            foreach (var row in rows.Where(r => r != null))
            {
                container.Children.Add(row);
            }
        }

        private ListViewItem CreateLoadMoreRow()
        {
            var row = CreateRow(LoadMoreTemplate ?? new DataTemplate(() => new Label { Text = "Load More" }), null, ItemType.LoadMore);
            row.BindingContext = BindingContext;
            return row;
        }

        private ListViewItem CreateRow(DataTemplate template, object data, ItemType type)
        {
            var row = new ListViewItem { ItemData = data, ItemType = type, Content = CreateView(template, data) };
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => OnRowTapped(row);
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            doubleTap.Tapped += (sender, e) => ItemDoubleTapped?.Invoke(this, new ItemDoubleTappedEventArgs { ItemData = row.ItemData, ItemType = row.ItemType, Position = new Point(row.X, row.Y) });
            row.GestureRecognizers.Add(tap);
            row.GestureRecognizers.Add(doubleTap);
            return row;
        }

        private void OnRowTapped(ListViewItem row)
        {
            if (row.ItemType == ItemType.LoadMore && !IsBusy)
            {
                ExecuteLoadMore();
            }

            ItemTapped?.Invoke(this, new ItemTappedEventArgs { ItemData = row.ItemData, ItemType = row.ItemType, Position = new Point(row.X, row.Y) });
        }

        private View CreateView(DataTemplate template, object data)
        {
            if (template is DataTemplateSelector selector)
            {
                template = selector.SelectTemplate(data, this);
            }

            if (template == null)
            {
                return null;
            }

            var content = template.CreateContent();
            var view = content as View ?? (content as ViewCell)?.View;
            if (view != null && data != null)
            {
                view.BindingContext = data;
            }

            return view;
        }
    }
}

namespace Syncfusion.ListView.XForms.Helpers
{
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }
    }
}

namespace Syncfusion.ListView.XForms.Control.Helpers
{
    public static class SfListViewHelper
    {
        public static VisualContainer GetVisualContainer(SfListView listView)
        {
            return listView.Container;
        }

        public static ExtendedScrollView GetScrollView(SfListView listView)
        {
            return listView.ScrollView;
        }
    }
}
