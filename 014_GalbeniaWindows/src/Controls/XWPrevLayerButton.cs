namespace Galbenia.Windows.Controls
{
    public class XWPrevLayerButton : Button
    {
    }
}
