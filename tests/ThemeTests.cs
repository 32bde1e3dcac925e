using System.Linq;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xunit;

public class ThemeTests
{
    [Fact]
    public void TheChatsStylesAreMergedIntoTheAppAndAnAppResourceOverridesThem()
    {
        var chat = ChatTests.OpenChat();
        chat.Messages.Add(new TextMessage { Author = new Author { Name = "Bot" }, Text = "Styled" });
        var text = ConversationTests.ShownLabel(chat.ChatListView, "Styled");

        Assert.IsType<MilaTraStyles>(Application.Current.Resources["MilaTraTheme"]);
        Assert.Equal(Color.FromHex("#F1F1F1"), chat.BackgroundColor);
        Assert.Equal(Color.FromHex("#DE000000"), text.TextColor);

        Application.Current.Resources["MilaTraIncomingMessageTextColor"] = Color.Red;
        Application.Current.Resources["MilaTraBackgroundColor"] = Color.Black;
        Assert.Equal(Color.Red, text.TextColor);
        Assert.Equal(Color.Black, chat.BackgroundColor);
    }
}
