/*
 * Backs the warehouse group search page. Initialize places a pager source over the page
 * parameters, a branch type list, permission flags and a parameter object into Context. Its web
 * methods return a path, report button permissions, delete a warehouse record or check a type's
 * branch type. The pager source runs FzGetGroupList with the current user and the search fields
 * held in the page parameters, and fills in a default branch id when none is chosen.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    //组搜索服务
   public class StockSearchService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["dataSource"] = new KtypeSearchPagerSource(PageParams);
            Context["branchtypeSource"] = AppUtils.GetBranchTypeList("");

            // When absent, parid defaults to an empty string and jmtype defaults to 0.
            string parid = PageParams.GetValue<string>("parid", "");
            bool searchflag = PageParams.GetValue<bool>("searchflag", false);
            //是不是加盟仓库
            int jmtype = PageParams.GetValue<int>("jmtype",0);
            
            //----处理限制情况--------------------
            //增加  权限1 && 当前节点不为仓库总管理
            //修改  权限2 && 当前节点不为仓库总管理
            //删除  权限3 && 当前节点不为仓库总管理
            //打印  权限4
            BaseUtils.InitKtypeLimits(Context, jmtype);
            //-----------------------------------------

            IHashObject paramsObj = new HashObject();
            // paramsObj is pointed at PageParams, so the keys set below are written into the page
            // parameters themselves rather than into a new object.
            paramsObj = PageParams;
            paramsObj["parid"] = parid;
            paramsObj["mode"] = "K";
            paramsObj["operaterid"] = AppUtils.UserInfo.UserID;
            paramsObj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            paramsObj["jmtype"] = jmtype;   

            Context["obj"] = paramsObj;
            // A jmtype of 0 gives the title "仓库"; any other value gives "加盟商仓库".
            Context["title"] =(jmtype == 0 ? "仓库" : "加盟商仓库"); 
            
        }

       [WebMethod]
       public string FzGetPath(string mode, string typeid)
       {
           string path = BaseUtils.FzGetPath(mode, typeid);
           return path;
       }

       //按钮限制权限
       [NeedSyncProxy, WebMethod]
       public HashObject GetKtypeLimits(string parid)
       {
           var obj = new HashObject();
           // Every flag needs a parid other than "00000" and the matching CheckLimit under
           // MODULE_CHCK_LIMIT_010105; with parid "00000", all four flags come back false whatever
           // the user's rights.
           obj["enableAdd"] = (parid != "00000"
                               && AppUtils.UserInfo.CheckLimit(
                                      ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_XZ_LIMIT_001));
           obj["enableDelete"] = (parid != "00000"
                                  && AppUtils.UserInfo.CheckLimit(
                                         ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_SC_LIMIT_004));
           obj["enablePrint"] = (parid != "00000"
                                 && AppUtils.UserInfo.CheckLimit(
                                        ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_DY_LIMIT_005));
           obj["enableEdit"] = (parid != "00000"
                                &&
                                AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105,
                                                            ActionList.ACTION_XG_LIMIT_003));
           return obj;
       }


       [WebMethod]
       public bool Delete(HashObject obj, string pagerId)
       {
           string typeId = obj["typeid"].ToString();
           // obj must carry a typeid, because its ToString is called directly; the result is
           // whatever BaseUtils.DeleteBase reports.
           bool flag=BaseUtils.DeleteBase(typeId, "stock", "ktype", "");
    
           return flag;
       }
       /// <param name="BaseType">K 仓库 B:供应商  D:职员组 E:商品组</param>
       [WebMethod]
       public bool BranchType(string BaseType, string typeid)
       {
           bool isok = false;

           // Any BaseType other than K, B, BC, E, D or A returns true without a lookup.
           if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
           {
               return true;
           }
           else
           {
               // Typeid "00001" is accepted without reading its record.
               if (typeid == "00001")//总管理
               {
                   isok = true;
               }
               else
               {
                   IHashObject hash = BaseUtils.GetBaseHashObject("bc", typeid, "");
                   //汇总部门，加盟，供应商组
                   if(hash.Count == 0) return false;
                   int branchType = hash.GetValue<int>("branchtype", -1);
                   isok = (branchType == 3 || branchType == 7 || branchType == 4);
               }

               return isok;
           }
       }
    }

   #region  IPagerDataSource
   [Serializable]
   public class KtypeSearchPagerSource : XWDbPagerDataSource
   {
       public KtypeSearchPagerSource(IHashObject pageParams)
           : base(AppUtils.UserInfo.ConnectionString)
       {
           queryParams = pageParams;
       }

       protected override DataTable DoQuery(DbHelper dbHelper)
       {
           string branchId = queryParams.GetValue<string>("branchid");
           // An empty or "00000" branch id is replaced before the call: jmtype 1 gives "00004",
           // and any other jmtype gives "00001".
           if (branchId == "00000" || branchId == "")
           {
               branchId = queryParams.GetValue<int>("jmtype") == 1 ? "00004" : "00001";
           }
           dbHelper.CommandTimeout = 2000;
           // The arguments are positional and must stay in this order; the user id comes from the
           // session, and the rest come from the page parameters.
           DataTable dt = dbHelper.ExecuteProcedure("FzGetGroupList", AppUtils.UserInfo.UserID,queryParams["mode"], queryParams["parid"], queryParams["fullname"],
                                                                    queryParams["usercode"], queryParams["stopdate"], queryParams["barcode"], queryParams["name"],
                                                                    queryParams["issuedate"], queryParams["searchflag"], branchId);

           return dt;
       }
   }

   #endregion
}
