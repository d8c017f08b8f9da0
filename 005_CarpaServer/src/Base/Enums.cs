using Galbenia.XiWa;
using Galbenia.Web.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 基本资料共同查询类型
    /// </summary>
    public enum BaseTypeOfSearch
    {
        /// <summary>
        /// Numbers skip 11, 13 to 15 and 17, so a cast from an unlisted number yields a value that
        /// matches no member here.
        /// </summary>
        Ptype = 1,
        Btype1 = 2,
        Btype2 = 3,
        Etype = 4,
        Atype1 = 5,
        Ktype = 6,
        Atype2 = 7,
        Atype3 = 8,
        Atype4 = 9,
        Ltype = 10,
        /// <summary>
        /// 部门档案选择类型
        /// </summary>
        DeptType = 12,
        /// <summary>
        /// 默认查所有的往来单位 部分界面不需要进行是否是往来单位过滤
        /// </summary>
        Atype5 = 16,
        /// <summary>
        /// 配送点档案选择类型
        /// </summary>
        AreaType = 18,
        /// <summary>
        /// 分支机构
        /// </summary>
        Stype = 20


    }


    /// <summary>
    /// 基本资料及实体资料的共同删除类型
    /// </summary>
    public enum BaseTypeOfDeleteBaseInfo
    {
        /// <summary>
        /// These numbers differ from BaseTypeOfSearch (AreaType is 8 here but 18 there), so never
        /// cast between the two enums.
        /// </summary>
        Atype = 1,
        Btype = 2,
        Employee = 3,
        Ptype = 4,
        Stock = 5,
        Ltype = 6,
        Department = 7,
        AreaType = 8,
        Stype = 9
    }


}
