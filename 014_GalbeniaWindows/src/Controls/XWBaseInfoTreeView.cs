namespace Galbenia.Windows.Controls
{
    public class XWBaseInfoTreeView : Control
    {
    }
}
