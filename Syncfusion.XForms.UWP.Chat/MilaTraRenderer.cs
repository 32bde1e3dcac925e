/// <summary>
/// Class MilaTraRenderer.
/// </summary>
using Syncfusion.XForms.UWP.Buttons;
using Syncfusion.SfCalendar.XForms.UWP;
using Syncfusion.ListView.XForms.UWP;

namespace Syncfusion.XForms.UWP.Chat
{
    /// <summary>
    ///   <para>
    ///       MilaTra Renderer. To access renderer, call this <see cref="Init" />.
    /// </para>
    /// </summary>
    public static class MilaTraRenderer
    {
        /// <summary>
        /// Initializes the renderer.
        /// </summary>
        public static void Init()
        {
            // Creating one instance of each renderer keeps these types referenced so the platform
            // can find them at run time.
            new ChatEditorRenderer();
            new DatePickerViewRenderer();
            new HyperlinkLabelRenderer();
            new TimePickerViewRenderer();
            new LocalizationLabelRenderer();
            // Dependent controls used inside the chat need their own renderers initialized too.
            SfButtonRenderer.Init();
            SfCalendarRenderer.Init();
            SfListViewRenderer.Init();
        }
    }
}
