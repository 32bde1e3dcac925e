/*
 * Shows a typing indicator whose label text style and background come from the chat's ChatStyle
 * through bindings, and slides it in or out with a 500 ms vertical translation. The constructor
 * stores the chat before applying the style, because the style bindings read from it. A visibility
 * request is ignored while an animation named "typing indicator" is running on the indicator.
 */
using System.Threading.Tasks;
using System;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a control that display typing indicator.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TypingIndicatorView : Grid
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TypingIndicatorView" /> class.
        /// </summary>
        internal TypingIndicatorView(MilaTra chat)
        {
            this.InitializeComponent();
            // Chat must be assigned before SetStyle runs, since SetStyle reads Chat.ChatStyle as
            // the binding source.
            this.Chat = chat;
            this.SetStyle();
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets chat instance.
        /// </summary>
        internal MilaTra Chat { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Change the visibilty of typing indicator view.
        /// </summary>
        internal async void ChangeTypingIndicatorViewVisibilty(bool visibility)
        {
            // When an animation under this name is running on the view, the call returns without
            // changing visibility or position.
            if(this.actualTypingIndicatorView.AnimationIsRunning("typing indicator"))
            {
                return;
            }
            if (visibility)
            {
                // The view is made visible before it moves, so the slide to a Y offset of 5 can be
                // seen.
                this.actualTypingIndicatorView.IsVisible = true;
                await this.actualTypingIndicatorView.TranslateTo(0, 5, 500, Easing.Linear).ConfigureAwait(false);
            }
            else
            {
                // The view slides down to a Y offset of 35 and is hidden only after the animation
                // completes, with ConfigureAwait(true) resuming on the captured context.
                await this.actualTypingIndicatorView.TranslateTo(0, 35, 500, Easing.Linear).ConfigureAwait(true);
                this.actualTypingIndicatorView.IsVisible = false;
            }
        }

        /// <summary>
        /// Set style to the control.
        /// </summary>
        private void SetStyle()
        {
            this.typingIndicatorLabel.SetBinding(Label.TextColorProperty, new Binding("TypingIndicatorTextColor", source: this.Chat.ChatStyle));
            this.typingIndicatorLabel.SetBinding(Label.FontAttributesProperty, new Binding("TypingIndicatorFontAttributes", source: this.Chat.ChatStyle));
            this.typingIndicatorLabel.SetBinding(Label.FontSizeProperty, new Binding("TypingIndicatorFontSize", source: this.Chat.ChatStyle));
            this.typingIndicatorLabel.SetBinding(Label.FontFamilyProperty, new Binding("TypingIndicatorFontFamily", source: this.Chat.ChatStyle));
            // The background is bound on the grid rather than the label, so the whole indicator
            // area takes the style color.
            this.typingIndicatorGrid.SetBinding(BackgroundColorProperty, new Binding("TypingIndicatorBackgroundColor", source: this.Chat.ChatStyle));
        }
        #endregion
    }
}
