/*
 * Backs the page that edits an accounting item. Initialize loads the grid of sub-types, derives a
 * title from the type code, and sets panel visibility and column widths from the product version
 * and the accounting-system flag. Save writes the item and its details in one transaction, then
 * refreshes the base-info cache. GetAccountIdentity returns a default identity, plus its assist
 * items when the lookup finds exactly one match. GetStypeList and productName are also exposed as
 * web methods.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Vch;
using Galbenia.Web.Common;

namespace CarpaServer.Base
{
    /// <summary>
    /// 科目类
    /// </summary>
    [NeedLogin()]
    public class Ac_ItemsEditService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();

            IHashObject data = base.PageParams;
            IHashObject obj = new HashObject();
            obj["operatorid"] = UserInfo.UserID;
            // A non-empty nid means an existing item is being edited, so the grid comes from that
            // item's sub-types. Otherwise a griddata value already supplied by the caller is kept,
            // and only a missing one is filled from the default list.
            if (data.ContainsKey("nid") && data["nid"] != null && data["nid"].ToString() != "")
            {
                obj["nid"] = base.PageParams["nid"];
                data["griddata"] = AppUtils.CreateDbHelper().ProcedureSelect("Web_GetStypeByAcItemsID", obj);
            }
            else if (!data.ContainsKey("griddata"))
            {
                data["griddata"] = GetStypeList(obj);
            }
            base.Context["obj"] = data;

            // ToString is called directly, so typename must be present and non-null. Only the
            // codes C, L, G and E get a title; any other code leaves the title empty.
            string strTypeName = data["typename"].ToString();
            string title = "";
            if (strTypeName == "C") title = "资产项";
            else if (strTypeName == "L") title = "负债项";
            else if (strTypeName == "G") title = "其他收入";
            else if (strTypeName == "E") title = "费用类型";


            base.Context["title"] = title;
            base.Context["typename"] = strTypeName;

             SetControlVisible();
        }

        /// <summary>
        /// 显示类型列表
        /// </summary>
        [WebMethod]
        public IHashObjectList GetStypeList(IHashObject data)
        {
            return AppUtils.CreateDbHelper().ProcedureSelect("Web_GetAddItemDetailsStypeList", data);

        }

        /// <summary>
        /// 设置控件的可见控制
        /// </summary>
        private void SetControlVisible()
        {
            GetControlEnable(base.Context, base.PageParams);

            // Context holds booleans written by GetControlEnable, and bool.Parse reads their
            // "True"/"False" text. When exactly one of the two types is enabled, it gets 264 and
            // the other 132. For example, V3 with the accounting system gives stype 132 and atype
            // 264. Otherwise both get 132.
            if (!bool.Parse(Context["stypeenabled"].ToString()) && bool.Parse(Context["atypeenabled"].ToString()))
            {
                base.Context["stypewidth"] = 132;
                base.Context["atypewidth"] = 264;
            }
            else if (bool.Parse(Context["stypeenabled"].ToString()) && !bool.Parse(Context["atypeenabled"].ToString()))
            {
                base.Context["stypewidth"] = 264;
                base.Context["atypewidth"] = 132;
            }
            else
            {
                base.Context["stypewidth"] = 132;
                base.Context["atypewidth"] = 132;
            }
        }

        [NeedSyncProxy()]
        [WebMethod()]
        public string productName()
        {
            return AppUtils.productName;
        }

        public ServerContext GetControlEnable(ServerContext Context, IHashObject data)
        {
            // All three flags start enabled, and the version rules below only switch them off.
            Context["hpanelenabled"] = true;
            Context["stypeenabled"] = true;
            Context["atypeenabled"] = true;

            string version = AppUtils.productName;
            bool isuseacsystem = SysData.isuseacsystem;

            Context["version"] = version;

            // Under V3, the flag chooses which part is disabled: without the accounting system the
            // hpanel is hidden, with it stype is disabled. Under A8 without the accounting system,
            // atype is disabled. These rules never disable both stype and atype together.
            if ((version == "V3") && !isuseacsystem) Context["hpanelenabled"] = false;

            if ((version == "V3") && isuseacsystem) Context["stypeenabled"] = false;
            if ((version == "A8") && !isuseacsystem) Context["atypeenabled"] = false;
            return Context;
        }

        [WebMethod]
        public IHashObject Save(HashObject data)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    db.CommandTimeout = 2000;
                    db.BeginTransaction();

                    // The bank fields are forced blank and isbank to 0 on every save, overwriting
                    // any client values, and the operator is taken from the login.
                    data["createbank"] = "";
                    data["banktype"] = "";
                    data["isbank"] = 0;
                    data["operatorid"] = UserInfo.UserID;
                    int ret = db.ExecuteReturnValueProcedure("Gp_AddOrEditAcItems", data);

                    // Uses the same db and transaction, and receives the procedure's return value,
                    // so the item and its details commit or roll back together.
                    Ac_ItemsService.UpdateAc_Items_Details(data, db, ret);
                    db.CommitTransaction();
                    // Runs only after the commit succeeds, so a failed save leaves the cache
                    // unchanged.
                    Ac_ItemsService.UpdateBaseInfoCache(1);
                    return VchUtils.CreateOkResult();
                }
                catch (Exception ex)
                {
                    // Every failure is rolled back first. A PassVch_CheckException becomes a
                    // normal return of its Result, logged only when it wraps an inner exception.
                    // Any other exception is rethrown.
                    db.RollbackTransaction();
                    if (ex is PassVch_CheckException)
                    {
                        if (ex.InnerException != null)
                        {
                            WebUtils.LogError("VoucherBatchPass Error", ex);
                        }
                        return ((PassVch_CheckException)ex).Result;
                    }
                    throw;
                }

            }
        }


        /// <summary>
        /// 获取默认辅助项
        /// </summary>
        [WebMethod()]
        [NeedSyncProxy()]
        public IHashObject GetAccountIdentity(IHashObject data)
        {

            IHashObject data1 = new HashObject();
            // "*" is the result whenever the lookup finds zero or several rows; only an exact
            // single match clears it.
            data1["identity"] = "*";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

                IHashObjectList ret = CarpaServer.AC.VoucherBillUtils.GetAccountIdentity(dbHelper, data);
                if (ret == null)
                {
                    ret = new HashObjectList();

                }
                IHashObjectList list = ret;
                // With one match, that row's fields are copied into the result. Its assist items
                // are then fetched using the stypeid from the request and the typeid from the
                // matched row.
                if (list.Count == 1)
                {
                    data1["identity"] = "";
                    list[0].CopyTo(data1);
                    IHashObject data2 = new HashObject();
                    data2["stypeid"] = data.GetValue<string>("stypeid");
                    data2["typeid"] = data1.GetValue<string>("typeid");
                    data1["asslist"] = CarpaServer.AC.VoucherBillUtils.GetAssistItems(dbHelper, data2);
                    return data1;
                }
            }

            return data1;
        }


    }
}
