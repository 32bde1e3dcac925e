using System.Linq;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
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
        chat.SuggestionItemSelected += (sender, e) => { selected = e; e.HideAfterSelection = !kept; };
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
        chat.SuggestionItemSelectedCommand = new Command<SuggestionItemSelectedEventArgs>(e => selected = e);
        TapTests.TapRow(row, "Green");
        Assert.Equal(SuggestionType.Inline, selected.SuggestionType);
        Assert.Same(question, selected.Message);
        Assert.Equal("Green", ((TextMessage)chat.Messages.Last()).Text);
        Assert.True(question.IsSuggestionViewHiddenAfterSelection);
        Assert.False(row.suggestionListContainer.IsVisible);
    }
}
