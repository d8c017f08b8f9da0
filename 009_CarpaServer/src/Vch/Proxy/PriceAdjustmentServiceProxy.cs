/*
 * Proxy to the PriceAdjustmentService endpoint. GetOriginalData and SaveData send a non-generic
 * IList under the key "saveData", and GetCurrentData sends a bill index ID string. Only
 * GetCurrentData also has a blocking overload that returns its IHashObject.
 */
using System.Collections.Generic;
using Carpa.Collections;
using System.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class PriceAdjustmentServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceAdjustmentServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.PriceAdjustmentService.ajax")
        {
        }

        /// <summary>
        /// The list goes to Invoke as a single value, and the result also arrives as a non-generic
        /// IList through onSuccess.
        /// </summary>
        public void GetOriginalData(System.Collections.IList saveData, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            this.Invoke<System.Collections.IList>("GetOriginalData", new Carpa.Collections.HashObject(new string[] { "saveData" }, new object[] { saveData }), onSuccess, null);
        }

        public void GetCurrentData(string priceBillIndexID, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("GetCurrentData", new Carpa.Collections.HashObject(new string[] { "priceBillIndexID" }, new object[] { priceBillIndexID }), onSuccess, null);
        }

        public Carpa.Collections.IHashObject GetCurrentData(string priceBillIndexID)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("GetCurrentData", new Carpa.Collections.HashObject(new string[] { "priceBillIndexID" }, new object[] { priceBillIndexID }));
        }

        /// <summary>
        /// This uses the same saveData key as GetOriginalData, but the callback receives a bool
        /// rather than a list.
        /// </summary>
        public void SaveData(System.Collections.IList saveData, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            this.Invoke<bool>("SaveData", new Carpa.Collections.HashObject(new string[] { "saveData" }, new object[] { saveData }), onSuccess, null);
        }
    }

}
