using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for a text message that carries a link address in Url.
    /// </summary>
    public interface IHyperlinkMessage : ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the URL of the hyperlink message. 
        /// </summary>
        /// <value>The URL.</value>
        string Url { get; set; }
    }
}
