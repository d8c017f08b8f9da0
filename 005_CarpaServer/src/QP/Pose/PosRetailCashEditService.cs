/*
 * Manages a branch's retail-cash account settings. Initialization loads the PosRetailCash row for
 * the stypeid parameter, with the branch and bank account names, into Context["obj"].
 * Context["obj"] stays null when stypeid is empty or no row matches. Web methods list bank
 * accounts through PosBankInfoSelect and report whether a branch already has settings. Sava remaps
 * the client's fields with DealData and passes them to Gp_PosRetailCashAddMod, reporting success
 * only when the procedure returns 0.
 */
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;

namespace CarpaServer.QP.Pose
{
    // 零售现金属性设置访问页面前的服务。
    [NeedLogin]
    public class PosRetailCashEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = GetRetailCashInfo(PageParams.GetValue<string>("stypeid", ""));
        }



        private IHashObject GetRetailCashInfo(string stypeid)
        {
            IHashObject obj = new HashObject();
            // Replaces the new object with null, so callers get null when stypeid is empty or no
            // row matches.
            obj = null;
            // Both joins are inner, so a settings row whose branch or bank account is missing from
            // stype or atype is not found. Both stypeid and branchid are filled from a.stypeid.
            string sql = @"select a.stypeid as  stypeid,a.stypeid as branchid,b.FullName as sfullname,a.cashatypeid,a.bankatypeid as bankatypeid,c.fullname as afullname,a.ysatypeid,a.storecardatypeid,
                           a.tax as tax,a.comment as comment 
                           from  PosRetailCash a 
                           inner join stype b on a.Stypeid=b.TypeId 
                           inner join atype c on a.bankatypeid=c.typeid
                           WHERE A.Stypeid=@stypeid";
            if (stypeid != "")
            {
                using (DbHelper helper = AppUtils.CreateDbHelper())
                {
                    helper.AddParameter("@stypeid", stypeid);
                    IHashObjectList objlist = helper.Select(sql);
                    if (objlist != null && objlist.Count > 0)
                    {
                        obj = objlist[0];
                    }
                }
            }
            return obj;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetBankInfo()
        {
            IHashObjectList objlist = new HashObjectList();
            IHashObject obj = new HashObject();
            obj["OperatorId"] = UserInfo.UserID;
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                objlist = helper.ProcedureSelect("PosBankInfoSelect", obj);
            }
            return objlist;
        }

        [WebMethod, NeedSyncProxy]
        public bool CheckPosSaleSet(string stypeid)
        {
            DataTable dt = new DataTable();
            string sql = "select * from PosRetailCash where stypeid=@stypeid";
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                helper.AddParameter("@stypeid", stypeid);
                dt = helper.ExecuteSQL(sql);
            }
            return dt.Rows.Count > 0;
        }

        [NeedSyncProxy, WebMethod]
        public bool Sava(IHashObject pdata)
        {
            IHashObject odata = DealData(pdata);
            // Only a return value of 0 counts as success; any other value returns false.
            return (DataOpertion(odata) == 0 ? true : false);
        }


        /// <summary>
        /// The client's branchid becomes stypeid, and its stypeid becomes brachid, the key name
        /// Gp_PosRetailCashAddMod receives. opertionmark is passed through unchanged.
        /// </summary>
        private IHashObject DealData(IHashObject pdata)
        {
            IHashObject odata = new HashObject();
            odata["stypeid"] = pdata["branchid"];
            odata["cashatypeid"] = pdata["cashatypeid"];
            odata["bankatypeid"] = pdata["bankatypeid"];
            odata["ysatypeid"] = pdata["ysatypeid"];
            odata["storecardatypeid"] = pdata["storecardatypeid"];
            odata["tax"] = pdata["tax"];
            odata["comment"] = pdata["comment"];
            odata["opertionmark"] = pdata["opertionmark"];
            odata["brachid"] = pdata["stypeid"];
            return odata;
        }

        private int DataOpertion(IHashObject obj)
        {
            int nRet = AppUtilsFunction.ExecuteReturnValueProcedure("Gp_PosRetailCashAddMod", obj);
            return nRet;
        }
    }
}
