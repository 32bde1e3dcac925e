using Syncfusion.ListView.XForms;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Suggestion item view is a view containing the layout design like image and text of suggestion. 
    /// </summary>
    public class SuggestionItemView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SuggestionItemView"/> class.
        /// </summary>
        public SuggestionItemView()
        {

        }

        /// <summary>
        /// Sets the suggestion item as the content of the suggestion item view.
        /// </summary>
        internal void DefineTemplate(SfListView suggestionsList, MilaTra chat)
        {
            // A new SuggestionItem is created on every call, replacing any previous content of
            // this view.
            SuggestionItem suggestionItem = new SuggestionItem(suggestionsList, chat);
            this.Content = suggestionItem;
        }
    }
}
