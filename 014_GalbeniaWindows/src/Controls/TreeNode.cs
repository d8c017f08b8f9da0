namespace Galbenia.Windows.Controls
{
    public class TreeNode
    {
    }
}
