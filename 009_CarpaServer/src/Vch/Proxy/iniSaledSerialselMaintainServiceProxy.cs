/*
 * Client proxy for the iniSaledSerialselMaintainService ajax path with a single Save call.
 */
namespace CarpaServer.Vch.Proxy    
{    
    public class iniSaledSerialselMaintainServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public iniSaledSerialselMaintainServiceProxy(): base("CarpaServer/CarpaServer.Vch.iniSaledSerialselMaintainService.ajax") {}

            /// <summary>
            /// The data map is sent under key "data", and the handler is typed for an int result.
            /// </summary>
            public void Save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
            {            base.Invoke<int>("Save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }            

            }    
}    
