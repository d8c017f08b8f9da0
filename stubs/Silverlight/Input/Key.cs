// Stands in for the Silverlight runtime: the value that Silverlight's System.Windows.Input.Key
// has and WPF's lacks.
using System.Windows.Input;

// In the global namespace, as the other extension members of this stand-in are.
public static class SilverlightKey
{
    extension(Key)
    {
        /// <summary>
        /// A key that the enumeration has no value for (255 in Silverlight, past WPF's keys).
        /// </summary>
        public static Key Unknown
        {
            get { return (Key)255; }
        }
    }
}
