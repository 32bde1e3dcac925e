using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Syncfusion.XForms.Android.Chat;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.MilaTra), typeof(Syncfusion.XForms.Android.Chat.MilaTraControlRenderer))]

namespace Syncfusion.XForms.Android.Chat
{
    /// <summary>
    /// Chat container renderer that records whether a touch gesture is in progress inside the chat.
    /// </summary>
    internal class MilaTraControlRenderer : VisualElementRenderer<ContentView>
    {
        internal bool isTouchInside;

        public MilaTraControlRenderer(Context context) : base(context)
        {

        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // Any action other than Up or Cancel, including a null event, counts as touching; Up
            // or Cancel ends the gesture.
            if (ev != null && (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel))
            {
                this.isTouchInside = false;
            }
            else
            {
                this.isTouchInside = true;
            }

            // Only observes touches; whether to intercept is left to the base renderer.
            return base.OnInterceptTouchEvent(ev);
        }
    }
}

namespace Syncfusion.XForms.Android.Chat
{
    /// <summary>
    /// Consists of methods that has the business logics related to the MilaTra control.    
    /// </summary>
    public static class MilaTraRenderer
    {
        /// <summary>
        /// Check the currently focused view is ChatEdtor or nor.
        /// </summary>
        public static bool IsChatEditorFocused(global::Android.Views.View focusedElement)
        {
            // The editor is recognized by its parent renderer's type name, so any renderer whose
            // name contains "chateditorrenderer" matches.
            return focusedElement != null
                && focusedElement.Parent.GetType().ToString().ToLower().Contains("chateditorrenderer")
                && ShouldShowKeyboard(focusedElement);
        }

        /// <summary>
        /// Getting the status that need to show the keyboard or not while touching the chat control.
        /// </summary>
        static bool ShouldShowKeyboard(global::Android.Views.View currentFocus)
        {
            bool isChatControlTouched = false;
            // Walks up from the editor's element to the nearest MilaTra ancestor.
            var chat = GetParentElement((currentFocus.Parent as EditorRenderer).Element) as MilaTra;
            var milaTraControlRenderer = Platform.GetRenderer(chat) as MilaTraControlRenderer;
            if (milaTraControlRenderer != null)
            {
                // The keyboard is allowed only while a touch is in progress inside the chat; with
                // no chat renderer it stays hidden.
                isChatControlTouched = milaTraControlRenderer.isTouchInside;
            }

            return isChatControlTouched;
        }

        /// <summary>
        /// Getting the MilaTra control that holds the element.
        /// </summary>
        static object GetParentElement(Element element)
        {
            if (element == null)
            {
                return null;
            }

            // Stops at the first MilaTra parent; reaching the root returns null.
            if (element.Parent is MilaTra)
            {
                return element.Parent;
            }

            return GetParentElement(element.Parent);
        }
    }
}
