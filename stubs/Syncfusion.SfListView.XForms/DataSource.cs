// Stand-in for the vendor's data source (Syncfusion.DataSource): wraps a source collection and keeps
// DisplayItems, the sorted view of it, and its groups, in step with the source's changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Syncfusion.DataSource.Extensions;

namespace Syncfusion.DataSource
{
    public enum LiveDataUpdateMode
    {
        Default,
        AllowDataShaping,
    }

    public class GroupDescriptor
    {
        public string PropertyName { get; set; }

        public Func<object, object> KeySelector { get; set; }
    }

    public class SortDescriptor
    {
        public string PropertyName { get; set; }

        public IComparer<object> Comparer { get; set; }
    }

    public class DisplayItems : ObservableCollection<object>
    {
        internal void ResetTo(IEnumerable<object> items)
        {
            Items.Clear();
            foreach (var item in items)
            {
                Items.Add(item);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }

    public class DataSource : IDisposable
    {
        private IEnumerable source;
        private int initCount;

        public DataSource()
        {
            GroupDescriptors.CollectionChanged += (sender, e) => Refresh();
            SortDescriptors.CollectionChanged += (sender, e) => Refresh();
        }

        internal event EventHandler Changed;

        public IEnumerable Source
        {
            get
            {
                return source;
            }

            set
            {
                if (source is INotifyCollectionChanged oldSource)
                {
                    oldSource.CollectionChanged -= OnSourceCollectionChanged;
                }

                source = value;
                if (source is INotifyCollectionChanged newSource)
                {
                    newSource.CollectionChanged += OnSourceCollectionChanged;
                }

                Refresh();
            }
        }

        public DisplayItems DisplayItems { get; } = new DisplayItems();

        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptor>();

        public ObservableCollection<SortDescriptor> SortDescriptors { get; } = new ObservableCollection<SortDescriptor>();

        public LiveDataUpdateMode LiveDataUpdateMode { get; set; }

        public IList<GroupResult> Groups { get; private set; } = new List<GroupResult>();

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0 && --initCount == 0)
            {
                Refresh();
            }
        }

        public void Dispose()
        {
            Source = null;
            Changed = null;
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (initCount > 0)
            {
                return;
            }

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    int index = e.NewStartingIndex;
                    foreach (var item in e.NewItems)
                    {
                        if (SortDescriptors.Count > 0)
                        {
                            // Without data shaping a new item goes to the end until the next refresh.
                            DisplayItems.Insert(LiveDataUpdateMode == LiveDataUpdateMode.AllowDataShaping ? SortedIndexOf(item) : DisplayItems.Count, item);
                        }
                        else
                        {
                            DisplayItems.Insert(index < 0 || index > DisplayItems.Count ? DisplayItems.Count : index++, item);
                        }
                    }

                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (var item in e.OldItems)
                    {
                        DisplayItems.Remove(item);
                    }

                    break;
                case NotifyCollectionChangedAction.Replace:
                    int oldIndex = DisplayItems.IndexOf(e.OldItems[0]);
                    if (oldIndex < 0)
                    {
                        Refresh();
                        return;
                    }

                    DisplayItems[oldIndex] = e.NewItems[0];
                    break;
                default:
                    Refresh();
                    return;
            }

            UpdateGroups();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private int SortedIndexOf(object item)
        {
            int index = 0;
            while (index < DisplayItems.Count && Compare(DisplayItems[index], item) <= 0)
            {
                index++;
            }

            return index;
        }

        private int Compare(object x, object y)
        {
            foreach (var descriptor in SortDescriptors)
            {
                int result = descriptor.Comparer != null
                    ? descriptor.Comparer.Compare(x, y)
                    : Comparer.Default.Compare(ReadProperty(x, descriptor.PropertyName), ReadProperty(y, descriptor.PropertyName));
                if (result != 0)
                {
                    return result;
                }
            }

            return 0;
        }

        private void Refresh()
        {
            if (initCount > 0)
            {
                return;
            }

            var items = (source ?? Enumerable.Empty<object>()).Cast<object>().ToList();
            if (SortDescriptors.Count > 0)
            {
                items = items.OrderBy(item => item, Comparer<object>.Create(Compare)).ToList();
            }

            DisplayItems.ResetTo(items);
            UpdateGroups();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateGroups()
        {
            // Only the first group descriptor is used, so groups never nest. The vendor data
            // source nests a further level for each further descriptor.
            var descriptor = GroupDescriptors.FirstOrDefault();
            if (descriptor == null)
            {
                Groups = new List<GroupResult>();
                return;
            }

            var groups = new List<GroupResult>();
            foreach (var item in DisplayItems)
            {
                var key = descriptor.KeySelector != null ? descriptor.KeySelector(item) : ReadProperty(item, descriptor.PropertyName);
                var group = groups.FirstOrDefault(g => Equals(g.Key, key));
                if (group == null)
                {
                    group = new GroupResult(key);
                    groups.Add(group);
                }

                group.Items.Add(item);
            }

            if (SortDescriptors.Count > 0)
            {
                groups = groups.OrderBy(group => (object)group, Comparer<object>.Create(Compare)).ToList();
            }

            Groups = groups;
        }

        private static object ReadProperty(object item, string name)
        {
            return name == null ? item : item?.GetType().GetProperty(name)?.GetValue(item);
        }
    }
}

namespace Syncfusion.DataSource.Extensions
{
    public class GroupResult
    {
        internal GroupResult(object key)
        {
            Key = key;
        }

        public object Key { get; }

        public IList<object> Items { get; } = new List<object>();
    }
}
