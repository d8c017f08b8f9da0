namespace Galbenia.Windows.Controls
{
    public class NavButton : Button
    {
    }
}
