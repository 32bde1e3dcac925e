/*
 * Shows a date-picker message inside the chat and sends the picked date back through the chat as a
 * new message. The constructor builds a font icon for the picker button, and SetStyle then binds
 * that icon's colour, the text's look and the border's shape and visibility to the chat's style. A
 * picked date flows through either the UWP picker-view event or the DateSelected event, which is
 * attached only while the picker has focus. Both paths send the date, may hide the message content
 * and refresh its list row, and then show the date in the label.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms.Helpers;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the message content template for date time message.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateTimeMessageTemplate : BaseMessageTemplate
    {
        /// <summary>
        /// Guards Dispose so that a second call does nothing.
        /// </summary>
        private bool alreadyDisposed;

        /// <summary>
        /// Shared between the constructor, which sets the glyph and font, and SetStyle, which binds
        /// its colour.
        /// </summary>
        private FontImageSource imageSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeMessageTemplate"/> class.
        /// </summary>
        public DateTimeMessageTemplate()
        {
            InitializeComponent();
            // Adds 8 units of bottom padding under the text, leaving the other sides at zero.
            this.textMessageContainer.Padding = new Thickness(0, 0, 0, 8);
            this.imageSource = new FontImageSource()
            {
                Size = 16,
                Glyph = "\ue707",
            };

            // The icon font is resolved differently on each platform. On any other platform the
            // image gets no source.
            if (Device.RuntimePlatform == Device.Android)
            {
                this.imageSource.FontFamily = "MilaTraFontIcons.ttf#";
                this.datePickerimage.Source = this.imageSource;
            }
            else if (Device.RuntimePlatform == Device.iOS)
            {
                this.imageSource.FontFamily = "Chat-control-icons";
                this.datePickerimage.Source = this.imageSource;
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                this.imageSource.FontFamily = "ms-appx:///Syncfusion.MilaTra.XForms.UWP/Assets/MilaTraFontIcons.ttf#Chat control icons";
                this.datePickerimage.Source = this.imageSource;
                // UWP uses the picker view's own selection event; the other platforms rely on
                // DateSelected through the focus handlers.
                this.datePicker.DatePickerViewDateSelected += OnDatePickerViewDateSelected;
            }
        }

        /// <summary>
        /// Applies custom style to the date time message.
        /// </summary>
        protected override void SetStyle()
        {
            // Needs Chat to be set, because every binding below reads Chat.ChatStyle.
            base.SetStyle();
            this.imageSource.SetBinding(FontImageSource.ColorProperty, new Binding("DatePickerIconColor", source: this.Chat.ChatStyle));
            this.datePickerTextField.SetBinding(Label.TextColorProperty, new Binding("DatePickerTextColor", source: this.Chat.ChatStyle));
            this.datePickerTextField.SetBinding(Label.FontAttributesProperty, new Binding("IncomingMessageFontAttributes", source: this.Chat.ChatStyle));
            this.datePickerTextField.SetBinding(Label.FontSizeProperty, new Binding("IncomingMessageFontSize", source: this.Chat.ChatStyle));
            this.datePickerTextField.SetBinding(Label.FontFamilyProperty, new Binding("IncomingMessageFontFamily", source: this.Chat.ChatStyle));
            this.showDatePicker.SetBinding(Syncfusion.XForms.Buttons.SfButton.BorderColorProperty, new Binding("DatePickerBorderColor", source: this.Chat.ChatStyle));
            this.showDatePicker.SetBinding(Syncfusion.XForms.Buttons.SfButton.BackgroundColorProperty, new Binding("DatePickerBackgroundColor", source: this.Chat.ChatStyle));
            // Derives the corner radius from mainGrid itself (path ".") through
            // BorderShapeConverter.
            this.actualMessageBorder.SetBinding(Syncfusion.XForms.Border.SfBorder.CornerRadiusProperty, new Binding(".", BindingMode.Default, new BorderShapeConverter(), this.mainGrid));
            // The border is visible only while IsMessageContentHiddenAfterSelection is false.
            this.actualMessageBorder.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsMessageContentHiddenAfterSelection", BindingMode.Default, new InverseBoolConverter(), null, null, source: this.BindingContext));
        }

        /// <summary>
        /// Disposed the message template resources.
        /// </summary>
        /// <param name="disposing">A boolean value indicates whether to dispose the controls and events.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag is set only after base.Dispose returns, so a throw there leaves the
            // template open to another try.
            if (!alreadyDisposed)
            {
                if (this.imageSource != null)
                {
                    this.imageSource = null;
                }

                if (this.showDatePicker != null)
                {
                    this.showDatePicker.Clicked -= this.OnShowDatePickerClicked;
                }

                // The focus handlers come from the XAML on every platform; only UWP detaches the
                // selection handler, matching the platform branch in the constructor.
                this.datePicker.Focused -= this.OnDatePickerFocused;
                this.datePicker.Unfocused -= this.OnDatePickerUnfocused;
                if (Device.RuntimePlatform == Device.UWP)
                {
                    this.datePicker.DatePickerViewDateSelected -= this.OnDatePickerViewDateSelected;
                }

                base.Dispose(disposing);
                alreadyDisposed = true;
            }
        }

        /// <summary>
        /// Runs only on UWP, where the constructor attaches it.
        /// </summary>
        private void OnDatePickerViewDateSelected(object sender, DateTime e)
        {
            // The cast yields null if the binding context is not a DatePickerMessage.
            var dateTimeMessage = this.BindingContext as DatePickerMessage;
            // The chat gets the date as a two-digit day, the full month name and a four-digit
            // year. The content is hidden and the row redrawn only when the call returns false.
            if (!this.Chat.RaiseSendButtonCommand(e.ToString("dd MMMM yyyy")))
            {
                // The flag follows HideAfterSelection, and the border's IsVisible binds its inverse
                // through an InverseBoolConverter. Setting IsVisible directly on the next line
                // applies the change without waiting for the binding.
                dateTimeMessage.IsMessageContentHiddenAfterSelection = dateTimeMessage.HideAfterSelection;
                this.actualMessageBorder.IsVisible = !dateTimeMessage.HideAfterSelection;
                var itemIndex = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(dateTimeMessage);
                // Refreshes just the one row, since the start and end index are the same.
                this.Chat.ChatListView.RefreshListViewItem(itemIndex, itemIndex, false);
            }

            // The label uses a shorter form: a two-digit day, the short month name and the year,
            // joined by hyphens.
            this.datePickerTextField.Text = e.ToString("dd-MMM-yyyy");
            // Clears the flag that the button click set on UWP.
            this.datePicker.FocusChanged = false;
        }

        private void OnShowDatePickerClicked(object sender, EventArgs e)
        {
            // Marks on UWP that the picker was opened from the button; the UWP selection handler
            // clears it again.
            if (Device.RuntimePlatform == Device.UWP)
            {
                this.datePicker.FocusChanged = true;
            }
        }

        private void OnDatePickerDateSelected(object sender, DateChangedEventArgs e)
        {
            // Skips the selection when the template has no chat or the picker is hidden.
            if (this.Chat != null && this.datePicker.IsVisible)
            {
                var dateTimeMessage = this.BindingContext as DatePickerMessage;
                if (!this.Chat.RaiseSendButtonCommand(e.NewDate.ToString("dd MMMM yyyy")))
                {
                    dateTimeMessage.IsMessageContentHiddenAfterSelection = dateTimeMessage.HideAfterSelection;
                    this.actualMessageBorder.IsVisible = !dateTimeMessage.HideAfterSelection;
                    var itemIndex = this.Chat.ChatListView.DataSource.DisplayItems.IndexOf(dateTimeMessage);
                    this.Chat.ChatListView.RefreshListViewItem(itemIndex, itemIndex, false);
                }

                // Unlike the UWP path, this does not reset FocusChanged.
                this.datePickerTextField.Text = e.NewDate.ToString("dd-MMM-yyyy");
            }
        }

        /// <summary>
        /// DateSelected is handled only while the picker has focus, so date changes made outside a
        /// focus session send nothing. Each Focused adds one subscription and each Unfocused
        /// removes one.
        /// </summary>
        private void OnDatePickerFocused(object sender, FocusEventArgs e)
        {
            this.datePicker.DateSelected += this.OnDatePickerDateSelected;
        }

        private void OnDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            this.datePicker.DateSelected -= this.OnDatePickerDateSelected;
        }
    }
}
