/*
 * Builds the separator shown above each date group of chat messages. A TimeBreakTemplate set on
 * the chat takes precedence. Otherwise the group key is parsed as a date, and a centred label is
 * wrapped in two nested rounded frames. Colours and fonts are bound to ChatStyle and the chat, so
 * style changes reach views already shown. Today's group reads "TODAY"; other groups show the
 * formatted date.
 */
using System;
using System.Globalization;
using Syncfusion.DataSource.Extensions;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class TimeBreakTemplateSelector : DataTemplateSelector
    {
        private MilaTra chat;

        public TimeBreakTemplateSelector(MilaTra chat)
        {
            this.chat = chat;
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A selector set as the chat's TimeBreakTemplate is asked for the item's template; a
            // plain template is returned unchanged.
            if (chat.TimeBreakTemplate != null)
            {
                if (chat.TimeBreakTemplate is DataTemplateSelector)
                {
                    return (chat.TimeBreakTemplate as DataTemplateSelector).SelectTemplate(item, container);
                }

                return chat.TimeBreakTemplate;
            }

            // The item is cast to GroupResult and its key parsed as day/month/year. dateString
            // uses the current culture, so month names follow the device language.
            DateTime date = DateTime.ParseExact((item as GroupResult).Key.ToString(), "d/M/yyyy", CultureInfo.InvariantCulture);
            string dateString = String.Format("{0:dd MMMM yyyy}", date);

            ContentView parentContentView = new ContentView();
            parentContentView.BackgroundColor = Color.Transparent;
            parentContentView.Padding = new Thickness(0, 24, 0, 0);

            StackLayout baseGrid = new StackLayout();
            baseGrid.MinimumHeightRequest = 24;
            baseGrid.SetBinding(ContentView.BackgroundColorProperty, new Binding { Path = "TimeBreakViewBackgroundColor", Source = chat.ChatStyle });

            ChatFrame backgroundFrame = new ChatFrame();
            backgroundFrame.HasShadow = false;
            backgroundFrame.VerticalOptions = LayoutOptions.Center;
            backgroundFrame.HorizontalOptions = LayoutOptions.Center;
            backgroundFrame.CornerRadius = 13;
            // The outer frame has radius 13 and padding 1.5 around an inner frame of radius 11.5
            // (13 - 1.5), so its border colour shows as a thin even ring.
            backgroundFrame.Padding = 1.5;

            ChatFrame borderFrame = new ChatFrame();
            borderFrame.HasShadow = false;
            borderFrame.VerticalOptions = LayoutOptions.Center;
            borderFrame.HorizontalOptions = LayoutOptions.Center;
            borderFrame.CornerRadius = 11.5f;
            borderFrame.Padding = 0;
            borderFrame.IsClippedToBounds = true;
            backgroundFrame.SetBinding(ContentView.BackgroundColorProperty, new Binding { Path = "TimeBreakViewBorderColor", Source = chat.ChatStyle });

            // The inner frame takes the chat's own background colour, so only the 1.5-unit padding
            // of the outer frame shows the border colour.
            borderFrame.SetBinding(ContentView.BackgroundColorProperty, new Binding { Path = "BackgroundColor", Source = chat });

            backgroundFrame.Content = borderFrame;

            LocalizationLabel label = new LocalizationLabel();
            label.VerticalOptions = LayoutOptions.Center;
            label.HorizontalOptions = LayoutOptions.Center;
            label.Margin = new Thickness(13, 5, 13, 5);

            label.SetBinding(Label.TextColorProperty, new Binding { Path = "TimeBreakViewTextColor", Source = chat.ChatStyle });
            label.SetBinding(Label.FontAttributesProperty, new Binding { Path = "TimeBreakViewFontAttributes", Source = chat.ChatStyle });
            label.SetBinding(Label.FontSizeProperty, new Binding { Path = "TimeBreakViewFontSize", Source = chat.ChatStyle });
            label.SetBinding(Label.FontFamilyProperty, new Binding { Path = "TimeBreakViewFontFamily", Source = chat.ChatStyle });
            label.BackgroundColor = Color.Transparent;

            baseGrid.Children.Add(label);

            borderFrame.Content = baseGrid;

            parentContentView.Content = backgroundFrame;

            // The group date is compared with the local current date, ignoring time of day.
            if (date.Date == DateTime.Now.Date)
            {
                label.Text = "TODAY";
            }
            else
            {
                label.Text = dateString;
            }

            // The factory returns the view built in this call rather than creating a new one each
            // time it runs.
            return new DataTemplate(() =>
            {
                return parentContentView;
            });
        }
    }
}
