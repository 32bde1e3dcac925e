using Syncfusion.XForms.Border;
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Chat outgoing hyper link message template.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingHyperlinkMessageTemplate : OutgoingMessageTemplate
    {
        private bool alreadyDisposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutgoingHyperlinkMessageTemplate"/> class.
        /// </summary>
        public OutgoingHyperlinkMessageTemplate()
        {
            this.InitializeComponent();
            this.outgoingActualMessage.IsVisible = true;
            this.textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
            this.BindingContextChanged += this.OnHyperlinkBindingContextChanged;
            this.outgoingActualMessage.Content = this.hyperlinkStack;
        }

        /// <summary>
        /// Sets the style to the control.
        /// </summary>
        protected override void SetStyle()
        {
            base.SetStyle();
            this.hyperlinkText.SetBinding(Label.FontAttributesProperty, new Binding("OutgoingMessageFontAttributes", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.FontSizeProperty, new Binding("OutgoingMessageFontSize", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.FontFamilyProperty, new Binding("OutgoingMessageFontFamily", source: this.Chat.ChatStyle));
            this.hyperlinkStack.SetBinding(BackgroundColorProperty, new Binding("OutgoingMessageBackgroundColor", source: this.Chat.ChatStyle));
            this.linkDetails.SetBinding(BackgroundColorProperty, new Binding("HyperlinkDescriptionBackgroundColor", source: this.Chat.ChatStyle));
            this.linkImage.SetBinding(BackgroundColorProperty, new Binding("HyperlinkImageBackgroundColor", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.TextColorProperty, new Binding("OutgoingHyperlinkColor", source: this.Chat.ChatStyle));
            this.linkTitle.SetBinding(Label.TextColorProperty, new Binding("HyperlinkMetaTitleTextColor", source: this.Chat.ChatStyle));
            this.linkContent.SetBinding(Label.TextColorProperty, new Binding("HyperlinkDescriptionTextColor", source: this.Chat.ChatStyle));
            this.outgoingActualMessage.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", converter: new OutgoingBorderShapeConverter(), source: this.mainGrid));
            this.linkDetailsBorder.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", converter: new LinkDetailsBottomBorderConverter(), source: this.Chat));
        }

        /// <summary>
        /// Dispose the properties.
        /// </summary>
        /// <param name="disposing">Determines the disposing flag.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    this.BindingContextChanged -= this.OnHyperlinkBindingContextChanged;
                    if (this.tapGesture != null)
                    {
                        this.tapGesture.Tapped -= this.OnMessageHperLinkTapped;
                    }

                    if (this.hyperlinkText != null)
                    {
                        this.hyperlinkText.GestureRecognizers.Clear();
                    }
                }

                base.Dispose(disposing);
                this.alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Runs as async void from the binding-context handler, so exceptions must not escape this
        /// method; the catch below is what keeps them from reaching the caller.
        /// </summary>
        private async void GetMetaTagValues(IHyperlinkMessage message)
        {
            // A recycled template may have hidden the preview for its last message.
            this.linkDetailsBorder.IsVisible = true;
            try
            {
                var request = WebRequest.Create(message.Url);

                using var webResponse = await request.GetResponseAsync().ConfigureAwait(true);
                using var readStream = new StreamReader(webResponse.GetResponseStream());

                var htmlCode = readStream.ReadToEnd();

                // A template given another message meanwhile keeps that message's preview.
                if (this.BindingContext != message)
                {
                    return;
                }

                // The three extractions run on the thread pool, but ConfigureAwait(true) resumes
                // on the captured context, so the label and image assignments happen where the
                // controls were created.
                this.linkTitle.Text = await Task.Run(() => this.GetLinkTitle(htmlCode)).ConfigureAwait(true);
                this.linkContent.Text = await Task.Run(() => this.GetDescription(htmlCode)).ConfigureAwait(true);
                // The image is always set; when the page has no og:image meta tag, the embedded
                // Link.png resource is shown instead of leaving the slot empty.
                this.linkImage.Source = await Task.Run(() => this.GetLinkImage(htmlCode)).ConfigureAwait(true);
                // A null title means the page had no title tag, so the preview is treated as
                // unusable and hidden.
                if (this.linkTitle.Text == null)
                {
                    this.HideLinkDetails(message);
                }
            }
            catch (Exception)
            {
                this.HideLinkDetails(message);
            }
        }

        private void HideLinkDetails(IHyperlinkMessage message)
        {
            // A template given another message meanwhile keeps that message's preview.
            if (this.BindingContext != message)
            {
                return;
            }

            // Hiding the border changes the row height, so the list item for this message is
            // refreshed to re-measure it.
            this.linkDetailsBorder.IsVisible = false;
            // If the message is not among the display items, IndexOf gives -1 and that index is
            // passed on unchanged.
            var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(message);
            this.Chat.ChatListView.RefreshListViewItem(index, index, false);
        }

        private string GetDescription(string htmlCode)
        {
            // Only double-quoted name/property followed directly by content is matched, so other
            // attribute orders or quoting fall back to the current title text.
            var regex = new Regex("<meta (?:name|property)=\"(description|og:description)\" content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return match.Groups[2].Value;
            }

            // With no description tag, the label shows the title just read, or null.
            return this.linkTitle.Text;
        }

        private string GetLinkTitle(string htmlCode)
        {
            // Singleline lets the title span line breaks; the lazy group stops at the first
            // closing tag.
            var regex = new Regex(@"<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            // This runs inside Task.Run, so the label is changed on the thread that owns it; with
            // no title tag there is no title, and the caller hides the preview.
            Device.BeginInvokeOnMainThread(() => this.linkTitle.IsVisible = true);
            return null;
        }

        private ImageSource GetLinkImage(string htmlCode)
        {
            // A relative og:image value makes the Uri constructor throw, which the caller's catch
            // handles.
            var regex = new Regex("<meta property=\"og:image\".*? content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return ImageSource.FromUri(new Uri(match.Groups[1].Value));
            }

            return ImageSource.FromResource("Syncfusion.XForms.Chat.Resources.Link.png", typeof(MilaTra).GetTypeInfo().Assembly);
        }

        private void OnHyperlinkBindingContextChanged(object sender, EventArgs e)
        {
            // Fetching starts on every binding-context change to a hyperlink message, so a
            // recycled template refetches for its new message.
            if (this.BindingContext is IHyperlinkMessage message)
            {
                this.GetMetaTagValues(message);
            }
        }

        private void OnMessageHperLinkTapped(object sender, EventArgs e)
        {
            Launcher.OpenAsync(new Uri((this.BindingContext as IHyperlinkMessage).Url));
        }
    }
}
