using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for card messages.
    /// </summary>
    public interface ICardMessage: ITextMessage, IMessage
    {
        /// <summary>
        /// Gets or sets the collection of cards.
        /// </summary>
        IList<Card>Cards { get; set; }

    }
}
