// Stands in for the Silverlight runtime: the member that Silverlight's
// System.Windows.Input.KeyEventArgs has and WPF's lacks.
using System.Windows.Input;

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightKeyEventArgs
{
    extension(KeyEventArgs args)
    {
        /// <summary>
        /// The key's code on the platform (the Windows virtual-key code: 13 for Enter, 48-57 for
        /// the digits, 96-105 for the keypad's).
        /// </summary>
        public int PlatformKeyCode
        {
            get { return KeyInterop.VirtualKeyFromKey(args.Key); }
        }
    }
}
