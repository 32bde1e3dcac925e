/*
 * Event argument types for chat interactions. Each carries the message or item that an interaction
 * concerns. Some also expose settable Handled or Cancel flags that a handler can write back. The
 * three swipe types share a base whose message and direction are fixed at construction. The tap,
 * double-tap and long-press types share a base whose message and touch point are also fixed at
 * construction.
 */
using System;
using Syncfusion.ListView.XForms;
using SwipeDirection = Syncfusion.ListView.XForms.SwipeDirection;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    public class SendMessageEventArgs : EventArgs
    {
        public TextMessage Message { get; set; }

        public bool Handled { get; set; }
    }

    public class SuggestionItemSelectedEventArgs : EventArgs
    {
        public IMessage Message { get; set; }

        public SuggestionType SuggestionType { get; set; }

        public object SelectedItem { get; set; }

        public bool HideAfterSelection { get; set; }
    }

    public class ImageTappedEventArgs : EventArgs
    {
        public IImageMessage Message { get; set; }
    }

    public class CardTappedEventArgs : EventArgs
    {
        public ICardMessage Message { get; set; }

        public Card Card { get; set; }

        public CardButton Action { get; set; }

        public bool Handled { get; set; }
    }

    public class ChatScrolledEventArgs : ScrolledEventArgs
    {
        /// <summary>
        /// Passes the offsets to the Xamarin.Forms ScrolledEventArgs base, which exposes them as
        /// ScrollX and ScrollY. The top and bottom flags are set separately, after construction.
        /// </summary>
        public ChatScrolledEventArgs(double scrollX, double scrollY) : base(scrollX, scrollY)
        {
        }

        public bool IsBottomReached { get; set; }

        public bool IsTopReached { get; set; }
    }

    public class MessageSwipeStartedEventArgs : EventArgs
    {
        public MessageSwipeStartedEventArgs(IMessage message, SwipeDirection swipeDirection)
        {
            Message = message;
            SwipeDirection = swipeDirection;
        }

        public IMessage Message { get; }

        public SwipeDirection SwipeDirection { get; }

        /// <summary>
        /// The only settable member of this type. MessageSwipingEventArgs and
        /// MessageSwipeEndedEventArgs inherit it, along with the read-only message and direction.
        /// </summary>
        public bool Cancel { get; set; }
    }

    public class MessageSwipingEventArgs : MessageSwipeStartedEventArgs
    {
        public MessageSwipingEventArgs(IMessage message, SwipeDirection swipeDirection) : base(message, swipeDirection)
        {
        }

        public double SwipeOffSet { get; set; }

        public bool Handled { get; set; }
    }

    public class MessageSwipeEndedEventArgs : MessageSwipeStartedEventArgs
    {
        public MessageSwipeEndedEventArgs(IMessage message, SwipeDirection swipeDirection) : base(message, swipeDirection)
        {
        }

        public double SwipeOffSet { get; set; }
    }

    public class MessageTappedEventArgs : EventArgs
    {
        public MessageTappedEventArgs(IMessage message, Point position)
        {
            Message = message;
            Position = position;
        }

        public IMessage Message { get; }

        public Point Position { get; }
    }

    public class MessageDoubleTappedEventArgs : MessageTappedEventArgs
    {
        /// <summary>
        /// Adds nothing beyond MessageTappedEventArgs. The separate type only distinguishes the
        /// event that carries it.
        /// </summary>
        public MessageDoubleTappedEventArgs(IMessage message, Point position) : base(message, position)
        {
        }
    }

    public class MessageLongPressedEventArgs : MessageTappedEventArgs
    {
        public MessageLongPressedEventArgs(IMessage message, Point position) : base(message, position)
        {
        }
    }
}
