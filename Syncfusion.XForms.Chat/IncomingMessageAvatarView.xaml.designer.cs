using System.CodeDom.Compiler;
using System.Reflection;
using System.Xml.Serialization;
using Syncfusion.XForms.AvatarView;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Syncfusion.XForms.Chat {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    [XamlFilePath ("Control\\Views\\Incoming\\IncomingMessageAvatarView.xaml")]
    public partial class IncomingMessageAvatarView : ContentView {

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private ContentView incomingMessageAvatarView;

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private AvatarView incomingAvatarIcon;

        [GeneratedCode ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent () {
            if (ResourceLoader.IsEnabled && ResourceLoader.CanProvideContentFor (new ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof (IncomingMessageAvatarView).GetTypeInfo ().Assembly.GetName (), ResourcePath = "Control/Views/Incoming/IncomingMessageAvatarView.xaml", Instance = this })) {
                __InitComponentRuntime ();
                return;
            }
            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider?.Invoke (GetType ()) != null) {
                __InitComponentRuntime ();
                return;
            }
            var BindingExtension_1_cp = new global::Xamarin.Forms.Xaml.BindingExtension ();
            var AvatarView_0 = new AvatarView ();
            INameScope _namescopeManager = NameScope.GetNameScope (this) ?? new NameScope ();
            NameScope.SetNameScope (this, _namescopeManager);
            _namescopeManager.RegisterName ("incomingMessageAvatarView", this);
            if (this.StyleId == null)
                this.StyleId = "incomingMessageAvatarView";
            _namescopeManager.RegisterName ("incomingAvatarIcon", AvatarView_0);
            if (AvatarView_0.StyleId == null)
                AvatarView_0.StyleId = "incomingAvatarIcon";
            this.incomingMessageAvatarView = this;
            this.incomingAvatarIcon = AvatarView_0;
            AvatarView_0.SetValue (SfAvatarView.ContentTypeProperty, ContentType.Custom);
            BindingExtension_1_cp.Path = "Author.Avatar";
            var BindingExtension_1_bp = ((IMarkupExtension<BindingBase>)BindingExtension_1_cp).ProvideValue (null);
            AvatarView_0.SetBinding (SfAvatarView.ImageSourceProperty, BindingExtension_1_bp);
            this.SetValue (ContentView.ContentProperty, AvatarView_0);
        }

        private void __InitComponentRuntime ()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (IncomingMessageAvatarView));
            incomingMessageAvatarView = this.FindByName<ContentView> ("incomingMessageAvatarView");
            incomingAvatarIcon = this.FindByName<AvatarView> ("incomingAvatarIcon");
        }
    }
}
