using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A menu that pops up where it is asked to (a grid's right click, a menu button); it takes
    /// no room in the layout it is placed in. A hidden menu (IsVisible false) does not pop up.
    /// </summary>
    public class PopupMenu : MenuBase
    {
        public PopupMenu()
            : base(new ContextMenu())
        {
        }

        /// <summary>
        /// Pops the menu up with its top left corner at position, in the coordinates of the
        /// outermost element the menu is in (those of Control.Position and of a mouse event's
        /// GetPosition(null)).
        /// </summary>
        public void PopupAt(Point position)
        {
            if (!IsVisible || Items.Count == 0) return;
            ContextMenu menu = (ContextMenu)InnerMenu;
            Visual root = RootOf(this);
            menu.PlacementTarget = root == this && Application.Current != null ? Application.Current.MainWindow : root as UIElement;
            menu.Placement = PlacementMode.Relative;
            menu.HorizontalOffset = position.X;
            menu.VerticalOffset = position.Y;
            menu.IsOpen = true;
        }
    }
}
