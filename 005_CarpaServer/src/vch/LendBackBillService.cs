/*
 * Serves the lend-back bill page and supplies its helper for creating, loading and saving bills.
 * The service's Initialize sets page flags for attachment upload and for the detail columns the
 * operator may see. CreateBillHelper builds a LendBackBillHelper carrying the page's
 * showsourcebill choice. The helper adds the system base currency data to each bill index it
 * creates or loads, and hands saving to PassVchLendBorrow.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer.AC;
using CarpaServer.Service;
using CarpaServer.Vch;

namespace CarpaServer.Vch
{
    /// <summary>
    /// 借入出借
    /// </summary>
    [NeedLogin]
    public class LendBackBillService : GoodsBillService
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();// 加载商品下拉框下拉数据

            #region 是否允许上传附件
            // Administrators can always upload attachments, while other users follow
            // LIMIT_BILL_UPLOADFILES.
            Context["BillUpFileVisible"] = (bool)(!UserInfo.IsAdmin ? Limit.LIMIT_BILL_UPLOADFILES : true);
            #endregion

            #region 明细表列的权限控制
            // Column rights are looked up for the current user under the lend-back bill type's
            // numeric code, passed as a string.
            OperatorBillAuthority operatorBillAuthority = new OperatorBillAuthority(UserInfo.UserID, Convert.ToString((int)CarpaServer.Common.BillType.LENDBACK_VCHTYPE));
            Context["qtyVisible"] = operatorBillAuthority.CanShow("qty");
            Context["baseVisible"] = operatorBillAuthority.CanShow("base");
            #endregion
        }

        protected override IGoodsBillHelper CreateBillHelper(DbHelper dbHelper)
        {
            // showsourcebill defaults to "0" when the page does not pass it, and the helper keeps
            // it for LoadBill.
            return new LendBackBillHelper(dbHelper, PageParams.GetValue<string>("showsourcebill", "0"));
        }
        #endregion
    }

    /// <summary>
    /// 借入出借业务类
    /// </summary>
    public class LendBackBillHelper : GoodsBillHelper
    {
        /// <summary>
        /// 是否显示源单据
        /// </summary>
        private string showSourceBill { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public LendBackBillHelper(Galbenia.Web.Script.DbHelper dbHelper, string showsourcebill)
            : base(dbHelper)
        {
            this.showSourceBill = showsourcebill;
        }

        /// <summary>
        /// 获取系统本位币
        /// </summary>
        private IHashObject GetSysBaseAccountCurrency()
        {
            IHashObject dic = VoucherBillUtils.GetSysBaseAccountCurrency(dbHelper);

            return dic;
        }

        /// <summary>
        /// 创建新的单据
        /// </summary>
        public override IHashObject NewBill()
        {
            IHashObject systemInfo = this.GetSysBaseAccountCurrency();

            IHashObject billIndex = BillUtils.NewGoodsBill(dbHelper, (int)CarpaServer.Common.BillType.LENDBACK_VCHTYPE);

            // The currency data is copied into the index returned by NewGoodsBill, so the caller
            // receives both in one object.
            systemInfo.CopyTo(billIndex);
            return billIndex;
        }

        /// <summary>
        /// 打开单据
        /// </summary>
        public override IHashObject LoadBill(int billnumberId)
        {
            IHashObject billIndex = BillUtils.LoadLendBowrrowBillIndex(dbHelper, billnumberId, this.showSourceBill);

            // A missing bill returns null before any attachment, detail or currency lookup runs.
            if (billIndex == null) return null;
            billIndex["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), (int)CarpaServer.Common.BillType.LENDBACK_VCHTYPE);

            BillUtils.LoadLendBorrowBill(dbHelper, billIndex, "LendBill");

            IHashObject systemInfo = this.GetSysBaseAccountCurrency();
            systemInfo.CopyTo(billIndex);
            return billIndex;
        }

        /// <summary>
        /// 保存单据
        /// </summary>
        public override IHashObjectList SaveBill(IHashObject bill)
        {
            PassVchLendBorrow vch = new PassVchLendBorrow();
            // Saving is fully delegated to the lend-borrow posting class, and its result list is
            // returned as is.
            return vch.Pass(bill);
        }
    }
}
