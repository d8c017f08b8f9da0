using System;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Report
{
    /// <summary>
    /// The right a report page states it is opened under ([PageAction(Limit = 409, LimitType =
    /// OperatorLimit.EditQuery)]): the right's number and its kind.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PageActionAttribute : Attribute
    {
        public int Limit { get; set; }

        public OperatorLimit LimitType { get; set; }
    }
}
