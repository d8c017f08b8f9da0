/*
 * Exposes the application's menu data to logged-in web clients through three web methods that
 * delegate to MenuHelp. GetMenuListByParentKey also looks up the matching top-level entry and
 * stamps its text as "title" onto every child it returns.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;
using CarpaServer.Help;

namespace CarpaServer.Help
{
    //判断用户是否登录未超时
    [NeedLogin]
    public class MenuService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public IHashObjectList GetMenu()
        {
            return MenuHelp.Menus;
        }

        [WebMethod]
        public IHashObjectList GetMenuListByParentKey(string key)
        {
            IHashObjectList menuModelList = MenuHelp.GetMenuListByParentKey(key);
            // An empty key yields the top-level entries; they are searched for the one whose key
            // equals the requested key, and that entry's text becomes the title.
            IHashObjectList menuModelParentList = MenuHelp.GetMenuListByParentKey(string.Empty);
            string title = string.Empty;
            // If no top-level key matches, title stays empty; if several match, the last one wins.
            foreach(IHashObject element in menuModelParentList)
            {
                if (key == element["key"].ToString())
                {
                    title = element["text"].ToString();
                }
            }
            foreach (IHashObject element in menuModelList)
            {
                // The title is written onto the very element objects MenuHelp returned, as an
                // extra "title" field.
                element["title"] = title;
            }
            return menuModelList;
        }

        [WebMethod]
        public IHashObjectList GetMenuListByParentText(string text)
        {
            return MenuHelp.GetMenuListByParentText(text);
        }
    }
}
