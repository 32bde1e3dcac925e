using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for the time picker messages.
    /// </summary>
    public interface ITimePickerMessage : ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the selected time.
        /// </summary>
        TimeSpan SelectedTime { get; set; }
    }
}
