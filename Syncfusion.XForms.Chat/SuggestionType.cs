namespace Syncfusion.XForms.Chat
{
	/// <summary>
	/// Enumerator represents the appearance of a suggestions.
	/// </summary>
	public enum SuggestionType
	{
		/// <summary>
		/// Set the filled background appearance to suggestion view.
		/// </summary>
		Inline,

        /// <summary>
        /// Set the outline appearance to suggestions view.
        /// </summary>
        Outline
	}
}
