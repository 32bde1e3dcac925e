using Syncfusion.XForms.Chat;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Chat.Internals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
	/// <summary>
	/// This is a internal view class for OutgoingMessageAvatarView.
	/// </summary>
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OutgoingMessageAvatarView : ContentView
    {
        #region constructor

        /// <summary>
        /// Constructor for OutgoingMessageAvatarView class
        /// </summary>
        public OutgoingMessageAvatarView()
        {
            // Assigns outgoingAvatarIcon from the XAML; until this runs the field is null.
            InitializeComponent();
        }

		/// <summary>
		/// This method is called when the component is disposed.
		/// </summary> 
		public void Dispose()
        {
            // The null check lets Dispose run more than once; later calls do nothing.
            if (outgoingAvatarIcon != null)
            {
                outgoingAvatarIcon.Content = null;
                outgoingAvatarIcon = null;
            }
        }
        #endregion
    }
}
