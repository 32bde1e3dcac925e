/*
 * Lays a card's buttons out vertically with 4 units of spacing at the bottom of its space. The
 * items come through BindableLayout from the Buttons property of the binding context.
 */
using Xamarin.Forms;

namespace Syncfusion.XForms.Chat
{
    /// <summary>
    /// Represents the card button stack layout.
    /// </summary>
     public partial class CardButtonStack : StackLayout
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CardButtonStack"/> class.
        /// </summary>
        public CardButtonStack()
        {
            InitializeComponent();
        }
    }
}
