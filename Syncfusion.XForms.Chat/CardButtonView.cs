/*
 * Holds one card button's Title and Value as bindable properties. The constructor fills them from
 * the item set as this view's binding context, so the view follows that item.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents a view for card button.
    /// </summary>
    public class CardButtonView : ContentView
    {
        /// <summary>
        /// Identifies the <see cref="Title" /> dependency property.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(CardButton), null, BindingMode.TwoWay);

        /// <summary>
        /// Identifies the <see cref="Value" /> dependency property.
        /// </summary>
        public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(string), typeof(CardButton), null, BindingMode.TwoWay);

        /// <summary>
        /// Initializes a new instance of the <see cref="CardButtonView"/> class.
        /// </summary>
        public CardButtonView()
        {
            // These bindings have no explicit source, so they resolve against the BindingContext.
            // Until a context is set, Title and Value keep their null default.
            SetBinding(TitleProperty, new Binding("Title"));
            // Both properties are created with TwoWay as their default mode. So assigning Title or
            // Value on the view also writes back to the bound item when it has a settable property
            // of that name.
            SetBinding(ValueProperty, new Binding("Value"));
        }

        /// <summary>
        /// Gets or sets the button title.
        /// </summary>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }

            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the button value.
        /// </summary>
        public string Value
        {
            get
            {
                return (string)GetValue(ValueProperty);
            }

            set
            {
                SetValue(ValueProperty, value);
            }
        }
    }
}
