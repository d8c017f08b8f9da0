namespace Galbenia.Windows.Controls
{
    public class ButtonField : Button
    {
    }
}
