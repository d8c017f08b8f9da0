using System.Collections.Generic;
using System.Windows.Controls.Primitives;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// A panel that lays its items out row by row in ColumnCount columns of equal width.
    /// </summary>
    public class FlowPanel : PanelBase
    {
        public FlowPanel()
            : base(new UniformGrid())
        {
        }

        public int ColumnCount
        {
            get { return ((UniformGrid)Host).Columns; }
            set { ((UniformGrid)Host).Columns = value; }
        }

        /// <summary>
        /// The panel's items, in their order.
        /// </summary>
        public IList<object> GetChildren()
        {
            return new List<object>(Items);
        }
    }
}
