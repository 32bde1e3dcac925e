/*
 * Looks up localized chat strings through a settable ResourceManager for the current UI culture.
 * Each property falls back to an English literal when the lookup gives null or an empty string.
 */
using System.Globalization;
using System.Resources;
using Windows.ApplicationModel.Resources;

namespace Syncfusion.XForms.UWP.Chat
{
    internal static class MilaTraResources
    {
        /// <summary>
        /// Gets or sets the <see cref="ResourceManager"/> used by the <see cref="MilaTra"/> control.
        /// </summary>
        internal static ResourceManager ResourceManager { get; set; }

        /// <summary>
        /// Gets the resource culture.
        /// </summary>
        internal static CultureInfo Culture => CultureInfo.CurrentUICulture;

        internal static string Today
        {
            get
            {
                // GetString runs twice on success, once for the check and once for the returned
                // value.
                if (!string.IsNullOrEmpty(GetString(Culture, "Today")))
                {
                    return GetString(Culture, "Today");
                }
                return "Today";
            }
        }

        internal static string Type_a_Message
        {
            get
            {
                if (!string.IsNullOrEmpty(GetString(Culture, "Type_a_Message")))
                {
                    return GetString(Culture, "Type_a_Message");
                }
                return "Type a message";
            }
        }

        /// <summary>
        /// A null ResourceManager gives null through the conditional call, and a missing manifest
        /// resource gives an empty string; the properties above treat both as missing.
        /// </summary>
        internal static string GetString(CultureInfo culture, string text)
        {
            try
            {
                return ResourceManager?.GetString(text, culture);
            }
            catch (MissingManifestResourceException)
            {
            }
            return string.Empty;
        }
    }
}
