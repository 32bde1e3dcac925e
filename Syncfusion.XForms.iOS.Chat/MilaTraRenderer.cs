using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

namespace Syncfusion.XForms.iOS.Chat
{
    /// <summary>
    /// Renderer class for the MilaTra.
    /// </summary>
    public static class MilaTraRenderer
    {
		/// <summary>
		/// Method is used to initialize the native renderers for the chat control.
		/// </summary>
		public static void Init()
		{
			// Sets up dependent renderers and registers the icon font before the chat's own
			// renderers are used.
			Syncfusion.ListView.XForms.iOS.SfListViewRenderer.Init();
			Syncfusion.XForms.iOS.Border.SfBorderRenderer.Init();
			Syncfusion.SfCalendar.XForms.iOS.SfCalendarRenderer.Init();
			Syncfusion.XForms.iOS.Buttons.SfButtonRenderer.Init();
            new FontIconHelper().SetFontIcon("MilaTraFontIcons.ttf");
            Syncfusion.SfCalendar.XForms.iOS.SfCalendarRenderer.Init();
            Syncfusion.XForms.iOS.EffectsView.SfEffectsViewRenderer.Init();
            // Creating these instances makes sure the renderer types are referenced, so they are
            // not stripped from the app.
            new ChatEditorRenderer();
            new DatePickerViewRenderer();
			new TimePickeViewRenderer();
			new LocalizationLabelRenderer();
        }
    }
}
