// Stand-in for the vendor's licence check (Syncfusion.XForms.Core.LicenseHelper). No licence
// server or key exists here, so every check is refused and reported.
using System.Diagnostics;

namespace Syncfusion.XForms.Core
{
    public static class LicenseHelper
    {
        public static bool ValidateLicense(object control, bool showMessage)
        {
            if (showMessage)
            {
                Debug.WriteLine($"{control?.GetType().Name}: no valid licence was found.");
            }

            return false;
        }
    }
}
