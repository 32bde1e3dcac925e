using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Suggestions view is a view containing collection of suggestions text to assist users in composing messages conveniently.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuggestionsListView : SfListView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SuggestionsListView"/> class.
        /// </summary>
        public SuggestionsListView()
        {
            InitializeComponent();
            // Bound here: the converter is defined in Resources, after the root's attributes are read.
            SetBinding(ItemSpacingProperty, new Binding(".", converter: (IValueConverter)Resources["SuggestionItemSpacingConverter"], converterParameter: this));
        }

        #region Internal Method
        /// <summary>   
        /// Binds the background color and defines the item template for chat suggestion view.
        /// </summary>
        internal void DefineTemplateAndSetStyle(MilaTra chat)
        {
            // The background follows the chat style through a binding, so later changes to
            // SuggestionListBackgroundColor repaint the list without rebuilding it.
            suggestionsList.SetBinding(SfListView.BackgroundColorProperty, new Binding("SuggestionListBackgroundColor", source: chat.ChatStyle));
            // Each realized item gets its own SuggestionItem, built with this list and chat so its
            // shape and colors can be bound per item.
            suggestionsList.ItemTemplate = new DataTemplate(() =>
            {
                SuggestionItemView view = new SuggestionItemView();
                view.DefineTemplate(suggestionsList, chat);
                return view;
            });
        }
        #endregion
    }
}
