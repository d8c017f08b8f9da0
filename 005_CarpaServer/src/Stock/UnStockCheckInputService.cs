/*
 * Opens the unchecked-goods stock query page, setting its title and defaulting both start and end
 * date to the current date from AppUtils.GetCruDate.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.Stock
{
    /// <summary>
    /// 3.6.2.18	未盘点商品查询
    /// </summary>
    [NeedLogin]
    public class UnStockCheckInputService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string title = "未盘点商品查询";
            Context["strTitle"] = title; 

            Context["startDate"] = AppUtils.GetCruDate();
            Context["endDate"] = AppUtils.GetCruDate();
        }

        protected void ToStockCheckBill()
        {   
        }
    }
}
