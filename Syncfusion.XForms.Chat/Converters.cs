/*
 * Value converters that the chat's message templates use to turn a bound message, or the chat
 * found from the view passed as the converter parameter, into visibility flags, corner radii,
 * sizes and timestamp text. Several converters call ChatLookup.FindChat, which climbs the Parent
 * chain to the chat, then read a per-chat setting and fall back to a fixed default when no chat is
 * found. ChatLookup.Shape maps the chat's MessageShape to bubble corner radii, mirrored for
 * outgoing messages, and the border converters reuse it. Every converter here is one-way, since
 * ConvertBack returns Binding.DoNothing.
 */
using System;
using System.Globalization;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.Chat.Internals;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat.Internals
{
    internal static class ChatLookup
    {
        // The chat that shows the element: the nearest template or chat up the element's parents.
        internal static MilaTra FindChat(object element)
        {
            // The walk starts at the element itself, so a chat or a template passed directly is
            // found. Anything that is not an Element, including null, ends the loop at once.
            for (var current = element as Element; current != null; current = current.Parent)
            {
                // A template whose Chat is still null does not stop the walk, which goes on to its
                // parent.
                var chat = (current as MilaTra) ?? (current as BaseMessageTemplate)?.Chat ?? (current as OutgoingMessageTemplate)?.Chat;
                if (chat != null)
                {
                    return chat;
                }
            }

            // No chat up to the root, so callers use their own defaults.
            return null;
        }

        /// <summary>
        /// CornerRadius order is top-left, top-right, bottom-left, bottom-right. For example,
        /// TearDrop gives (12,0,12,12) for outgoing, squaring the top-right corner, and
        /// (0,12,12,12) for incoming, squaring the top-left.
        /// </summary>
        internal static CornerRadius Shape(MilaTra chat, bool outgoing)
        {
            // A null chat, or a shape not listed below, counts as Rectangle and gives square
            // corners.
            switch (chat?.MessageShape ?? MessageShape.Rectangle)
            {
                case MessageShape.RoundedRectangle:
                    return new CornerRadius(12);
                case MessageShape.TearDrop:
                    return outgoing ? new CornerRadius(12, 0, 12, 12) : new CornerRadius(0, 12, 12, 12);
                case MessageShape.DualTearDrop:
                    // Outgoing squares the top-right and bottom-left corners, and incoming squares
                    // the top-left and bottom-right.
                    return outgoing ? new CornerRadius(12, 0, 0, 12) : new CornerRadius(0, 12, 12, 0);
                default:
                    return new CornerRadius(0);
            }
        }
    }
}

namespace Syncfusion.XForms.Chat
{
    public abstract class ChatConverter : IValueConverter
    {
        public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Binding.DoNothing tells the binding engine to leave the source value unchanged.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Binding.DoNothing;
    }

    public class AuthorNameVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chat = ChatLookup.FindChat(parameter);
            // The parameter is the view that hosts the label. An OutgoingTextMessageView reads the
            // outgoing setting and any other view reads the incoming one. Without a chat the name
            // is shown.
            return parameter is OutgoingTextMessageView ? chat?.ShowOutgoingMessageAuthorName ?? true : chat?.ShowIncomingMessageAuthorName ?? true;
        }
    }

    public class TimestampVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chat = ChatLookup.FindChat(parameter);
            return parameter is OutgoingTextMessageView ? chat?.ShowOutgoingMessageTimestamp ?? true : chat?.ShowIncomingMessageTimestamp ?? true;
        }
    }

    public class AvatarViewVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ChatLookup.FindChat(parameter)?.ShowIncomingMessageAvatar ?? true;
    }

    public class OutgoingAvatarViewVisibilityConverter : ChatConverter
    {
        /// <summary>
        /// Unlike the incoming avatar, this defaults to false, so outgoing avatars stay hidden when
        /// no chat is found.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ChatLookup.FindChat(parameter)?.ShowOutgoingMessageAvatar ?? false;
    }

    public class BorderShapeConverter : ChatConverter
    {
        /// <summary>
        /// With no parameter the bound value is used as the start of the lookup, so either the chat
        /// or a view inside it works.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ChatLookup.Shape(ChatLookup.FindChat(parameter ?? value), false);
    }

    public class OutgoingBorderShapeConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ChatLookup.Shape(ChatLookup.FindChat(parameter ?? value), true);
    }

    public class ImageMessageBorderShapeConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chat = value as MilaTra;
            // Only two outcomes are possible. A Rectangle shape gives square corners, and any
            // other shape, or a value that is not a MilaTra, gives 12 on every corner.
            return chat?.MessageShape == MessageShape.Rectangle ? new CornerRadius(0) : new CornerRadius(12);
        }
    }

    public class LinkDetailsBottomBorderConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the bottom corners of the incoming bubble shape are kept, so the strip matches
            // the bubble's lower edge. For example, TearDrop gives (0,0,12,12) and DualTearDrop
            // gives (0,0,12,0).
            var shape = ChatLookup.Shape(value as MilaTra, false);
            return new CornerRadius(0, 0, shape.BottomLeft, shape.BottomRight);
        }
    }

    public class ImageMessageWidthConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var width = (value as MilaTra)?.ChatListView?.ImageMessageWidth ?? 0;
            // A width of zero or less, or a missing list view, gives -1, the value Xamarin.Forms
            // size requests use for unset.
            return width > 0 ? width : -1d;
        }
    }

    public class ImageMessageHeightConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var height = (value as MilaTra)?.ChatListView?.ImageMessageHeight ?? 0;
            return height > 0 ? height : -1d;
        }
    }

    public class TimestampFormatConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chat = ChatLookup.FindChat(parameter);
            var format = parameter is OutgoingMessageTimestampView ? chat?.OutgoingMessageTimestampFormat : chat?.IncomingMessageTimestampFormat;
            // Without a configured format the time is shown as hh:mm tt, using the current culture
            // rather than the binding's culture argument. A value that is not a message yields
            // null.
            return (value as IMessage)?.DateTime.ToString(format ?? "hh:mm tt", CultureInfo.CurrentCulture);
        }
    }

    public class ImageMessageTimestampFormatConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var chat = ChatLookup.FindChat(parameter);
            var message = value as IMessage;
            // Direction comes from the message and not from the view. A message whose Author is
            // the same object as the chat's CurrentUser uses the outgoing format. With no chat and
            // no author both sides are null, so the outgoing branch is taken; its null format then
            // falls back to the default.
            var format = message?.Author == chat?.CurrentUser ? chat?.OutgoingMessageTimestampFormat : chat?.IncomingMessageTimestampFormat;
            return message?.DateTime.ToString(format ?? "hh:mm tt", CultureInfo.CurrentCulture);
        }
    }

    public class TextMessageViewVisibilityConverter : ChatConverter
    {
        /// <summary>
        /// Hidden for null or empty text, and for values that are not text messages.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty((value as ITextMessage)?.Text);
    }

    public class SuggestionViewVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var message = value as IMessage;
            // A null Suggestions or Items makes the lifted comparison false, so the view hides. It
            // also hides once the message is marked to hide after a selection.
            return message?.Suggestions?.Items?.Count > 0 && !message.IsSuggestionViewHiddenAfterSelection;
        }
    }

    public class SuggestionItemBorderShapeConverter : ChatConverter
    {
        /// <summary>
        /// Horizontal lists get pill-shaped items with radius 18. Vertical lists, or a parameter
        /// that is not an SfListView, get radius 4.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (parameter as SfListView)?.Orientation == Orientation.Horizontal ? new CornerRadius(18) : new CornerRadius(4);
    }

    public class SuggestionItemImageVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (value as ISuggestion)?.Image != null;
    }

    public class SuggestionItemSpacingConverter : ChatConverter
    {
        /// <summary>
        /// The 8-unit gap goes after each item along the list's direction: to the right when
        /// horizontal, below otherwise.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => (parameter as SfListView)?.Orientation == Orientation.Horizontal ? new Thickness(0, 0, 8, 0) : new Thickness(0, 0, 0, 8);
    }

    public class CardImageVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;
    }

    public class CardSubTitleVisibilityConverter : ChatConverter
    {
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty(value as string);
    }

    public class TimeSpanConverter : ChatConverter
    {
        // The picker takes the message's time; a label shows it as text.
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var time = (value as ITimePickerMessage)?.SelectedTime ?? TimeSpan.Zero;
            // The TimeSpan becomes a DateTime from its ticks so it can be formatted with AM/PM.
            // For example, 13:30 gives "1:30 PM" and zero gives "12:00 AM". Invariant culture
            // keeps the designator fixed regardless of the device language.
            return parameter is TimePicker ? (object)time : new DateTime(time.Ticks).ToString("h:mm tt", CultureInfo.InvariantCulture);
        }
    }

    public class TypingIndicatorImageSourcePathConverter : ChatConverter
    {
        /// <summary>
        /// This returns the name of a property to bind to, not a value. Avatar is returned only for
        /// image avatars; otherwise null means no image path is bound.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is AvatarViewType type && type == AvatarViewType.Image ? nameof(Author.Avatar) : null;
    }

    public class TypingIndicatorInitialMemberPathConverter : ChatConverter
    {
        /// <summary>
        /// Initials always bind to the author's Name, whatever the value.
        /// </summary>
        public override object Convert(object value, Type targetType, object parameter, CultureInfo culture) => nameof(Author.Name);
    }
}
