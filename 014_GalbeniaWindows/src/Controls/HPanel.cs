using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A panel that lays its items out in a row.
    /// </summary>
    public class HPanel : PanelBase
    {
        public HPanel()
            : base(new StackPanel { Orientation = Orientation.Horizontal })
        {
        }
    }
}
