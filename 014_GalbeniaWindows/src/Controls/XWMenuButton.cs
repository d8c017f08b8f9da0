using System.Windows;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A button that drops down the form's PopupMenu named DropDownMenu below itself once its
    /// handlers have run (a handler hides the menu to keep it from showing).
    /// </summary>
    public class XWMenuButton : Button
    {
        public string DropDownMenu { get; set; }

        protected override void OnClicked()
        {
            Form form = Form;
            PopupMenu menu = form == null || string.IsNullOrEmpty(DropDownMenu) ? null : form.FindControl<PopupMenu>(DropDownMenu);
            if (menu == null) return;
            Point position = Position;
            menu.PopupAt(new Point(position.X, position.Y + ActualHeight));
        }
    }
}
