using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// An Editor that also carries an enter-key flag; storing that flag is all it adds.
    /// </summary>
    public class ChatEditorView : Editor
    {
        /// <summary>
        /// Stores enter key pressed value. 
        /// </summary>
        private bool enterKeyPressed;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatEditorView" /> class.
        /// </summary>
        public ChatEditorView()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether the enter key is pressed.
        /// </summary>
        /// <value><c>true</c> if enter key is pressed; otherwise, <c>false</c>.</value>
        internal bool EnterKeyPressed
        {
            get { return enterKeyPressed; }
            set { enterKeyPressed = value; }
        }
    }
}
