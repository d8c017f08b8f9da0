namespace Galbenia.Windows.Controls
{
    public class FlowPanel : PanelBase
    {
    }
}
