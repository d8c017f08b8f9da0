namespace Galbenia.Windows.Controls
{
    public class GroupPanel : PanelBase
    {
    }
}
