using System;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 表示控件、页面等不需要有登录用户就能访问。
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class NoNeedLoginAttribute : Attribute
    {
    }
}
