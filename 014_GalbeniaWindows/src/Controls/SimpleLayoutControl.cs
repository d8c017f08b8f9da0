namespace Galbenia.Windows.Controls
{
    public class SimpleLayoutControl : PanelBase
    {
    }
}
