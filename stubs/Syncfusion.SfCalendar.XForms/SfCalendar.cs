// Stand-in for the vendor's calendar (Syncfusion.SfCalendar.XForms.SfCalendar): shows the days of
// the selected date's month; tapping a day selects it and raises SelectionChanged. Setting
// SelectedDate from code moves the selection without raising it.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.SfCalendar.XForms
{
    public enum ViewMode
    {
        MonthView,
        YearView,
        Decade,
        Century,
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public IList<DateTime> DateAdded { get; internal set; }

        public IList<DateTime> DateRemoved { get; internal set; }
    }

    public class MonthViewSettings : BindableObject
    {
        public Color HeaderTextColor { get; set; }

        public Color DateSelectionColor { get; set; }

        public Color CurrentMonthTextColor { get; set; }

        public double DayFontSize { get; set; }

        public double HeaderFontSize { get; set; }

        public double SelectionRadius { get; set; }
    }

    public class SfCalendar : ContentView, IDisposable
    {
        public static readonly BindableProperty ViewModeProperty =
            BindableProperty.Create(nameof(ViewMode), typeof(ViewMode), typeof(SfCalendar), ViewMode.MonthView);

        public static readonly BindableProperty SelectedDateProperty =
            BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfCalendar), null, propertyChanged: (bindable, oldValue, newValue) => ((SfCalendar)bindable).ShowMonth());

        public SfCalendar()
        {
            ShowMonth();
        }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        public ViewMode ViewMode
        {
            get { return (ViewMode)GetValue(ViewModeProperty); }
            set { SetValue(ViewModeProperty, value); }
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        public MonthViewSettings MonthViewSettings { get; set; } = new MonthViewSettings();

        public void Dispose()
        {
            SelectionChanged = null;
            Content = null;
        }

        /// <summary>
        /// This method reads neither ViewMode nor MonthViewSettings. It always draws a plain month
        /// grid with no selection mark, whereas the vendor calendar switches views and applies
        /// those colours and sizes.
        /// </summary>
        private void ShowMonth()
        {
            var shown = (SelectedDate ?? DateTime.Today).Date;
            var month = new DateTime(shown.Year, shown.Month, 1);
            var days = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
            int offset = (int)month.DayOfWeek;
            for (var day = month; day.Month == month.Month; day = day.AddDays(1))
            {
                var label = new Label { Text = day.Day.ToString(), HorizontalTextAlignment = TextAlignment.Center };
                var date = day;
                var tap = new TapGestureRecognizer();
                tap.Tapped += (sender, e) => OnDayTapped(date);
                label.GestureRecognizers.Add(tap);
                int cell = offset + day.Day - 1;
                days.Children.Add(label, cell % 7, cell / 7);
            }

            Content = new StackLayout { Children = { new Label { Text = month.ToString("MMMM yyyy") }, days } };
        }

        private void OnDayTapped(DateTime date)
        {
            var removed = SelectedDate.HasValue ? new List<DateTime> { SelectedDate.Value } : new List<DateTime>();
            SelectedDate = date;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs { DateAdded = new List<DateTime> { date }, DateRemoved = removed });
        }
    }
}
