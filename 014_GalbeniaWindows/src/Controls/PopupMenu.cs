namespace Galbenia.Windows.Controls
{
    public class PopupMenu : MenuBase
    {
    }
}
