/*
 * Backs the edit page for a bank line item. Initialize loads the item's stype grid into the page
 * context and sizes two fields from their enabled flags. Save writes the item and its detail rows
 * in one transaction and refreshes the item cache after commit. GetAccountIdentity resolves a
 * searched account and, on a single match, attaches its assist items.
 */
using System;
using CarpaServer.Vch;
using Galbenia.Web.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.AC;

namespace CarpaServer.Base
{
    /// <summary>
    /// 会计科目编辑功能类
    /// </summary>
    [NeedLogin]
    public class Ac_BankLineEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObject vchobj = PageParams;
            IHashObject executeObj = new HashObject();
            executeObj["operatorid"] = UserInfo.UserID;
            // With a non-empty nid, the grid is that item's stored stype list. Without nid, the
            // default list for a new item is loaded, unless the caller already supplied griddata,
            // which is then kept.
            if (vchobj.ContainsKey("nid") && vchobj["nid"] != null && vchobj["nid"].ToString() != "")
            {
                executeObj["nid"] = PageParams["nid"];
                vchobj["griddata"] = AppUtils.CreateDbHelper().ProcedureSelect("Web_GetStypeByAcItemsID", executeObj);
            }
            else if (!vchobj.ContainsKey("griddata"))
            {
                vchobj["griddata"] = AppUtils.CreateDbHelper().ProcedureSelect("Web_GetAddItemDetailsStypeList", executeObj);
            }
            // obj is PageParams itself, so the griddata set above is also seen by anything else
            // that reads PageParams.
            Context["obj"] = vchobj;
            this.SetControlVisible();
        }

        private void SetControlVisible()
        {
            new Ac_ItemsEditService().GetControlEnable(Context, PageParams);
            // GetControlEnable has to leave stypeenabled and atypeenabled in Context as strings
            // that Boolean.Parse accepts. When only one field is enabled, it gets 309 and the
            // other gets 161; when both or neither are enabled, the widths are 154 and 155.
            if (!Boolean.Parse(Context["stypeenabled"].ToString()) && Boolean.Parse(Context["atypeenabled"].ToString()))
            {
                Context["stypewidth"] = 161;
                Context["atypewidth"] = 309;
            }
            else if (Boolean.Parse(Context["stypeenabled"].ToString()) && !Boolean.Parse(Context["atypeenabled"].ToString()))
            {
                Context["stypewidth"] = 309;
                Context["atypewidth"] = 161;
            }
            else
            {
                Context["stypewidth"] = 154;
                Context["atypewidth"] = 155;
            }
        }

        [WebMethod]
        public IHashObject Save(HashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.CommandTimeout = 2000;
                    dbHelper.BeginTransaction();
                    data["operatorid"] = UserInfo.UserID;
                    // The procedure's return value is the item's id, and the detail rows are
                    // written with it on the same helper inside the transaction. A failure in
                    // either step rolls back both.
                    int atypeid_new = dbHelper.ExecuteReturnValueProcedure("Gp_AddOrEditAcItems", data);

                    Ac_ItemsService.UpdateAc_Items_Details(data, dbHelper, atypeid_new);

                    dbHelper.CommitTransaction();
                    // The cache is refreshed only after the commit succeeds, so a failed save
                    // leaves it untouched.
                    Ac_ItemsService.UpdateBaseInfoCache(1);
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    dbHelper.RollbackTransaction();
                    // A PassVch_CheckException is turned into its own Result for the client and is
                    // logged only when it wraps an inner exception. Any other exception is
                    // rethrown after the rollback.
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    else
                    {
                        throw;
                    }
                }


            }
        }
        /// <summary>
        /// 得核算项目标识方法
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [Galbenia.Web.Ajax.NeedSyncProxy, WebMethod]
        public IHashObject GetAccountIdentity(IHashObject data)
        {
            
            IHashObject _ret_data = new HashObject();
            // "*" means there was no single match; it stays when the search finds no rows or more
            // than one.
            _ret_data["identity"] = "*";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                IHashObjectList _list1 = VoucherBillUtils.GetAccountIdentity(dbHelper, data);

                if (_list1 == null)
                {
                    _list1 = new HashObjectList();
                }
                IHashObjectList _list = _list1;
                // Exactly one match clears identity and copies the matched row into the result. It
                // then adds asslist, the assist items for the request's stypeid and the matched
                // row's typeid.
                if (_list.Count == 1)
                {
                    _ret_data["identity"] = "";
                    _list[0].CopyTo(_ret_data);

                    IHashObject _subData = new HashObject();
                    _subData["stypeid"] = data.GetValue<string>("stypeid");
                    _subData["typeid"] = _ret_data.GetValue<string>("typeid");
                    //类别辅助核算项目
                    _ret_data["asslist"] = VoucherBillUtils.GetAssistItems(dbHelper, _subData);
                    return _ret_data;
                }
                return _ret_data;
            }

        }





       

        
    }
}
