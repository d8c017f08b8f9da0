/*
 * Holds the page services for the forum filter, list template and full-text search pages; only the
 * search page adds data. Its helper builds the column drop-down by copying the catalog list's
 * schema and putting a 全部栏目 entry with typeid "All" first. It then keeps each catalog whose
 * ParentID is "001", plus any other catalog the user may view.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using System.Data.SqlClient;
using Galbenia.XiWa.Script;

namespace CarpaServer.NewOA
{
    [NeedLoginAttribute]
    public class FilterRangeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

    [NoNeedLogin]
    public class BBS_ListTemplateService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }
    }

    [NeedLoginAttribute]
    public class BBS_FullTextSearchService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            FullTextSearchResultHelper helper = new FullTextSearchResultHelper();

            Context["dropList"] = helper.GetItem();
        }
    }

    /// <summary>
    /// 全文检索
    /// </summary>
    public class FullTextSearchResultHelper : OAUtilsClientService
    { 
        public DataTable GetItem()
        {
            DataTable dtLink = CatalogDropDownList();

            // Clone copies only the columns, so the new table starts empty with the same schema
            // and the "All" row always comes first.
            DataTable dtlist = dtLink.Clone();

            DataRow newRow = dtlist.NewRow();

            newRow["newname"] ="--全部栏目--";

            newRow["typeid"] ="All";

            dtlist.Rows.Add(newRow);

            string userRight = "";

            object[] dataRows = null;

            foreach (DataRow row in dtLink.Rows)
            {
                userRight = AppUtils.LoginUserInfo.OA_GetRightString(row["typeid"].ToString(), UserInfo.UserID);

                //增加根目录信息

                if (row["ParentID"].ToString() == "001")
                {

                    // Rows are added by their values, because a DataRow already owned by dtLink
                    // cannot be added to another table.
                    dataRows = row.ItemArray;

                    dtlist.Rows.Add(dataRows);
                }
                else
                {
                    #region

                    // Other catalogs need the BBS_RIGHT_VIEWEMULATE right in that catalog's right
                    // string, unless the user is an administrator.
                    if (AppUtils.LoginUserInfo.OA_IsRight(OperatorLimit.BBS_RIGHT_VIEWEMULATE, userRight) || UserInfo.IsAdmin)
                    {
                        dataRows = row.ItemArray;

                        dtlist.Rows.Add(dataRows);
                    }

                    #endregion
                }
            }

            return dtlist;
        } 
    }
}
