/*
 * Declares a chat frame type that adds no members to the Xamarin.Forms Frame it inherits.
 */
namespace Syncfusion.XForms.Chat
{
    internal class ChatFrame : Xamarin.Forms.Frame
    {
    }
}
