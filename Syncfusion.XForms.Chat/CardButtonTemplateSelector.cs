/*
 * Builds the view for each button of a chat card and forwards button taps to the chat.
 * OnSelectTemplate gives each button a fresh template that creates a CardButtonView, styled
 * through bindings to the chat's ChatStyle, with its text bound to the button's Title. On Android,
 * the last button of a card is built without a separator line. A tap walks up the visual tree to
 * find the message, card and border, then hands them with the tapped button to the chat's
 * RaiseCardTapped.
 */
using System;
using System.Linq;
using Syncfusion.XForms.Border;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class CardButtonTemplateSelector : DataTemplateSelector
    {
        #region Fields

        /// <summary>
        /// Source for every ChatStyle binding, and receiver of taps through RaiseCardTapped.
        /// </summary>
        private MilaTra chat;

        #endregion

        #region Constructor

        internal CardButtonTemplateSelector(MilaTra chat)
        {
            this.chat = chat;
        }

        #endregion

        #region Overrides
        
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The container's BindingContext is read as a Card, and item is compared with the last
            // entry of its Buttons to tell whether this is the card's final button.
            var btnCollection = (container.BindingContext as Card).Buttons;

            // Only Android passes lastView, so on Android the final button gets no separator,
            // while every other button does.
            if (Device.RuntimePlatform.Equals(Device.Android) && item == btnCollection.Last())
            {
                return new DataTemplate(() =>
                {
                    return GetCardButtonTemplateView(true);
                });
            }
            else
            {
                // Each selection returns a new DataTemplate, so no view is shared between buttons.
                return new DataTemplate(() =>
                {
                    return GetCardButtonTemplateView();
                });
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Used to apply template on cardButton
        /// </summary>
        private View GetCardButtonTemplateView(bool lastView = false)
        {
            CardButtonView cardButtonView = new CardButtonView
            {
                Padding=0
            };
            cardButtonView.SetBinding(CardButtonView.BackgroundColorProperty, new Binding(nameof(ChatStyle.CardButtonBackgroundColor), source: chat.ChatStyle));
             
            Frame stackFrame = new Frame
            {
                CornerRadius = 2.0f,
                HasShadow = false,
                IsClippedToBounds = true,
                BackgroundColor = Color.Transparent,
                Padding = 8.0f,
            };
                             
            Label cardButtonTextView = new Label
            {
                VerticalTextAlignment=TextAlignment.Center,
                HorizontalTextAlignment=TextAlignment.Center,                
            };        

            cardButtonTextView.SetBinding(Label.TextColorProperty, new Binding(nameof(ChatStyle.CardButtonTextColor), source: chat.ChatStyle));
            cardButtonTextView.SetBinding(Label.FontSizeProperty, new Binding(nameof(ChatStyle.CardButtonFontSize), source: chat.ChatStyle));
            cardButtonTextView.SetBinding(Label.FontFamilyProperty, new Binding(nameof(ChatStyle.CardButtonFontFamily), source: chat.ChatStyle));
            cardButtonTextView.SetBinding(Label.FontAttributesProperty, new Binding(nameof(ChatStyle.CardButtonFontAttributes), source: chat.ChatStyle)); 
            // This binding has no source, so it resolves against the inherited BindingContext,
            // which is the CardButton item.
            cardButtonTextView.SetBinding(Label.TextProperty, new Binding(nameof(CardButton.Title)));
            
            stackFrame.Content = cardButtonTextView;

            TapGestureRecognizer tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += OnCardbuttonClicked;
            cardButtonView.GestureRecognizers.Add(tapGestureRecognizer);

            // Android wraps the frame in a StackLayout with an optional separator. iOS binds the
            // border color onto the frame itself. Other platforms get the bare frame.
            if (Device.RuntimePlatform.Equals(Device.Android))
            {
                StackLayout stackLayout = new StackLayout()
                {
                };

                stackLayout.Children.Add(stackFrame);

                // With three buttons on Android, the first two get a one-unit line in
                // CardButtonBorderColor and the third gets none.
                if (!lastView)
                {
                    BoxView line = new BoxView();
                    line.SetBinding(BoxView.BackgroundColorProperty, new Binding(nameof(ChatStyle.CardButtonBorderColor), source: chat.ChatStyle));
                    line.HeightRequest = 1.0;
                    
                    stackLayout.Children.Add(line);
                }

                cardButtonView.Content = stackLayout;
                return cardButtonView;
            }
            else if (Device.RuntimePlatform.Equals(Device.iOS))
            {
                stackFrame.SetBinding(Frame.BorderColorProperty, new Binding(nameof(ChatStyle.CardButtonBorderColor), source: chat.ChatStyle));
            }

            cardButtonView.Content = stackFrame;
            
            return cardButtonView;
        }


        private void OnCardbuttonClicked(object sender, EventArgs e)
        {
            // The fixed Parent depths depend on how the card templates nest their views. Five
            // levels up holds the ICardMessage, two levels up holds the Card, and eight levels up
            // is the SfBorder. If the nesting changes, these lookups yield null.
            ICardMessage cardMessage = (sender as CardButtonView).Parent.Parent.Parent.Parent.Parent.BindingContext as ICardMessage;
            SfBorder border = ((sender as CardButtonView).Parent.Parent.Parent.Parent.Parent.Parent.Parent.Parent as SfBorder);            
            // Sends the message, card, tapped button and border together, so the chat's tap
            // handling sees the full context.
            this.chat.RaiseCardTapped(cardMessage, (sender as CardButtonView).Parent.Parent.BindingContext as Card, (sender as CardButtonView).BindingContext as CardButton, border);
            cardMessage = null;
            border = null;
        }
        #endregion
    }
}
