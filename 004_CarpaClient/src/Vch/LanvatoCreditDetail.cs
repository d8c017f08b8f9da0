/*
 * Data holder deriving from ObjectHashMapper, with a brand type id, a receivable transfer total
 * and a credit limit.
 */
using Carpa.Collections;
using CarpaServer.Common;
namespace CarpaClient.Vch
{
    public class LanvatoCreditDetail : ObjectHashMapper
    {
        public string lanvatotypeid;//品牌类型id
        public decimal artotal;//应收转入额
        public decimal credittotal;//信用额度
        
        public LanvatoCreditDetail()
        {
        }
    }
}
