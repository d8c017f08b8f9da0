/*
 * Builds the insurance bill page on top of the generic goods bill service. Initialization sets a
 * read-only balance flag and checks the insurance bill pass and load permissions. It also supplies
 * an InsuranceBillHelper as the bill helper. LoadBillIndex turns an existing quick repair bill
 * into a new insurance bill. It loads the source's item and product details, resets checker and
 * tax fields, drops several fields, links back to the source ID and issues a fresh billguid. The
 * other web methods list and delete attached images.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using CarpaServer.Vch;
using CarpaServer.Service;
using System.Data;
using Galbenia.Web.Common;
using System.Web.UI;

namespace CarpaServer.QP.Vch
{
    public class InsuranceBillService : GoodsBillService
    {

        public override void Initialize()
        {
            base.Initialize();
            // BalanceProcess is true only when GridReadOnly prints as the text "1".
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1";
            CheckPurviewContext();
        }

        #region 返回图片
        [WebMethod()]
        [NeedSyncProxy()]
        public DataTable GetImgList(IHashObject _params)
        {

            return QPBillUtils.GetImgList(_params);
        }
        #endregion
        private void CheckPurviewContext()
        {
            // Runs after base.Initialize, so the base context is in place before both permissions
            // are checked.
            OperatorLimit[] pls = new OperatorLimit[] { OperatorLimit.LIMIT_INSURANCEBILL_VCHPASS, OperatorLimit.LIMIT_INSURANCEBILL_LOAD };
            new CheckPurviewUtils(this, pls, null).CheckPurview();
            
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            return new InsuranceBillHelper(dbHelper);
        }

        #region IGoodsBillService 成员

        protected override int GetBillType()
        {
            // This code is also embedded in the billguid built by LoadBillIndex.
            return 186;
        }

        [WebMethod][NeedSyncProxy()]
        public IHashObject LoadBillIndex(IHashObject _params)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns null to the caller when no quick repair bill has the given ID.
                IHashObject bill = BillUtils.LoadQp_BillIndex(dbHelper, _params.GetValue<int>("QuickRepairBillID"));
                if (bill == null)
                    return null;
                QPBillUtils.QP_InSuranceLoadItemsDetail(dbHelper, bill);
                QPBillUtils.QP_InSuranceLoadPtypeDetail(dbHelper, bill);
                bill["checke"] = UserInfo.UserName;
                bill["ritax"] = 1;
                bill["datumtax"] = 1;
                // These keys are removed so the new bill carries no checker, stock, VIP card or
                // VIP top-up values over from the source.
                bill.Remove("checker");
                bill.Remove("ktypeid");
                bill.Remove("VipCardID");
                bill.Remove("VipCZMoney");
                // Without cost-price permission, the bill and every row in both detailsri and
                // detailsout get nocostlimit set to true.
                if (!Limit.LIMIT_CHECKCOSTPRICE)
                {
                    bill["nocostlimit"] = true;
                    HashObjectList li = (HashObjectList)bill["detailsri"];
                    for (int i = 0; i < li.Count; i++)
                    {
                        li[i]["nocostlimit"] = true;
                    }

                    li = (HashObjectList)bill["detailsout"];
                    for (int i = 0; i < li.Count; i++)
                    {
                        li[i]["nocostlimit"] = true;
                    }
                }

                // The loaded billnumberid moves to QuickRepairBillID, and billnumberid takes the
                // caller's value, so the result is a new bill linked to its source.
                bill["QuickRepairBillID"] = bill["billnumberid"];
                bill["billnumberid"] = _params["billnumberid"];

                // The guid is built from the current time text with '-', ':' and spaces stripped,
                // then the bill type 186, then a new GUID, all joined by underscores.
                bill["billguid"] = string.Format("{0}_{1}_{2}",DateTime.Now.ToString().Replace("-","").Replace(":","").Replace(" ",""),GetBillType(),System.Guid.NewGuid());
                return bill;

            }

        }

        #endregion
        #region 删除图片信息
        [WebMethod]
        public HashObject DelImg(HashObject obj)
        {
            HashObject param = new HashObject();
            param["re"] = 0;
            param["msg"] = "图片删除成功！";
            // Rows are matched on file name and bill number; bills whose billnumberid is "-1" or
            // empty must also match billguid.
            string sql = "DELETE BillAttachFiles WHERE billindexType=0  AND FileName=@FileName  AND billnumberid=@billnumberid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@FileName", obj["url"].ToString());
                dbHelper.AddParameter("@billnumberid", obj["billnumberid"].ToString());
                if (obj["billnumberid"].ToString().Equals("-1") || obj["billnumberid"].ToString().Equals(""))
                {
                    sql += " AND  billguid=@billguid";
                    dbHelper.AddParameter("@billguid", obj["billguid"].ToString());
                }
                // If no row was deleted, re becomes -1 with a no-image message; otherwise re stays
                // 0.
                if (dbHelper.ExecuteNonQuerySQL(sql) == 0)
                {
                    param["re"] = -1;
                    param["msg"] = "无图片信息！";
                }
            }

            return param;
        }
        #endregion
    }
}
