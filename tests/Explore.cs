using System;
using System.Linq;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;
using Xunit.Abstractions;

public class Explore
{
    private readonly ITestOutputHelper output;
    public Explore(ITestOutputHelper output) { this.output = output; }

    void Dump(Element e, int depth)
    {
        string extra = e switch { Label l => $" Text='{l.Text}'", Image i => $" Src={i.Source}", _ => "" };
        if (e is VisualElement v) extra += v.IsVisible ? "" : " [hidden]";
        output.WriteLine(new string(' ', depth * 2) + e.GetType().Name + extra + (e is VisualElement ve ? $" ({ve.Bounds})" : ""));
        foreach (var c in e.LogicalChildren) Dump(c, depth + 1);
    }

    [Fact]
    public void DumpTree()
    {
        HeadlessPlatform.Init();
        var app = new Application();
        Application.Current = app;
        var page = new ContentPage();
        app.MainPage = page;
        var chat = new MilaTra { CanAutoScrollToBottom = false };
        page.Content = chat;
        foreach (var pi in typeof(VisualElement).GetProperties(System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Public|System.Reflection.BindingFlags.Instance)) if (pi.Name.Contains("Platform")||pi.Name.Contains("Native")) output.WriteLine("prop " + pi.Name + " " + pi.GetValue(page));
        HeadlessPlatform.Show(page, 400, 800);
        output.WriteLine("page " + page.Bounds + " LV " + chat.ChatListView.Bounds + " chat " + chat.Bounds);
        var bot = new Author { Name = "Bot" };
        chat.CurrentUser = new Author { Name = "Nancy" };
        chat.Messages.Add(new TextMessage { Author = bot, Text = "Hi" });
        chat.Messages.Add(new TextMessage { Author = chat.CurrentUser, Text = "Out" });
        chat.Messages.Add(new ImageMessage { Author = bot, Text = "img" , Source = ImageSource.FromFile("a.png")});
        output.WriteLine("LV2 " + chat.ChatListView.Bounds);
        chat.Messages.Add(new CardMessage { Author = bot, Text = "cards", Cards = { new Card { Title = "T1", Subtitle = "S1", Buttons = { new CardButton { Title = "B1", Value = "V1" } } } } });
        chat.Messages.Add(new CalendarMessage { Author = bot, Text = "cal" });
        chat.Messages.Add(new DatePickerMessage { Author = bot, Text = "date" });
        chat.Messages.Add(new TimePickerMessage { Author = bot, Text = "time" });
        page.Layout(new Rectangle(0, 0, 400, 2800));
        Dump(chat, 0);
    }
}
