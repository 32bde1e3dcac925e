/*
 * Picks the view template for each chat item by testing, in a fixed order, which message interface
 * the item implements, and for hyperlink, image and plain text messages also whether its author is
 * the chat's current user. The constructor builds one DataTemplate per view kind up front and
 * attaches the chat to each, so every view they create can reach the chat. OnSelectTemplate then
 * only returns one of these stored templates, except for null items and items of no known kind.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Enabled the custom views for different kinds of messages.
    /// </summary>
    public class ChatMessageTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Chat control passed to every template's views; its CurrentUser decides between the
        /// incoming and outgoing templates.
        /// </summary>
        private MilaTra chat;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChatMessageTemplateSelector"/> class.
        /// </summary>
        /// <param name="chat">The Chat.</param>
        public ChatMessageTemplateSelector(MilaTra chat)
        {
            this.chat = chat;
            // SetValue on a DataTemplate stores the value so that each view the template creates
            // gets ChatProperty set to this chat.
            this.OutgoingTextMessageTemplate = new DataTemplate(typeof(OutgoingMessageTemplate));

            this.OutgoingTextMessageTemplate.SetValue(OutgoingMessageTemplate.ChatProperty, this.chat);

            this.CalendarMessageTemplate = new DataTemplate(typeof(CalendarMessageTemplate));
            this.CalendarMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);

            this.DateTimeMessageTemplate = new DataTemplate(typeof(DateTimeMessageTemplate));
            this.DateTimeMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);

            this.TextMessageTemplate = new DataTemplate(typeof(BaseMessageTemplate));

            this.TextMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);

            this.TimePickerMessageTemplate = new DataTemplate(typeof(TimePickerMessageTemplate));
            this.TimePickerMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);
            this.IncomingHyperlinkMessageTemplate = new DataTemplate(typeof(HyperlinkMessageTemplate));
            this.IncomingHyperlinkMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);

            this.IncomingImageMessageTemplate = new DataTemplate(typeof(ImageMessageTemplate));
            this.IncomingImageMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);
            this.CardMessageTemplate = new DataTemplate(typeof(CardMessageTemplate));
            this.CardMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);
            this.OutgoingImageMessageTemplate = new DataTemplate(typeof(OutgoingImageMessageTemplate));
            this.OutgoingImageMessageTemplate.SetValue(OutgoingMessageTemplate.ChatProperty, this.chat);
            this.OutgoingHyperlinkMessageTemplate = new DataTemplate(typeof(OutgoingHyperlinkMessageTemplate));
            this.OutgoingHyperlinkMessageTemplate.SetValue(OutgoingMessageTemplate.ChatProperty, this.chat);
        }

        /// <summary>
        /// Templates are built once in the constructor and reused for every item of the matching
        /// kind.
        /// </summary>
        private DataTemplate OutgoingTextMessageTemplate { get; set; }

        private DataTemplate CalendarMessageTemplate { get; set; }

        private DataTemplate DateTimeMessageTemplate { get; set; }

        private DataTemplate TextMessageTemplate { get; set; }

        private DataTemplate TimePickerMessageTemplate { get; set; }

        private DataTemplate IncomingHyperlinkMessageTemplate { get; set; }

        private DataTemplate OutgoingHyperlinkMessageTemplate { get; set; }

        private DataTemplate IncomingImageMessageTemplate { get; set; }

        private DataTemplate OutgoingImageMessageTemplate { get; set; }

        private DataTemplate CardMessageTemplate { get; set; }

        /// <inheritdoc/>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // A null item gets no template at all.
            if (item == null)
            {
                return null;
            }

            // Checks run top to bottom and the first match wins, so an item implementing both
            // ICalendarMessage and ITextMessage gets the calendar template; ITextMessage is tested
            // last as the most general kind.
            if (item is ICalendarMessage)
            {
                return this.CalendarMessageTemplate;
            }
            else if (item is IDatePickerMessage)
            {
                return this.DateTimeMessageTemplate;
            }
            else if (item is ITimePickerMessage)
            {
                return this.TimePickerMessageTemplate;
            }
            else if (item is IHyperlinkMessage)
            {
                // Author is read through ITextMessage and compared with == against CurrentUser; a
                // match means the current user sent it and the outgoing view is used.
                if ((item as ITextMessage).Author == this.chat.CurrentUser)
                {
                    return this.OutgoingHyperlinkMessageTemplate;
                }

                return this.IncomingHyperlinkMessageTemplate;
            }
            else if (item is ICardMessage)
            {
                return this.CardMessageTemplate;
            }
            else if (item is IImageMessage)
            {
                if ((item as ITextMessage).Author == this.chat.CurrentUser)
                {
                    return this.OutgoingImageMessageTemplate;
                }

                return this.IncomingImageMessageTemplate;
            }
            else if (item is ITextMessage)
            {
                if ((item as ITextMessage).Author == this.chat.CurrentUser)
                {
                    return this.OutgoingTextMessageTemplate;
                }

                return this.TextMessageTemplate;
            }

            // An item of no known message kind gets a fresh template whose factory returns the
            // item itself instead of building a view.
            return new DataTemplate(() =>
            {
                return item;
            });
        }
    }
}
