/*
 * Renders the chat's message editor on UWP and ties its keys, sizing and focus to the MilaTra that
 * contains it. The MilaTra is found lazily by walking the element's parents and is then cached in
 * chat for all handlers. Enter without Shift marks the ChatEditorView's EnterKeyPressed and
 * unfocuses it, and Shift+Enter is swallowed when the MilaTra disallows multiline input. Text
 * changes pick wrapping and auto-size from that same setting and a 230 height cap. A window-wide
 * pointer handler, active only after the editor gains focus, records presses inside the MilaTra
 * and refocuses the editor, so the losing-focus handler can keep focus when ShowKeyboardAlways is
 * set.
 */
using Syncfusion.XForms.Chat;
using System;
using Windows.UI.Core;
using Windows.UI.Input;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Xamarin.Forms.Platform.UWP;
using EditorAutoSizeOption = Xamarin.Forms.EditorAutoSizeOption;
using Window = Windows.UI.Xaml.Window;

[assembly: Xamarin.Forms.Platform.UWP.ExportRenderer(typeof(Syncfusion.XForms.Chat.ChatEditorView), typeof(Syncfusion.XForms.UWP.Chat.ChatEditorRenderer))]

namespace Syncfusion.XForms.UWP.Chat
{
    internal class ChatEditorRenderer : Xamarin.Forms.Platform.UWP.EditorRenderer
    {
        private bool alreadyDisposed = false;
        /// <summary>
        /// Set by the window pointer handler when a press lands inside the MilaTra, read by the
        /// losing-focus handler, and reset there after every focus loss.
        /// </summary>
        private bool isPointInside;
        /// <summary>
        /// Gates the window pointer handler: it is true from GotFocus until the next LosingFocus.
        /// </summary>
        private bool editorGotFocused;
        /// <summary>
        /// Cached MilaTra ancestor; the lookup is retried wherever it is still null, since the
        /// parent chain may not exist yet when earlier handlers run.
        /// </summary>
        private MilaTra chat;

        /// <summary>
        /// Localizes the placeholder and wires the key, focus and window pointer handlers below once
        /// per control.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Editor> e)
        {
            base.OnElementChanged(e);
            // Assigned before the placeholder lookup below so the localized text comes from the
            // shared chat resource manager.
            MilaTraResources.ResourceManager = ChatResourceManager.Manager;
            // Subscriptions happen only when no previous element is being replaced, which keeps
            // one set of handlers per control.
            if (Control != null && e.OldElement == null)
            {
                Element.Placeholder = MilaTraResources.Type_a_Message;
                Control.PreviewKeyDown += OnControlPreviewKeyDown;
                Control.GotFocus += Control_GotFocus;
                Control.LosingFocus += OnControlLosingFocus;
                Window.Current.CoreWindow.PointerPressed += CoreWindow_PointerPressed;
            }
        }

        /// <summary>
        /// Unhooks the handlers once; the window's pointer handler would otherwise outlive the
        /// editor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!alreadyDisposed)
            {
                if (disposing && Control != null)
                {
                    Control.PreviewKeyDown -= OnControlPreviewKeyDown;
                    Control.GotFocus -= Control_GotFocus;
                    Control.LosingFocus -= OnControlLosingFocus;
                    Window.Current.CoreWindow.PointerPressed -= CoreWindow_PointerPressed;
                }

                alreadyDisposed = true;
            }

            base.Dispose(disposing);
        }

        /// <inheritdoc/>
        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
            if (e.PropertyName == "Text")
            {
                if (chat == null)
                {
                    chat = GetChatControl();
                }
                // When no MilaTra is found, chat stays null and the else branch applies, so text
                // wraps as if multiline input were allowed.
                if (chat != null && !chat.AllowMultilineInput)
                {
                    Element.AutoSize = EditorAutoSizeOption.Disabled;
                    Control.TextWrapping = TextWrapping.NoWrap;
                }

                else
                {
                    Control.TextWrapping = TextWrapping.Wrap;
                    // Growth stops at a desired height of 230: at 240 auto-size is disabled and
                    // the height stops following the text, while at 200 it keeps resizing with
                    // TextChanges.
                    if (Control.DesiredSize.Height > 230)
                    {
                        Element.AutoSize = EditorAutoSizeOption.Disabled;
                    }
                    else
                    {
                        Element.AutoSize = EditorAutoSizeOption.TextChanges;
                    }
                }
            }
        }

        private MilaTra GetChatControl()
        {
            var xamarinElement = Element?.Parent as Xamarin.Forms.Element;
            // Walks up the parents until a MilaTra, a subclass included.
            while (xamarinElement != null && !(xamarinElement is MilaTra))
            {
                xamarinElement = xamarinElement.Parent as Xamarin.Forms.Element;
            }
            if (xamarinElement == null)
            {
                return null;
            }
            return xamarinElement as MilaTra;
        }

        private void OnControlPreviewKeyDown(object sender, KeyRoutedEventArgs e)
        {
            if (chat == null)
            {
                chat = GetChatControl();
            }
            // Shift state is read from the window at the time of the key event; marking the event
            // handled keeps the TextBox from inserting a newline for a plain Enter.
            if (e.Key == Windows.System.VirtualKey.Enter && !Window.Current.CoreWindow.GetAsyncKeyState(Windows.System.VirtualKey.Shift).HasFlag(CoreVirtualKeyStates.Down))
            {
                e.Handled = true;
                (Element as ChatEditorView).EnterKeyPressed = true;
                (Element as ChatEditorView).Unfocus();
                return;
            }
            // Only Shift+Enter reaches this check; it is swallowed when multiline input is
            // disallowed, otherwise the newline goes through.
            if (chat != null && !chat.AllowMultilineInput && e.Key == Windows.System.VirtualKey.Enter && Window.Current.CoreWindow.GetAsyncKeyState(Windows.System.VirtualKey.Shift).HasFlag(CoreVirtualKeyStates.Down))
            {
                e.Handled = true;
            }
        }

        private void CoreWindow_PointerPressed(CoreWindow sender, PointerEventArgs args)
        {
            // The handler sits on the whole window and fires for every press, so it does nothing
            // until the editor has had focus.
            if (!editorGotFocused)
            {
                return;
            }

            var clickedPoint = args.CurrentPoint;
            if (chat == null)
            {
                chat = GetChatControl();
            }
            var rendererView = Platform.GetRenderer(chat);
            var transform = rendererView.ContainerElement.TransformToVisual(Window.Current.Content);
            var controlWidth = rendererView.ContainerElement.ActualWidth;
            var controlHeight = rendererView.ContainerElement.ActualHeight;
            // The container's origin is mapped into window coordinates; with a left edge of 10 and
            // a width of 300, only presses with 10 < X < 310 count, and the edges themselves are
            // excluded.
            var controlLeftCorner = transform.TransformPoint(new Windows.Foundation.Point(0, 0)).X;
            var controlTopCorner = transform.TransformPoint(new Windows.Foundation.Point(0, 0)).Y;
            if (clickedPoint.Position.X > controlLeftCorner && clickedPoint.Position.X < controlLeftCorner + controlWidth && clickedPoint.Position.Y > controlTopCorner && clickedPoint.Position.Y < controlTopCorner + controlHeight)
            {
                isPointInside = true;
                // Refocusing after a press inside the chat pairs with isPointInside, which the
                // losing-focus handler reads.
                Control.Focus(FocusState.Pointer);
            }
        }

        private void Control_GotFocus(object sender, RoutedEventArgs e)
        {
            editorGotFocused = true;
        }

        private void OnControlLosingFocus(UIElement sender, LosingFocusEventArgs args)
        {
            // Any exception during the lookup or the cancel is swallowed, and the flags below are
            // still reset.
            try
            {
                if (isPointInside)
                {
                    if (chat == null)
                    {
                        chat = GetChatControl();
                    }
                    if (chat != null && chat.ShowKeyboardAlways)
                    {
                        args.Cancel = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Both flags are cleared on every focus loss, so a later press must follow a new
            // GotFocus to count.
            isPointInside = false;
            editorGotFocused = false;
        }
    }
}
