using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for image message.
    /// </summary>
    public interface IImageMessage : ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the size for the image, given as a width and height pair.
        /// </summary>
        Size Size { get; set; }

        /// <summary>
        /// Gets or sets the aspect value for image.
        /// </summary>
        /// <value>The aspect.</value>
        Aspect Aspect { get; set; }

        /// <summary>
        /// Gets or sets the image source.
        /// </summary>
        /// <value>The source.</value>
        ImageSource Source { get; set; }
    }
}
