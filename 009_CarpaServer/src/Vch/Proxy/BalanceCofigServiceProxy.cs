/*
 * Client proxy for the BalanceCofigService ajax path. Its one call is sent under the exact
 * lowercase name "save".
 */
namespace CarpaServer.Vch.Proxy    
{    
    public class BalanceCofigServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public BalanceCofigServiceProxy(): base("CarpaServer/CarpaServer.Vch.BalanceCofigService.ajax") {}

            /// <summary>
            /// The data map travels under key "data", and onSuccess is typed for a string result.
            /// </summary>
            public void save(Carpa.Collections.IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
            {            base.Invoke<string>("save", new Carpa.Collections.HashObject(new string[] { "data" }, new object[] { data }), onSuccess); }            

            }    
}    
