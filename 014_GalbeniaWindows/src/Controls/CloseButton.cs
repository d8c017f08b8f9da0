namespace Galbenia.Windows.Controls
{
    public class CloseButton : Button
    {
    }
}
