using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Editor subclass carrying a flag that records whether the last entered key was Enter or
    /// Return.
    /// </summary>
    internal class EditorView: Editor
    {
        /// <summary>
        /// Sets or gets, whether entered key is Enter/Return.
        /// </summary>
        private bool enterKeyPressed;

        internal EditorView()
        {

        }

        /// <summary>
        /// Plain read-write flag; this class never resets it, so callers must clear it themselves.
        /// </summary>
        internal bool EnterKeyPressed
        {
            get { return enterKeyPressed; }
            set { enterKeyPressed = value; }
        }
    }
}
