/*
 * Backs the account edit page for adding, copying or editing one record. Initialize loads the
 * source record through BaseUtils, settles its branch id, stamps the page's own ids and the
 * current user onto it, and publishes it to Context with a title and button flags. The web methods
 * then check names and codes against the database, and Add and Save are passed to AtypePageHelper.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using Galbenia.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Base
{
    public class AtypeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid", "00000");
            IHashObject hashObject = new HashObject();
            string typeid = PageParams.GetValue<string>("typeid", "");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");
            string branchid = PageParams.GetValue<string>("branchid", "00001");

            hashObject = BaseUtils.GetBaseAtypeHashObject(branchid, typeid, copyTypeid);
            // When the lookup yields no fields, blank price, discount and market-discount ids are
            // seeded and the page's branchid stays in force; otherwise the record's own branchid
            // replaces the parameter.
            if (hashObject.Count == 0)
            {
                hashObject["pricetypeid"] = "";
                hashObject["discounttypeid"] = "";
                hashObject["marketdiscountid"] = "";
            }
            else
            {
                branchid = hashObject.GetValue<string>("branchid", "00001");
            }
            // A ten-character 0000100001 collapses to 00001, so the branch name lookup and the
            // permission test below see the short form; any other value passes through unchanged.
            branchid = branchid == "0000100001" ? "00001" : branchid;
            string cfullName = AppUtils.GetBaseFullName("branch", branchid);

            hashObject["branchid"] = branchid;
            hashObject["cfullname"] = cfullName;

            // Overwrites whatever typeid the loaded record carried, so when copying, the object
            // keeps the page's empty typeid rather than the source's id.
            hashObject["typeid"] = typeid;
            hashObject["parid"] = parid;
            hashObject["operaterid"] = AppUtils.UserInfo.UserID;

            Context["obj"] = hashObject;
            // The OK-button rule below groups as: new record, or branch prefix 00001 with KJKM_XG,
            // or branch prefix 00004 with KJKM_JMXG; it tests branchid, not typeid.
            Context["title"] = AtypePageHelper.getTitle(parid);

            //如果是新增或是复制，并且是内部会计科目才允许编辑
            //如果是分支机构，并且是分支机构会计科目才允许编辑
            Context["btnOkEnabled"] = (
                    (typeid == "") ||
                     ((AppUtils.Left(branchid, 5) == "00001") && UserLimit.KJKM_XG) ||
                      (AppUtils.Left(branchid, 5) == "00004") && UserLimit.KJKM_JMXG);

            // ContainsKey is checked first so GetValue<bool> runs only when the parameter exists;
            // a missing key means false.
            Context["IsBillShow"] = PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow");
            //进销存账户显示
            Context["chkVisible"] = (PageParams.ContainsKey("IsBillShow") && PageParams.GetValue<bool>("IsBillShow")) || typeid != "";
        }

        [WebMethod, NeedSyncProxy]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Passes the posted typeid, empty when absent, with the posted fullname; the
                // DbHelper is disposed once the result has been returned.
                return BaseUtils.ExistsFullName(dbHelper, BaseTypeOfDeleteBaseInfo.Atype, obj.GetValue<string>("typeid", ""), obj["fullname"]);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsUserCode(dbHelper, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(), 1);
            }
        }

        [WebMethod]
        public bool Add(HashObject obj)
        {
            // Add and Save do nothing here beyond delegating the posted object to AtypePageHelper.
            return AtypePageHelper.Add(obj);
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return AtypePageHelper.Save(obj);
        }
    }
}
