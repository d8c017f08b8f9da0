/*
 * Backs the stock edit page. Initialize works out which branch the record belongs to and loads the
 * record (table code K) for typeid or copyTypeid. It then enables OK from that branch's prefix and
 * the user's rights. The web methods check for duplicate full names and user codes, and they pass
 * Add and Save on to KtypePageHelper.
 */
using System.Data;
using System.Data.OleDb;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    public class StockEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid","00000");
            IHashObject obj = new HashObject();

            string typeid = PageParams.GetValue<string>("typeid","");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid","");
            // The branch is resolved in priority order, each later source overriding the earlier
            // one. First comes the page parameter. Next, for a brand-new child record, the
            // parent's bctypeid. Last, the loaded record's bctypeid.
            string branchid = PageParams.GetValue<string>("branchid");

            if (typeid == "" && copyTypeid == "" && parid != "00000")
            {
                IHashObject parObj = BaseUtils.GetBaseHashObject("K", parid, "");
                branchid = parObj.GetValue<string>("bctypeid");
            }

            IHashObjectList items = new HashObjectList();
            obj = BaseUtils.GetBaseHashObject("K", typeid, copyTypeid);
            // An empty result, such as a new record with no copy source, leaves branchid as
            // resolved above.
            if (obj.Count != 0)
            {
                branchid = obj.GetValue<string>("bctypeid");
            }

            obj["branchid"] = branchid;
            obj["cfullname"] = AppUtils.GetBaseFullName("branch", branchid);
            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            Context["obj"] = obj;

            AppUtils.GetDigits(Context);
            // Editing needs CHCK_XG for a branch id starting with 00001, or CHCK_JMXG for one
            // starting with 00004; any other prefix disables OK for existing records. For example,
            // branchid 0000400012 with CHCK_JMXG allows saving, but the same user cannot save
            // under 0000100012 without CHCK_XG.
            Context["btnOkEnabled"] = typeid == "" || (AppUtils.Left(branchid,5)=="00001" && UserLimit.CHCK_XG) || (AppUtils.Left(branchid,5)=="00004" && UserLimit.CHCK_JMXG);

            Context["IsBillShow"] = PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow") ? true : false;
            Context["chkVisible"] = (PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) || (typeid!="") ? true : false;
        }

        [WebMethod, NeedSyncProxy]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsFullName(dbHelper, BaseTypeOfDeleteBaseInfo.Stock, obj.GetValue<string>("typeid", ""), obj["fullname"]);
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Checks the usercode column with a final argument of 1.
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(),1);
            }
        }

        [WebMethod]
        public bool Add(HashObject obj)
        {
            return KtypePageHelper.Add(obj);
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return KtypePageHelper.Save(obj);
        }
    }
}
