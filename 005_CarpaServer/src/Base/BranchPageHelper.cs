using System.Collections;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 机构（Branch，编辑页 BranchEditService）页面帮助类：机构记录与其发货类型明细规则
    /// </summary>
    internal class BranchPageHelper
    {
        /// <summary>
        /// 机构的字段：编辑页保存前填好的（BranchEditAction.doOk）与其他文件的 SQL 所读的 Branch 列
        /// </summary>
        private static readonly string[] Fields = { "UserCode", "FullName", "Name", "NamePy", "BranchType", "BtypeId", "CheckAndAccept", "PriceTypeId", "PriceTypeId1",
            "DiscountTypeId", "DiscountTypeId1", "MarketDiscountTypeId", "BarterRate", "BarterTerm", "CanChange", "IniChange", "ArWarnUp", "Comment" };

        /// <summary>
        /// 保存机构（typeid 为其 BranchID），list 为其发货类型明细规则
        /// </summary>
        public static bool Save(HashObject obj, IList list)
        {
            string branchid = obj.GetValue<string>("typeid", "");
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Branch's BranchID (AppUtils.GetBaseFullName's key) and the columns of Fields
                BaseRecordHelper.Update(db, "Branch", "BranchID", branchid, Fields, obj);
            }
            SaveBackSetting(branchid, list);
            XWProfileCache.Current.InvalidateBaseInfoCache("bctype");
            return true;
        }

        /// <summary>
        /// 在 parid 下新增机构；编号分配失败时为 false
        /// </summary>
        public static bool Add(HashObject obj, IList list)
        {
            string branchid;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // Branch's BranchID (AppUtils.GetBaseFullName's key) and the columns of Fields
                branchid = BaseRecordHelper.InsertUnder(db, "Branch", "BranchID", obj.GetValue<string>("parid", "00000"), Fields, obj);
            }
            if (branchid == "") return false;
            SaveBackSetting(branchid, list);
            XWProfileCache.Current.InvalidateBaseInfoCache("bctype");
            return true;
        }

        /// <summary>
        /// 机构的规则记在其往来单位名下（SystemConfigPageHelper.GetBackSettingByBranchId 按 Branch.BtypeId 读）；
        /// 无往来单位的机构没有自己的规则
        /// </summary>
        private static void SaveBackSetting(string branchid, IList list)
        {
            if (list == null) return;
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@branchid", branchid);
                // Branch's BtypeId by BranchID, as GetBackSettingByBranchId joins them
                string btypeid = System.Convert.ToString(db.ExecuteScalerSQL("SELECT BtypeId FROM Branch WHERE BranchID = @branchid"));
                // an empty BtypeId names the system's own rules (BackEditService), which are not the branch's
                if (btypeid != "")
                    Service.SystemConfigPageHelper.SaveBackSetting(btypeid, list);
            }
        }
    }
}
