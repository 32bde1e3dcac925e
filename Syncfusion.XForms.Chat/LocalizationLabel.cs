/*
 * A single-line, vertically centered label with a transparent background. Its Text hides
 * Label.Text with a bindable property of its own.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    internal class LocalizationLabel : Label
    {
        public LocalizationLabel()
        {
            this.VerticalTextAlignment = TextAlignment.Center;
            this.BackgroundColor = Color.Transparent;
            this.LineBreakMode = LineBreakMode.NoWrap;
        }

        public new string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Registered on LocalizationLabel with a null default and two-way binding. It is a
        /// different property from the base Label.TextProperty that the new keyword hides.
        /// </summary>
        public static new readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LocalizationLabel), null, BindingMode.TwoWay);
    }
}
