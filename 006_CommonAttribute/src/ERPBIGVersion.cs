using System;

namespace CommonAttribute
{
    /// <summary>
    /// ERP产品大版本号
    /// </summary> 
    [Flags]
    public enum ERPBIGVersion
    {
        /// <summary>
        /// 支持所有版本
        /// </summary>
        ALL = 1, 
        /// <summary>
        /// ERP587
        /// </summary>
        A8 = 2, 
        /// <summary>
        /// ERP587TOP
        /// </summary>
        A8TOP = 4,
        /// <summary>
        /// V3出口贸易
        /// </summary>
        V3 = 8,
        /// <summary>
        /// V3商贸通
        /// </summary>
        V3Top = 16,
    }
}
