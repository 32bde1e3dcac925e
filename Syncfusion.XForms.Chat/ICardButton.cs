namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for a button present in ICard.
    /// </summary>
    public interface ICardButton
    {
        /// <summary>
        /// Gets or sets the title of the ICardButton.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets or sets the value of ICardButton.
        /// </summary>
        string Value { get; set; }
    }
}
