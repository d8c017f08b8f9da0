using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A block that lays its items out in a column.
    /// </summary>
    public class VBlock : BlockBase
    {
        public VBlock()
            : base(new StackPanel { Orientation = Orientation.Vertical })
        {
        }
    }
}
