namespace Galbenia.Windows.Controls
{
    public class VBlock : PanelBase
    {
    }
}
