using System.Collections.Generic;

namespace Galbenia.Windows.Controls
{
    /// <summary>
    /// The controls of a form (Form.Controls), in the order its view declares them.
    /// </summary>
    public class ControlCollection : List<IControl>
    {
    }
}
