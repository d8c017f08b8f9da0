using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using CarpaServer.QP.Service;


namespace CarpaServer.Service
{
    [NeedLogin]
    public class CopyRightBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string etypeid = PageParams["etypeid"].ToString();

            Context["etypeid"] = etypeid;
            string usercode = PageParams["usercode"].ToString() ?? String.Empty;
            string fullname = PageParams["fullname"].ToString() ?? String.Empty;
            IHashObject param = new HashObject();
            param["etypeid"] = PageParams["etypeid"];
            param["containAdmin"] = false;
            param["containSelf"] = false;
            param["currentUserID"] = PageParams["etypeid"];
            Context["dataSource"] = new UserConfigBasePagerSource(param);
            Context["sysCount"] = 5;

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                CarpaServer.QP.Service.OperatorHelper hepler = new CarpaServer.QP.Service.OperatorHelper(dbHelper);
                Context["name"] = hepler.GetOperatorName(etypeid);
            }
        }
        #region 保存
        [WebMethod]
        public void Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                CopyRightHelper copyRightHelper = new CopyRightHelper(dbHelper);
                // Both flags arrive as strings and count as set only on the exact text "True",
                // which is how a .NET bool prints; "true" or "1" gives false.
                copyRightHelper.Copy(data["etypeid"].ToString(), data["idList"].ToString(), (data["upLimitArea"].ToString() == "True"), (data["upOA"].ToString() == "True"));

                // The caches are cleared only after Copy returns, so if Copy throws they stay as
                // they were.
                Limit.InvalidateCache();
                UserInfo.InvalidateCache();
               
            }
        }
        #endregion
    }
}
