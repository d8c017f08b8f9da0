namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// How a report shows its base information: as a tree of classes or as a flat list; a page
    /// hands it on to the pages it opens in PageParams["treeOrList"].
    /// </summary>
    public enum TreeOrList
    {
        Tree,
        List,
        /// <summary>a flat list of the chosen class's own records, without its sub-classes' records</summary>
        List_NotContainChild,
        列表 = List,
        /// <summary>the tree a page shows when no treeOrList is given (BtypeYSMonthAnalysis)</summary>
        NODE = Tree,
        /// <summary>分组: back from the list to the class tree (GetGoodsBaseGroup's ListShow, "设置成tree模式")</summary>
        GrpTree = Tree,
        // no file numbers these codes
        None = 3,
        SonListOnSon = 4
    }
}
