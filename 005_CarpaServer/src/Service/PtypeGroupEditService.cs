/*
 * Backs the page that edits the group assignments of one product. Initialize reads groupid and
 * groupName from the page parameters into Context, adds two column titles and adds a pager source.
 * The pager source fills the grid from the FnGetPtypeGroup procedure for the requested ptypeid and
 * the current user. Save sends the edited rows to PtypeGroupPageHelper.SaveGroup and returns its
 * result.
 */
using System;
using System.Web;
using System.Web.Services.Protocols;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Service
{
    public class PtypeGroupEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new PtypeGroupEditPagerSource(PageParams);
            // The parameter is read as a short, default 0, and widened to int.
            int groupid = PageParams.GetValue<short>("groupid", 0);//分组id
            string groupName = PageParams.GetValue<string>("groupName", "");//规格名称
            Context["groupid"] = groupid;
            Context["groupName"] = groupName;
            Context["title1"] = PtypeGroupPageHelper.GetColName(1);
            Context["title2"] = PtypeGroupPageHelper.GetColName(2);
        }

        [WebMethod()]
        public int Save(IHashObject[] listdata
            , int groupid
            , string groupName)
        {
            int result = PtypeGroupPageHelper.SaveGroup(listdata, groupid, groupName);
            return result;
        }
    }
}

[Serializable()]
public class PtypeGroupEditPagerSource : XWDbPagerDataSource
{
    public PtypeGroupEditPagerSource(IHashObject pageParams)
        : base(CarpaServer.AppUtils.UserInfo.ConnectionString)
    {
        queryParams = pageParams;
    }
    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        // The long timeout is set on the helper before the procedure runs.
        dbHelper.CommandTimeout = 2000;
        DataTable sdt = dbHelper.ExecuteProcedure("FnGetPtypeGroup"
        , queryParams["ptypeid"]
        , CarpaServer.AppUtils.UserInfo.UserID);
        return sdt;
    }
}
