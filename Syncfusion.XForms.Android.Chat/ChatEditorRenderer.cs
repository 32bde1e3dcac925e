/*
 * Renders the chat's message-entry editor on Android. On each element change it points the shared
 * localization holder at the chat resource manager, sets the localized placeholder and restyles
 * the native text box. It then finds the enclosing MilaTra: when one exists with
 * AllowMultilineInput off, the box becomes single-line with a Send key whose press flags the
 * editor and drops focus; otherwise it wraps up to six lines with no action handler. Dispose hides
 * the soft keyboard and detaches the handler once.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.ComponentModel;
using Syncfusion.XForms.Chat;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Syncfusion.XForms.Android.Chat;
using static Android.Widget.TextView;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.ChatEditorView), typeof(Syncfusion.XForms.Android.Chat.ChatEditorRenderer))]

namespace Syncfusion.XForms.Android.Chat
{
    internal class ChatEditorRenderer : EditorRenderer
    {
        /// <summary>
        /// Makes Dispose do its keyboard hiding and handler removal only on the first call.
        /// </summary>
        private bool alreadyDisposed = false;

        public ChatEditorRenderer(Context context) : base(context)
        {

        }

        /// <summary>
        /// To draw the desired view on top of the renderer view.
        /// </summary>           
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);
            // The static Context is set only once; MilaTraResources needs it to fall back to
            // Android string resources.
            if (MilaTraResources.Context == null)
            {
                MilaTraResources.Context = this.Context;
            }

            // Assigned on every element change so the placeholder lookup below uses the chat's
            // current resource manager.
            MilaTraResources.ResourceManager = ChatResourceManager.Manager;

            if (Control != null)
            {
                // Overwrites any placeholder the element already had with the localized text.
                Element.Placeholder = MilaTraResources.Type_a_Message;
                // Keeps the existing bottom padding and adds 2 density-independent pixels, on the
                // first attach only; at density 3 that is 6 extra pixels.
                if (e.OldElement == null)
                {
                    Control.SetPadding(0, 0, 0, (int)(Control.PaddingBottom + 2 * this.Resources.DisplayMetrics.Density));
                }
                Control.TextSize = 14;
                Control.SetBackgroundColor(global::Android.Graphics.Color.Transparent);

                // Null when the editor has no MilaTra ancestor, which leads to the multi-line
                // branch below.
                MilaTra chat = GetChatControl();
                if (chat != null && !chat.AllowMultilineInput)
                {
                    // With the Send action on a single-line box, pressing the keyboard's action
                    // key raises EditorAction.
                    EditText.ImeOptions = ImeAction.Send;
                    EditText.SetSingleLine(true);
                    // Removed first so a later element change does not add it twice.
                    Control.EditorAction -= Control_EditorAction;
                    Control.EditorAction += Control_EditorAction;
                }
                else
                {
                    EditText.ImeOptions = ImeAction.ImeNull;
                    EditText.SetSingleLine(false);
                    // Caps the visible height at six lines of text.
                    Control.SetMaxLines(6);
                    // Detaches the handler in case an earlier element change ran the single-line
                    // branch.
                    Control.EditorAction -= Control_EditorAction;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!alreadyDisposed)
            {
                if (disposing)
                {
                    // Null when the context does not belong to an activity; the keyboard is then
                    // left as is.
                    var app = this.Context.GetActivity();
                    if (app != null)
                    {
                        var imm = this.Context.GetSystemService(Context.InputMethodService) as InputMethodManager;
                        if (imm != null && app.CurrentFocus != null)
                        {
                            // Hides the keyboard for whatever view currently holds focus, not only
                            // this editor.
                            imm.HideSoftInputFromWindow(app.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                        }
                    }

                    if (Control != null)
                    {
                        Control.EditorAction -= Control_EditorAction;
                    }
                }

                base.Dispose(disposing);
                // Set after base.Dispose, so a second call skips both the cleanup and the base
                // call.
                alreadyDisposed = true;             
            }
        }

        /// <summary>
        /// Walks the Parent chain from the element and returns the first MilaTra found, or null
        /// when the element is null or no ancestor is one.
        /// </summary>
        private MilaTra GetChatControl()
        {
            var parent = Element?.Parent;
            // Matches MilaTra and its subclasses.
            while (parent != null && !(parent is MilaTra))
            {
                parent = parent.Parent;
            }

            if (parent == null)
            {
                return null;
            }

            return parent as MilaTra;
        }

        /// <summary>
        /// Sets EnterKeyPressed before calling Unfocus, so the flag is already true when focus is
        /// dropped; the cast relies on the export attribute mapping ChatEditorView to this
        /// renderer.
        /// </summary>
        private void Control_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            (Element as ChatEditorView).EnterKeyPressed = true;
            Element.Unfocus();
        }
    }
}
