using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a hyperlink label. 
    /// </summary>
    internal class HyperlinkLabel : Label
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of <see cref="HyperlinkLabel" /> object.
        /// </summary>
        public HyperlinkLabel()
        {
        }

        #endregion
    }
}
