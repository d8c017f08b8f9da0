/*
 * Proxy for the price rule employee select column service; GetGridSourceLike comes in two
 * overloads that send the same request.
 */
namespace CarpaServer.Vch.Proxy
{
    public class PriceRuleEmployeeSelectColumnServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceRuleEmployeeSelectColumnServiceProxy() : base("CarpaServer/CarpaServer.Vch.PriceRuleEmployeeSelectColumnService.ajax")
        {
        }
        public void GetGridSourceLike(Carpa.Collections.IHashObject paramobj, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            // paramobj is sent under the key "paramobj", the same packing the direct-return
            // overload uses.
            this.Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new Carpa.Collections.HashObject(new[] { "paramobj" }, paramobj), onSuccess);
        }
        /// <summary>
        /// Returns the result directly instead of passing it to an onSuccess handler.
        /// </summary>
        public Carpa.Collections.IHashObject GetGridSourceLike(Carpa.Collections.IHashObject paramobj)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("GetGridSourceLike", new Carpa.Collections.HashObject(new[] { "paramobj" }, paramobj));
        }
    }
}
