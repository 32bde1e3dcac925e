using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath ("Control\\Views\\Incoming\\IncomingMessageTextView.xaml")]
    public partial class IncomingMessageTextView : ContentView {

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Label incomingLabel;

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent () {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor (new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof (IncomingMessageTextView).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Control/Views/Incoming/IncomingMessageTextView.xaml", Instance = this })) {
                __InitComponentRuntime ();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider?.Invoke (GetType ()) != null) {
                __InitComponentRuntime ();
                return;
            }
            var BindingExtension_1_cp = new global::Xamarin.Forms.Xaml.BindingExtension ();
            var Label_0 = new global::Xamarin.Forms.Label ();
            INameScope _namescopeManager = NameScope.GetNameScope (this) ?? new NameScope ();
            NameScope.SetNameScope (this, _namescopeManager);
            _namescopeManager.RegisterName ("incomingLabel", Label_0);
            if (Label_0.StyleId == null)
                Label_0.StyleId = "incomingLabel";
            this.incomingLabel = Label_0;
            BindingExtension_1_cp.Path = "Text";
            var BindingExtension_1_bp = ((IMarkupExtension<BindingBase>)BindingExtension_1_cp).ProvideValue (null);
            Label_0.SetBinding (Label.TextProperty, BindingExtension_1_bp);
            Label_0.SetValue (Label.LineBreakModeProperty, LineBreakMode.WordWrap);
            Label_0.SetValue (Label.VerticalTextAlignmentProperty, TextAlignment.Center);
            this.SetValue (ContentView.ContentProperty, Label_0);
        }

        private void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (IncomingMessageTextView));
            incomingLabel = this.FindByName<Label> ("incomingLabel");
        }
    }
}
