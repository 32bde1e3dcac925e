namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Enumerator represents the shapes of the message.
    /// </summary>
    public enum MessageShape
    {
        /// <summary>
        /// Set the Rectangle shape to the message.
        /// </summary>
        Rectangle,

        /// <summary>
        /// Set the rounded rectangle shape to the message.
        /// </summary>
        RoundedRectangle,

        /// <summary>
        /// Set the Tear drop shape to the message.
        /// </summary>
        TearDrop,

        /// <summary>
        /// Set the dual Tear drop shape to the message.
        /// </summary>
        DualTearDrop,
    }
}
