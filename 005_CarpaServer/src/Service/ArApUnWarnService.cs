using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    public class ArApUnWarnService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            int type = base.PageParams.GetValue<int>("type");
            string title = type == 3 ? "应收" : "应付";
            base.Context["title"] = title;
            base.Context["arisvisible"] = type == 3 ? true : false;
            base.Context["apisvisible"] = type == 3 ? false : true;
            base.Context["dataSource"] = new ArApUnWarnPagerSource(base.PageParams);
        }


        #region 方法集

        [WebMethod]
        public bool Reset(int method, int id, int type, string typeid, int mode, string date)
        {
            return WarnListPageHelper.WarnModify(method, id, type, typeid, mode, date);
        }

        #endregion

    }
}
