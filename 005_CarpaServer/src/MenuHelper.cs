using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer
{
    /// <summary>
    /// 主页与常用功能页的菜单（WebMenu：MenuID、ParentId、Caption、name），以及主页打开时的升级验证与操作员数检查，
    /// 都按服务器已读到的注册、加密狗和登录时的检查作答
    /// </summary>
    public static class MenuHelper
    {
        /// <summary>
        /// registered：服务器读到的注册（未注册为 0，试用）。登录时读到的升级验证已超过 14 天（会话 upgradeFlag 为 0）时，
        /// 主页以登录时的同一消息关闭并返回 false；否则返回 true
        /// </summary>
        public static bool CheckRemindDays(ServerContext context, ref string registerMessage, out int registered)
        {
            registered = AppUtils.IsEvaluationApp() ? 0 : 1;
            object upgradeFlag = AppUtils.CurrentSession["upgradeFlag"];
            if (upgradeFlag != null && (int)upgradeFlag == (int)Dog.UpGradeValid.Over14Days)
            {
                AppUtils.OutputMessageAndClose(context, "软件未通过正版用户身份验证，并且已超过14天的使用期限！必须使用托盘【服装.netII系统维护工具】进行验证后才能登录\n如果您确认是正版用户但验证不能通过，请联系客服中心或代理商进行核实处理: \n\n1.您可以在我司在线官网提交申诉：\n      http://appeal.example/WebPages/Appeal.aspx \n2.请致电  000-00000000-0");
                return false;
            }
            return true;
        }

        /// <summary>
        /// 操作员数检查，同登录时的 Gp_CheckLoginNum：超过授权用户数（-50）或试用版超过 5 个操作员（-51）时返回该值，否则为 0。
        /// sumlgnum 为当前操作员数（loginuser），sumlgbr、maxNum 为授权用户数（试用版 5，否则加密狗的 UserCount）
        /// </summary>
        public static int CheckCurLoginUserCountForASP(DbHelper dbHelper, string userCode, ref int sumlgnum, ref int sumlgbr, ref int maxNum)
        {
            int result = dbHelper.ExecuteReturnValueProcedure("Gp_CheckLoginNum", new object[] { userCode });
            if (result != -50 && result != -51)
                return 0;
            sumlgnum = dbHelper.ExecuteIntSQL("SELECT COUNT(1) FROM loginuser");
            IHashObject dog = AppUtils.CurrentSession["Dog"] as IHashObject;
            sumlgbr = result == -51 ? 5 : (dog == null ? 0 : dog.GetValue<int>("UserCount", 0));
            maxNum = sumlgbr;
            return result;
        }

        /// <summary>
        /// 操作员 userCode 的菜单树，从上级菜单 parentId 起（空串为最上层）；加密狗检查出错（flag 小于 0）时不生成菜单
        /// </summary>
        public static List<Menu> GetMenus(DbHelper dbHelper, string userCode, string parentId, int flag)
        {
            if (flag < 0)
                return null;
            return GetMenus(SelectMenus(dbHelper, userCode), parentId);
        }

        /// <summary>
        /// 菜单行 menus 中上级为 parentId 的菜单树
        /// </summary>
        public static List<Menu> GetMenus(DataTable menus, int parentId)
        {
            return GetMenus(menus, parentId.ToString());
        }

        /// <summary>
        /// 常用功能页可选的菜单行：操作员 userId 能用的菜单（其下级由 GetMenus 自 parentId 起排成树）
        /// </summary>
        public static DataTable CreateMenuItemForOfterMenu(string userId, int parentId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return SelectMenus(dbHelper, userId);
            }
        }

        /// <summary>
        /// 操作员能用的菜单：管理员（00000）全部；其他人为不受权限控制的（ispower 不为 1）和有其 '000' 权限（employeePower）的，
        /// 同 MainService.HasAuthority 的判断
        /// </summary>
        private static DataTable SelectMenus(DbHelper dbHelper, string userCode)
        {
            string sql = "SELECT MenuID, ParentId, Caption, name FROM WebMenu";
            if (userCode != "00000")
            {
                dbHelper.AddParameter("@etypeid", userCode);
                sql += " WHERE ISNULL(ispower, 0) <> 1 OR moduleid IN (SELECT moduleid FROM employeePower WHERE etypeid = @etypeid AND actionid = '000')";
            }
            return dbHelper.ExecuteSQL(sql + " ORDER BY MenuID");
        }

        private static List<Menu> GetMenus(DataTable menus, string parentId)
        {
            HashSet<string> ids = new HashSet<string>();
            foreach (DataRow row in menus.Rows)
                ids.Add(row["MenuID"].ToString());

            List<Menu> result = new List<Menu>();
            foreach (DataRow row in menus.Rows)
            {
                string parent = row["ParentId"].ToString();
                if (string.IsNullOrEmpty(parentId) ? ids.Contains(parent) : parent != parentId)
                    continue;
                Menu menu = new Menu();
                menu.MenuId = row["MenuID"].ToString();
                menu.Caption = row["Caption"].ToString();
                menu.Name = row["name"].ToString();
                List<Menu> subMenu = GetMenus(menus, menu.MenuId);
                if (subMenu.Count > 0)
                {
                    menu.IsSubMenu = true;
                    menu.SubMenu = subMenu;
                }
                result.Add(menu);
            }
            return result;
        }
    }
}
