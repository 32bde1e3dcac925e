using Syncfusion.SfCalendar.XForms;
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for the calendar messages.
    /// </summary>
    public interface ICalendarMessage : ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        DateTime SelectedDate { get; set; }

        /// <summary>
        /// Gets or sets the display mode view of calendar.
        /// </summary>
        ViewMode DisplayMode { get; set; }
    }
}
