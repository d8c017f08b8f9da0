using System.Collections.ObjectModel;

namespace Galbenia.Windows.Controls
{
    public class TreeNodeCollection : Collection<TreeNode>
    {
    }
}
