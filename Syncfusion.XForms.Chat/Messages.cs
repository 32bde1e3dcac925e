/*
 * Models for messages, authors, cards, suggestions and the typing indicator that the chat binds
 * to. NotifyingObject.Set stores a new value and raises PropertyChanged only when it differs, so
 * bound views refresh only on real changes. Properties written as plain auto-properties raise
 * nothing, so changing them after binding does not update views. The file also holds a static
 * resource manager slot and a check for an application style keyed by a type name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Syncfusion.SfCalendar.XForms;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    public class NotifyingObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills propertyName with the calling property's name, so setters just
        /// pass the field and value. The type's default equality comparer decides sameness, so
        /// assigning an equal string raises nothing.
        /// </summary>
        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class Author : NotifyingObject
    {
        private string name;
        private ImageSource avatar;

        public string Name { get => name; set => Set(ref name, value); }

        public ImageSource Avatar { get => avatar; set => Set(ref avatar, value); }
    }

    public class MessageBase : NotifyingObject, IMessage
    {
        private Author author;
        /// <summary>
        /// Each message is stamped with the local time when it is constructed, unless DateTime is
        /// assigned.
        /// </summary>
        private DateTime dateTime = DateTime.Now;
        private ChatSuggestions suggestions;
        private bool isSuggestionViewHiddenAfterSelection;
        private bool isMessageContentHiddenAfterSelection;
        private bool hideAfterSelection = true;

        public Author Author { get => author; set => Set(ref author, value); }

        public DateTime DateTime { get => dateTime; set => Set(ref dateTime, value); }

        public ChatSuggestions Suggestions { get => suggestions; set => Set(ref suggestions, value); }

        public object Data { get; set; }

        public bool IsSuggestionViewHiddenAfterSelection { get => isSuggestionViewHiddenAfterSelection; set => Set(ref isSuggestionViewHiddenAfterSelection, value); }

        public bool IsMessageContentHiddenAfterSelection { get => isMessageContentHiddenAfterSelection; set => Set(ref isMessageContentHiddenAfterSelection, value); }

        public bool HideAfterSelection { get => hideAfterSelection; set => Set(ref hideAfterSelection, value); }

        /// <summary>
        /// Suggestions is cleared through its setter, so listeners are told when it was set before.
        /// Data is cleared silently, and the author and text are kept.
        /// </summary>
        public virtual void Dispose()
        {
            Suggestions = null;
            Data = null;
        }
    }

    public class TextMessage : MessageBase, ITextMessage
    {
        private string text;

        public string Text { get => text; set => Set(ref text, value); }
    }

    public class ImageMessage : TextMessage, IImageMessage
    {
        private ImageSource source;

        public Size Size { get; set; }

        public Aspect Aspect { get; set; } = Aspect.AspectFill;

        public ImageSource Source { get => source; set => Set(ref source, value); }
    }

    public class HyperlinkMessage : TextMessage, IHyperlinkMessage
    {
        private string url;

        public string Url { get => url; set => Set(ref url, value); }
    }

    public class CardMessage : TextMessage, ICardMessage
    {
        /// <summary>
        /// Starts as an empty ObservableCollection, so cards can be added straight away and bound
        /// lists see each addition.
        /// </summary>
        public IList<Card> Cards { get; set; } = new ObservableCollection<Card>();
    }

    public class Card : NotifyingObject, ICard
    {
        public string Title { get; set; }

        public string Description { get; set; }

        public string Subtitle { get; set; }

        public ImageSource Image { get; set; }

        public IList<CardButton> Buttons { get; set; } = new ObservableCollection<CardButton>();
    }

    public class CardButton : NotifyingObject, ICardButton
    {
        public string Title { get; set; }

        public string Value { get; set; }
    }

    public class CalendarMessage : TextMessage, ICalendarMessage
    {
        /// <summary>
        /// Defaults to the date part of the local time when the message is constructed.
        /// </summary>
        public DateTime SelectedDate { get; set; } = DateTime.Today;

        public ViewMode DisplayMode { get; set; }
    }

    public class DatePickerMessage : TextMessage, IDatePickerMessage
    {
        public DateTime SelectedDate { get; set; } = DateTime.Today;
    }

    public class TimePickerMessage : TextMessage, ITimePickerMessage
    {
        /// <summary>
        /// Defaults to TimeSpan.Zero, which TimeSpanConverter shows as "12:00 AM".
        /// </summary>
        public TimeSpan SelectedTime { get; set; }
    }

    public class Suggestion : NotifyingObject, ISuggestion
    {
        public string Text { get; set; }

        public ImageSource Image { get; set; }
    }

    public class ChatSuggestions : NotifyingObject
    {
        public IList<ISuggestion> Items { get; set; } = new ObservableCollection<ISuggestion>();
    }

    public class ChatTypingIndicator : NotifyingObject
    {
        private string text;
        private AvatarViewType avatarViewType;

        /// <summary>
        /// Get-only, so the collection is never replaced. Add or remove authors to change who is
        /// shown typing.
        /// </summary>
        public ObservableCollection<Author> Authors { get; } = new ObservableCollection<Author>();

        public string Text { get => text; set => Set(ref text, value); }

        public AvatarViewType AvatarViewType { get => avatarViewType; set => Set(ref avatarViewType, value); }
    }

    internal class LoadMoreIndicator : ActivityIndicator
    {
    }

    public static class ChatResourceManager
    {
        /// <summary>
        /// Static and settable, so it is shared by every chat in the process. It stays null until
        /// assigned.
        /// </summary>
        public static System.Resources.ResourceManager Manager { get; set; }
    }

    internal static class MilaTraHelpers
    {
        // True when the application styles the view type itself, so its background is left to that style.
        internal static bool ShouldApplyBackgroundFromResources(string typeName)
        {
            // False without a running Application, without that key, or when the key holds
            // something other than a Style.
            return Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(typeName, out var style) && style is Style;
        }
    }
}
