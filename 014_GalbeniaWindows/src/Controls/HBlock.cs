using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A block that lays its items out in a row.
    /// </summary>
    public class HBlock : BlockBase
    {
        public HBlock()
            : base(new StackPanel { Orientation = Orientation.Horizontal })
        {
        }
    }
}
