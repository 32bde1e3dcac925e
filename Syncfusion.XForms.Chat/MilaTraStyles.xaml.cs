using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat
{
    [Xamarin.Forms.Xaml.XamlFilePath("Control\\ThemeDictionary\\MilaTraStyles.xaml")]
    public class MilaTraStyles : Xamarin.Forms.ResourceDictionary
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MilaTraStyles" /> class.
        /// </summary>
        public MilaTraStyles()
        {
            // Loads the entries declared in the linked XAML file; the dictionary is empty until
            // this call.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a component.
        /// </summary>
        void InitializeComponent()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(MilaTraStyles));
        }
    }
}
