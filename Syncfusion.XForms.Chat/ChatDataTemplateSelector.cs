/*
 * Chooses the view template for each chat item by the message interface it implements. The
 * constructor builds one template per message kind and passes the owning MilaTra to each.
 * OnSelectTemplate tests the interfaces in a fixed order, so the first match wins. Text messages
 * are further split into outgoing or incoming by comparing their author with the chat's
 * CurrentUser. Any other non-null item is wrapped in a template that returns the item itself.
 */
using Syncfusion.XForms.Chat;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class ChatDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Kept so that CurrentUser is read at selection time, not fixed when the selector is
        /// built.
        /// </summary>
        MilaTra chat;
        public ChatDataTemplateSelector(MilaTra chat)
        {
            // Each template carries the chat through ChatProperty, so every view it creates can
            // reach the owning MilaTra.
            this.chat = chat;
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

            this.HyperlinkMessageTemplate = new DataTemplate(typeof(HyperlinkMessageTemplate));
            this.HyperlinkMessageTemplate.SetValue(BaseMessageTemplate.ChatProperty, this.chat);
        }

        /// <summary>
        /// Each template is created once and shared by every item of its kind.
        /// </summary>
        DataTemplate OutgoingTextMessageTemplate { get; set; }

        DataTemplate CalendarMessageTemplate { get; set; }

        DataTemplate DateTimeMessageTemplate { get; set; }

        DataTemplate TextMessageTemplate { get; set; }

        DataTemplate TimePickerMessageTemplate { get; set; }

        DataTemplate HyperlinkMessageTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Order matters: an item that is both an IHyperlinkMessage and an ITextMessage gets
            // the hyperlink template, never the outgoing one.
            if (item == null)
                return null;
            else if (item is ICalendarMessage)
                return this.CalendarMessageTemplate;
            else if (item is IDatePickerMessage)
                return this.DateTimeMessageTemplate;
            else if (item is ITimePickerMessage)
                return this.TimePickerMessageTemplate;
            else if (item is IHyperlinkMessage)
                return this.HyperlinkMessageTemplate;
            else if (item is ITextMessage)
            {
                // The == comparison is reference equality unless the author type overloads it, so
                // an equal but separate author object counts as incoming.
                if ((item as ITextMessage).Author == this.chat.CurrentUser)
                    return this.OutgoingTextMessageTemplate;
                else
                    return this.TextMessageTemplate;
            }
            else
                return new DataTemplate(() => { return item; });
        }
    }
}
