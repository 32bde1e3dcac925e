using System;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the base class for chat messages.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Gets or sets the author of the message.
        /// </summary>
        Author Author { get; set; }

        /// <summary>
        /// Gets or sets the timestamp of the message in UTC format. 
        /// </summary>
        DateTime DateTime { get; set; }

        /// <summary>
        /// Gets or sets the suggestions of the message. 
        /// </summary>
        ChatSuggestions Suggestions { get; set; }

        /// <summary>
        /// Gets or sets the user defined data.
        /// </summary>
        object Data { get; set; }

        /// <summary>
        /// Gets or sets the property whether Suggestions view is hidden after a user selects the suggested item. 
        /// </summary>
        bool IsSuggestionViewHiddenAfterSelection { get; set; }

        /// <summary>
        /// Gets or sets the property whether messages content is hidden after a user selects the suggested item.
        /// </summary>
        bool IsMessageContentHiddenAfterSelection { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to hide the message after its selection.
        /// </summary>
        bool HideAfterSelection { get; set; }

        /// <summary>
        /// Called when disposing the message.
        /// </summary>
        void Dispose();
    }
}
