/*
 * Client proxy bound to the AuditingTemplateSelectBillService path; it forwards one call,
 * UpdateBillIndexAtid, and hands its bool result to a callback.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.AC.Proxy
{
    public class AuditingTemplateSelectBillServiceProxy : PageServiceProxy
    {
        public AuditingTemplateSelectBillServiceProxy() : base("CarpaServer/CarpaServer.AC.AuditingTemplateSelectBillService.ajax") { }
        /// <summary>
        /// 更改指定单据匹配类ID.
        /// </summary>
        /// <param name="data">单据类型主键</param>
        /// <param name="billids">单据主键集合</param>
        /// <param name="billstypeid">单据类型主键</param>
        /// <param name="sdate">开始日期</param>
        /// <param name="edate">截止日期</param>
        public void UpdateBillIndexAtid(System.Collections.IList data, string billids,string billstypeid, string sdate, string edate, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // The keys and values pair by position, so both arrays must keep the same length and
            // order. billids travels as one string, not a list.
            this.Invoke<bool>("UpdateBillIndexAtid", new HashObject(new string[] { "data", "billids","billstypeid", "sdate", "edate" }, new object[] { data, billids,billstypeid, sdate, edate}), onSuccess);

        }
    }
}
