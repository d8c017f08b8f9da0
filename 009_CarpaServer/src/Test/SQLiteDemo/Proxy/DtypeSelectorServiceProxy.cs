/*
 * Binds PageServiceProxy to the SQLiteDemo DtypeSelectorService ajax path and adds no calls.
 */
namespace CarpaServer.Test.SQLiteDemo.Proxy    
{    
    public class DtypeSelectorServiceProxy: Carpa.Net.PageServiceProxy { public DtypeSelectorServiceProxy(): base("CarpaServer/CarpaServer.Test.SQLiteDemo.DtypeSelectorService.ajax") {} }
}    
