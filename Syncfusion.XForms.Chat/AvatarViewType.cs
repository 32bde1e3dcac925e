namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Selects whether an avatar shows an image or text.
    /// </summary>
    public enum AvatarViewType
    {
        /// <summary>
        /// Set the Image as type of avatar view.
        /// </summary>
        Image,

        /// <summary>
        /// Set the Text as type of avatar view.
        /// </summary>
        Text
    }
}
