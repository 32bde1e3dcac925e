using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for text message.
    /// </summary>
    public interface ITextMessage : IMessage
    {
        /// <summary>
        /// Gets or sets the text in message.
        /// </summary>
        string Text { get; set; }
    }
}
