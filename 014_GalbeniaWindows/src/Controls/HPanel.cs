namespace Galbenia.Windows.Controls
{
    public class HPanel : PanelBase
    {
    }
}
