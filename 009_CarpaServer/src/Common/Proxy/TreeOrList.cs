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
        List_NotContainChild
    }
}
