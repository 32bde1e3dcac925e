/*
 * Holds the tap helpers the other test classes use, and tests that taps on images, card buttons
 * and message rows reach the chat's events and commands. Tap fires a view's only tap recognizer.
 * Row finds the list row showing a text by looking for a view with exactly two gesture
 * recognizers. TapRow picks the single-tap or double-tap recognizer by NumberOfTapsRequired.
 */
using System.Linq;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xunit;

public class TapTests
{
    internal static void Tap(View view) => view.GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(view);

    // The list view stand-in's row that shows the given text, and a tap on it as a platform sends it.
    internal static View Row(View within, string text) => within.Descendants().OfType<View>().Single(v => v.GestureRecognizers.Count == 2 && v.Descendants().OfType<Label>().Any(l => l.Text == text));

    internal static void TapRow(View within, string text, int taps = 1)
    {
        var row = Row(within, text);
        // Single throws if no recognizer on the row needs the given tap count, or if several do.
        row.GestureRecognizers.OfType<TapGestureRecognizer>().Single(t => t.NumberOfTapsRequired == taps).SendTapped(row);
    }

    [Fact]
    public void ImageAndCardButtonTapsReachTheChat()
    {
        var chat = ChatTests.OpenChat();
        var bot = new Author { Name = "Bot" };
        var image = new ImageMessage { Author = bot, Source = ImageSource.FromFile("plane.png") };
        chat.Messages.Add(image);
        ImageTappedEventArgs byEvent = null, byCommand = null;
        chat.ImageTapped += (sender, e) => byEvent = e;
        var imageView = chat.Descendants().OfType<ChatImageView>().Single();
        Tap(imageView);
        Assert.Same(image, byEvent.Message);
        byEvent = null;
        chat.ImageTappedCommand = new Command<ImageTappedEventArgs>(e => byCommand = e);
        // Once ImageTappedCommand is set, the event is expected not to fire, so byEvent stays
        // null.
        Tap(imageView);
        Assert.Same(image, byCommand.Message);
        Assert.Null(byEvent);

        var go = new CardButton { Title = "Go", Value = "Rome" };
        var card = new CardMessage { Author = bot, Cards = { new Card { Title = "Rome", Buttons = { go } } } };
        chat.Messages.Add(card);
        CardTappedEventArgs tapped = null;
        // A command that sets Handled is expected to block the default reply: no message is added,
        // so the count stays at two.
        chat.CardCommand = new Command<CardTappedEventArgs>(e => { tapped = e; e.Handled = true; });
        var button = chat.Descendants().OfType<CardButtonView>().Single();
        Tap(button);
        Assert.Same(go, tapped.Action);
        Assert.Same(card, tapped.Message);
        Assert.Equal(2, chat.Messages.Count);

        // With the command removed and Handled left false, a tap sends the button's Value as a
        // text message and hides the card's content.
        chat.CardCommand = null;
        chat.CardTapped += (sender, e) => tapped = e;
        Tap(button);
        Assert.Equal("Rome", ((TextMessage)chat.Messages.Last()).Text);
        Assert.True(card.IsMessageContentHiddenAfterSelection);
        Assert.False(ConversationTests.IsShown(button));
    }

    [Fact]
    public void MessageTapDoubleTapAndLongPressRaiseTheirEventsAndCommands()
    {
        var chat = ChatTests.OpenChat();
        var message = new TextMessage { Author = new Author { Name = "Bot" }, Text = "Hi" };
        chat.Messages.Add(message);
        var seen = new System.Collections.Generic.List<string>();
        chat.MessageTappedCommand = new Command<MessageTappedEventArgs>(e => seen.Add("tap command " + ((TextMessage)e.Message).Text));
        chat.MessageTapped += (sender, e) => seen.Add("tap " + ((TextMessage)e.Message).Text);
        chat.MessageDoubleTapped += (sender, e) => seen.Add("double " + ((TextMessage)e.Message).Text);
        chat.MessageLongPressedCommand = new Command<MessageLongPressedEventArgs>(e => seen.Add("long command " + ((TextMessage)e.Message).Text));

        TapRow(chat.ChatListView, "Hi");
        TapRow(chat.ChatListView, "Hi", 2);
        chat.ChatListView.SendItemHolding(message);

        // Each gesture is expected to invoke its command before its event. The tap event still
        // fires although a tap command is set, unlike the image tap above.
        Assert.Equal(new[] { "tap command Hi", "tap Hi", "double Hi", "long command Hi" }, seen);
    }
}
