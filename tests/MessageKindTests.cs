/*
 * Renders each message kind and checks the values its row shows, including hyperlink previews
 * built from pages fetched over HTTP. ServePage starts a local listener on the first free port
 * from 49152 upward. It answers each request on a background thread with a fixed HTML body,
 * optionally after a delay, and the tests dispose it through using. The second test swaps row
 * binding contexts while a slow page is still loading, to check that a late response does not
 * replace a newer preview.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Syncfusion.SfCalendar.XForms;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;

public class MessageKindTests
{
    // Serves the given page at each request to a free localhost port.
    private static HttpListener ServePage(string html, out string url, int delay = 0)
    {
        // Ports are tried in order until Start succeeds. A port Start cannot take makes it throw
        // HttpListenerException, and the next port is tried.
        for (int port = 49152; ; port++)
        {
            var listener = new HttpListener();
            url = $"http://localhost:{port}/";
            listener.Prefixes.Add(url);
            try
            {
                listener.Start();
            }
            catch (HttpListenerException)
            {
                continue;
            }

            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        var context = listener.GetContext();
                        // The delay runs after each request arrives, so a page with a delay of
                        // 1000 answers at least a second late.
                        Thread.Sleep(delay);
                        var body = Encoding.UTF8.GetBytes(html);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        // Any failure ends the serving thread, including GetContext throwing once
                        // the listener is closed.
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
            return listener;
        }
    }

    [Fact]
    public void EachMessageKindRendersItsValues()
    {
        var chat = ChatTests.OpenChat();
        chat.CurrentUser = new Author { Name = "Nancy" };
        var bot = new Author { Name = "Bot" };
        // One page has a title plus description and og:image meta tags; the other has only a
        // title, which exercises the fallback preview.
        using var withImage = ServePage("<html><head><title>Trips</title><meta name=\"description\" content=\"Cheap flights\"><meta property=\"og:image\" content=\"http://localhost/trip.png\"></head></html>", out var tripsUrl);
        using var plain = ServePage("<html><head><title>Hotels</title></head></html>", out var hotelsUrl);
        var day = new DateTime(2026, 3, 14);
        chat.Messages.Add(new ImageMessage { Author = bot, Text = "Look", Source = ImageSource.FromFile("plane.png") });
        chat.Messages.Add(new ImageMessage { Author = chat.CurrentUser, Source = ImageSource.FromFile("car.png") });
        chat.Messages.Add(new HyperlinkMessage { Author = bot, Text = "See", Url = tripsUrl });
        chat.Messages.Add(new HyperlinkMessage { Author = chat.CurrentUser, Text = "Also", Url = hotelsUrl });
        chat.Messages.Add(new CardMessage { Author = bot, Text = "Pick", Cards = { new Card { Title = "Rome", Subtitle = "Italy", Description = "Old", Image = ImageSource.FromFile("rome.png"), Buttons = { new CardButton { Title = "Go", Value = "Rome" } } } } });
        chat.Messages.Add(new CalendarMessage { Author = bot, Text = "When?", DateTime = day });
        chat.Messages.Add(new DatePickerMessage { Author = bot, Text = "Date?", SelectedDate = day });
        chat.Messages.Add(new TimePickerMessage { Author = bot, Text = "Time?", SelectedTime = new TimeSpan(14, 30, 0) });

        var image = chat.Descendants().OfType<ImageMessageTemplate>().Single();
        Assert.Equal("plane.png", ((FileImageSource)image.Descendants().OfType<ChatImageView>().Single().Descendants().OfType<Image>().Single().Source).File);
        foreach (var imageRow in new View[] { image, chat.Descendants().OfType<OutgoingImageMessageTemplate>().Single() })
        {
            var shown = imageRow.Descendants().OfType<ChatImageView>().Single().Image;
            // Image bubbles are expected to be sized from the list: 0.544 of its width and a
            // quarter of its height. For a list 400 wide and 800 high, that is 217.6 by 200.
            Assert.Equal(chat.ChatListView.Width * 0.544, shown.WidthRequest, 3);
            Assert.Equal(chat.ChatListView.Height * 0.25, shown.HeightRequest, 3);
        }

        var incomingLink = chat.Descendants().OfType<HyperlinkMessageTemplate>().Single();
        var outgoingLink = chat.Descendants().OfType<OutgoingHyperlinkMessageTemplate>().Single();
        // Previews load asynchronously. The wait's result is not asserted, so a timeout shows up
        // as a failure in the assertions below.
        HeadlessPlatform.RunUntil(() => incomingLink.Descendants().OfType<Image>().Any(i => i.Source != null) && outgoingLink.Descendants().OfType<Image>().Any(i => i.Source != null), TimeSpan.FromSeconds(5));
        Assert.NotNull(ConversationTests.ShownLabel(incomingLink, tripsUrl));
        Assert.NotNull(ConversationTests.ShownLabel(incomingLink, "Trips"));
        Assert.NotNull(ConversationTests.ShownLabel(incomingLink, "Cheap flights"));
        Assert.Equal(new Uri("http://localhost/trip.png"), ((UriImageSource)incomingLink.Descendants().OfType<Image>().Single().Source).Uri);
        // Without a description, the title is expected in two shown labels. The preview image
        // falls back to a stream source that must yield a stream.
        Assert.Equal(2, outgoingLink.Descendants().OfType<Label>().Count(l => l.Text == "Hotels" && ConversationTests.IsShown(l)));
        var fallback = (StreamImageSource)outgoingLink.Descendants().OfType<Image>().Single().Source;
        Assert.NotNull(fallback.Stream(CancellationToken.None).Result);

        var card = chat.Descendants().OfType<CardMessageTemplate>().Single();
        foreach (var text in new[] { "Rome", "Italy", "Old", "Go" })
        {
            Assert.NotNull(ConversationTests.ShownLabel(card, text));
        }

        Assert.Equal("rome.png", ((FileImageSource)card.Descendants().OfType<Image>().Single(i => i.Source != null).Source).File);
        Assert.Equal(day, chat.Descendants().OfType<CalendarMessageTemplate>().Single().Descendants().OfType<SfCalendar>().Single().SelectedDate);
        Assert.NotNull(ConversationTests.ShownLabel(chat.Descendants().OfType<DateTimeMessageTemplate>().Single(), "14-Mar-2026"));
        Assert.NotNull(ConversationTests.ShownLabel(chat.Descendants().OfType<TimePickerMessageTemplate>().Single(), "2:30 PM"));
    }

    /// <summary>
    /// A message type separate from HyperlinkMessage that implements IHyperlinkMessage, used to
    /// check that link rows accept it too.
    /// </summary>
    private class Link : TextMessage, IHyperlinkMessage
    {
        public string Url { get; set; }
    }

    [Fact]
    public void LinkRowsPreviewTheirCurrentMessageAndOpenAnyKindOfLink()
    {
        var chat = ChatTests.OpenChat();
        chat.CurrentUser = new Author { Name = "Nancy" };
        var bot = new Author { Name = "Bot" };
        // The slow page answers only after a second, well after the fresh one.
        using var slow = ServePage("<title>Old</title><meta name=\"description\" content=\"Stale\">", out var slowUrl, 1000);
        using var fresh = ServePage("<title>New</title><meta name=\"description\" content=\"Fresh\">", out var freshUrl);
        using var untitled = ServePage("<p>No title</p>", out var untitledUrl);
        chat.Messages.Add(new Link { Author = bot, Text = "See", Url = slowUrl });
        chat.Messages.Add(new Link { Author = chat.CurrentUser, Text = "Also", Url = slowUrl });
        var rows = new View[] { chat.Descendants().OfType<HyperlinkMessageTemplate>().Single(), chat.Descendants().OfType<OutgoingHyperlinkMessageTemplate>().Single() };
        foreach (var row in rows)
        {
            // With no device the launcher throws: the tap reached it.
            Assert.Throws<Xamarin.Essentials.NotImplementedInReferenceAssemblyException>(() => TapTests.Tap(row.Descendants().OfType<HyperlinkLabel>().Single()));
        }

        void Bind(string url)
        {
            foreach (var row in rows)
            {
                // A new Link as BindingContext makes both rows load a preview for the given url.
                row.BindingContext = new Link { Author = row is HyperlinkMessageTemplate ? bot : chat.CurrentUser, Url = url };
            }
        }

        bool Shown(string text) => rows.All(row => ConversationTests.ShownLabel(row, text) != null);

        // A row given another message while its page still loads keeps the newer preview.
        Bind(freshUrl);
        Assert.True(HeadlessPlatform.RunUntil(() => Shown("New"), TimeSpan.FromSeconds(5)));
        // Waits past the slow page's one-second delay so that its response has arrived. The rows
        // must still show the fresh description.
        HeadlessPlatform.RunUntil(() => false, TimeSpan.FromSeconds(1.5));
        Assert.True(Shown("Fresh"));

        // A page with no title hides the preview; a titled page shows it again.
        Bind(untitledUrl);
        // The preview border is found by its StyleId; a page with no title is expected to hide it
        // on both rows.
        Assert.True(HeadlessPlatform.RunUntil(() => rows.All(row => !row.Descendants().OfType<SfBorder>().Single(b => b.StyleId == "linkDetailsBorder").IsVisible), TimeSpan.FromSeconds(5)));
        Bind(freshUrl);
        Assert.True(HeadlessPlatform.RunUntil(() => Shown("New"), TimeSpan.FromSeconds(5)));
    }
}
