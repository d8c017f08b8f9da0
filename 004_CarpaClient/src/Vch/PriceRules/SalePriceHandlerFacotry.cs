/*
 * Builds the chain of sale price handlers. Create asks the server for a priority order and gives
 * each of the nine handlers its priority, using the defaults 1 through 9 for keys the result does
 * not hold. It then links each handler to the one whose priority is exactly one higher and returns
 * the priority-1 handler as the head of the chain. The constructor is private, so Default is the
 * instance callers use.
 */
using System.Collections.Generic;
using System.Linq;
using Carpa.Collections;
using CarpaServer.Vch.Proxy;
using CarpaClient.Vch.PriceRules.Sale;
using CarpaClient.Vch.PriceRules.Common;

namespace CarpaClient.Vch.PriceRules
{
    public class SalePriceHandlerFacotry : IPriceHandlerFacotry
    {
        private SalePriceHandlerFacotry()
        {

        }

        public PriceHandler Create(GoodsBillUI ui, GridCalcRunnerNew computeHandler)
        {

            var priceRulesProxy = new BillPublicServiceProxy();
            IHashObject result = priceRulesProxy.GetPriceRulesOrder(0);//获取价格的优先级
            List<PriceHandler> handlers = new List<PriceHandler> 
            {
               new SaleSeniorPriceHandler(ui,computeHandler) {Priority=result.GetValue<int>("SaleSeniorPrice",1)},
               new SalePromoPriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("SalePromoPrice",2)},
               new SaleVipPriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("SaleVipPrice",3)},
               new SalePriceTrackHandler(ui,computeHandler) { Priority=result.GetValue<int>("SalePriceTrack",4)},
               new SaleRecPriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("SaleRecPrice",5)},
               new SaleStypePriceTrackHandler(ui,computeHandler) { Priority=result.GetValue<int>("SaleStypePriceTrack",6)},
               new SaleStypeRecPriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("SaleStypeRecPrice",7)},
               new SalePrePriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("SalePrePrice",8)},
               new NonePriceHandler(ui,computeHandler) { Priority=result.GetValue<int>("NoneSalePrice",9)}
            };

            handlers.ForEach(handler =>
                {
                    // A handler with no successor at priority + 1 gets a null Next and ends the
                    // chain, whether it is the last one or sits before a gap. If two handlers
                    // share the next priority, the first in list order wins.
                    handler.Next = handlers.FirstOrDefault(item => item.Priority == handler.Priority + 1);
                }
                );
            // This returns null when no handler was given priority 1.
            return handlers.FirstOrDefault(hander => hander.Priority == 1);
        }
        public static readonly IPriceHandlerFacotry Default = new SalePriceHandlerFacotry();
    }
}
