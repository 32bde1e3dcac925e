/*
 * Builds the view for one suggestion entry: a bordered two-column grid with a round avatar bound
 * to the item's "Image" and a centered label bound to its "Text". Colors, fonts and the list
 * background come from bindings to the chat's ChatStyle. Two converters decide the border's corner
 * radius, with the suggestions list as their parameter, and whether the avatar column shows.
 * Dispose tears the visual tree down once and then ignores later calls.
 */
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Border;
using System;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class SuggestionItem : ContentView, IDisposable
    {
        #region Fields
        private SfBorder suggestionItemBorder;
        private Grid suggestionItemView;
        private StackLayout stackLayout;
        private SfAvatarView image;
        /// <summary>
        /// Set on the first Dispose(bool) call, whatever its argument, so repeat calls do no more
        /// work.
        /// </summary>
        private bool alreadyDisposed = false;
        #endregion

        #region Constructor
        public SuggestionItem(SfListView suggestionsList, MilaTra chat)
        {
            suggestionItemBorder = new SfBorder();
            suggestionItemBorder.BorderWidth = 1;
            suggestionItemView = new Grid();
            suggestionItemView.ColumnSpacing = 16;
            suggestionItemView.HeightRequest = 36;
            // The Auto column sizes to the 32-wide avatar plus its padding, and the Star column
            // gives the label all remaining width; they hold stackLayout and text in that order.
            suggestionItemView.ColumnDefinitions = new ColumnDefinitionCollection { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = GridLength.Star } };
            suggestionItemView.Padding = new Thickness(0, 0, 16, 0);
            stackLayout = new StackLayout();
            stackLayout.Padding = new Thickness(2, 1, 0, 1);
            stackLayout.HeightRequest = 36;
            image = new SfAvatarView();
            image.SetBinding(SfAvatarView.ImageSourceProperty, "Image");
            image.ContentType = ContentType.Custom;
            image.WidthRequest = 32;
            image.BorderWidth = 0;
            image.HeightRequest = 32;
            // A radius of 16, half of the 32 width and height, makes the avatar render as a
            // circle.
            image.CornerRadius = 16;
            image.HorizontalOptions = LayoutOptions.Center;
            image.VerticalOptions = LayoutOptions.Center;
            stackLayout.Children.Add(image);
            Label text = new Label();
            text.SetBinding(Label.TextProperty, "Text");
            text.HorizontalTextAlignment = TextAlignment.Center;
            text.VerticalTextAlignment = TextAlignment.Center;
            // These local color and font values stand only until the ChatStyle bindings below, set
            // on the same properties, take effect.
            text.TextColor = Color.FromHex("#0680F8");
            text.FontFamily = "Roboto-Regular";
            text.VerticalOptions = LayoutOptions.Center;
            text.HorizontalOptions = LayoutOptions.Center;
            // The "." path hands the item's whole BindingContext to the converter, and the
            // suggestions list goes along as the converter parameter.
            suggestionItemBorder.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", converter: new SuggestionItemBorderShapeConverter(), converterParameter: suggestionsList));
            suggestionItemBorder.SetBinding(SfBorder.BorderColorProperty, new Binding("SuggestionListItemBorderColor", source: chat.ChatStyle));
            // Visibility is bound on the stack rather than on the avatar, so the converter can
            // hide the whole avatar column for an item.
            stackLayout.SetBinding(IsVisibleProperty, new Binding(".", converter: new SuggestionItemImageVisibilityConverter()));
            text.SetBinding(Label.TextColorProperty, new Binding("SuggestionListItemTextColor", source: chat.ChatStyle));
            text.SetBinding(Label.FontAttributesProperty, new Binding("SuggestionListItemFontAttributes", source: chat.ChatStyle));
            text.SetBinding(Label.FontSizeProperty, new Binding("SuggestionListItemFontSize", source: chat.ChatStyle));
            text.SetBinding(Label.FontFamilyProperty, new Binding("SuggestionListItemFontFamily", source: chat.ChatStyle));
            suggestionItemView.SetBinding(Grid.BackgroundColorProperty, new Binding("SuggestionListItemBackgroundColor", source: chat.ChatStyle));
            // The "Image" and "Text" bindings above resolve against the BindingContext this view
            // inherits from its list item.
            suggestionItemView.Children.Add(stackLayout, 0, 0);
            suggestionItemView.Children.Add(text, 1, 0);
            suggestionItemBorder.Content = suggestionItemView;
            this.Padding = 0;
            this.Margin =0;
            this.Content = suggestionItemBorder;
        }
        #endregion

        #region Public Methods
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Protected Methods
        protected virtual void Dispose(bool disposing)
        {
            if (!alreadyDisposed)
            {
                if (disposing)
                {
                    // Clearing the grid first detaches stackLayout and the label before the border
                    // and this view drop their content.
                    suggestionItemView.Children.Clear();

                    if (image != null)
                    {
                        image.Content = null;
                        image = null;
                    }

                    if (suggestionItemBorder != null)
                    {
                        suggestionItemBorder.Content = null;
                        suggestionItemBorder = null;
                    }

                    this.Content = null;
                }

                alreadyDisposed = true;
            }
        }
        #endregion
    }
}
