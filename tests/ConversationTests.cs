/*
 * Checks how the chat turns an arbitrary ItemsSource into messages and rows. LineConverter maps
 * each Line to a TextMessage and back. The test then checks that the source collection and
 * chat.Messages stay in step both ways, that incoming and outgoing rows follow the chat's
 * settings, and that a custom MessageTemplate replaces the rows. IsShown and ShownLabel are shared
 * with the other test classes to find labels a user could actually see.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xunit;

public class ConversationTests
{
    private static readonly Author Bot = new Author { Name = "Bot", Avatar = ImageSource.FromFile("bot.png") };

    private class Line
    {
        public string Who { get; set; }

        public string Said { get; set; }
    }

    private class LineConverter : IChatMessageConverter
    {
        /// <summary>
        /// Lines whose Who is "me" become messages by the chat's current user, and all others
        /// become the Bot's. Every message carries the same fixed time, 15:04 on 2 January 2026, so
        /// the timestamp labels can be asserted exactly. Data keeps the source Line.
        /// </summary>
        public IMessage ConvertToChatMessage(object data, MilaTra chat)
        {
            var line = (Line)data;
            return new TextMessage { Author = line.Who == "me" ? chat.CurrentUser : Bot, Text = line.Said, Data = line, DateTime = new DateTime(2026, 1, 2, 15, 4, 0) };
        }

        /// <summary>
        /// Used when a message is added to chat.Messages directly. The resulting Line is always
        /// marked as said by "me", which is why "Rome" later appears at the end of lines.
        /// </summary>
        public object ConvertToData(object chatMessage, MilaTra chat) => new Line { Who = "me", Said = ((ITextMessage)chatMessage).Text };
    }

    /// <summary>
    /// Walks up the parent chain. An element counts as shown only if it and every visual ancestor
    /// are visible. Non-visual elements are passed over, and reaching a null parent ends the walk
    /// as shown.
    /// </summary>
    internal static bool IsShown(Element element) => element == null || (!(element is VisualElement visual) || visual.IsVisible) && IsShown(element.Parent);

    /// <summary>
    /// Returns null when no shown label has the text, and throws when more than one does.
    /// </summary>
    internal static Label ShownLabel(View view, string text) => view.Descendants().OfType<Label>().SingleOrDefault(label => label.Text == text && IsShown(label));

    [Fact]
    public void ItemsSourceIsShownAsIncomingAndOutgoingRowsWithTheChatsSettings()
    {
        var chat = ChatTests.OpenChat();
        chat.CurrentUser = new Author { Name = "Nancy" };
        chat.ShowIncomingMessageAuthorName = false;
        chat.IncomingMessageTimestampFormat = "HH:mm";
        chat.MessageShape = MessageShape.TearDrop;
        chat.MessageSpacing = 10;
        var lines = new ObservableCollection<Line> { new Line { Who = "bot", Said = "Hello" }, new Line { Who = "me", Said = "Hi" } };
        var early = new ObservableCollection<Line>();
        chat.ItemsSource = early;
        early.Add(new Line { Who = "bot", Said = "Early" });
        // Without a converter, source items are not turned into messages. Setting
        // ItemsSourceConverter afterwards picks up the item that was already added.
        Assert.Empty(chat.Messages);
        chat.ItemsSourceConverter = new LineConverter();
        Assert.Equal("Early", ((ITextMessage)Assert.Single(chat.Messages)).Text);
        chat.ItemsSource = lines;

        Assert.Equal(new[] { "Hello", "Hi" }, chat.Messages.Select(m => ((ITextMessage)m).Text));
        var incoming = chat.Descendants().OfType<BaseMessageTemplate>().Single();
        var outgoing = chat.Descendants().OfType<OutgoingMessageTemplate>().Single();
        Assert.NotNull(ShownLabel(incoming, "Hello"));
        Assert.NotNull(ShownLabel(incoming, "15:04"));
        Assert.Null(ShownLabel(incoming, "Bot"));
        Assert.Equal(Bot.Avatar, incoming.Descendants().OfType<Image>().Single().Source);
        // The TearDrop shape is expected to give incoming bubbles a square top-left corner: radius
        // 0 there and 12 on the other three corners.
        Assert.Equal(new CornerRadius(0, 12, 12, 12), incoming.Descendants().OfType<TextMessageView>().Single().CornerRadius);
        Assert.Equal(10, ((Layout)incoming.Parent).Padding.Top);
        Assert.NotNull(ShownLabel(outgoing, "Nancy"));
        Assert.NotNull(ShownLabel(outgoing, "01/02/2026"));

        lines.Add(new Line { Who = "bot", Said = "Where to?" });
        chat.Messages.Add(new TextMessage { Author = chat.CurrentUser, Text = "Rome" });
        Assert.Equal("Where to?", ((ITextMessage)chat.Messages[2]).Text);
        Assert.Equal("Rome", lines.Last().Said);

        chat.MessageTemplate = new DataTemplate(() =>
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "Text");
            return label;
        });
        Assert.Equal(new[] { "Hello", "Hi", "Where to?", "Rome" }, chat.ChatListView.Descendants().OfType<Label>().Where(label => label.BindingContext is IMessage).Select(label => label.Text));
    }
}
