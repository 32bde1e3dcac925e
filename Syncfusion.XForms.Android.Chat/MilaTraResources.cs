/*
 * Holds static localization state shared by the chat renderers. The renderers set ResourceManager
 * and Context; Today and Type_a_Message first ask the resource manager for the current UI culture
 * and, when that gives null or empty, fall back to Android string resources through Context.
 * Context must therefore be set before either is read.
 */
using Xamarin.Forms;
using System.Resources;
using System.Globalization;
using System.Threading;
using Syncfusion.XForms.Android.Chat;
using System;

namespace Syncfusion.XForms.Android.Chat
{
    internal static class MilaTraResources
    {
        internal static global::Android.Content.Context Context { get; set; }

        internal static ResourceManager ResourceManager { get; set; }

        internal static CultureInfo Culture
        {
            get
            {
                // Read on each access, so a change of the thread's UI culture affects the next
                // lookup.
                return Thread.CurrentThread.CurrentUICulture;
            }
        }

        internal static string Today
        {
            get
            {
                // A non-empty result is looked up a second time to return it.
                if (!string.IsNullOrEmpty(GetString(Culture, "Today")))
                {
                    return GetString(Culture, "Today");
                }

                return Context.Resources.GetString(Resource.String.today);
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

                return Context.Resources.GetString(Resource.String.type_a_Message);
            }
        }

        /// <summary>
        /// Yields null when no manager is set and empty when the resource set is missing; both lead
        /// callers to the Android fallback.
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
