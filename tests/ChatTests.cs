/*
 * Drives the MilaTra chat through its send path on a headless platform. OpenChat builds a fresh
 * application, page and chat for each test. PressSend fires the tap recognizer inside the send
 * button, which is the route a user tap takes. The tests check three cases: a send appends a text
 * message by the current user and clears the editor; a handler that sets Handled stops both; a
 * bound command replaces the event, and blank text is refused.
 */
using System.Linq;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;

// Xamarin.Forms keeps one application and one screen thread, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ChatTests
{
    /// <summary>
    /// Each call sets a new Application as Application.Current and a new page, so every test starts
    /// from an empty chat. Auto-scrolling is off so rows stay where layout put them. Showing the
    /// page at 400 by 800 lays the chat out before the test reads its views.
    /// </summary>
    internal static MilaTra OpenChat()
    {
        HeadlessPlatform.Init();
        var app = new Application();
        Application.Current = app;
        var page = new ContentPage();
        app.MainPage = page;
        var chat = new MilaTra { CanAutoScrollToBottom = false };
        page.Content = chat;
        HeadlessPlatform.Show(page, 400, 800);
        return chat;
    }

    internal static void PressSend(MilaTra chat)
    {
        // Single throws if the chat holds no send button or several, so a layout with a duplicated
        // button fails here instead of tapping the wrong one.
        var send = chat.Descendants().OfType<SendMessageView>().Single();
        send.Descendants().OfType<Syncfusion.XForms.EffectsView.SfEffectsView>().Single().GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(send);
    }

    [Fact]
    public void SendAddsTextMessageByCurrentUserAndClearsEditor()
    {
        var chat = OpenChat();
        chat.Editor.Text = "Hello";
        PressSend(chat);

        var message = Assert.IsType<TextMessage>(Assert.Single(chat.Messages));
        Assert.Equal("Hello", message.Text);
        Assert.Same(chat.CurrentUser, message.Author);
        Assert.Equal(string.Empty, chat.Editor.Text);
    }

    [Fact]
    public void HandledSendKeepsTextAndAddsNothing()
    {
        var chat = OpenChat();
        chat.SendMessage += (sender, e) => e.Handled = true;
        chat.Editor.Text = "Hold on";
        PressSend(chat);

        Assert.Empty(chat.Messages);
        Assert.Equal("Hold on", chat.Editor.Text);
    }

    [Fact]
    public void SendCommandTakesPrecedenceBlankTextIsNotSentAndTheInputViewCanBeHidden()
    {
        var chat = OpenChat();
        var raised = false;
        SendMessageEventArgs sent = null;
        chat.SendMessage += (sender, e) => raised = true;
        chat.SendMessageCommand = new Command<SendMessageEventArgs>(e => sent = e);
        var input = chat.Descendants().OfType<MessageInputView>().Single();
        var typingArea = chat.Descendants().OfType<ChatEditorView>().Single();

        // This text is only whitespace and a newline. The send button is expected to be disabled,
        // and an Enter press through the typing area is expected to send nothing.
        chat.Editor.Text = "  \n ";
        Assert.False(chat.Descendants().OfType<SendMessageView>().Single().IsEnabled);
        typingArea.EnterKeyPressed = true;
        typingArea.SendCompleted();
        Assert.Null(sent);

        chat.Editor.Text = "Hi";
        typingArea.EnterKeyPressed = true;
        typingArea.SendCompleted();
        Assert.Equal("Hi", ((TextMessage)sent.Message).Text);
        Assert.Same(sent.Message, Assert.Single(chat.Messages));
        Assert.False(raised);
        Assert.Equal(string.Empty, chat.Editor.Text);

        chat.ShowMessageInputView = false;
        Assert.False(input.IsVisible);
    }
}
