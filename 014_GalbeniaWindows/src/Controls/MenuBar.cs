namespace Galbenia.Windows.Controls
{
    public class MenuBar : MenuBase
    {
    }
}
