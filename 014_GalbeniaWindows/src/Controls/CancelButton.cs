namespace Galbenia.Windows.Controls
{
    public class CancelButton : Button
    {
    }
}
