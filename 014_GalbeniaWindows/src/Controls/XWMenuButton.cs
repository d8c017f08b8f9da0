namespace Galbenia.Windows.Controls
{
    public class XWMenuButton : Button
    {
    }
}
