/*
 * Backs the product-group page. Initialize puts the group list and a PtypeGroupPagerSource, built
 * from the page parameters, into the page context. Two web methods let the client delete a group
 * through PtypeGroupPageHelper and fetch the group list again.
 */
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.Web.Ajax;



namespace CarpaServer.Service
{
    /// <summary>
    /// 商品资料对应到不同的分组
    /// </summary>
    public class PtypeGroupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["groups"] = AppUtils.GetGroups();
            this.Context["dataSource"] = new PtypeGroupPagerSource(this.PageParams);
        }

        [WebMethod]
        public bool Del(int groupid)
        {
            return PtypeGroupPageHelper.Del(groupid);
        }

        [WebMethod]
        public IHashObjectList GetGroups()
        {
            return AppUtils.GetGroups();
        }
    }

}
