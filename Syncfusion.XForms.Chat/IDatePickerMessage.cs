using System;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for the date picker messages.
    /// </summary>
    public interface IDatePickerMessage : ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        DateTime SelectedDate { get; set; }
    }
}
