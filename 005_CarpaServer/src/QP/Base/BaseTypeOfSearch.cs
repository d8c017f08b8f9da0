namespace CarpaServer.QP.Base
{
    /// <summary>
    /// 基础类型（查询）
    /// </summary>
    public enum BaseTypeOfSearch
    {
        /// <summary>
        /// 商品资料
        /// </summary>
        Ptype = 1,
        /// <summary>
        /// 往来户类别-1
        /// </summary>
        Btype1 = 2,
        /// <summary>
        /// 往来户类别-2
        /// </summary>
        Btype2 = 3,
        /// <summary>
        /// 雇员类别
        /// </summary>
        Etype = 4,
        /// <summary>
        /// 自由辅助核算-1
        /// </summary>
        Atype1 = 5,
        /// <summary>
        /// 仓库类别
        /// </summary>
        Ktype = 6,
        /// <summary>
        /// 自由辅助核算-2
        /// </summary>
        Atype2 = 7,
        /// <summary>
        /// 自由辅助核算-3
        /// </summary>
        Atype3 = 8,
        /// <summary>
        /// 自由辅助核算-4
        /// </summary>
        Atype4 = 9,
        /// <summary>
        /// 账户类别
        /// </summary>
        Ltype = 10,
        /// <summary>
        /// 部门类別
        /// </summary>
        DeptType = 12,
        /// <summary>
        /// 自由辅助核算-5
        /// </summary>
        Atype5 = 16, 
        /// <summary>
        /// 区域类别
        /// </summary>
        AreaType = 18,
        /// <summary>
        /// 专项档案
        /// </summary>
        Stype = 20,
        /// <summary>
        /// 库存结构
        /// </summary>
        AutoType = 22,
    }
}
