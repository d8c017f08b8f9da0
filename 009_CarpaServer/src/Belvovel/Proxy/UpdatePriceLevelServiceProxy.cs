/*
 * Client proxy for SetPriceLevel, with a callback overload and an overload returning the bool
 * reply; both send one data key.
 */
namespace CarpaServer.Belvovel.Proxy{

    using Carpa.Collections;
    using Carpa.Net;

    public class UpdatePriceLevelServiceProxy : PageServiceProxy
    {

        public UpdatePriceLevelServiceProxy()
            : base("CarpaServer/CarpaServer.Belvovel.UpdatePriceLevelService.ajax")
        {
        }
        
        public void SetPriceLevel( IHashObject data ,WebServiceSucceedEventHandler<bool> onSuccess )
        {
            this.Invoke<bool>("SetPriceLevel", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        
        /// <summary>
        /// Returns Invoke's bool directly instead of passing it to a handler, so no onSuccess is
        /// needed here.
        /// </summary>
        public bool SetPriceLevel( IHashObject data )
        {
            return this.Invoke<bool>("SetPriceLevel", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
