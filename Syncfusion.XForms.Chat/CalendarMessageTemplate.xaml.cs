/*
 * Shows a chat message that holds a month-view calendar, where picking a date sends that date as
 * text through the chat's send command. If that command reports the send as handled, nothing else
 * changes; otherwise the message body is hidden or shown according to the message's own setting
 * and its list row is refreshed. SetStyle wires the calendar and border to the chat style and
 * message state. Dispose detaches the selection handler before disposing the calendar.
 */
using System;
using Syncfusion.ListView.XForms.Helpers;
using Syncfusion.SfCalendar.XForms;
using SelectionChangedEventArgs = Syncfusion.SfCalendar.XForms.SelectionChangedEventArgs;
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Incoming calendar template
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalendarMessageTemplate : BaseMessageTemplate
    {
        /// <summary>
        /// To check the dispose condition
        /// </summary>
        private bool alreadyDisposed = false;

        /// <summary>
        /// Initializes a new instance of CalendarMessageTemplate.
        /// </summary>
        public CalendarMessageTemplate()
        {
            this.InitializeComponent();

            this.textMessageContainer.Padding = new Thickness(0, 0, 0, 8);

            if (Device.RuntimePlatform == Device.iOS)
            {
                this.calendar.MonthViewSettings.SelectionRadius = 10;
            }
            else
            {
                this.calendar.MonthViewSettings.SelectionRadius = 15;
            }
        }

        /// <summary>
        /// To Set Style
        /// </summary>
        protected override void SetStyle()
        {
            base.SetStyle();
            this.calendar.SetBinding(BackgroundColorProperty, new Binding("CalendarBackgroundColor", mode: BindingMode.Default, converter: null, converterParameter: null, stringFormat: null, source: this.Chat.ChatStyle));
            // The converter gets the main grid as its parameter to work out the border's corner
            // shape.
            this.actualMessageBorder.SetBinding(SfBorder.CornerRadiusProperty, new Binding(path: ".", mode: BindingMode.Default, converter: new BorderShapeConverter(), converterParameter: this.mainGrid, stringFormat: null, source: null));
            // An explicit source is given, so this reads the BindingContext that is current when
            // SetStyle runs, not a later one.
            this.actualMessageBorder.SetBinding(IsVisibleProperty, new Binding("IsMessageContentHiddenAfterSelection", mode: BindingMode.Default, converter: new InverseBoolConverter(), converterParameter: null, stringFormat: null, source: this.BindingContext));
        }

        /// <summary>
        /// To perform calendar dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls do nothing.
            if (!alreadyDisposed)
            {
                if (disposing && this.calendar != null)
                {
                    // Unhooks the handler before disposal so a disposed calendar cannot call back
                    // into this template.
                    this.calendar.SelectionChanged -= this.OnCalendarSelectionChanged;
                    this.calendar.Dispose();
                    this.calendar = null;
                }
                base.Dispose(disposing);
                alreadyDisposed = true;
            }
        }

        /// <summary>
        /// To perform calendar selection changed option
        /// </summary>
        private void OnCalendarSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var calendarMessage = this.BindingContext as CalendarMessage;
            // Only the first newly added date is sent, as full weekday, two-digit day, full month
            // name and four-digit year.
            var isHandled = this.Chat.RaiseSendButtonCommand(e.DateAdded[0].ToString("dddd, dd MMMM yyyy"));
            if (!isHandled)
            {
                calendarMessage.IsMessageContentHiddenAfterSelection = calendarMessage.HideAfterSelection;
                this.actualMessageBorder.IsVisible = !calendarMessage.HideAfterSelection;
                // Finds the message's position among the displayed items so only that row is
                // redrawn.
                var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(calendarMessage);
                this.Chat.ChatListView.RefreshListViewItem(index, index, false);
            }
        }
    }
}
