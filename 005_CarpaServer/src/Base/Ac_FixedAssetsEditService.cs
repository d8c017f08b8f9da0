/*
 * Serves the fixed asset edit page. Initialize loads the stype grid for an existing item or a new
 * one, and SetControlVisible chooses column widths from the enable flags that Ac_ItemsEditService
 * writes into the context. Save writes the item and its details in one transaction, then refreshes
 * the base info cache. GetAccountIdentity resolves one account match and its assist items.
 */
using System;
using System.Web;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Common;
using CarpaServer.Vch;
using CarpaServer.Base;

namespace CarpaServer.Base
{
    /// <summary>
    /// 编辑固定资产
    /// </summary>
    [NeedLogin()]
    public class Ac_FixedAssetsEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            
            IHashObject obj = base.PageParams;
            IHashObject param = new HashObject();
            param["operatorid"] = UserInfo.UserID;
            // A non-empty nid means an existing item, so its stype grid is loaded by nid.
            // Otherwise a new-item grid is loaded, unless the caller already passed griddata,
            // which is then kept.
            if (obj.ContainsKey("nid") && obj["nid"] != null && obj["nid"].ToString() != "")
            {
                param["nid"] = base.PageParams["nid"];
                obj["griddata"] = AppUtils.CreateDbHelper().ProcedureSelect("Web_GetStypeByAcItemsID", param);
            }
            else if (!obj.ContainsKey("griddata"))
            {
                obj["griddata"] = AppUtils.CreateDbHelper().ProcedureSelect("Web_GetAddItemDetailsStypeList", param);
            }
            base.Context["obj"] = obj;
            SetControlVisible();
        }

        /// <summary>
        /// 设置控件的可见和位置
        /// </summary>
        private void SetControlVisible()
        {
            Ac_ItemsEditService ac_itemedit = new Ac_ItemsEditService();
            // GetControlEnable writes stypeenabled and atypeenabled into Context; both must parse
            // as booleans for the checks below.
            ac_itemedit.GetControlEnable(Context, PageParams);
            // Only atype enabled gives widths 100/140, only stype enabled gives 337/100, and both
            // or neither give 110/140.
            if (!bool.Parse(Context["stypeenabled"].ToString()) && bool.Parse(Context["atypeenabled"].ToString()))
            {
                Context["stypewidth"] = 100;
                Context["atypewidth"] = 140;
            }
            else if (bool.Parse(Context["stypeenabled"].ToString()) && !bool.Parse(Context["atypeenabled"].ToString()))
            {
                Context["stypewidth"] = 337;
                Context["atypewidth"] = 100;
            }
            else
            {
                Context["stypewidth"] = 110;
                Context["atypewidth"] = 140;
            }
        }

        [WebMethod()]
        public IHashObject Save(HashObject data)
        {
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                try
                {
                    dh.CommandTimeout = 2000;
                    //事务开始
                    dh.BeginTransaction();
                    // Bank fields are forced empty and isbank to 0 before the procedure call, so
                    // this page never saves bank data.
                    data["createbank"] = "";
                    data["banktype"] = "";
                    data["isbank"] = 0;
                    data["operatorid"] = UserInfo.UserID;
                    // The id returned by the procedure links the detail rows written in the same
                    // transaction.
                    int relid = dh.ExecuteReturnValueProcedure("Gp_AddOrEditAcItems", data);
                    Ac_ItemsService.UpdateAc_Items_Details(data, dh, relid);
                    
                    //保存操作
                    dh.CommitTransaction();
                    // The cache is refreshed only after the commit, so it reflects data already
                    // stored.
                    Ac_ItemsService.UpdateBaseInfoCache(1);
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    // Any failure rolls back the item and its details together.
                    dh.RollbackTransaction();
                    // A PassVch_CheckException returns its own Result to the client instead of
                    // propagating. It is logged only when it wraps an inner exception; every other
                    // exception is rethrown.
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return (ex as PassVch_CheckException).Result;
                    }
                    throw;
                }
            }
        }

        [NeedSyncProxy()]
        [WebMethod()]
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            IHashObject results = new HashObject();
            results["identity"] = "*";
            using (DbHelper dh = AppUtils.CreateDbHelper())
            {
                IHashObjectList list = CarpaServer.AC.VoucherBillUtils.GetAccountIdentity(dh, data) ?? new HashObjectList();
                // The identity stays "*" unless exactly one account matches. In that case it
                // becomes "", the match's fields are copied into the results, and the assist items
                // for the given stype and the matched typeid are added as asslist.
                if (list.Count == 1)
                {
                    results["identity"] = "";
                    list[0].CopyTo(results);
                    IHashObject item = new HashObject();
                    item["stypeid"] = data.GetValue<string>("stypeid");
                    item["typeid"] = results.GetValue<string>("typeid");
                    results["asslist"] = CarpaServer.AC.VoucherBillUtils.GetAssistItems(dh, item);
                    return results;
                }
                return results;
            }
        }

    }
}
