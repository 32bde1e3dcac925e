/*
 * Grid view for outgoing chat messages whose styling follows a bindable chat reference. Setting
 * the internal Chat property raises PropertyChanged, and the handler subscribed in the constructor
 * turns that into a SetStyle call on the message border. Dispose detaches that handler and clears
 * the contents of the border, avatar and message views, doing the work only on its first call.
 */
using System.ComponentModel;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the view for outgoing messages
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OutgoingMessageTemplate : Grid, IDisposable
    {
        private bool alreadyDisposed;

        #region Constructor
        /// <summary>
        /// Initialize new instance of <see cref="OutgoingMessageTemplate"/> class
        /// </summary>
        public OutgoingMessageTemplate()
        {
            InitializeComponent();

            // Subscribing after InitializeComponent means restyling can only start once the
            // XAML-declared children exist, which SetStyle relies on.
            this.PropertyChanged += OnOutgoingMessageTemplatePropertyChanged;
        }

        #endregion

        #region Internal Property
        /// <summary>
        /// Two-way binding with a null default; while Chat stays at that default no change is
        /// raised, so SetStyle does not run.
        /// </summary>
        internal static readonly BindableProperty ChatProperty = BindableProperty.Create(nameof(Chat), typeof(MilaTra), typeof(OutgoingMessageTemplate), null, BindingMode.TwoWay);

        internal MilaTra Chat
        {
            get { return (MilaTra)this.GetValue(ChatProperty); }
            set { this.SetValue(ChatProperty, value); }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Dispose the objects created inside the class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Do the main dispose tasks
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before any cleanup, so a second Dispose call returns at once and
            // does nothing.
            if (alreadyDisposed)
            {
                return;
            }

            alreadyDisposed = true;

            // Unhooking first stops a later Chat change from calling SetStyle on a border that is
            // about to be set to null.
            this.PropertyChanged -= OnOutgoingMessageTemplatePropertyChanged;

            if (outgoingTextMessageborder != null)
            {
                this.outgoingTextMessageborder.Content = null;
                this.outgoingTextMessageborder = null;
            }

            // The avatar's inner content is cleared through the AvatarView it holds before the
            // avatar itself is detached.
            if (OutgoingMessageAvatarView.Content != null)
            {
                (this.OutgoingMessageAvatarView.Content as AvatarView).Content = null;
                this.OutgoingMessageAvatarView.Content = null;
            }

            if (outgoingActualMessage != null)
            {
                outgoingActualMessage.Content = null;
                this.outgoingActualMessage = null;
            }
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Set styles for the view dynamically
        /// </summary>
        protected virtual void SetStyle()
        {
            // Passes the current Chat value to the border, which applies its own styling from it.
            this.outgoingTextMessageborder.SetStyle(this.Chat);
        }

        #endregion

        #region Events
        /// <summary>
        /// Invokes property changed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">PropertyChanged Event Argument</param>
        private void OnOutgoingMessageTemplatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Chat trigger restyling; other property changes on the grid are
            // ignored.
            if (e.PropertyName == nameof(this.Chat))
            {
                SetStyle();
            }
        }

        #endregion
    }
}
