/*
 * Declares an empty class whose constructor does nothing.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Controls
{
    public class RegisterControl
    {
        public RegisterControl()
        {
        }
    }
}
