// Stand-in for the keyboard-hook class ArtKeyHook of the KeyDown_Hook library, which is not
// available here. Func_Barcode_Other only declares a field of this type (never created or
// called), so the type alone is enough. Barcode scanner keys reach Func_Barcode through the
// main window's PreviewTextInput/PreviewKeyDown instead.
namespace KeyDown_Hook
{
    public class ArtKeyHook
    {
    }
}
