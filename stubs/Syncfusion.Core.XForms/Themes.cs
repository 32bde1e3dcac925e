// Stand-in for the vendor's theming (Syncfusion.XForms.Themes): a control hands its theme
// dictionary, which is merged once into the application's resources under the control's key, and
// is then told that its theme changed so that it takes up the dynamic resources.
using System.Linq;
using Xamarin.Forms;

namespace Syncfusion.XForms.Themes
{
    public interface IThemeElement
    {
        void OnControlThemeChanged(string oldTheme, string newTheme);

        void OnCommonThemeChanged(string oldTheme, string newTheme);
    }

    public interface IParentThemeElement : IThemeElement
    {
        ResourceDictionary GetThemeDictionary();
    }

    public static class ThemeElement
    {
        public static void InitializeThemeResources(Element element, string controlKey)
        {
            var resources = Application.Current?.Resources;
            if (resources != null && element is IParentThemeElement parent && !resources.ContainsKey(controlKey))
            {
                var dictionary = parent.GetThemeDictionary();
                resources.MergedDictionaries.Add(dictionary);
                resources.Add(controlKey, dictionary);
            }

            (element as IThemeElement)?.OnControlThemeChanged(null, controlKey);
        }
    }
}
