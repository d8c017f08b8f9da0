using System.Collections.Generic;

namespace Galbenia.Web.Script
{

    /// <summary>
    /// One page group, include one or multi pages.
    /// </summary>
    public sealed class PageGroup : HashObjectList
    {

        /// <summary>
        /// Add a page.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="caption"></param>
        public void AddPage(string url, string caption)
        {
            // Passes null params and a timeout of 0, so neither the "params" key nor the
            // "pageTimeout" key is written.
            AddPage(url, caption, null);
        }

        /// <summary>
        /// Add page.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="caption"></param>
        /// <param name="pageParams"></param>
        public void AddPage(string url, string caption, HashObject pageParams)
        {
            AddPage(url, caption, pageParams, 0);
        }

        /// <summary>
        /// Add page.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="caption"></param>
        /// <param name="pageParams"></param>
        /// <param name="pageTimeout"></param>
        public void AddPage(string url, string caption, HashObject pageParams, int pageTimeout)
        {
            // Each page always has "url" and "caption". "params" is added only when non-null.
            // "pageTimeout" is added only when positive, so 0 or a negative value leaves the key
            // out.
            HashObject page = new HashObject();
            page["url"] = url;
            page["caption"] = caption;
            if (pageParams != null)
                page["params"] = pageParams;
            if (pageTimeout > 0)
                page["pageTimeout"] = pageTimeout;
            Add(page);
        }

    }

    /// <summary>
    /// Page grouop list, include menu, toobar, and multi PageGroup.
    /// </summary>
    public sealed class PageGroupList : List<PageGroup>
    {

        /// <summary>
        /// 添加分组
        /// </summary>
        /// <returns></returns>
        public PageGroup AddGroup()
        {
            // Returns the group after it has been appended, so callers fill it in place.
            PageGroup g = new PageGroup();
            Add(g);
            return g;
        }

    }

}
