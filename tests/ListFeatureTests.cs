/*
 * Tests the list-level features of the chat: day time breaks, the typing indicator, load-more in
 * automatic and manual modes, swiping, and Dispose. OpenChatWithLines fills a chat with numbered
 * bot lines and is also used by the scrolling test in InputTests. ShownAt gives a row's position
 * relative to the current scroll offset, so the load-more test can check that inserting older
 * messages leaves the visible row in place. The Dispose test also checks that a second Dispose
 * passes and that the disposed chat ignores taps and collection changes.
 */
using System;
using System.Globalization;
using System.Linq;
using Syncfusion.DataSource.Extensions;
using Syncfusion.ListView.XForms;
using Syncfusion.XForms.AvatarView;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;

public class ListFeatureTests
{
    private static readonly Author Bot = new Author { Name = "Bot" };

    [Fact]
    public void TimeBreaksHeadEachDayWithTheTodayMarkerAndCanBeStickyOrTemplated()
    {
        // Invariant culture fixes the time-break header texts asserted below.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var chat = ChatTests.OpenChat();
        chat.ShowTimeBreak = true;
        // This message has no DateTime set and is expected to fall under today's break. That break
        // is shown as the TODAY marker, after the 2 January header.
        chat.Messages.Add(new TextMessage { Author = Bot, Text = "Now" });
        chat.Messages.Add(new TextMessage { Author = Bot, Text = "Then", DateTime = new DateTime(2026, 1, 2, 9, 0, 0) });

        // The platform label renderers show the TODAY marker as the resources' "Today".
        Assert.Equal(new[] { "02 January 2026", "TODAY" }, chat.ChatListView.Descendants().OfType<LocalizationLabel>().Select(label => label.Text));
        // Time breaks are expected to be sticky group headers by default, until StickyTimeBreak
        // turns this off.
        Assert.True(chat.ChatListView.IsStickyGroupHeader);
        chat.StickyTimeBreak = false;
        Assert.False(chat.ChatListView.IsStickyGroupHeader);

        chat.TimeBreakTemplate = new DataTemplate(() =>
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, "Key");
            return label;
        });
        chat.Messages.Add(new TextMessage { Author = Bot, Text = "Before", DateTime = new DateTime(2025, 12, 31) });
        Assert.Empty(chat.ChatListView.Descendants().OfType<LocalizationLabel>());
        // With the custom template, each group's Key is shown as the template binds it. Groups
        // come out oldest first, so the 2025 message added last heads the list and today's break,
        // formatted from DateTime.Now, ends it.
        Assert.Equal(new[] { "31/12/2025", "2/1/2026", DateTime.Now.ToString("d/M/yyyy") }, chat.ChatListView.Descendants().OfType<Label>().Where(label => label.BindingContext is GroupResult).Select(label => label.Text));

        chat.ShowTimeBreak = false;
        Assert.DoesNotContain(chat.ChatListView.Descendants().OfType<Label>(), label => label.BindingContext is GroupResult);
    }

    [Fact]
    public void TypingIndicatorShowsItsAuthorsAvatarsAndTextAtItsHeight()
    {
        var chat = ChatTests.OpenChat();
        var ann = new Author { Name = "Ann Lee", Avatar = ImageSource.FromFile("ann.png") };
        chat.TypingIndicator = new ChatTypingIndicator { Text = "Ann is typing", Authors = { ann } };
        // The height is checked only after ForceLayout, since the view gets its size at layout.
        chat.TypingIndicatorViewHeight = 40;
        chat.ShowTypingIndicator = true;
        var view = chat.TypingIndicatorView;
        var avatar = view.Descendants().OfType<SfAvatarView>().Single();

        Assert.NotNull(ConversationTests.ShownLabel(view, "Ann is typing"));
        Assert.Equal(ann.Avatar, avatar.Descendants().OfType<Image>().Single().Source);
        chat.ForceLayout();
        Assert.Equal(40, view.Height);

        // With two authors, the avatar view is expected to keep the first author's image and show
        // the second author's initials, "BS". Switching AvatarViewType to Text shows initials for
        // both authors.
        chat.TypingIndicator.Authors.Add(new Author { Name = "Bob Stone" });
        chat.TypingIndicator.Text = "Ann and Bob are typing";
        Assert.Equal(ann.Avatar, avatar.Descendants().OfType<Image>().Single().Source);
        Assert.Equal("BS", avatar.Descendants().OfType<Label>().Single().Text);
        Assert.NotNull(ConversationTests.ShownLabel(view, "Ann and Bob are typing"));
        chat.TypingIndicator.AvatarViewType = AvatarViewType.Text;
        Assert.Equal(new[] { "AL", "BS" }, avatar.Descendants().OfType<Label>().Select(label => label.Text));

        chat.ShowTypingIndicator = false;
        // Hiding the indicator does not take effect at once, so the test waits up to five seconds
        // for the avatar to stop being shown.
        Assert.True(HeadlessPlatform.RunUntil(() => !ConversationTests.IsShown(avatar), TimeSpan.FromSeconds(5)));
    }

    internal static MilaTra OpenChatWithLines(int count)
    {
        var chat = ChatTests.OpenChat();
        for (int i = 0; i < count; i++)
        {
            chat.Messages.Add(new TextMessage { Author = Bot, Text = "Line " + i });
        }

        return chat;
    }

    /// <summary>
    /// Subtracting ScrollY gives the row's position in the visible area. Equal results before and
    /// after a change mean the row did not move on screen.
    /// </summary>
    private static double ShownAt(MilaTra chat, string text) => TapTests.Row(chat.ChatListView, text).Y - chat.ChatListView.ScrollView.ScrollY;

    [Fact]
    public void AutoLoadMoreRunsItsCommandWhenScrolledToTheTopAndKeepsTheShownMessageInPlace()
    {
        var chat = OpenChatWithLines(20);
        var parameters = new System.Collections.Generic.List<object>();
        chat.LoadMoreCommandParameter = "older";
        // The command inserts five older lines, each at index 0, so "Older 5" ends up first. It
        // then clears IsBusy so that another load can start.
        chat.LoadMoreCommand = new Command(parameter =>
        {
            parameters.Add(parameter);
            for (int i = 1; i <= 5; i++)
            {
                chat.Messages.Insert(0, new TextMessage { Author = Bot, Text = "Older " + i });
            }

            chat.IsBusy = false;
        });
        chat.LoadMoreBehavior = LoadMoreOption.Auto;
        Assert.True(ConversationTests.IsShown(chat.ChatListView.Descendants().OfType<LoadMoreIndicator>().Single()));
        Assert.Empty(parameters);

        chat.ChatListView.ScrollTo(600, false);
        double shownAt = ShownAt(chat, "Line 0") + 600;
        chat.ChatListView.ScrollTo(0, false);
        Assert.Equal(new object[] { "older" }, parameters);
        Assert.Equal(shownAt, ShownAt(chat, "Line 0"), 1);
        Assert.Equal("Older 5", ((TextMessage)chat.Messages[0]).Text);

        chat.LoadMoreBehavior = LoadMoreOption.None;
        Assert.Empty(chat.ChatListView.Descendants().OfType<LoadMoreIndicator>());
        Assert.Equal(shownAt, ShownAt(chat, "Line 0"), 1);
    }

    [Fact]
    public void ManualLoadMoreShowsItsButtonUntilBusyAndRunsTheCommandWhenTapped()
    {
        var chat = OpenChatWithLines(3);
        object received = null;
        chat.LoadMoreCommandParameter = "page 2";
        chat.LoadMoreCommand = new Command(parameter => received = parameter);
        chat.LoadMoreBehavior = LoadMoreOption.Manual;
        // In manual mode, the LOAD MORE button is shown and the busy indicator is hidden. While
        // IsBusy is true they swap, and taps on the button row run nothing.
        var button = ConversationTests.ShownLabel(chat.ChatListView, "LOAD MORE");
        Assert.False(ConversationTests.IsShown(chat.ChatListView.Descendants().OfType<LoadMoreIndicator>().Single()));

        TapTests.TapRow(chat.ChatListView, "LOAD MORE");
        Assert.Equal("page 2", received);
        chat.IsBusy = true;
        Assert.False(ConversationTests.IsShown(button));
        Assert.True(ConversationTests.IsShown(chat.ChatListView.Descendants().OfType<LoadMoreIndicator>().Single()));
        received = null;
        TapTests.TapRow(chat.ChatListView, "LOAD MORE");
        Assert.Null(received);

        chat.IsBusy = false;
        Assert.True(ConversationTests.IsShown(button));
        chat.LoadMoreBehavior = LoadMoreOption.None;
        Assert.Null(ConversationTests.ShownLabel(chat.ChatListView, "LOAD MORE"));
    }

    [Fact]
    public void SwipingShowsTheSideTemplateUpToTheMaximumOffsetUnlessCancelled()
    {
        var chat = ChatTests.OpenChat();
        var message = new TextMessage { Author = Bot, Text = "Swipe me" };
        chat.Messages.Add(message);
        var seen = new System.Collections.Generic.List<string>();
        bool cancel = false;
        chat.SwipeStarted += (sender, e) => { seen.Add("started " + e.SwipeDirection); e.Cancel = cancel; };
        chat.Swiping += (sender, e) => seen.Add("swiping " + e.SwipeOffSet);
        chat.SwipeEnded += (sender, e) => seen.Add("ended " + e.SwipeDirection + " " + e.SwipeOffSet + " " + ((TextMessage)e.Message).Text);
        chat.LeftSwipeViewTemplate = new DataTemplate(() => new Label { Text = "Reply" });
        chat.RightSwipeViewTemplate = new DataTemplate(() => new Label { Text = "Delete" });
        // Before AllowSwiping is set, a swipe raises no event at all.
        chat.ChatListView.SendSwipe(message, 80);
        Assert.Empty(seen);

        chat.AllowSwiping = true;
        chat.MaxSwipeOffset = 60;
        // An 80-point swipe is capped at MaxSwipeOffset, 60. The events report 60 with direction
        // Right, the row is translated by 60, and the left template shows.
        chat.ChatListView.SendSwipe(message, 80);
        Assert.Equal(new[] { "started Right", "swiping 60", "ended Right 60 Swipe me" }, seen);
        Assert.NotNull(ConversationTests.ShownLabel(chat.ChatListView, "Reply"));
        Assert.Equal(60, chat.Descendants().OfType<BaseMessageTemplate>().Single().TranslationX);

        // A negative offset swipes the other way, replacing the left template with the right one.
        // ResetSwipeOffset then hides it and returns the row to 0.
        chat.ChatListView.SendSwipe(message, -30);
        Assert.Null(ConversationTests.ShownLabel(chat.ChatListView, "Reply"));
        Assert.NotNull(ConversationTests.ShownLabel(chat.ChatListView, "Delete"));
        chat.ResetSwipeOffset();
        Assert.Null(ConversationTests.ShownLabel(chat.ChatListView, "Delete"));
        Assert.Equal(0, chat.Descendants().OfType<BaseMessageTemplate>().Single().TranslationX);

        seen.Clear();
        cancel = true;
        // Setting Cancel in SwipeStarted stops the swipe there: no Swiping or SwipeEnded event
        // follows, and no template shows.
        chat.ChatListView.SendSwipe(message, 80);
        Assert.Equal(new[] { "started Right" }, seen);
        Assert.Null(ConversationTests.ShownLabel(chat.ChatListView, "Reply"));
    }

    [Fact]
    public void DisposeReleasesTheViewsAndCollectionsOnceAndStopsListening()
    {
        var chat = OpenChatWithLines(2);
        var messages = chat.Messages;
        var list = chat.ChatListView;
        var suggestions = new ChatSuggestions { Items = { new Suggestion { Text = "Yes" } } };
        chat.Suggestions = suggestions;
        var typing = chat.TypingIndicator;
        typing.Authors.Add(Bot);
        int tapped = 0;
        chat.MessageTapped += (sender, e) => tapped++;
        // The row is captured before Dispose so that its tap recognizer can still be fired
        // afterwards.
        var row = TapTests.Row(list, "Line 0");
        var asked = new CalendarMessage { Author = Bot, Suggestions = new ChatSuggestions { Items = { new Suggestion { Text = "Today" } } } };
        chat.Messages.Add(asked);
        chat.Messages.Add(new CardMessage { Author = Bot, Cards = { new Card { Title = "Rome" } } });
        var calendarRow = chat.Descendants().OfType<CalendarMessageTemplate>().Single();
        // Disposing a single row is expected to clear its message's Suggestions and remove the
        // row's children.
        calendarRow.Dispose();
        Assert.Null(asked.Suggestions);
        Assert.Empty(calendarRow.Children);
        var cardRow = chat.Descendants().OfType<CardMessageTemplate>().Single();
        // Clearing BindingContext first checks that a row with no message can still be disposed.
        cardRow.BindingContext = null;
        cardRow.Dispose();
        Assert.Empty(cardRow.Children);

        // Dispose is expected to null Messages and ChatListView and to empty the captured
        // collections. Code holding the old references then sees empty lists.
        chat.Dispose();
        Assert.Null(chat.Messages);
        Assert.Empty(messages);
        Assert.Empty(suggestions.Items);
        Assert.Empty(typing.Authors);
        Assert.Null(chat.ChatListView);
        Assert.Empty(((Grid)chat.Content).Children);
        Assert.DoesNotContain(list.Descendants().OfType<Label>(), label => label.Text == "Line 0");
        row.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(row);
        Assert.Equal(0, tapped);
        // Adding to the old collection after Dispose must not create a row, because the chat no
        // longer reacts to that collection.
        messages.Add(new TextMessage { Author = Bot, Text = "Late" });
        Assert.DoesNotContain(list.Descendants().OfType<Label>(), label => label.Text == "Late");

        // A second Dispose runs with fields that are already null and must not throw.
        chat.Dispose();
        Assert.Null(chat.ChatListView);
    }
}
