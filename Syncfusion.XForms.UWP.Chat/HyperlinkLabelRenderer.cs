/*
 * Shows a hand cursor while the pointer moves over a hyperlink label and puts back the window's
 * earlier cursor when the pointer leaves. Handlers are attached only when no previous element is
 * being replaced.
 */
using Windows.UI.Core;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;

[assembly: Xamarin.Forms.Platform.UWP.ExportRenderer(typeof(Syncfusion.XForms.Chat.HyperlinkLabel), typeof(Syncfusion.XForms.UWP.Chat.HyperlinkLabelRenderer))]

namespace Syncfusion.XForms.UWP.Chat
{
    internal class HyperlinkLabelRenderer : Xamarin.Forms.Platform.UWP.LabelRenderer
    {
        /// <summary>
        /// Captured when the renderer is constructed, so it is whatever cursor the window showed at
        /// that moment.
        /// </summary>
        private readonly CoreCursor originalCursor = Window.Current.CoreWindow.PointerCursor;
        private bool alreadyDisposed = false;
        protected override void OnElementChanged(Xamarin.Forms.Platform.UWP.ElementChangedEventArgs<Xamarin.Forms.Label> e)
        {
            base.OnElementChanged(e);
            if (e?.OldElement == null)
            {
                Control.PointerExited += OnControlPointerExited;
                Control.PointerMoved += OnControlPointerMoved;
            }
        }

        private void OnControlPointerMoved(object sender, PointerRoutedEventArgs e)
        {
            // A new hand cursor is created and assigned on every move event while the pointer is
            // over the label.
            var handCursor = new CoreCursor(CoreCursorType.Hand, 1);
            if (handCursor != null)
            {
                Window.Current.CoreWindow.PointerCursor = handCursor;
            }
        }

        private void OnControlPointerExited(object sender, PointerRoutedEventArgs e)
        {
            if (originalCursor != null)
            {
                Window.Current.CoreWindow.PointerCursor = originalCursor;
            }
        }
    }
}
