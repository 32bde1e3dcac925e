/*
 * Checks how the chat control is styled and localized: its styles are merged into the app
 * resources, and later app resources override the shown views. Without platform text resources,
 * the shared views leave the day header and editor placeholder for the renderers to fill.
 */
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

        // Replacing these keys after the views exist still restyles them, so they are looked up
        // dynamically rather than copied once.
        Application.Current.Resources["MilaTraIncomingMessageTextColor"] = Color.Red;
        Application.Current.Resources["MilaTraBackgroundColor"] = Color.Black;
        Assert.Equal(Color.Red, text.TextColor);
        Assert.Equal(Color.Black, chat.BackgroundColor);
    }

    [Fact]
    public void WithNoPlatformResourcesTheSharedViewsLeaveTodayAndThePlaceholderToThePlatform()
    {
        var chat = ChatTests.OpenChat();
        chat.ShowTimeBreak = true;
        chat.Messages.Add(new TextMessage { Author = new Author { Name = "Bot" }, Text = "Now" });
        var label = chat.ChatListView.Descendants().OfType<LocalizationLabel>().Single();

        // The platform's label and editor renderers read "Today" and "Type a message" from
        // ChatResourceManager.Manager, or from their own resources while it is unset.
        Assert.Null(ChatResourceManager.Manager);
        Assert.Equal("TODAY", label.Text);
        // The cast reads the base Label.Text, which stays null, so LocalizationLabel's own Text
        // hides it instead of setting it.
        Assert.Null(((Label)label).Text);
        Assert.Null(chat.Editor.Placeholder);
    }
}
