namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Enumerator represents the orientation of a suggestions.
    /// </summary>
    public enum SuggestionsOrientation
    {
        /// <summary>
        /// Set the vertical arrangement of suggestion collections in suggestion view.
        /// </summary>
        Vertical,

        /// <summary>
        /// Set the horizontal arrangement of suggestion collections in suggestion view.
        /// </summary>
        Horizontal
    }
}
