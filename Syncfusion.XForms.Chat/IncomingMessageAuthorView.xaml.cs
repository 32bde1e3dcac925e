using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the control that display author name in incoming message.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IncomingMessageAuthorView : ContentView
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="IncomingMessageAuthorView"/> class.
        /// </summary>
        public IncomingMessageAuthorView()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set style to the view.
        /// </summary>
        internal void SetStyle(MilaTra chat)
        {
            // Until a caller runs this, the label keeps its default look. The chat must not be
            // null. Bindings use ChatStyle as their source, so style changes update the label,
            // while Text stays bound to Author.Name of the BindingContext.
            this.authorNameLabel.SetBinding(Label.TextColorProperty, new Binding("IncomingMessageAuthorTextColor", source: chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageAuthorFontAttributes", source: chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageAuthorFontSize", source: chat.ChatStyle));
            this.authorNameLabel.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageAuthorFontFamily", source: chat.ChatStyle));
        }
        #endregion

    }
}
