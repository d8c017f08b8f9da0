namespace Galbenia.Windows.Controls
{
    public class LinkButton : Button
    {
    }
}
