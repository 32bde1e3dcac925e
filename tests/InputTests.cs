/*
 * Covers the chat's input features beyond the editor: suggestion chips in the footer and inside
 * messages, calendar, date and time picker messages, the attachment button, and scrolling. Each
 * test opens its own chat through ChatTests.OpenChat and drives views with the TapTests helpers,
 * so taps go through the same recognizers a platform fires. Selections are expected to come back
 * as new text messages appended to chat.Messages, after which the UI used for choosing hides.
 */
using System.Linq;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;

public class InputTests
{
    [Fact]
    public void SelectedSuggestionIsSentAndHiddenUnlessTheHandlerKeepsIt()
    {
        var chat = ChatTests.OpenChat();
        var footer = chat.Descendants().OfType<FooterView>().Single();
        chat.Suggestions = new ChatSuggestions { Items = { new Suggestion { Text = "Yes" }, new Suggestion { Text = "No" } } };
        var kept = true;
        SuggestionItemSelectedEventArgs selected = null;
        // The handler reads kept at call time. The first tap therefore keeps the footer
        // suggestions, and the second tap, made after kept turns false, hides them.
        chat.SuggestionItemSelected += (sender, e) => { selected = e; e.HideAfterSelection = !kept; };
        // Footer chips are expected with a corner radius of 18 and chips inside a message with 4,
        // which tells the two suggestion kinds apart.
        Assert.Equal(new CornerRadius(18), TapTests.Row(footer, "Yes").Descendants().OfType<SfBorder>().First().CornerRadius);
        TapTests.TapRow(footer, "Yes");
        Assert.Equal(SuggestionType.Outline, selected.SuggestionType);
        Assert.Equal("Yes", ((TextMessage)chat.Messages.Last()).Text);
        Assert.NotNull(ConversationTests.ShownLabel(footer, "No"));
        kept = false;
        TapTests.TapRow(footer, "No");
        Assert.Null(chat.Suggestions);
        Assert.Null(ConversationTests.ShownLabel(footer, "No"));

        var question = new TextMessage { Author = new Author { Name = "Bot" }, Text = "Tea?", Suggestions = new ChatSuggestions { Items = { new Suggestion { Text = "Green" } } } };
        chat.Messages.Add(question);
        var row = chat.ChatListView.Descendants().OfType<BaseMessageTemplate>().Single(t => t.BindingContext == question);
        Assert.Equal(new CornerRadius(4), TapTests.Row(row, "Green").Descendants().OfType<SfBorder>().First().CornerRadius);
        // With a command set, the selection args are expected to reach the command, and the test
        // reads SuggestionType and Message from them.
        chat.SuggestionItemSelectedCommand = new Command<SuggestionItemSelectedEventArgs>(e => selected = e);
        TapTests.TapRow(row, "Green");
        Assert.Equal(SuggestionType.Inline, selected.SuggestionType);
        Assert.Same(question, selected.Message);
        Assert.Equal("Green", ((TextMessage)chat.Messages.Last()).Text);
        Assert.True(question.IsSuggestionViewHiddenAfterSelection);
        Assert.False(row.suggestionListContainer.IsVisible);
    }

    [Fact]
    public void PickingADateOrTimeInItsRowSendsItFormatted()
    {
        // Invariant culture fixes the date and time texts asserted below, such as the long date
        // for 20 March and the 12-hour time.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        var chat = ChatTests.OpenChat();
        var bot = new Author { Name = "Bot" };
        var day = new System.DateTime(2026, 3, 14);
        var calendarMessage = new CalendarMessage { Author = bot, Text = "When?", DateTime = day };
        chat.Messages.Add(calendarMessage);
        var calendar = chat.Descendants().OfType<Syncfusion.SfCalendar.XForms.SfCalendar>().Single();
        var twenty = calendar.Descendants().OfType<Label>().Single(l => l.Text == "20");
        TapTests.Tap(twenty);
        Assert.Equal("Friday, 20 March 2026", ((TextMessage)chat.Messages.Last()).Text);
        Assert.True(calendarMessage.IsMessageContentHiddenAfterSelection);
        Assert.False(ConversationTests.IsShown(calendar));

        var dateMessage = new DatePickerMessage { Author = bot, Text = "Date?", SelectedDate = day };
        chat.Messages.Add(dateMessage);
        var datePicker = chat.Descendants().OfType<DatePickerView>().Single();
        var count = chat.Messages.Count;
        // Changing the date while the picker is unfocused is expected to send nothing. Only a
        // change made between Focus and Unfocus sends the new date.
        datePicker.Date = new System.DateTime(2026, 3, 15);
        Assert.Equal(count, chat.Messages.Count);
        datePicker.Focus();
        datePicker.Date = new System.DateTime(2026, 4, 2);
        datePicker.Unfocus();
        Assert.Equal("02 April 2026", ((TextMessage)chat.Messages.Last()).Text);
        Assert.True(dateMessage.IsMessageContentHiddenAfterSelection);
        // The row's own label is expected to show the picked date in day-month-year form with a
        // short month name.
        Assert.Contains(chat.Descendants().OfType<DateTimeMessageTemplate>().Single().Descendants().OfType<Label>(), l => l.Text == "02-Apr-2026");

        chat.Messages.Add(new TimePickerMessage { Author = bot, Text = "Time?", SelectedTime = new System.TimeSpan(14, 30, 0) });
        var timePicker = chat.Descendants().OfType<TimePickerView>().Single();
        timePicker.Focus();
        // Unlike the date picker, no Unfocus follows here: the time is expected to be sent as soon
        // as it changes while the picker is focused. 14:30 changed to 9:05 reads "9:05 AM".
        timePicker.Time = new System.TimeSpan(9, 5, 0);
        Assert.Equal("9:05 AM", ((TextMessage)chat.Messages.Last()).Text);
    }

    [Fact]
    public void AttachmentButtonShowsRaisesItsCommandOrEventAndTakesATemplate()
    {
        var chat = ChatTests.OpenChat();
        // The button's content is found by its help text. Its parent is the view that carries the
        // tap recognizer Tap fires.
        var content = chat.Descendants().OfType<ContentView>().Single(v => AutomationProperties.GetHelpText(v) == "Attachment Button");
        var button = (View)content.Parent;
        Assert.False(ConversationTests.IsShown(content));
        chat.ShowAttachmentButton = true;
        Assert.True(ConversationTests.IsShown(content));

        var clicked = 0;
        object parameter = null;
        chat.AttachmentButtonClicked += (sender, e) => clicked++;
        chat.AttachmentButtonCommandParameter = "photos";
        // CanExecute accepts only "photos". While the parameter is "photos", the command runs and
        // the event stays silent. Once the parameter becomes "files", the command cannot run and
        // the event fires instead, so clicked reaches 1.
        chat.AttachmentButtonCommand = new Command<string>(p => parameter = p, p => p == "photos");
        TapTests.Tap(button);
        Assert.Equal("photos", parameter);
        Assert.Equal(0, clicked);
        chat.AttachmentButtonCommandParameter = "files";
        TapTests.Tap(button);
        Assert.Equal(1, clicked);

        chat.AttachmentButtonTemplate = new DataTemplate(() => new Label { Text = "+" });
        Assert.Equal("+", ((Label)content.Content).Text);
    }

    [Fact]
    public void NewMessagesScrollIntoViewAndScrolledReportsTopAndBottom()
    {
        var chat = ListFeatureTests.OpenChatWithLines(30);
        var bot = new Author { Name = "Bot" };
        var reports = new System.Collections.Generic.List<string>();
        chat.Scrolled += (sender, e) => reports.Add(e.IsTopReached ? "top" : e.IsBottomReached ? "bottom" : "middle");

        Assert.Equal(0, chat.ChatListView.ScrollView.ScrollY);

        chat.CanAutoScrollToBottom = true;
        var last = new TextMessage { Author = bot, Text = "Last" };
        chat.Messages.Add(last);
        // The scroll has not finished when Add returns. RunUntil waits up to two seconds for a
        // bottom report, after which the new message must be the last visible row.
        Assert.True(HeadlessPlatform.RunUntil(() => reports.Contains("bottom"), System.TimeSpan.FromSeconds(2)));
        Assert.Equal(chat.Messages.Count - 1, chat.ChatListView.ScrollRows.LastBodyVisibleLineIndex);

        chat.ScrollToMessage(chat.Messages[10]);
        Assert.True(HeadlessPlatform.RunUntil(() => reports.Last() == "middle", System.TimeSpan.FromSeconds(2)));
        // After ScrollToMessage, message 10 is expected to be the last visible row, with the
        // Scrolled report reading middle. Scrolling to message 0 must then report top.
        Assert.Equal(10, chat.ChatListView.ScrollRows.LastBodyVisibleLineIndex);
        chat.ScrollToMessage(chat.Messages[0]);
        Assert.True(HeadlessPlatform.RunUntil(() => reports.Last() == "top", System.TimeSpan.FromSeconds(2)));
    }
}
