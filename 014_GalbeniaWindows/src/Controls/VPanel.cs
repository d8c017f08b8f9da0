namespace Galbenia.Windows.Controls
{
    public class VPanel : PanelBase
    {
    }
}
