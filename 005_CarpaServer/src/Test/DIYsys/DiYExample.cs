/*
 * Backs the DIY background pages. One service updates a brand and another deletes brands or goods,
 * each by calling a stored procedure on a fresh DbHelper. The second service also puts a pager
 * source in the page context. That source lists the DIY types starting from the root level through
 * WEB_DIY_QueryDiyType.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Service;

namespace CarpaServer.Test.DIYsys
{
    [NeedLogin]
    public class DiySysBgModifyBrandService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public void ModifyBrand(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // ToString is called on each of the five values, so every one of them must be
                // present and non-null in data.
                db.AddParameter("typeid", data["typeid"].ToString());
                db.AddParameter("usercode", data["usercode"].ToString());
                db.AddParameter("fullname", data["fullname"].ToString());
                db.AddParameter("name", data["name"].ToString());
                // The procedure's remark parameter is filled from the client's "comment" key, not
                // from a "remark" key.
                db.AddParameter("remark", data["comment"].ToString());
                db.ExecuteNonQueryProcedure("GP_DIY_UpdateBrand");
            }
        }
    }

    //后台增删改查
    [NeedLogin]
    public class DiySysBackgroundService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page's ComputerPtype grid is filled from this source, which always starts at the
            // root type level.
            this.Context["ComputerPtype"] = new DIYtypelistDateSource(base.PageParams);

        }

        [WebMethod]
        public void DeleteBrand(IHashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Unlike ModifyBrand, these parameter names carry the @ prefix. Both typeid and
                // parid must be non-null in data.
                db.AddParameter("@DIYtypeid", data["typeid"].ToString());
                db.AddParameter("@Parid", data["parid"].ToString());
                db.ExecuteNonQueryProcedure("GP_DIY_DelBrand");
            }
        }
        [WebMethod]
        public void DeleteGoods(string ptyeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The argument is passed through unchanged as @ptypeid.
                db.AddParameter("@ptypeid", ptyeid);
                db.ExecuteNonQueryProcedure("GP_DIY_DelApointGoods");
            }
        }


    }
    /// <summary>
    /// 菜单构成
    /// </summary>
    [Serializable]
    public class DIYtypelistDateSource : XWDbPagerDataSource
    {
        public DIYtypelistDateSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // These four keys overwrite any values the request sent. The list always opens at
            // ParentId "", DIYTypeId "00000" and TypeLeave "1", for the current operator.
            queryParams["ParentId"] = "";
            queryParams["OperatorID"] = UserInfo.UserID;
            queryParams["DIYTypeId"] = "00000";
            queryParams["TypeLeave"] = "1";
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The query runs through AppUtilsFunction, not through the dbHelper it is given.
            return AppUtilsFunction.ExecuteProcedure("WEB_DIY_QueryDiyType", queryParams);
        }
    }
}
