/*
 * Drives the item-list query page. Initialize first derives the title, caption and type from the
 * typename page parameter, then binds a pager source that adds the current user and runs
 * Web_QueryAcItemsQuery. The page parameters are one shared object, so whatever GetPageName and
 * the source write into it is sent with the query.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Vch;
using CarpaServer;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class Ac_ItemsListQueryService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            GetPageName();

            //绑定基础列表数据
            Context["list"] = new Ac_itemsListQuery(PageParams);
        }

        private void GetPageName()
        {
            // Maps the type code to a display name. Any code not listed leaves pageName empty,
            // which gives the title 查询 and an empty caption.
            string typename = PageParams["typename"].ToString();
            string pageName = "";
            if (typename == "C")
            {
                pageName = "资产项";
            }
            else if (typename == "L")
            {
                pageName = "负债项";
            }
            else if (typename == "G")
            {
                pageName = "其他收入";
            }
            else if (typename == "E")
            {
                pageName = "费用类型";
            }
            else if (typename == "F")
            {
                pageName = "固定资产";
            }
            else if (typename == "B")
            {
                pageName = "银行账户";
            }
            else if (typename == "root")
            {
                pageName = "所有项目";
            }

            Context["title"] = pageName + "查询";
            // For example, typename E gives the title 费用类型查询 and the caption 费用类型, while root
            // gives the title 所有项目查询 and the shorter caption 项目.
            Context["caption"] = pageName == "所有项目" ? "项目" : pageName;
            Context["typename1"] = typename;
            PageParams["typename"] = typename;
        }
    }
}

[Serializable]
public class Ac_itemsListQuery : XWDbPagerDataSource
{
    public Ac_itemsListQuery(IHashObject pageParams)
        : base(UserInfo.ConnectionString)
    {
        queryParams = pageParams;
    }
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        DataTable table = null;

        try
        {
            // The user id is written into the shared parameters on every query, overwriting any
            // opertiorid the page sent.
            queryParams["opertiorid"] = UserInfo.UserID;
            table = AppUtilsFunction.ExecuteProcedure("Web_QueryAcItemsQuery", queryParams);
        }
        catch
        {
            // Any failure is reported through VchUtils.CheckError with the condition true. If that
            // call returns, the method returns null.
            VchUtils.CheckError(true, "数据异常，请重新打开页面！");
        }

        return table;
    }
}
