using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using CoreGraphics;
using Foundation;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Syncfusion.XForms.Chat;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Syncfusion.XForms.Chat.ChatEditorView), typeof(Syncfusion.XForms.iOS.Chat.ChatEditorRenderer))]

namespace Syncfusion.XForms.iOS.Chat
{
	/// <summary>
	/// Renderer class for the ChatEditorRenderer.
	/// </summary>
	internal class ChatEditorRenderer : EditorRenderer
    {
        #region Fields

		// Placeholder label used to set the placeholder in all the platforms.
        UILabel placeholderLabel;
		// Used to check whether the view is disposed.
		bool alreadyDisposed;
		// Indicates whether the done button is pressed.
		bool doneButtonPressed;
		// Used to hold the Done button
		UIBarButtonItem doneButton;
		// Used to hold the MilaTra instance;
		MilaTra chat;
		// Used to hold the footerView instance;
		FooterView footerView;
		// Used to hold the chat editor view 
		ChatEditorView chatEditorView;
		// Tokens of the keyboard observers, removed when they are added again or on dispose.
		NSObject keyboardWillShowObserver, keyboardWillHideObserver;

		#endregion

		#region Methods

		/// <summary>
		/// Handled when element are changed.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
			if(Element != null)
			{
				chatEditorView = Element as ChatEditorView;
				chatEditorView.Focused += OnEditorFocused;
			}
            base.OnElementChanged(e);
            if (ChatResourceManager.Manager != MilaTraResources.ResourceManager)
            {
				MilaTraResources.ResourceManager = ChatResourceManager.Manager;
            }

			if (Control != null)
            {
                // Reads the base renderer's private placeholder label by reflection; a renamed
                // field makes GetField return null and this line throws.
                placeholderLabel = typeof(EditorRenderer).GetField("_placeholderLabel",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this) as UILabel;
                // Autoresizing masks are turned on so the frame set on width change takes effect.
                placeholderLabel.TranslatesAutoresizingMaskIntoConstraints = true;
                placeholderLabel.BackgroundColor = UIColor.Clear;
                Control.TranslatesAutoresizingMaskIntoConstraints = true;

                if (Element != null)
                {
                    // The element's placeholder is always replaced with the localized hint.
                    Element.Placeholder = MilaTraResources.Type_a_Message;

					chat = GetChatControl();

					footerView = GetFooterView();

					// With multiline input off, return sends instead of adding a new line.
					if (chat != null && !chat.AllowMultilineInput)
                    {
						Control.ReturnKeyType = UIReturnKeyType.Send;
                        Control.ShouldChangeText = (UITextView textView, NSRange range, string text) =>
                        {
							// Return is intercepted: the newline is not inserted, the enter flag
							// is set, and focus is dropped to trigger sending.
							if (text == "\n")
                            {
                                (Element as ChatEditorView).EnterKeyPressed = true;
                                Element.Unfocus();
                                return false;
                            }

                            return true;
                        };
                    }
                    else
                    {
                        Control.ReturnKeyType = UIReturnKeyType.Default;
                    }
                }

                if (Element != null && Control != null)
                {
                    // toolbar is placed on top of the editor if showKeyboardAlways is false
                    this.doneButton = ((UIToolbar)this.Control.InputAccessoryView)?.Items.FirstOrDefault(x => x.Style == UIBarButtonItemStyle.Done);
					if (this.doneButton != null)
					{ 
						this.doneButton.Clicked += UIBarDoneButtonClicked;
					}
					// Every attempt to end editing first asks ShouldDismissKeyBoard.
					Control.ShouldEndEditing += ShouldDismissKeyBoard;
				}
			}

			// These keyboard observers are added on every element change, replacing the earlier ones.
			keyboardWillShowObserver?.Dispose();
			keyboardWillHideObserver?.Dispose();
			keyboardWillShowObserver = UIKeyboard.Notifications.ObserveWillShow((sender, args) =>
			{
				if (Element != null)
				{
					var mainPage = this.GetMainPage();
					if(chat == null)
					{
						chat = GetChatControl();
					}
					if (footerView == null)
					{
						footerView = GetFooterView();
					}
					var renderer = chat != null ? Platform.GetRenderer(this.chat) as MilaTraControlRenderer : null;
					CGRect rect;
					// Converts the key window frame into the chat view's coordinates to find where
					// the chat's top edge sits.
					rect = renderer?.NativeView.ConvertRectToView(UIApplication.SharedApplication.KeyWindow.Frame, UIApplication.SharedApplication.KeyWindow) ?? CGRect.Null;

					if (renderer != null && chat.ShowMessageInputView)
					{
						// Pushes the footer up by the part of the chat hidden by the keyboard.
						// Example: top 0, height 800, keyboard top at 500 gives a bottom margin of
						// 300.
						if (rect.Top + renderer.Element.Height >= args.FrameEnd.Y)
						{
							footerView.Margin = new Thickness(0, 0, 0, rect.Top + renderer.Element.Height - args.FrameEnd.Y);
						}
					}

					rect = CGRect.Null;
				}
			});
			keyboardWillHideObserver = UIKeyboard.Notifications.ObserveWillHide((sender, args) =>
			{
				if (Element != null)
				{
					if (footerView == null)
					{
						footerView = GetFooterView();
					}
					// When the keyboard hides, the footer goes back to zero margin.
					footerView.Margin = new Thickness(0);
				}
			});
		}

		/// <summary>
		/// Called when property is changed.
		/// </summary>
		/// <param name="sender">Sender value</param>
		/// <param name="e">Property changed arguments</param>
		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e?.PropertyName == "Text")
            {
				// Approximate visible line count. Example: content height 120 at line height 20
				// gives 6 lines.
				var lineCount = this.Control.ContentSize.Height / this.Control.Font.LineHeight;

				if (footerView == null)
				{
					footerView = GetFooterView();
				}

				// Layout is skipped while the chat is being disposed, so a text change during
				// teardown does no layout work.
				if (Element != null && footerView != null && !footerView.Chat.currentlyDisposing)
                {
					if(chat == null)
					{
						chat = GetChatControl();
					}

					// Single-line mode caps the text view at one line and turns off auto-sizing.
					if (chat != null && !chat.AllowMultilineInput)
                    {
						Control.ScrollEnabled = false;
						TextView.TextContainer.MaximumNumberOfLines = 1;
                        Element.AutoSize = EditorAutoSizeOption.Disabled;
                    }
					else if (lineCount > 6)
                    {
                        Control.ScrollEnabled = true;
                        Element.AutoSize = EditorAutoSizeOption.Disabled;
                    }
                    else
                    {
                        Control.ScrollEnabled = false;
                        Element.AutoSize = EditorAutoSizeOption.TextChanges;
                    }
                }
            }

            if (e?.PropertyName == "Width")
            {
                // The placeholder is set 5 points in and 8.5 points down, and is one line high.
                placeholderLabel.Frame = new CGRect(5, 8.5, Element.Width, placeholderLabel.Font.LineHeight);
            }
        }

		/// <summary>
		/// Called when disposed.
		/// </summary>
		/// <param name="disposing">Value of disposing</param>
		protected override void Dispose(bool disposing)
        {
            // Base disposal runs first; the cleanup below then only drops references and handlers.
            base.Dispose(disposing);
			if (!alreadyDisposed)
			{
				if (disposing)
				{
					if (this.Element != null && this.Control != null)
					{
						if (this.doneButton != null)
						{ 
							this.doneButton.Clicked -= this.UIBarDoneButtonClicked;
							this.doneButton = null;
						}
					
						// Detaching this handler stops keyboard-dismissal checks on a disposed
						// renderer.
						Control.ShouldEndEditing -= ShouldDismissKeyBoard;
					}

					if (chatEditorView != null)
					{
						chatEditorView.Focused -= OnEditorFocused;
						chatEditorView = null;
					}

					keyboardWillShowObserver?.Dispose();
					keyboardWillShowObserver = null;
					keyboardWillHideObserver?.Dispose();
					keyboardWillHideObserver = null;

                    if (placeholderLabel != null)
                    {
                        Control?.WillRemoveSubview(placeholderLabel);
                        placeholderLabel.Dispose();
                        placeholderLabel = null;
                    }

                    if (chat != null)
                    {
                        chat = null;
					}

					if (footerView != null)
					{
						footerView = null;
					}

					alreadyDisposed = true;
				}
			}
        }

		/// <summary>
		/// Handles the focus for the editorview.
		/// </summary>
		/// <param name="sender">The event sender</param>
		/// <param name="e">Event arguments</param>
		private void OnEditorFocused(object sender, FocusEventArgs e)
		{
			if(chat == null)
			{
				chat = GetChatControl();
			}

			// A focus event clears the retain flag, so the next dismissal is not blocked.
			var renderer = Platform.GetRenderer(chat)as MilaTraControlRenderer;
			if (renderer != null && renderer.ShouldRetainFocusInEditor)
			{
				renderer.ShouldRetainFocusInEditor = false;
				renderer = null;
			}
		}

		/// <summary>
		/// Get the MilaTra instance from the visual tree.
		/// </summary>
		MilaTra GetChatControl()
		{
			// Walks up the parents to the first MilaTra (or subclass), and returns null if none is
			// found.
			Element parent = this.Element?.Parent;
			while (parent != null && !(parent is MilaTra))
			{
				parent = parent.Parent;
			}
			if (parent == null)
			{
				return null;
			}
			else
			{
				return parent as MilaTra;
			}
		}

		/// <summary>
		/// Get the FooterView instance in the visual tree.
		/// </summary>
		FooterView GetFooterView()
		{
			// The type test uses an exact match, so a subclass of FooterView is not found.
			Element parent = this.Element?.Parent;
			while (parent != null && parent.GetType() != typeof(FooterView))
			{
				parent = parent.Parent;
			}
			if (parent == null)
			{
				return null;
			}
			else
			{
				return parent as FooterView;
			}
		}

		/// <summary>
		/// Called when clicked on done button.
		/// </summary>
		/// <param name="sender">Object</param>
		/// <param name="e">Event args</param>
		private void UIBarDoneButtonClicked(object sender, EventArgs e)
        {
			if (chat == null)
			{
				chat = GetChatControl();
			}
			// With the keyboard always shown, Done must force dismissal; the flag lets
			// ShouldDismissKeyBoard allow it.
			if (chat != null && chat.ShowKeyboardAlways)
			{
				// we need to dismiss the keyboard even though
				// showKeyboardAlways is true, for that need to set
				// boolean value .
				this.doneButtonPressed = true;
				this.EndEditing(true);
				this.doneButtonPressed = false;
			}
		}

		/// <summary>
		/// Checks whether while dissmissing the keyboard need to keep the editor focused.
		/// </summary>
		/// <param name="textView">UITextView instance</param>
		/// <returns>Return whether it have to remove focus from the editor</returns>
		private bool ShouldDismissKeyBoard(UITextView textView)
        {
			if(chat == null)
			{
				chat = GetChatControl();
			}
			if(footerView == null)
			{
				footerView = GetFooterView();
			}
			// footerView is used without a null check, so it must be found whenever a chat is
			// found.
			if (Element != null && chat != null && footerView.Chat.currentlyDisposing)
			{
				return true;
			}

			if (chat != null && chat.ShowKeyboardAlways)
			{
				var renderer = Platform.GetRenderer(chat) as MilaTraControlRenderer;
				// While touching XForms screen we need to retain focus in editor.
				if (renderer != null && renderer.ShouldRetainFocusInEditor && !doneButtonPressed)
				{
					renderer.ShouldRetainFocusInEditor = false;
					renderer = null;
					return false;
				}
				renderer = null;
				return true;
			}
			return true;
        }

		/// <summary>
		/// Returns the cuttent page of the application
		/// </summary>
		/// <returns>Page</returns>
		Page GetMainPage()
		{
			if (Application.Current.MainPage != null)
			{
				if (!(Application.Current.MainPage is NavigationPage))
					return Application.Current.MainPage;

				// For a navigation page, the page shown is the current page rather than the
				// navigation page itself.
				return ((NavigationPage)Application.Current.MainPage).CurrentPage;
			}
			return null;
		}
		#endregion
	}
}
