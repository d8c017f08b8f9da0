using System.Windows;
using System.Windows.Input;

namespace CarpaClient.IM
{
    /// <summary>
    /// Tells a single press of the left mouse button on an element from a double one: the user
    /// lists of the IM window open a chat on a double click.
    /// </summary>
    public class DoubleClick
    {
        /// <summary>A second press following the first quickly: a double click.</summary>
        public event MouseLeftDoubleDownEventHandler mouseLeftDoubleDown;

        /// <summary>A first press.</summary>
        public event MouseLeftOnceDownEventHandler mouseLeftOnceDown;

        public DoubleClick(UIElement element)
        {
            element.MouseLeftButtonDown += element_MouseLeftButtonDown;
        }

        void element_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount >= 2)
            {
                if (mouseLeftDoubleDown != null) mouseLeftDoubleDown(sender, e);
            }
            else if (mouseLeftOnceDown != null)
            {
                mouseLeftOnceDown(sender, e);
            }
        }
    }
}
