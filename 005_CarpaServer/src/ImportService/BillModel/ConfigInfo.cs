/*
 * Holds the per-import settings that bills read while validating and saving: the operator's user
 * ID, on/off switches for optional bookkeeping features, and the discount and tax layout. Most
 * values are plain read/write properties over private fields, and they default to null, false or
 * the zero enum value until set. Two are fixed: base info is always looked up by code, and the
 * checker name is a constant string.
 */
using CarpaServer.ImportService.BillProcessActions;

namespace CarpaServer.ImportService.BillModel
{
    public class ConfigInfo
    {
        /// <summary>
        /// 基础资料使用键值对方式
        /// </summary>
        public BaseInfoCheckerKey BaseInfoKey { get { return BaseInfoCheckerKey.ByCode; } }
        /// <summary>
        /// 当前操作UserID
        /// </summary>
        private string userID;
        /// <summary>
        /// 当前操作UserID
        /// </summary>
        public string UserID
        {
            // There is no default, so UserID is null until the caller sets it.
            get { return userID; }
            set { userID = value; }
        }
        /// <summary>
        /// 当前操作用户名称
        /// </summary>
        public string CheckerName { get { return "超级用户"; } }
        /// <summary>
        /// 启用自由项
        /// </summary>
        private bool isFreeItem;
        /// <summary>
        /// 启用自由项
        /// </summary>
        public bool isfreeitem
        {
            get { return isFreeItem; }
            set { isFreeItem = value; }
        }
        /// <summary>
        /// 是否启用商品批号管理
        /// </summary>
        private bool ifUseGoodsNumber;
        /// <summary>
        /// 是否启用商品批号管理
        /// </summary>
        public bool ifusegoodsnumber
        {
            get { return ifUseGoodsNumber; }
            set { ifUseGoodsNumber = value; }
        }
        /// <summary>
        /// 往来单位全部启用
        /// </summary>
        private bool btypeAll;
        /// <summary>
        /// 往来单位全部启用
        /// </summary>
        public bool btypeall
        {
            get { return btypeAll; }
            set { btypeAll = value; }
        }
        /// <summary>
        /// 管理仓位
        /// </summary>
        private bool mngCargoSpace;
        /// <summary>
        /// 管理仓位
        /// </summary>
        public bool mngcargospace
        {
            get { return mngCargoSpace; }
            set { mngCargoSpace = value; }
        }
        /// <summary>
        /// 折扣格式
        /// </summary>
        private DiscountTaxFormat formatOfDiscountAndTax;
        /// <summary>
        /// 折扣格式
        /// </summary>
        public DiscountTaxFormat FormatOfDiscountAndTax
        {
            // Read-only here; the value can be set only through the write-only gridtype property
            // below, and until then it is the enum's zero value.
            get { return formatOfDiscountAndTax; }
        }
        public int gridtype
        {
            // The int is cast straight to DiscountTaxFormat with no range check, so any number is
            // stored even when no enum member has that value.
            set { formatOfDiscountAndTax = (DiscountTaxFormat)value; }
        }
        /// <summary>
        /// 启用科目账
        /// </summary>
        private bool isUseAcSystem;
        /// <summary>
        /// 启用科目账
        /// </summary>
        public bool isuseacsystem
        {
            get { return isUseAcSystem; }
            set { isUseAcSystem = value; }
        }
        /// <summary>
        /// 单独启用应收应付子系统
        /// </summary>
        private bool aloneUseBSys;
        /// <summary>
        /// 单独启用应收应付子系统
        /// </summary>
        public bool aloneusebsys
        {
            get { return aloneUseBSys; }
            set { aloneUseBSys = value; }
        }
        /// <summary>
        /// 单据使用商品生产日期
        /// </summary>
        private bool ifUseProduceDate;
        /// <summary>
        /// 单据使用商品生产日期
        /// </summary>
        public bool ifuseproducedate
        {
            get { return ifUseProduceDate; }
            set { ifUseProduceDate = value; }
        }
        /// <summary>
        /// 单据使用商品有效期
        /// </summary>
        private bool ifUseValidDate;
        /// <summary>
        /// 单据使用商品有效期
        /// </summary>
        public bool ifusevaliddate
        {
            get { return ifUseValidDate; }
            set { ifUseValidDate = value; }
        }

    }

}
