namespace Galbenia.Windows.Controls
{
    public class XWPrintButton : Button
    {
    }
}
