using System;
using System.ComponentModel;
using System.Globalization;
using Syncfusion.ListView.XForms.Helpers;
using Syncfusion.XForms.Buttons;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a control to hold a left time picker message.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimePickerMessageTemplate : BaseMessageTemplate
    {
        private bool alreadyDisposed = false;
        /// <summary>
        /// Shared icon source. The constructor creates it and SetStyle binds its colour, so it must
        /// exist before SetStyle runs.
        /// </summary>
        private FontImageSource imageSource;

        /// <summary>
        /// Initializes new instance of TimePickerMessageTemplate class.
        /// </summary>
        public TimePickerMessageTemplate()
        {
            this.InitializeComponent();
            // Leaves 8 units of bottom padding under the text container and none on the other
            // sides.
            textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
            this.imageSource = new FontImageSource();
            this.imageSource.Size = 16;
            this.imageSource.Glyph = "\xE708";
            // Picks the icon font family for each platform. On any platform other than Android,
            // iOS or UWP, the image is given no source.
            if (Device.RuntimePlatform == Device.Android)
            {
                this.imageSource.FontFamily = "MilaTraFontIcons.ttf#";
                this.timePickerimage.Source = this.imageSource;
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                this.imageSource.FontFamily = "Chat-control-icons";
                this.timePickerimage.Source = this.imageSource;
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                this.imageSource.FontFamily = "ms-appx:///Syncfusion.MilaTra.XForms.UWP/Assets/MilaTraFontIcons.ttf#Chat control icons";
                this.timePickerimage.Source = this.imageSource;
            }

            // Off Android, a selected time arrives through TimePickerViewTimeSelected. On Android,
            // only the focus-scoped PropertyChanged path below can send a time.
            if (Device.RuntimePlatform != Device.Android)
            {
                this.timePicker.TimePickerViewTimeSelected += this.OnTimePickerTimePickerViewTimeSelected;
            }
        }

        /// <inheritdoc/>
        protected override void SetStyle()
        {
            base.SetStyle();
            // Each style binding uses Chat.ChatStyle as its explicit source, so Chat must already
            // be set when SetStyle is called.
            this.imageSource.SetBinding(FontImageSource.ColorProperty, new Binding("TimePickerIconColor", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.timePickerTextField.SetBinding(Label.TextColorProperty, new Binding("TimePickerTextColor", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.timePickerTextField.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageFontAttributes", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.timePickerTextField.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageFontSize", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.timePickerTextField.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageFontFamily", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.showTimePicker.SetBinding(SfButton.BorderColorProperty, new Binding("TimePickerBorderColor", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            this.showTimePicker.SetBinding(SfButton.BackgroundColorProperty, new Binding("TimePickerBackgroundColor", BindingMode.Default, null, null, null, this.Chat.ChatStyle));
            // The border's corner radius comes from mainGrid itself ("." path) through
            // BorderShapeConverter.
            this.actualMessageBorder.SetBinding(Border.SfBorder.CornerRadiusProperty, new Binding(".", BindingMode.Default, new BorderShapeConverter(), this.mainGrid));
            // Shows the message border only while IsMessageContentHiddenAfterSelection is false.
            // The source is the BindingContext object held when SetStyle ran.
            this.actualMessageBorder.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMessageContentHiddenAfterSelection", BindingMode.Default, new InverseBoolConverter(), null, null, this.BindingContext));
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeat calls do nothing, so handlers are detached and the base is
            // disposed at most once.
            if (!this.alreadyDisposed)
            {
                if (disposing)
                {
                    if (this.timePicker != null)
                    {
                        this.timePicker.Focused -= this.OnTimePickerFocused;
                        this.timePicker.Unfocused -= this.OnTimePickerUnfocused;
                    }
                    if (this.showTimePicker != null)
                    {
                        this.showTimePicker.Clicked -= this.OnShowTimePickerClicked;
                    }

                    if (Device.RuntimePlatform != Device.Android)
                    {
                        this.timePicker.TimePickerViewTimeSelected -= this.OnTimePickerTimePickerViewTimeSelected;
                    }
                }

                // The base is disposed whether or not disposing is true. The flag is set only
                // afterwards.
                base.Dispose(disposing);
                this.alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Sends the picked time string as a chat message. When sending returns false, it applies
        /// the hide-after-selection state and refreshes the row.
        /// </summary>
        private void OnTimePickerTimePickerViewTimeSelected(object sender, string e)
        {
            var message = this.BindingContext as TimePickerMessage;
            var result = this.Chat.RaiseSendButtonCommand(e);
            // With HideAfterSelection true, the model is marked hidden and the border is collapsed
            // directly. The row at the message's display index is then refreshed so the list shows
            // the change.
            if (!result)
            {
                message.IsMessageContentHiddenAfterSelection = message.HideAfterSelection;
                this.actualMessageBorder.IsVisible = !message.HideAfterSelection;
                var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(message);
                this.Chat.ChatListView.RefreshListViewItem(index, index, false);
            }
            // The label shows the chosen time whatever the send result was.
            this.timePickerTextField.Text = e;
            // Clears the flag that OnShowTimePickerClicked sets on UWP.
            this.timePicker.FocusChanged = false;
            message = null;
        }

        /// <summary>
        /// This handler is attached only between Focused and Unfocused, so Time changes outside
        /// user interaction send nothing. Hidden pickers are also ignored.
        /// </summary>
        private void OnTimePickerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == TimePicker.TimeProperty.PropertyName && this.timePicker.IsVisible)
            {
                var message = this.BindingContext as TimePickerMessage;
                // The TimePicker's TimeSpan is turned into a DateTime on the first day so it can
                // be formatted. For example, 14:05 becomes "2:05 PM", using the invariant culture
                // so the text does not depend on the device locale.
                var result = this.Chat.RaiseSendButtonCommand(new DateTime(this.timePicker.Time.Ticks).ToString("h:mm tt", CultureInfo.InvariantCulture));
                if (!result)
                {
                    message.IsMessageContentHiddenAfterSelection = message.HideAfterSelection;
                    this.actualMessageBorder.IsVisible = !message.HideAfterSelection;
                    var index = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(message);
                    this.Chat.ChatListView.RefreshListViewItem(index, index, false);
                }
                // Formats the time again in the same way for the label, so the sent text and the
                // shown text match.
                this.timePickerTextField.Text = new DateTime(this.timePicker.Time.Ticks).ToString("h:mm tt", CultureInfo.InvariantCulture);
                message = null;
            }
        }

        /// <summary>
        /// On UWP, a click on the show button only marks the picker with FocusChanged. Other
        /// platforms do nothing here.
        /// </summary>
        private void OnShowTimePickerClicked(object sender, EventArgs e)
        {
            if (Device.RuntimePlatform == Device.UWP)
            {
                this.timePicker.FocusChanged = true;
            }
        }

        private void OnTimePickerUnfocused(object sender, FocusEventArgs e)
        {
            // Detaching on unfocus stops later Time changes from sending more messages.
            this.timePicker.PropertyChanged -= this.OnTimePickerPropertyChanged;
        }

        private void OnTimePickerFocused(object sender, FocusEventArgs e)
        {
            // Attaching on focus limits sending to Time changes made while the picker has focus.
            this.timePicker.PropertyChanged += this.OnTimePickerPropertyChanged;
        }
    }
}
