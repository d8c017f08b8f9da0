/*
 * Client proxy for the price-rule bill service. Most remote methods come in pairs: a void overload
 * that hands the typed reply to onSuccess and an overload that returns Invoke's result to the
 * caller. SaveBill exists only in the callback form and receives an IList. Every call wraps its
 * arguments in a HashObject whose keys are the listed parameter names, paired with the values by
 * position.
 */
namespace CarpaServer.Vch.Proxy{
    using Carpa.Collections;
    using Carpa.Net;
    using System.Collections;


    public class ComplexRuleForPriceServiceProxy : PageServiceProxy
    {

        public ComplexRuleForPriceServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.ComplexRuleForPriceService.ajax")
        {
        }
        
        /// <summary>
        /// The int pricetableid is sent as is under the key pricetableid; the reply is read as an
        /// IHashObject.
        /// </summary>
        public void GetPriceTableInfo( int pricetableid ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("GetPriceTableInfo", new HashObject(new string[] { "pricetableid" }, new object[] { pricetableid }), onSuccess, null);
        }
        
        public IHashObject GetPriceTableInfo( int pricetableid )
        {
            return this.Invoke<IHashObject>("GetPriceTableInfo", new HashObject(new string[] { "pricetableid" }, new object[] { pricetableid }));
        }
        
        /// <summary>
        /// LoadBill sends billindex as a string and reads the bill back as an IHashObject.
        /// </summary>
        public void LoadBill( string billindex ,WebServiceSucceedEventHandler<IHashObject> onSuccess )
        {
            this.Invoke<IHashObject>("LoadBill", new HashObject(new string[] { "billindex" }, new object[] { billindex }), onSuccess, null);
        }
        
        public IHashObject LoadBill( string billindex )
        {
            return this.Invoke<IHashObject>("LoadBill", new HashObject(new string[] { "billindex" }, new object[] { billindex }));
        }
        
        /// <summary>
        /// Only a callback overload is provided, so the IList reply is available solely through
        /// onSuccess.
        /// </summary>
        public void SaveBill( IHashObject data ,WebServiceSucceedEventHandler<IList> onSuccess )
        {
            this.Invoke<IList>("SaveBill", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess, null);
        }
        
        /// <summary>
        /// Sends three keys, billindex, stypeids and sfullname, in that order and reads an int
        /// reply; NotUseBill below sends the identical set.
        /// </summary>
        public void DeleteBill( string billindex ,string stypeids ,string sfullname ,WebServiceSucceedEventHandler<int> onSuccess )
        {
            this.Invoke<int>("DeleteBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }), onSuccess, null);
        }
        
        public int DeleteBill( string billindex ,string stypeids ,string sfullname )
        {
            return this.Invoke<int>("DeleteBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }));
        }
        
        public void NotUseBill( string billindex ,string stypeids ,string sfullname ,WebServiceSucceedEventHandler<int> onSuccess )
        {
            this.Invoke<int>("NotUseBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }), onSuccess, null);
        }
        
        public int NotUseBill( string billindex ,string stypeids ,string sfullname )
        {
            return this.Invoke<int>("NotUseBill", new HashObject(new string[] { "billindex", "stypeids", "sfullname" }, new object[] { billindex, stypeids, sfullname }));
        }
    }
}
