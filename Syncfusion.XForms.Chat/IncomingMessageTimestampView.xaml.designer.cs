using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath ("Control\\Views\\Incoming\\IncomingMessageTimestampView.xaml")]
    public partial class IncomingMessageTimestampView : ContentView {

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private ContentView incomingMessageTimestampView;

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private Label timestampLabel;

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent () {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor (new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof (IncomingMessageTimestampView).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Control/Views/Incoming/IncomingMessageTimestampView.xaml", Instance = this })) {
                __InitComponentRuntime ();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider?.Invoke (GetType ()) != null) {
                __InitComponentRuntime ();
                return;
            }
            var TimestampFormatConverter_0 = new TimestampFormatConverter ();
            var ResourceDictionary_1 = new global::Xamarin.Forms.ResourceDictionary ();
            var Label_7 = new global::Xamarin.Forms.Label ();
            INameScope _namescopeManager = NameScope.GetNameScope (this) ?? new NameScope ();
            NameScope.SetNameScope (this, _namescopeManager);
            _namescopeManager.RegisterName ("incomingMessageTimestampView", this);
            if (this.StyleId == null)
                this.StyleId = "incomingMessageTimestampView";
            _namescopeManager.RegisterName ("timestampLabel", Label_7);
            if (Label_7.StyleId == null)
                Label_7.StyleId = "timestampLabel";
            this.incomingMessageTimestampView = this;
            this.timestampLabel = Label_7;
            this.Resources = ResourceDictionary_1;
            ResourceDictionary_1.Add("TimestampFormatConverter", TimestampFormatConverter_0);
            this.Resources = ResourceDictionary_1;
            var converter = (IValueConverter)ResourceDictionary_1["TimestampFormatConverter"];
            Label_7.SetBinding (Label.TextProperty, new Binding (".", converter: converter, converterParameter: this.incomingMessageTimestampView));
            this.SetValue (ContentView.ContentProperty, Label_7);
        }

        private void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (IncomingMessageTimestampView));
            incomingMessageTimestampView = this.FindByName<ContentView> ("incomingMessageTimestampView");
            timestampLabel = this.FindByName<Label> ("timestampLabel");
        }
    }
}
