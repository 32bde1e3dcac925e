/*
 * Shows the author's avatar for an incoming message. The XAML part builds an AvatarView with
 * custom content and binds its image to Author.Avatar of the binding context. Dispose releases
 * that view.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a view to display the avatar of the incoming message in a chat system. 
    /// </summary>
    public partial class IncomingMessageAvatarView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IncomingMessageAvatarView"/> class.
        /// </summary>
        public IncomingMessageAvatarView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>       
        public void Dispose()
        {
            if (incomingAvatarIcon != null)
            {
                // The content is cleared before the field is dropped. On a second Dispose call the
                // null check skips this block.
                incomingAvatarIcon.Content = null;
                incomingAvatarIcon = null;
            }
        }
    }
}
