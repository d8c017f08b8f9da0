namespace Galbenia.Windows.Controls
{
    public class MenuItem : Control
    {
    }
}
