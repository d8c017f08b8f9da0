// Written after its caller, CarpaClient.Report.SalePeriod.SalePlan ([PageService("商品销售计划服务")]), and WebServiceProxyTypeAttribute beside it.
using System;

namespace Galbenia.Windows.Common
{
    /// <summary>
    /// Names, on a page class, the page service that the page calls (its description).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PageServiceAttribute : Attribute
    {
        public PageServiceAttribute(string description)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }
}
