/*
 * Loads a font from the given file path through a Core Graphics data provider and registers it
 * with Core Text; any registration error is discarded.
 */
using CoreGraphics;
using CoreText;
using Foundation;
using Syncfusion.XForms.Chat;

namespace Syncfusion.XForms.iOS.Chat
{
    internal class FontIconHelper
    {
        public void SetFontIcon(string font)
        {
            CGFont nativeFont;
            NSError regerror;
            nativeFont = CGFont.CreateFromProvider(new CGDataProvider(font));
          CTFontManager.RegisterGraphicsFont(nativeFont, out regerror);
            regerror = null;
        }
    }
}
