/*
 * Renders a chat message whose content is a set of cards. Each card is a framed view with an
 * image, title, subtitle, description and buttons, stacked in cardStackView through a
 * bindable-layout item template, and a tap on a card is passed on to the chat's card-tapped event.
 * SetStyle lays out the message grid, builds that template and binds the border's visibility. It
 * reads Chat.ChatListView and Chat.ChatStyle, so Chat must be set before it runs. Dispose clears
 * the generated card views and releases cardMessageList.
 */
using Syncfusion.XForms.Border;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Defines card message templates.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardMessageTemplate : BaseMessageTemplate
    {
        #region Private Fields

        /// <summary>
        /// A value indicating whether this instance is already disposed.
        /// </summary>
        private bool alreadyDisposed = false;

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="CardMessageTemplate" /> class.
        /// </summary>
        public CardMessageTemplate()
        {
            InitializeComponent();
            // InitializeComponent must run first because it creates textMessageContainer; the
            // padding leaves 8 units only below the text.
            this.textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
        }

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose the managed resources or not</param>
        protected override void Dispose(bool disposing)
        {
            // The flag turns any later Dispose call into a no-op, so the cleanup runs at most
            // once.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    // The rows are dropped only when disposing is true, and the message by the base
                    // cleanup below; a finalizer call skips them and just sets the flags.
                    // Clearing the generated card views lets their tap handlers, which point back
                    // at this template, go with them.
                    this.cardStackView.Children.Clear();
                    if (this.cardMessageList != null)
                    {
                        // The content is detached before the field is dropped, and the null check
                        // lets a list that was never created pass through.
                        this.cardMessageList.Content = null;
                        this.cardMessageList = null;
                    }
                }

                // The flag is set only after the base cleanup returns, so if that cleanup throws,
                // a later call runs the whole sequence again.
                base.Dispose(disposing);
                alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Sets the style to all view
        /// </summary>
        protected override void SetStyle()
        {
            base.SetStyle();
            this.fullMessageView.ColumnDefinitions.Clear();
            this.fullMessageView.ColumnDefinitions = new ColumnDefinitionCollection()
            {
                new ColumnDefinition()
                {
                    // The first column takes 80% of the list width less 60; for a list 360 wide
                    // that is (360 - 60) * 0.8 = 240, and the star column gets the rest.
                    Width = new GridLength((this.Chat.ChatListView.Width - 60) * .8)
                },
                new ColumnDefinition()
                {
                    Width = GridLength.Star
                }
            };

            // The border spans both columns, so it is not held to the 80% column.
            Grid.SetColumnSpan(this.actualMessageBorder, 2);
            this.DefineCardTemplate();

            // The binding source is whatever BindingContext holds when SetStyle runs, and the
            // inverse converter hides the border when IsMessageContentHiddenAfterSelection is
            // true.
            this.actualMessageBorder.SetBinding(View.IsVisibleProperty, new Binding("IsMessageContentHiddenAfterSelection"
            , converter: new ListView.XForms.Helpers.InverseBoolConverter(), source: this.BindingContext));
        }

        private void DefineCardTemplate()
        {
            // The factory runs once per card item, so each card gets its own views and tap
            // handler. Bindings with no source resolve against the card item, while the styling
            // bindings read from Chat.ChatStyle.
            var template = new DataTemplate(() =>
            {
                var frame = new Frame() { Padding = 0, HasShadow = false, CornerRadius = 4, BorderColor = Color.FromHex("#33000000") };
                frame.SetBinding(Frame.BackgroundColorProperty, new Binding("CardBackgroundColor", source: this.Chat.ChatStyle));

                var stackview = new StackLayout() { WidthRequest = 260, Spacing = 0, BackgroundColor = Color.Transparent };

                var cardImage = new Image() { HeightRequest = 177, Margin = new Thickness(1, 1, 1, 0), Aspect = Aspect.AspectFill };
                cardImage.SetBinding(Image.SourceProperty, new Binding("Image"));
                // The converter derives the image's visibility from the same Image value that
                // supplies its source.
                cardImage.SetBinding(Image.IsVisibleProperty, new Binding("Image", converter: new CardImageVisibilityConverter() ));

                // The rows hold the title, subtitle, description and buttons in that order. Only
                // the description row is star-sized, so it takes any height left over.
                var cardGridview = new Grid()
                { 
                    Padding = 16,
                    RowSpacing = 4,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto },
                    }
                };

                var cardTitle = new Label() {HorizontalOptions = LayoutOptions.StartAndExpand, LineBreakMode = LineBreakMode.TailTruncation, MinimumHeightRequest = 21 };
                cardTitle.SetBinding(Label.TextColorProperty, new Binding("CardTitleTextColor", source: this.Chat.ChatStyle));
                cardTitle.SetBinding(Label.FontSizeProperty, new Binding("CardTitleFontSize", source: this.Chat.ChatStyle));
                cardTitle.SetBinding(Label.FontFamilyProperty, new Binding("CardTitleFontFamily", source: this.Chat.ChatStyle));
                cardTitle.SetBinding(Label.FontAttributesProperty, new Binding("CardTitleFontAttributes", source: this.Chat.ChatStyle));
                cardTitle.SetBinding(Label.TextProperty, new Binding("Title"));

                var cardSubtitle = new Label() {HorizontalOptions = LayoutOptions.StartAndExpand, LineBreakMode = LineBreakMode.TailTruncation, MinimumHeightRequest = 16 };
                cardSubtitle.SetBinding(Label.TextColorProperty, new Binding("CardSubtitleTextColor", source: this.Chat.ChatStyle));
                cardSubtitle.SetBinding(Label.FontSizeProperty, new Binding("CardSubtitleFontSize", source: this.Chat.ChatStyle));
                cardSubtitle.SetBinding(Label.FontFamilyProperty, new Binding("CardSubtitleFontFamily", source: this.Chat.ChatStyle));
                cardSubtitle.SetBinding(Label.FontAttributesProperty, new Binding("CardSubtitleFontAttributes", source: this.Chat.ChatStyle));
                cardSubtitle.SetBinding(Label.TextProperty, new Binding("Subtitle"));
                // The subtitle's visibility is derived from its own text through the converter.
                cardSubtitle.SetBinding(Label.IsVisibleProperty, new Binding("Subtitle", converter: new CardSubTitleVisibilityConverter()));

                var cardText = new Label() {VerticalOptions = LayoutOptions.FillAndExpand, LineBreakMode = LineBreakMode.TailTruncation, Margin = new Thickness(0, 4, 0, 4), MinimumHeightRequest = 16 };
                cardText.SetBinding(Label.TextColorProperty, new Binding("CardDescriptionTextColor", source: this.Chat.ChatStyle));
                cardText.SetBinding(Label.FontSizeProperty, new Binding("CardDescriptionFontSize", source: this.Chat.ChatStyle));
                cardText.SetBinding(Label.FontFamilyProperty, new Binding("CardDescriptionFontFamily", source: this.Chat.ChatStyle));
                cardText.SetBinding(Label.FontAttributesProperty, new Binding("CardDescriptionFontAttributes", source: this.Chat.ChatStyle));
                cardText.SetBinding(Label.TextProperty, new Binding("Description"));

                CardButtonStack cardButtonStack = new CardButtonStack();
                // The selector is given Chat, so it can choose each button's template with access
                // to the chat control.
                BindableLayout.SetItemTemplateSelector(cardButtonStack, new CardButtonTemplateSelector(this.Chat));
                frame.Content = stackview;
                stackview.Children.Add(cardImage);
                stackview.Children.Add(cardGridview);
                cardGridview.Children.Add(cardTitle ,0, 0);
                cardGridview.Children.Add(cardSubtitle, 0, 1);
                cardGridview.Children.Add(cardText, 0, 2);
                cardGridview.Children.Add(cardButtonStack, 0, 3);
                var tap = new TapGestureRecognizer();
                // The handler is a method on this template, so each generated card holds a
                // reference back to it until the cards are cleared in Dispose.
                tap.Tapped += this.CardTapped;
                frame.GestureRecognizers.Add(tap);
                frame.RaiseChild(cardButtonStack);
                return frame;
            });

            BindableLayout.SetItemTemplate(this.cardStackView, template);
        }

        private void CardTapped(object sender, System.EventArgs e)
        {
            // The sender is the tapped card frame. Its parent carries the ICardMessage as its
            // BindingContext, and four levels up is the message's SfBorder.
            var chatMessage = (sender as Frame).Parent.BindingContext as ICardMessage;
            var border = (sender as Frame).Parent.Parent.Parent.Parent as SfBorder;
            // The frame's own BindingContext is the Card that was tapped, and the third argument
            // is passed as null.
            base.Chat.RaiseCardTapped(chatMessage, (sender as Frame).BindingContext as Card, null, border);
            chatMessage = null;
            border = null;
        }
    }
}
