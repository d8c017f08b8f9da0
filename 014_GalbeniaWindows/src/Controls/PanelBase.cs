namespace Galbenia.Windows.Controls
{
    public class PanelBase : Control
    {
    }
}
