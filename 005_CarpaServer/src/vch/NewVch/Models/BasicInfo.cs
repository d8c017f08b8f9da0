/*
 * Holds the ids that a bill needs for its units, employee, department and stocks, as named by its
 * properties. Most values are public fields that callers fill directly, and read-only properties
 * expose them. The in and out stock ids are private fields, so their properties, which have
 * setters, are the only way to set or read them.
 */
namespace CarpaServer.Vch.NewVch.Models
{
    /// <summary>
    /// 基础信息对象
    /// </summary>
    public class BasicInfo
    {
        public string stypeid;
        public string dealbtypeid;
        public string btypeid;
        public string etypeid;
        public string dtypeid;
        public string ktypeid3;
        private string stockInId;
        private string stockOutId;
        /// <summary>
        /// 获取销售单据ID
        /// </summary>
        public string StypeID
        {
            get { return stypeid; }
        }
        /// <summary>
        /// 获取往来单位ID
        /// </summary>
        public string DealBtypeID
        {
            get { return dealbtypeid; }
        }
        /// <summary>
        /// 获取结算单位ID
        /// </summary>
        public string BtypeID
        {
            get { return btypeid; }
        }
        /// <summary>
        /// 获取操作人员ID
        /// </summary>
        public string EmployeeID
        {
            get { return etypeid; }
        }
        /// <summary>
        /// 获取操作部门ID
        /// </summary>
        public string DepartmentID
        {
            get { return dtypeid; }
        }
        /// <summary>
        /// 获取入库仓库ID
        /// </summary>
        public string StockInID
        {
            get { return stockInId; }
            set { stockInId = value; }
        }
        /// <summary>
        /// 获取出库仓库ID
        /// </summary>
        public string StockOutID
        {
            get { return stockOutId; }
            set { stockOutId = value; }
        }
        /// <summary>
        /// 获取维修仓库ID
        /// </summary>
        public string StockWxID
        {
            // The repair stock id is read from the public ktypeid3 field, and no property sets it.
            get { return ktypeid3; }
        }
    }
}
