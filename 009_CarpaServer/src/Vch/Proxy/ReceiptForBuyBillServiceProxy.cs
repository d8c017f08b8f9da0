/*
 * Passes its ReceiptForBuyBillService ajax path up to GoodsBillServiceProxy's constructor and adds
 * no calls.
 */
namespace CarpaServer.Vch.Proxy    
{    
    public class ReceiptForBuyBillServiceProxy: GoodsBillServiceProxy { public ReceiptForBuyBillServiceProxy(): base("CarpaServer/CarpaServer.Vch.ReceiptForBuyBillService.ajax") {} }
}    
