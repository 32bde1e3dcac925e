/*
 * Drives a chat without a screen. It builds a page holding a MilaTra, adds three messages and two
 * suggestions, sends typed text through the send button, and taps the "Next week" suggestion. It
 * then prints the visible message labels and each message's author and text. Taps are simulated by
 * finding views in the tree and calling SendTapped on their TapGestureRecognizer.
 */
using System;
using System.Linq;
using System.Threading;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;

HeadlessPlatform.Init();
var app = new Application();
// Assigned before the chat is built, so lookups through Application.Current, such as the style
// check in MilaTraHelpers, see this app.
Application.Current = app;
var page = new ContentPage();
app.MainPage = page;
var chat = new MilaTra();
page.Content = chat;
HeadlessPlatform.Show(page, 400, 800);

var bot = new Author { Name = "Bot" };
chat.CurrentUser = new Author { Name = "Nancy" };
chat.Messages.Add(new TextMessage { Author = bot, Text = "Hi, how can I help?" });
chat.Messages.Add(new TextMessage { Author = chat.CurrentUser, Text = "I need a flight." });
chat.Messages.Add(new DatePickerMessage { Author = bot, Text = "When do you leave?" });
chat.Suggestions = new ChatSuggestions { Items = { new Suggestion { Text = "Tomorrow" }, new Suggestion { Text = "Next week" } } };

// Type into the input view and press its send button.
chat.Editor.Text = "To Paris, please.";
// Single throws unless the tree holds exactly one send view.
var send = chat.Descendants().OfType<SendMessageView>().Single();
send.Descendants().OfType<Syncfusion.XForms.EffectsView.SfEffectsView>().Single().GestureRecognizers.OfType<TapGestureRecognizer>().Single().SendTapped(send);

// Pick a suggestion from the list above the input view.
var suggestions = chat.Descendants().OfType<SuggestionsListView>().First(list => list.IsVisible);
// The row is matched by the Suggestion bound to its content, not by its position in the list.
var row = suggestions.Descendants().OfType<ContentView>().First(view => view.GestureRecognizers.Count > 0 && view.Content?.BindingContext is Suggestion s && s.Text == "Next week");
row.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(row);
Thread.Sleep(300);

Console.WriteLine("Rows shown:");
foreach (var label in chat.Descendants().OfType<Label>().Where(l => l.IsVisible && !string.IsNullOrEmpty(l.Text) && l.BindingContext is IMessage))
{
    Console.WriteLine($"  {label.Text}");
}

Console.WriteLine("Messages:");
// The foreach casts each item to ITextMessage and throws for any message that does not implement
// it.
foreach (ITextMessage message in chat.Messages)
{
    Console.WriteLine($"  {message.Author?.Name}: {message.Text}");
}
