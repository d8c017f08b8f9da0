/*
 * Binds a page service proxy to one fixed ajax service path through its base constructor.
 */
using Carpa.Net;
namespace CarpaServer.Common.Proxy{
public class  ACCashMoneyItemsSelectorServiceProxy : PageServiceProxy{
    public ACCashMoneyItemsSelectorServiceProxy(): base("CarpaServer/CarpaServer.Common.ACCashMoneyItemsSelectorService.ajax") {
    }
}}
