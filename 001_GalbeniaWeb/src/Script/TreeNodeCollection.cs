using System.Collections.Generic;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 树节点集合。
    /// </summary>
    public class TreeNodeCollection : List<ITreeNode>
    {
    }
}
