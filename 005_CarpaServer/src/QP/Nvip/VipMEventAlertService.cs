/*
 * Serves a login-only page whose page context receives an alert data source built from the page
 * parameters, and exposes a web method that reduces one pager's data table to a list of its btel
 * and bname values.
 */
using System.Data;
using System.Web.Security;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipMEventAlertService : DbPageService
    {

       
        public override void Initialize()
        {
            base.Initialize();
            Context["MEventALertDataSource"] = new EALertBaseSource(PageParams);

        }

        [WebMethod]
        public IHashObjectList getAllDataTable(string PagerId)
        {
            IHashObjectList GpsList = new HashObjectList();
            // Only btel and bname are copied from each row; other columns are dropped, and row
            // order is kept.
            foreach (DataRow dr in GetDbPagerDataTable(PagerId).Rows)
            {
                HashObject Gps = new HashObject();
                Gps["btel"] = dr["btel"];
                Gps["bname"] = dr["bname"];
                GpsList.Add(Gps);
            }
            return GpsList;
        }
    }
}
