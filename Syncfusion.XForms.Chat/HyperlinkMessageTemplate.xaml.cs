using System;
using System.Net;
using System.Text.RegularExpressions;
using Syncfusion.XForms.Border;
using Syncfusion.XForms.Chat;
using System.IO;
using System.Threading.Tasks;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a hyperlink message which contains the metadata about the link, such as title, description, and image.
    /// </summary>
    public partial class HyperlinkMessageTemplate : BaseMessageTemplate
    {
        /// <summary>
        /// Checks whether it's disposed.
        /// </summary>
        private bool alreadyDisposed = false;

        /// <summary>
        /// Represents the HyperlinkMessageTemplate Class.
        /// </summary>
        public HyperlinkMessageTemplate()
        {
            // Used to trigger the initialise named component.
            this.InitializeComponent();

            // For uniform previewer.
            this.actualMessageBorder.IsVisible = true;
            
            // Bottom padding of 8 leaves space under the link preview inside the message bubble.
            this.textMessageContainer.Padding = new Thickness(0,0,0,8);
            this.BindingContextChanged += OnHyperlinkBindingContextChanged;
        }

        /// <summary>
        /// Set the style for hyperlink message template.
        /// </summary>
        protected override void SetStyle()
        {
            base.SetStyle();
             
            // Set the hyperlink label text
            this.hyperlinkText.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageFontAttributes", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageFontSize", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageFontFamily", source: this.Chat.ChatStyle));

            // Set the hyperlink message template border background color
            this.hyperlinkStack.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IncomingMessageBackgroundColor", source: this.Chat.ChatStyle));
            this.linkDetails.SetBinding(VisualElement.BackgroundColorProperty, new Binding("HyperlinkDescriptionBackgroundColor", source: this.Chat.ChatStyle));
            this.linkImage.SetBinding(VisualElement.BackgroundColorProperty, new Binding("HyperlinkImageBackgroundColor", source: this.Chat.ChatStyle));
            this.hyperlinkText.SetBinding(Label.TextColorProperty, new Binding("IncomingHyperlinkColor", source: this.Chat.ChatStyle));
            this.linkTitle.SetBinding(Label.TextColorProperty, new Binding("HyperlinkMetaTitleTextColor", source: this.Chat.ChatStyle));
            this.linkContent.SetBinding(Label.TextColorProperty, new Binding("HyperlinkDescriptionTextColor", source: this.Chat.ChatStyle));
            // The bubble's corner radius is derived from mainGrid through BorderShapeConverter,
            // and the preview's bottom corners from the chat control through
            // LinkDetailsBottomBorderConverter.
            this.actualMessageBorder.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", BindingMode.Default, new BorderShapeConverter(), this.mainGrid));
            this.linkDetailsBorder.SetBinding(SfBorder.CornerRadiusProperty, new Binding(".", BindingMode.Default, new LinkDetailsBottomBorderConverter(), this.Chat));
        }

        /// <summary>
        /// Invokes when the control is disposed.
        /// </summary>
        /// <param name="disposing">Property indicates whether the control is disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Guards against running the cleanup twice when Dispose is called repeatedly.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    // Detaching the handler stops a later BindingContext change from starting
                    // another page load.
                    this.BindingContextChanged -= OnHyperlinkBindingContextChanged;
                    if (this.tapGesture != null)
                    {
                        this.tapGesture.Tapped -= OnMessageHperLinkTapped;
                    }

                    if (this.hyperlinkText != null)
                    {
                        // Clearing the recognizers also drops the tap gesture's reference to this
                        // template.
                        this.hyperlinkText.GestureRecognizers.Clear();
                    }
                }

                base.Dispose(disposing);
                this.alreadyDisposed = true;
            }
        }

        /// <summary>
        ///  Invokes when the binding context is changed.
        /// </summary>
        /// <param name="sender">Represents the control.</param>
        /// <param name="e">The event arguments.</param>
        private void OnHyperlinkBindingContextChanged(object sender, System.EventArgs e)
        {
            var message = this.BindingContext as IHyperlinkMessage;
            // A context that is not an IHyperlinkMessage, or is null, leaves the current preview
            // unchanged.
            if (message != null)
            {
                this.GetMetaTagValues(message);
                message = null;
            }
        }

        /// <summary>
        /// Used to get the meta tag values.
        /// </summary>
        /// <param name="message">The hyperlink message.</param>
        private async void GetMetaTagValues(IHyperlinkMessage message)
        {
            string responseFromServer = null;
            // A recycled template may have hidden the preview for its last message.
            this.linkDetailsBorder.IsVisible = true;
            try
            {
                // Any failure from a malformed Url, the request, the read or a bad og:image
                // address lands in the catch below and hides the preview instead of escaping this
                // async void method.
                var request = WebRequest.Create(message.Url);
                using var response = await request.GetResponseAsync().ConfigureAwait(true);
                var dataStream = response.GetResponseStream();
                using var reader = new StreamReader(dataStream);
                responseFromServer = reader.ReadToEnd();

                // A template given another message meanwhile keeps that message's preview.
                if (this.BindingContext != message)
                {
                    return;
                }

                // ConfigureAwait(true) resumes each await on the captured context, so the label
                // and image assignments here run on the thread that raised BindingContextChanged.
                // The title is parsed first because GetDescription falls back to linkTitle.Text.
                this.linkTitle.Text = await Task.Run(() => this.GetLinkTitle(responseFromServer)).ConfigureAwait(true);
                // When the page has no description meta tag, the description repeats the title
                // just assigned.
                this.linkContent.Text = await Task.Run(() => this.GetDescription(responseFromServer)).ConfigureAwait(true);
                this.linkImage.Source = await Task.Run(() => this.GetLinkImage(responseFromServer)).ConfigureAwait(true);

                // Check if the title is null then hide the link details border.
                if (this.linkTitle.Text == null)
                {
                    this.HideLinkDetails(message);
                }
            }
            catch (Exception)
            {
                // Hide the link details border if link is invalid.
                this.HideLinkDetails(message);
            }
        }

        /// <summary>
        /// The link details border has to be hidden if any exception occurred. 
        /// </summary>
        /// <param name="message">Represent the message.</param>
        private void HideLinkDetails(IHyperlinkMessage message)
        {
            // A template given another message meanwhile keeps that message's preview.
            if (this.BindingContext != message)
            {
                return;
            }

            this.linkDetailsBorder.IsVisible = false;
            // The row is found by reference in DisplayItems and re-laid out so its height shrinks
            // once the preview is hidden.
            var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(message);
            this.Chat.ChatListView.RefreshListViewItem(index, index, false);
        }

        /// <summary>
        /// Used to get the link description.
        /// </summary>
        /// <param name="htmlCode">Represents html content.</param>
        /// <returns>The description of the link.</returns>
        private string GetDescription(string htmlCode)
        {
            // Only double-quoted attributes with name or property written before content match,
            // e.g. <meta property="og:description" content="A page"> yields "A page". Group 1 is
            // the tag name and group 2 the text.
            var regex = new Regex("<meta (?:name|property)=\"(description|og:description)\" content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return match.Groups[2].Value;
            }

            // Fallback to the title just read, or null when the page had none.
            return this.linkTitle.Text;
        }

        /// <summary>
        /// Used to get the link title.
        /// </summary>
        /// <param name="htmlCode">Represents html content.</param>
        /// <returns>The title of the link.</returns>
        private string GetLinkTitle(string htmlCode)
        {
            // Singleline lets the title span line breaks; the lazy .*? stops at the first closing
            // tag.
            var regex = new Regex("<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }

            // This runs inside Task.Run, so the label is changed on the thread that owns it.
            Device.BeginInvokeOnMainThread(() => this.linkTitle.IsVisible = true);
            // With no title tag there is no title, so the caller hides the preview.
            return null;
        }

        /// <summary>
        /// Used to get the link icon.
        /// </summary>
        /// <param name="htmlCode">Represents html content.</param>
        /// <returns>The image of the link.</returns>
        private ImageSource GetLinkImage(string htmlCode)
        {
            // A relative og:image value makes new Uri throw, which the caller treats as a failed
            // load.
            var regex = new Regex("<meta property=\"og:image\".*? content=\"(.*?)\"", RegexOptions.IgnoreCase);
            var match = regex.Match(htmlCode);
            if (match.Success)
            {
                return ImageSource.FromUri(new Uri(match.Groups[1].Value));
            }

            // Without an og:image tag, a link icon embedded in the MilaTra assembly is shown.
            return ImageSource.FromResource("Syncfusion.XForms.Chat.Resources.Link.png", typeof(MilaTra).GetTypeInfo().Assembly);
        }

        /// <summary>
        /// Invokes when hyperlink got tapped.
        /// </summary>
        /// <param name="sender">Represents the message item.</param>
        /// <param name="e">Represents the event arguments.</param>
        private void OnMessageHperLinkTapped(object sender, EventArgs e)
        {
            // OpenAsync is not awaited.
            Launcher.OpenAsync(new Uri((this.BindingContext as IHyperlinkMessage).Url));
        }
    }
}
