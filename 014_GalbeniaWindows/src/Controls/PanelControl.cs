namespace Galbenia.Windows.Controls
{
    public class PanelControl : PanelBase
    {
    }
}
