/*
 * Prepares and carries out the audit of one bill, identified by billnumberid and billindextype.
 * Initialize checks whether the bill has an InOutCheck audit reason: if it does, the final audit
 * is disabled, unless the product check through PTypeCheckInAndOutService fails, in which case
 * auditing is re-enabled and the reason area is shown. The web methods run the audit (and rebuild
 * the bill data when the product check result is not 1), clear unique-check records, and delete
 * zero-quantity detail rows from BakDlyDetaiL and BakDly.
 */
using System.Data;
using System.Collections;
using System.Collections.Generic;
using CarpaServer;
using CarpaServer.vch;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Auditing {
    public class AuditingBillDealAllService : Galbenia.Web.Ajax.PageService {

        public override void Initialize() {
            base.Initialize();

            IHashObject paramObject = PageParams;

            bool ishaveReason = false;

            // PageParams must hold boxed ints under billnumberid and billindextype, or the casts
            // throw.
            ishaveReason = AuditingBillDealHelper.AuditingContainReason(
                (int)((IDictionary<string, object>)PageParams)["billnumberid"], (int)((IDictionary<string, object>)PageParams)["billindextype"],
                AuditingReasonEnum.InOutCheck);

            Context["fauditEnable"] = !ishaveReason;

            // The over-back control is shown only when the bill has an OverBackArea reason.
            Context["overBackVisable"] = AuditingBillDealHelper.AuditingContainReason(
                (int)((IDictionary<string, object>)PageParams)["billnumberid"], (int)((IDictionary<string, object>)PageParams)["billindextype"],
                AuditingReasonEnum.OverBackArea);

            IHashObject info = new HashObject();

            // The bill info shown on the page comes from the helper's Select for this bill.
            info = AuditingBillDealHelper.Select((int)((IDictionary<string, object>)PageParams)["billnumberid"], (int)((IDictionary<string, object>)PageParams)["billindextype"]);

            info["operateusername"] = AppUtils.UserInfo.UserName;

            info["ishavereason14"] = ishaveReason;
            // ifaudit starts as 0 when an InOutCheck reason exists and 1 otherwise.
            info["ifaudit"] = ishaveReason ? 0 : 1;

            Context["fauditReasonVisiable"] = false;

            // Without a reason the check is skipped and treated as passed. With one, the check
            // result decides, and its second argument is true when billindextype is 0.
            bool ismadeforallsize =false;
            if (ishaveReason)
            {
                ismadeforallsize = PTypeCheckInAndOutService.GetPtypeExistForCheckInOrOut((int)((IDictionary<string, object>)PageParams)["billnumberid"], (int)((IDictionary<string, object>)PageParams)["billindextype"] == 0 ? true : false);
            }
            else
            {
                ismadeforallsize = true;
            }

            // A failed check reopens auditing: ifaudit 1, the audit enabled and the reason area
            // shown. ishavereason14 stays true.
            if (!ismadeforallsize)
            {
                info["ifaudit"] = 1;
                Context["fauditEnable"] = true;
                Context["fauditReasonVisiable"] = true;
            }


            Context["info"] = info;

            

        }

        [WebMethod]
        public IHashObject BillAuditingDeal(HashObject paramObject, IList gridData,int ptypeCheckResult) {
            // The audit result is returned in every case. ReDoBillData runs only after the audit,
            // and only when ptypeCheckResult is not 1.
            IHashObject result = AuditingUtils.BillAuditingDeal(paramObject);
            if (ptypeCheckResult != 1)
            {
                //收集数据重新做单
                AuditingBillDealHelper.ReDoBillData(paramObject, gridData);
                
            }
            return result;
        }

        /// <summary>
        /// 删除唯一性处理信息
        /// </summary>
        /// <param name="vchcode">单据唯一码</param>
        /// <param name="isorder">是否订单</param>
        [WebMethod]
        public void DeleteUniqueCheck(int vchcode,bool isorder)
        {
            // Passes the call straight to PTypeCheckInAndOutService.
            PTypeCheckInAndOutService.DeleteUniqueCheck(vchcode, isorder);
        }

        /// <summary>
        /// 删除当前单据明细中，数量为0的明细
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public void DeleteChecknumForZero(IList data, IHashObject Params)
        {
            // A null list does nothing. An empty list skips the loop but still runs the final
            // BakDly delete.
            if (data != null)
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {


                    int vchcode = Params.GetValue<int>("vchcode", 0);
                    //删除应该的颜色/尺码/货号
                    foreach (IHashObject model in data)
                    {
                        string ptypeid = model.GetValue<string>("ptypeid", "");
                        int colorid = model.GetValue<int>("colorid", 0);
                        int sizeid = model.GetValue<int>("sizeid", 0);
                        // ptypeid is passed as a parameter, while colorid, sizeid and vchcode are
                        // formatted into the SQL text as integers.
                        dbHelper.AddParameter("@ptypeid", ptypeid);
                        // Deletes detail rows with this colorid and sizeid whose parent BakDly row
                        // has the same DlyOrder, ptypeid, vchcode and colorid.
                        dbHelper.ExecuteNonQuerySQL
                        (
                            string.Format
                            (
@"DELETE FROM dbo.BakDlyDetaiL WHERE dbo.BakDlyDetaiL.ColorID = {0} AND dbo.BakDlyDetaiL.SizeId = {1} AND EXISTS(SELECT 1 FROM dbo.BakDly WHERE dbo.BakDly.PtypeId = @ptypeid AND dbo.BakDly.Vchcode = {2} AND dbo.BakDly.ColorId = {0} AND dbo.BakDly.DlyOrder = dbo.BakDlyDetaiL.DlyOrder) ",
                                colorid,sizeid,vchcode
                                )
                        );
                    }
                    // This runs after the detail deletes so that BakDly rows for this vchcode with
                    // AtypeId '0000100001' and no details left are removed too.
                    dbHelper.ExecuteNonQuerySQL
                    (
                        string.Format
                        (
@"DELETE FROM dbo.BakDly WHERE Vchcode = {0} AND AtypeId = '0000100001' AND NOT EXISTS(SELECT 1 FROM dbo.BakDlyDetaiL WHERE dbo.BakDlyDetaiL.DlyOrder = dbo.BakDly.DlyOrder) ",
                     vchcode)
                    );

                }

            }
        }
    }
}
