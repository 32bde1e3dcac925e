// Stand-in for the vendor's touch-effects view (Syncfusion.XForms.EffectsView.SfEffectsView) and
// its UWP hover setting: a ContentView holding the highlight colour and corner radius; the touch
// itself reaches the content through its gesture recognizers.
using Xamarin.Forms;

namespace Syncfusion.XForms.EffectsView
{
    /// <summary>
    /// Highlight colour and corner radius are only stored; no highlight or ripple is drawn on
    /// touch, unlike the vendor view.
    /// </summary>
    public class SfEffectsView : ContentView
    {
        public static readonly BindableProperty HighlightColorProperty =
            BindableProperty.Create(nameof(HighlightColor), typeof(Color), typeof(SfEffectsView), Color.Default);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(SfEffectsView), default(Thickness));

        public Color HighlightColor
        {
            get { return (Color)GetValue(HighlightColorProperty); }
            set { SetValue(HighlightColorProperty, value); }
        }

        public Thickness CornerRadius
        {
            get { return (Thickness)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }
    }
}

namespace Syncfusion.XForms.PlatformConfiguration.UWPSpecific
{
    public enum HoverEffects
    {
        None,
        Highlight,
        Ripple,
    }

    public static class SfEffectsView
    {
        public static readonly BindableProperty HoverEffectsProperty =
            BindableProperty.CreateAttached("HoverEffects", typeof(HoverEffects), typeof(SfEffectsView), HoverEffects.None);

        public static HoverEffects GetHoverEffects(BindableObject view)
        {
            return (HoverEffects)view.GetValue(HoverEffectsProperty);
        }

        public static void SetHoverEffects(BindableObject view, HoverEffects value)
        {
            view.SetValue(HoverEffectsProperty, value);
        }
    }
}
