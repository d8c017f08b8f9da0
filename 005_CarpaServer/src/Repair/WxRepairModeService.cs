/*
 * Sets the repair mode for bill lines. Initialize copies billnumberid and idstr from the page into
 * a context object and starts repairMode at 0. UpdateRepairMode passes the three posted values to
 * GP_UpdateRepairMode and returns true after the call; the procedure's return value is not
 * examined.
 */
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Service;
using Galbenia.XiWa.Script;

namespace CarpaServer.Repair
{
    [NeedLogin]
    public class WxRepairModeService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            string billnumberid = base.PageParams.GetValue<string>("billnumberid", string.Empty);
            string idstr = base.PageParams.GetValue<string>("idstr", string.Empty);

            IHashObject obj = new HashObject();
            obj["billnumberid"] = billnumberid;
            obj["idstr"] = idstr;
            // The page opens with mode 0 selected.
            obj["repairMode"] = 0;

            Context["obj"] = obj; 
        }

        [WebMethod]
        public bool UpdateRepairMode(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                int ret = dbHelper.ExecuteReturnValueProcedure("GP_UpdateRepairMode",data["billnumberid"],data["idstr"],data["repairMode"]);
            }
            return true;
        }
    }
}
