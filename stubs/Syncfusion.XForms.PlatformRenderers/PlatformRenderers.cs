// Stand-in for the vendor's iOS and UWP renderers of its list view, border, calendar, button and
// effects view, which MilaTraRenderer.Init starts. The stand-ins of those components are built from
// Xamarin.Forms' own views, which the platform's own renderers draw, so each Init has nothing to
// register.
namespace Syncfusion.ListView.XForms.iOS
{
    public static class SfListViewRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.XForms.iOS.Border
{
    public static class SfBorderRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.SfCalendar.XForms.iOS
{
    public static class SfCalendarRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.XForms.iOS.Buttons
{
    public static class SfButtonRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.XForms.iOS.EffectsView
{
    public static class SfEffectsViewRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.ListView.XForms.UWP
{
    public static class SfListViewRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.SfCalendar.XForms.UWP
{
    public static class SfCalendarRenderer
    {
        public static void Init()
        {
        }
    }
}

namespace Syncfusion.XForms.UWP.Buttons
{
    public static class SfButtonRenderer
    {
        public static void Init()
        {
        }
    }
}
