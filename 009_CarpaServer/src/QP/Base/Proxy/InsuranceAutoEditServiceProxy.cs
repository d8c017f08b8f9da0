/*
 * Proxy for three calls on one service path. SaveData sends a data hash and types its answer as
 * int, GetBTypeInfo sends a plate number string, and getBase sends a pdata hash; the last two both
 * return IHashObject.
 */
using Carpa.Collections;


namespace CarpaServer.QP.Base.Proxy
{
    public class InsuranceAutoEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public InsuranceAutoEditServiceProxy()
            : base("CarpaServer/CarpaServer.QP.Base.InsuranceAutoEditService.ajax")
        {
        }

        /// <summary>
        /// SaveData exists only in handler form, so its int result can be reached only through
        /// onSuccess.
        /// </summary>
        public void SaveData(IHashObject data, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("SaveData", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        /// <summary>
        /// The key PlateNumber keeps the parameter's capitalization, and like getBase this call has
        /// both handler and direct-return overloads.
        /// </summary>
        public void GetBTypeInfo(string PlateNumber, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("GetBTypeInfo", new HashObject(new string[] { "PlateNumber" }, new object[] { PlateNumber }), onSuccess);
        }

        public IHashObject GetBTypeInfo(string PlateNumber)
        {
            return this.Invoke<IHashObject>("GetBTypeInfo", new HashObject(new string[] { "PlateNumber" }, new object[] { PlateNumber }));
        }

        public void getBase(IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            this.Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, new object[] { pdata }), onSuccess);
        }

        public IHashObject getBase(IHashObject pdata)
        {
            return this.Invoke<IHashObject>("getBase", new HashObject(new string[] { "pdata" }, new object[] { pdata }));
        }
    }
}
