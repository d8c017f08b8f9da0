namespace CarpaServer.Common
{
    /// <summary>
    /// Describes the signed-in operator and their shop. Strings start null and both flags start
    /// false, so a login that was never filled in reads as neither manager nor shop seller.
    /// </summary>
    public class TUserLogin
    {
        #region 用户基本信息定义
        /// <summary>
        /// 操作员ID(用户名)
        /// </summary>
        public string OperatorID { get; set; }

        /// <summary>
        /// 用户代码
        /// </summary>
        public string UserCode { get; set; }

        /// <summary>
        /// 用户名称
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// 是否管理员
        /// </summary>
        public bool Manager { get; set; }

        /// <summary>
        /// 是否分店销售员
        /// </summary>
        public bool ShopSale { get; set; }

        /// <summary>
        /// 操作员所属门店ID
        /// </summary>
        public string BranchID { get; set; }

        /// <summary>
        /// 操作员所属门店名称
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 操作员所属门店下关联的某个操作员UserCode
        /// </summary>
        public string BrancUserCode { get; set; }

        #endregion
    }
}
