/*
 * Manages the logged-in user's list of frequently used menus stored in OftenMenu, keyed by the
 * user id as etypeid. Initialize publishes the user's saved rows as menuDataSource and a menu tree
 * as TreeDataBind. rootBind builds that tree from MenuHelper and hands it to the recursive
 * FillMenus. RemoveData deletes selected entries and Addmenu replaces the whole list; both return
 * fresh rows from GetDataTable so the page can redraw.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    [NeedLogin]
    public class oftenUsingFuncService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["menuDataSource"] = GetDataTable();
            this.Context["TreeDataBind"] = rootBind();
        }

        public TreeNodeData rootBind()
        {            
            string uniqueKey = "WebOftenMenu" + UserInfo.UserID + System.DateTime.Now.ToString().Replace("-", "").Replace(":", "").Replace(" ", "");
            TreeNodeData data = new TreeNodeData();            
            // A null menu list from MenuHelper leaves the returned root node with no children.
            List<Menu> roots = MenuHelper.GetMenus(MenuHelper.CreateMenuItemForOfterMenu(UserInfo.UserID, 500), 500);
            if (roots != null) this.FillMenus(roots, data);
            return data;
        }

        [WebMethod]
        public DataTable RemoveData(string menuidList)
        {
            // menuidList is comma-separated. Each piece is trimmed of spaces and surrounding
            // single quotes, empty pieces are skipped, and each remaining id gets its own
            // parameter. For example, "'12', 15,," binds @menuid0=12 and @menuid1=15 and builds
            // IN(@menuid0,@menuid1).
            string[] ids = (menuidList ?? string.Empty).Split(',');
            using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
            {
                List<string> names = new List<string>();
                foreach (string item in ids)
                {
                    string id = item.Trim().Trim('\'');
                    if (id.Length == 0) continue;
                    string name = "@menuid" + names.Count;
                    objDbHelper.AddParameter(name, id);
                    names.Add(name);
                }
                // With no usable ids nothing is deleted; the delete touches only rows belonging to
                // the current user.
                if (names.Count > 0)
                {
                    objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    string sql = string.Format("delete FROM OftenMenu where Menuid IN({0}) AND Etypeid=@etypeid", string.Join(",", names.ToArray()));
                    objDbHelper.ExecuteNonQuerySQL(sql);
                }
            }
            return GetDataTable();
        }

        [WebMethod]
        public DataTable Addmenu(System.Collections.IList _params)
        {

            // Addmenu is a full replace: all of the user's rows are deleted first, then each entry
            // is inserted with showOrder set to its 1-based position. An insert that throws keeps
            // the earlier inserts and loses the rest.
            if (string.IsNullOrEmpty(UserInfo.UserID)) throw new Exception("用户ID为空，请重新登录!");

            string sql = string.Format("DELETE FROM OftenMenu WHERE etypeid='{0}'", UserInfo.UserID);

            AppUtilsFunction.ExecuteIntSQL(sql);


            for (int i = 0; i < _params.Count; i++)
            {
                // Each entry must be an IHashObject; the cast throws otherwise.
                IHashObject data = (IHashObject)_params[i];


                string sqlInsert = "INSERT INTO OftenMenu(etypeid,menuid,menuname,limitname,showOrder) Values(@etypeid,@menuid,@menuname,@limitname,@showorder)";
                using (DbHelper objDbHelper = AppUtils.CreateDbHelper())
                {
                    objDbHelper.AddParameter("@etypeid", UserInfo.UserID);
                    objDbHelper.AddParameter("@menuid", Convert.ToString(data["menuid"]));
                    objDbHelper.AddParameter("@menuname", Convert.ToString(data["menuname"]));
                    objDbHelper.AddParameter("@limitname", Convert.ToString(data["limitname"]));
                    objDbHelper.AddParameter("@showorder", i + 1);
                    objDbHelper.ExecuteNonQuerySQL(sqlInsert);
                }
            }
            return GetDataTable();
        }

        private DataTable GetDataTable()
        {
            // Rows come back in showOrder, the position Addmenu stored.
            string sql = string.Format("SELECT * FROM OftenMenu WHERE etypeid='{0}' order by showOrder asc ",
                          UserInfo.UserID);
            return AppUtilsFunction.ExecuteSQL(sql);
        }

        /// <summary>
        /// Adds one node per non-null menu, with the Menu as Data and its Caption as Text. It
        /// recurses into SubMenu only when IsSubMenu is set and SubMenu is non-null.
        /// </summary>
        private void FillMenus(List<Menu> menus, TreeNodeData parNode)
        {
            if (menus == null) return;
            foreach (Menu menu in menus)
            {
                if (menu == null) continue;
                TreeNodeData currentNode = new TreeNodeData();
                currentNode.Data = menu;
                currentNode.Text = menu.Caption;
                parNode.AddChild(currentNode);
                /* 处理子菜单(BEG) */
                if (menu.IsSubMenu)
                {
                    if (menu.SubMenu != null) FillMenus(menu.SubMenu, currentNode);
                }
                /* 处理子菜单(END) */
            }//end foreach            
        }
    }
}
