#pragma warning disable 1591

namespace Syncfusion.XForms.Android.Chat {
	
	
	/// <summary>
	///  Resource class.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public Resource() {
		}
		
		public partial class String {
			
			// aapt resource value: 0x7f0e0002
			public static int library_name = 2130771970;
			
			// aapt resource value: 0x7f0e0003
			public static int today = 2130771971;
			
			// aapt resource value: 0x7f0e0004
			public static int type_a_Message = 2130771972;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
	}
}
#pragma warning restore 1591
