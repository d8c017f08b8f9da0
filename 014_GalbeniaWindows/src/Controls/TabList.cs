namespace Galbenia.Windows.Controls
{
    public class TabList : Control
    {
    }
}
