namespace Galbenia.Windows.Controls
{
    public class TreeView : Control
    {
    }
}
