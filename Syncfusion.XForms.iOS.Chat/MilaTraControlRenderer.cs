using CoreGraphics;
using Foundation;
using UIKit;
using Syncfusion.XForms.Chat;
using Xamarin.Forms.Platform.iOS;
using Xamarin.Forms;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.MilaTra), typeof(Syncfusion.XForms.iOS.Chat.MilaTraControlRenderer))]

namespace Syncfusion.XForms.iOS.Chat
{
    /// <summary>
    /// Renderer class for the MilaTraRenderer.
    /// </summary>
    internal class MilaTraControlRenderer : VisualElementRenderer<ContentView>
    {
		/// <summary>
		/// Indicate whether to hide the pop up,
		/// when touched in Xamarin UI content like ListView.
		/// </summary>
		internal bool ShouldRetainFocusInEditor { get; set; }

        /// <summary>
        /// Checks whether the touch point is inside the screen.
        /// </summary>
        /// <param name="point">Touch point</param>
        /// <param name="uievent">Event args</param>
        /// <returns>Returns whether touch point is inside the screen</returns>
        public override bool PointInside(CGPoint point, UIEvent uievent)
        {
            // Any touch below the top edge sets the flag; touches at or above it clear it.
            if ((int)point.Y > 0)
            {
				ShouldRetainFocusInEditor = true;
            }
            else
            {
                ShouldRetainFocusInEditor = false;
            }

            return base.PointInside(point, uievent);
        }
	}
}
