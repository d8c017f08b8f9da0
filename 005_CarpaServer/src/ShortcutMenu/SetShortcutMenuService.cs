/*
 * Builds the data for a page where the current user chooses shortcut menu entries, and saves that
 * choice. Initialize puts a menu tree from one stored procedure and the user's saved shortcut list
 * from another into the page context. The client later calls SaveShortcutMenuList, which replaces
 * all of the user's ShortcutMenu rows with the submitted items, in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.ShortcutMenu
{
    public class SetShortcutMenuService:PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["tree"] = new DbTreeDataSource(GetData(), "caption", "menuid", "parentid", "");
            Context["grid"] = GetShortcutMenuList(AppUtils.UserInfo.UserID, (Int32)1);
        }
        private static System.Data.DataTable GetData()
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("chvoperator", AppUtils.UserInfo.UserID);
                helper.AddParameter("ParentId", "%");
                helper.AddParameter("intValue", (Int32)AppUtils.CurrentSession["Flag"]);
                
                
                int result = 0;              
                System.Data.DataTable data = helper.ExecuteProcedureAndReturnValue("CreateMenuItemForShortcutMenu", ref result);
                
                // A nonzero procedure return value discards its rows, so the tree is then built
                // from an empty table.
                if(result==0)
                    return data;

                return new System.Data.DataTable();
                
            }

        }

        public System.Data.DataTable GetShortcutMenuList(string Etypeid, int OnlySet)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@EtypeId", Etypeid);
                helper.AddParameter("@OnlySet", OnlySet);

                return helper.ExecuteProcedure("GetShortcutMenuList");
            }
        }


        [WebMethod]
        public bool SaveShortcutMenuList(string Etypeid, IList MenuData)
        {
            // Saving is only allowed for the logged-in user's own ID, compared exactly and
            // case-sensitively; any other ID returns false without touching the table.
            if (!string.Equals(Etypeid, AppUtils.UserInfo.UserID, StringComparison.Ordinal))
                return false;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Every existing row for the user is removed first, so an empty MenuData
                    // clears the list.
                    helper.ExecuteNonQuerySQL(string.Format("DELETE FROM ShortcutMenu WHERE EtypeId = '{0}'", SqlQuote(Etypeid)));

                    if (MenuData.Count > 0)
                    {
                        // OrderId follows list position: three items get 1, 2 and 3.
                        Int32 orderid = 1;
                        foreach (HashObject item in MenuData)
                        {
                            // Offset is formatted with the invariant culture, so 1.5 is written as
                            // 1.5 and not 1,5.
                            helper.ExecuteNonQuerySQL(string.Format("INSERT INTO dbo.ShortcutMenu( EtypeId ,ModuleName ,offset ,OrderId) VALUES  ('{0}' ,'{1}' ,{2} ,{3})",SqlQuote(Etypeid),SqlQuote(item["modulename"].ToString()),Convert.ToDecimal(item["offset"], CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture),orderid++));
                        }
                    }
                    return true;
                }
                catch
                {
                    // Any exception from the delete or an insert, including an item that is not a
                    // HashObject, returns false.
                    return false;
                }
            }
        }

        private static string SqlQuote(string value)
        {
            // Each single quote is doubled, so O'Neil becomes O''Neil inside the quoted literal.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
