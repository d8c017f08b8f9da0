// Stands in for the Silverlight runtime: the member that Silverlight's
// System.Windows.Input.FocusManager has and WPF's lacks.
using System.Windows.Input;

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightFocusManager
{
    extension(FocusManager)
    {
        /// <summary>
        /// The element that has the keyboard focus; null when none has.
        /// </summary>
        public static object GetFocusedElement()
        {
            return Keyboard.FocusedElement;
        }
    }
}
