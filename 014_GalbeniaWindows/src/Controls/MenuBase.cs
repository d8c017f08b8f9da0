namespace Galbenia.Windows.Controls
{
    public class MenuBase : Control
    {
    }
}
