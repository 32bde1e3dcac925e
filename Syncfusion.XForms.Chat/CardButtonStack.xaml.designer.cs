using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath ("Control\\Views\\Messages\\Card Message\\CardButtonStack.xaml")]
    public partial class CardButtonStack : StackLayout {
        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent () {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor (new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof (CardButtonStack).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Control/Views/Messages/Card Message/CardButtonStack.xaml", Instance = this })) {
                __InitComponentRuntime ();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider?.Invoke (GetType ()) != null) {
                __InitComponentRuntime ();
                return;
            }
            var BindingExtension_3_cp = new global::Xamarin.Forms.Xaml.BindingExtension ();
            CardButtonStack CardButtonStack_ = this;
            INameScope _namescopeManager = NameScope.GetNameScope (CardButtonStack_) ?? new NameScope ();
            NameScope.SetNameScope (CardButtonStack_, _namescopeManager);
            CardButtonStack_.SetValue (View.VerticalOptionsProperty, LayoutOptions.End);
            CardButtonStack_.SetValue (StackLayout.SpacingProperty, 4d);
            BindingExtension_3_cp.Path = "Buttons";
            var BindingExtension_3_bp = ((IMarkupExtension<BindingBase>)BindingExtension_3_cp).ProvideValue (null);
            CardButtonStack_.SetBinding (BindableLayout.ItemsSourceProperty, BindingExtension_3_bp);
            CardButtonStack_.SetValue (StackLayout.OrientationProperty, StackOrientation.Vertical);
        }

        private void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (CardButtonStack));
        }
    }
}
