namespace Galbenia.Windows.Controls
{
    public class XWNextLayerButton : Button
    {
    }
}
