/*
 * Builds the chain of purchase price rule handlers for a goods bill form. Create fetches a rule
 * order from the server and gives each of six handlers a priority from it. It then links each
 * handler to the one whose priority is one higher and returns the priority-1 handler as the head
 * of the chain. Default is the single shared instance, since the constructor is private.
 */
using System.Linq;
using CarpaClient.Vch.PriceRules.Buy;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using CarpaClient.Vch.PriceRules.Common;
using Carpa.Collections;
using CarpaClient.Vch.PriceRules.Sale;

namespace CarpaClient.Vch.PriceRules
{
    /// <summary>
    /// 采购价格规则处理工厂类
    /// </summary>
    public class BuyPriceHandlerFacotry : IPriceHandlerFacotry
    {
        #region Fields

        /// <summary>
        /// 默认的采购规则工厂实例
        /// </summary>
        public readonly static IPriceHandlerFacotry Default = new BuyPriceHandlerFacotry();
        #endregion

        #region Ctor

        /// <summary>
        /// 采购价格规则处理工厂类私有构造函数
        /// </summary>
        BuyPriceHandlerFacotry()
        { }
        #endregion

        #region Methods

        /// <summary>
        /// 创建采购价格规则实例
        /// </summary>
        /// <param name="ui">表单实例</param>
        /// <param name="computeHandler">计算实例</param>
        /// <returns> 采购价格规则处理实例</returns>
        public PriceHandler Create(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
        {
            var proxy = new CarpaServer.Vch.Proxy.BillPublicServiceProxy();
            // The order is fetched on every Create call, so each new chain follows the rule order
            // the server returns at that moment.
            var pricePriority = proxy.GetPriceRulesOrder(1);

            // Each handler reads its priority from the fetched order under its own key, with 1 to
            // 6 given as the fallback numbers in this list order.
            var handlers = new List<PriceHandler>()
            {
                 new BuyPriceTrackHandler(ui, computeHandler) { Priority =  pricePriority.GetValue("BuyPriceTrack", 1)},               
                 new BuyRecPriceHandler( ui, computeHandler ) {Priority =  pricePriority.GetValue("BuyRecPrice", 2)},
                 new BuyStypePriceTrackHandler( ui, computeHandler ) { Priority =  pricePriority.GetValue("BuyStypePriceTrack", 3)},
                 new BuyStypeRecPriceHandler(  ui, computeHandler ) { Priority =  pricePriority.GetValue("BuyStypeRecPrice", 4)},
                 new BuyPrePriceHandler(  ui, computeHandler) { Priority =  pricePriority.GetValue("BuyPrePrice", 5)},
                 new NonePriceHandler(  ui , computeHandler ) { Priority = pricePriority.GetValue("NoneBuyPrice", 6)},
            };

            handlers.ForEach(handler =>
            {
                // Next is the first handler, in list order, whose priority is exactly one higher.
                // With priorities 1 to 6 the chain runs from track to rec, stype track, stype rec,
                // pre and none, and the priority-6 handler gets null. A gap, such as no handler at
                // 3, ends the chain at 2.
                handler.Next = handlers.FirstOrDefault(item =>
                {
                    return item.Priority == handler.Priority + 1;
                });
            });

            // Returns null when no handler ended up with priority 1.
            return handlers.FirstOrDefault(hander => hander.Priority == 1);
        }
        #endregion
    }
}
