/*
 * Loads the help-movie menu once from HelpMov\MovieMenu.xml under the application base directory.
 * It keeps the menu as one flat static list in which every entry holds a reference to its parent
 * entry, or null at the top level. The Menus getter builds the list on first use: BuildMenuData
 * turns each Menu element into a hash, and GetSubMenu walks nested Menu elements depth first, so
 * each parent comes before its children. The two lookup methods scan that list and return the
 * children of a parent chosen by key or by text.
 */
using System;
using System.Xml;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Help
{
    public class MenuHelp
    {
        public static IHashObjectList Menus
        {
            get
            {
                if (_menus == null)
                {
                    lock (lockObject)
                    {
                        _menus = new HashObjectList();
                        XmlDocument document = new XmlDocument();
                        // The file name is joined with a backslash rather than through
                        // Path.Combine, so the path uses Windows separators.
                        string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HelpMov") + @"\MovieMenu.xml";
                        document.Load(path);
                        XmlNodeList nodes = document.SelectNodes("/Menus/Menu");
                        foreach (XmlNode node in nodes)
                        {
                            IHashObject ho = BuildMenuData(node);
                            // A null parent marks a top-level entry, which the lookups return when
                            // asked for an empty parent.
                            ho["parent"] = null;
                            _menus.Add(ho);
                            GetSubMenu(ho, node);
                        }
                    }
                }

                return _menus;
            }
        }

        static void GetSubMenu(IHashObject parent, XmlNode node)
        {
            // Only direct Menu children are selected here; deeper levels are reached through the
            // recursive call below.
            XmlNodeList childNodes = node.SelectNodes("Menu");
            if (childNodes == null || childNodes.Count < 0)
                return;

            foreach (XmlNode childNode in childNodes)
            {
                IHashObject ho = BuildMenuData(childNode);
                ho["parent"] = parent;
                _menus.Add(ho);
                GetSubMenu(ho, childNode);
            }
        }

        static IHashObject BuildMenuData(XmlNode node)
        {
            IHashObject ho = new HashObject();
            // All six attributes must be present: Attributes[name] yields null for a missing one,
            // and .Value then throws NullReferenceException.
            ho["key"] = node.Attributes["Key"].Value;
            ho["text"] = node.Attributes["Text"].Value;
            ho["url"] = node.Attributes["Url"].Value;
            ho["image"] = node.Attributes["Image"].Value;
            ho["visibility"] = node.Attributes["Visibility"].Value;
            // index is kept as the attribute string, not as a number.
            ho["index"] = node.Attributes["Index"].Value;
            return ho;
        }

        public static IHashObjectList GetMenuListByParentKey(string parentKey)
        {
            IHashObjectList resultList = new HashObjectList();
            foreach (IHashObject item in Menus)
            {
                // && binds tighter than ||. A null or empty parentKey returns the top-level
                // entries; any other key returns the entries whose parent key equals parentKey, in
                // file order.
                if (string.IsNullOrEmpty(parentKey) && item.GetValue<IHashObject>("parent", null) == null ||
                    (item.GetValue<IHashObject>("parent", null) != null && item.GetValue<IHashObject>("parent").GetValue<string>("key") == parentKey))
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        public static IHashObjectList GetMenuListByParentText(string parentText)
        {
            IHashObjectList resultList = new HashObjectList();
            foreach (IHashObject item in Menus)
            {
                // This is the same test as the key lookup, compared on the parent's text. If
                // several parents share a text, the children of all of them are returned.
                if (string.IsNullOrEmpty(parentText) && item.GetValue<IHashObject>("parent", null) == null ||
                    (item.GetValue<IHashObject>("parent", null) != null && item.GetValue<IHashObject>("parent").GetValue<string>("text") == parentText))
                {
                    resultList.Add(item);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Stays null until Menus is first read, and is then reused for the life of the application
        /// domain.
        /// </summary>
        private static IHashObjectList _menus = null;
        private static object lockObject = new object();
    }
}
