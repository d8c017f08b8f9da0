using System.Windows.Controls;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A block whose items lie one over another in the same place (a System.Windows Grid), each
    /// placed by its own alignment and margin.
    /// </summary>
    public class GridBlock : BlockBase
    {
        public GridBlock()
            : base(new Grid())
        {
        }
    }
}
