namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Maps between app-defined data objects and chat messages in both directions, with the chat
    /// passed in for context.
    /// </summary>
    public interface IChatMessageConverter
    {
        /// <summary>
        /// Converts the given user defined data to chat message.
        /// </summary>
        /// <returns>IMessage.</returns>
        IMessage ConvertToChatMessage(object data, MilaTra chat);

        /// <summary>
        /// Converts the given chat message to user defined data.
        /// </summary>
        /// <returns>The user defined data.</returns>
        object ConvertToData(object chatMessage, MilaTra chat);
    }
}
