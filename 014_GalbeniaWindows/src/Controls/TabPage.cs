namespace Galbenia.Windows.Controls
{
    public class TabPage : Control
    {
    }
}
