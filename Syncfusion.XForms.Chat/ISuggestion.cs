using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for suggestions.
    /// </summary>
    public interface ISuggestion
    {
        /// <summary>
        /// Gets or sets the text suggestion.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Gets or sets the image suggestion.
        /// </summary>
        ImageSource Image { get; set; }
    }
}
