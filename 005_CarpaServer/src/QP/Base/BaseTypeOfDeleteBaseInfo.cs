namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 基础类型（删除）
    /// </summary>
    public enum BaseTypeOfDeleteBaseInfo
    {
        /// <summary>
        /// 往来户类别-1
        /// </summary>
        Atype = 1,
        /// <summary>
        /// 往来户类别-2
        /// </summary>
        Btype = 2,
        /// <summary>
        /// 雇员类别
        /// </summary>
        Employee = 3,
        /// <summary>
        /// 商品资料
        /// </summary>
        Ptype = 4,
        /// <summary>
        /// 仓库类别 
        /// </summary>
        Stock = 5,
        /// <summary>
        /// 账户类别
        /// </summary>
        Ltype = 6,
        /// <summary>
        /// 部门类別
        /// </summary>
        Department = 7,
        /// <summary>
        /// 区域类别
        /// </summary>
        AreaType = 8,
        /// <summary>
        /// 专项档案
        /// </summary>
        Stype = 9,
        /// <summary>
        /// 库存结构
        /// </summary>
        AutoType = 22,
    }
}
