namespace Galbenia.Windows.Controls
{
    public class HBlock : PanelBase
    {
    }
}
