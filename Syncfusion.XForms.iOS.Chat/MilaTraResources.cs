using System.Globalization;
using System.Resources;
using System.Threading;
using Foundation;

namespace Syncfusion.XForms.iOS.Chat
{
    /// <summary>
    /// class used to add localization in different languages.
    /// </summary>
    internal static class MilaTraResources
    {
		// ResourceManager used to get the localized resource file based on language culture.
		internal static ResourceManager ResourceManager { get; set; }
        /// <summary>
        /// Get the culture of the device language.
        /// </summary>
        internal static CultureInfo Culture
        {
            get
            {
                return Thread.CurrentThread.CurrentUICulture;
            }
        }

        /// <summary>
        /// Get the Today string based on the language culture. 
        /// </summary>
        internal static string Today
        {
            get
            {
                // A null or empty resource value falls back to the app bundle's localized string,
                // so a missing resource manager still yields a label.
                if (!string.IsNullOrEmpty(GetString(Culture, "Today")))
                    return GetString(Culture, "Today");
                else
                {
                    NSBundle bundle = NSBundle.MainBundle;
                    // Looks up the "Today" key in the main bundle with an empty table name; if no
                    // entry exists, the key itself comes back.
                    return (string)bundle.GetLocalizedString("Today", string.Empty);
                }               
            }
        }

        /// <summary>
        /// Get the Type a message string based on the language culture. 
        /// </summary>
        internal static string Type_a_Message
        {
            get
            {
				// The resource key uses underscores, while the bundle fallback key uses the spaced
				// phrase "Type a message".
				if (!string.IsNullOrEmpty(GetString(Culture, "Type_a_Message")))
					return GetString(Culture, "Type_a_Message");
				else
				{
					NSBundle bundle = NSBundle.MainBundle;
					return (string)bundle.GetLocalizedString("Type a message", string.Empty);
				}
			}
        }

        /// <summary>
        /// Get the resource string based on culture.
        /// </summary>
        /// <param name="culture">The culture of the resource string to be fetched</param>
        /// <param name="text">The key to get the specific resource string from resource file</param>
        /// <returns>Returns the localized string based on the specified culture</returns>
        internal static string GetString(System.Globalization.CultureInfo culture, string text)
        {
            try
            {
                // Returns null when no resource manager has been set; callers treat that like
                // empty and use the bundle fallback.
                return ResourceManager?.GetString(text, culture);
            }
            catch (MissingManifestResourceException)
            {
            }

            // A missing manifest resource is treated as "no translation" rather than an error.
            return string.Empty;
        }
    }
}
