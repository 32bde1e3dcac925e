/*
 * Shows an image message. The image sits in a frame that clips it to rounded corners, and a
 * semi-transparent timestamp label lies over it in the same grid cell. The image's Source and
 * Aspect come from the binding context. The timestamp text comes from
 * ImageMessageTimestampFormatConverter, applied to the whole context with this view as its
 * parameter.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a view for image message.
    /// </summary>
    public class ChatImageView : ContentView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChatImageView"/> class.
        /// </summary>
        public ChatImageView()
        {
            var grid = new Grid();
            Image = new Image();           
            var frame = new Frame() { HasShadow = false };
            frame.Padding = 0;
            frame.CornerRadius = 2;
            frame.Content = Image;
            // Clipping to bounds is what makes the image follow the frame's 2-unit rounded
            // corners.
            frame.IsClippedToBounds = true;
            this.Padding = 4;
            Image.SetBinding(Image.SourceProperty, new Binding("Source"));
            Image.SetBinding(Image.AspectProperty, new Binding("Aspect"));      
            var timestampLabel = new Label()
            {
                Margin = new Thickness(0, 0, 10, 2),
                TextColor = Color.FromHex("#FFFFFF"),
                FontFamily = "Roboto-Regular",
                FontSize = 12,
                WidthRequest = 100,
                HeightRequest = 16,
                BackgroundColor = Color.Transparent,
                HorizontalTextAlignment = TextAlignment.End,
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.EndAndExpand,
                Opacity = 0.75,
            };
            timestampLabel.SetBinding(Label.TextProperty, new Binding(".", converter: new ImageMessageTimestampFormatConverter(), converterParameter: this));
            // Both children go into the grid's one default cell. The frame is added first so that
            // the label draws on top of the image. EndAndExpand places the label in the
            // bottom-right corner.
            grid.Children.Add(frame);
            grid.Children.Add(timestampLabel);
            this.Content = grid;
        }

        /// <summary>
        /// Gives other code in this assembly access to the inner image.
        /// </summary>
        internal Image Image { get; set; }
    }
}
