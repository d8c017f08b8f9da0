using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 表示控件、页面等需要有登录用户才能访问。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NeedLoginAttribute : Attribute
    {
    }
}
