using System;

namespace CarpaServer.Auditing
{
    /// <summary>
    /// 客户端请求的时间戳和它所在的时间段（当天，零点到次日零点），AuditingUtils.getClientInfo 给出
    /// </summary>
    public class AuditingInfo
    {
        public DateTime TimeStamp;
        public DateTime PeriodStart;
        public DateTime PeriodEnd;
    }
}
