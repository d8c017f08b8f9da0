namespace Galbenia.Windows.Controls
{
    public class OkButton : Button
    {
    }
}
