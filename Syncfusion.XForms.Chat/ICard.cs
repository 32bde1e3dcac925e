using System.Collections.Generic;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for ICard.
    /// </summary>
    public interface ICard
    {
        /// <summary>
        /// Gets or sets the title of the ICard.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the description of the ICard.
        /// </summary>
        string Description { get; set; }

        /// <summary>
        /// Gets or sets the sub title of the ICard.
        /// </summary>
        string Subtitle { get; set; }

        /// <summary>
        /// Gets or sets the image of the ICard.
        /// </summary>
        ImageSource Image { get; set; }

        /// <summary>
        /// Gets or sets the collection of buttons.
        /// </summary>
        IList<CardButton> Buttons { get; set; }
    }
}
