/*
 * Binds PageServiceProxy to the PTypeGiveLineService ajax path and adds no calls.
 */
namespace CarpaServer.GiveBill.Proxy    
{    
    public class PTypeGiveLineServiceProxy: Carpa.Net.PageServiceProxy { public PTypeGiveLineServiceProxy(): base("CarpaServer/CarpaServer.GiveBill.PTypeGiveLineService.ajax") {} }
}    
