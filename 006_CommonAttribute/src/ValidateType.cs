using System;
using System.Runtime.InteropServices;

namespace CommonAttribute
{
    /// <summary>
    /// 加固项
    /// </summary>
    [Flags]
    [ComVisible(true)]
    public enum ValidateType
    {
        /// <summary>
        /// 软狗Number
        /// </summary>
        DogNo = 0x1,
        /// <summary>
        /// 客户名称
        /// </summary>
        CustomName = 0x2,
        /// <summary>
        /// 企业服务中心
        /// </summary>
        Service = 0x3,
        /// <summary>
        /// 试用版
        /// </summary>
        IsTrialInstall = 0x4
    }
}
