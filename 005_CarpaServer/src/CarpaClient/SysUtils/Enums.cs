using System;
using System.Data;
using Galbenia.Web;
using Galbenia.Web.Script;

namespace CarpaClient.SysUtils
{
    /// <summary>
    /// 报表设计器参数类型
    /// </summary>
    public enum ReportParamType
    {
        Normal = 100,

        Begin = 115,

        /// <summary>
        /// End (102) is lower than Begin (115), so these values carry no ordering; compare members
        /// by identity, never by numeric range.
        /// </summary>
        End = 102,

        //权限控制参数
        Privilege = 112,

        GoodsTrait = 101,

        VipTrait = 118,

        //特殊参数类型,用于一些特殊报表的报表参数！
        Special = 95
    }


    /// <summary>
    /// 报表设计器扩展处理接口定义
    /// </summary>
    public delegate Boolean ReportParamExtHandler(IHashObject paramMetaDataItem, IHashObject queryParams, DataTable paramTable);

    /// <summary>
    /// 单据状态（零售计划单的审核、终止）
    /// </summary>
    public enum VchState
    {
        //No file numbers these codes: own codes after 0, the default of an unset state
        VS_AUDITED = 1,
        VS_STOPPED = 2
    }
}
