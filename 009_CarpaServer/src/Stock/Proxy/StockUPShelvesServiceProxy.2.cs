/*
 * Binds a proxy to the StockUPShelvesService path by deriving from GoodsBillServiceProxy and
 * passing that path to its constructor, and adds three calls made through the inherited Invoke.
 * GetCargoPathNo and ImportBuyBillDetails have callback and blocking overloads, while GetKtypeInfo
 * has only the callback form. Each call sends its operation name and a HashObject built from
 * parallel name and value arrays.
 */
namespace CarpaServer.Stock.Proxy {
    using System;
    using System.Collections;
    using Carpa;
    using Carpa.Collections;
    using Carpa.Net;


    /// <summary>
    /// Proxy for CarpaServer.Stock.Proxy.StockUPShelvesServiceProxy.
    /// </class>
    public class StockUPShelvesServiceProxy : CarpaServer.Vch.Proxy.GoodsBillServiceProxy {

        /// <summary>
        /// The base class here is GoodsBillServiceProxy rather than PageServiceProxy, and it
        /// receives this service path through its constructor.
        /// </summary>
        public StockUPShelvesServiceProxy() : base("CarpaServer/CarpaServer.Stock.StockUPShelvesService.ajax") {
        }
    
        /// <method name="GetCargoPathNo" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.StockUPShelvesService.ajax" returnType="System.Int32">
        public void GetCargoPathNo(System.String ktypeid, System.String cargoid, WebServiceSucceedEventHandler<Int32> onSuccess) {
            // ktypeid and cargoid are sent as strings under keys of the same names, and the Int32
            // result arrives through onSuccess.
            this.Invoke<Int32>("GetCargoPathNo", new HashObject(new String[] { "ktypeid", "cargoid" }, new Object[] { ktypeid, cargoid }), onSuccess);
        }

        /// <summary>
        /// Blocking form: returns the Int32 from Invoke directly, using the same operation name and
        /// keys as the callback overload.
        /// </summary>
        public Int32 GetCargoPathNo(System.String ktypeid, System.String cargoid) {
            return this.Invoke<Int32>("GetCargoPathNo", new HashObject(new String[] { "ktypeid", "cargoid" }, new Object[] { ktypeid, cargoid }));
        }

        /// <method name="GetKtypeInfo" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.StockUPShelvesService.ajax" returnType="Carpa.Collections.IHashObject">
        public void GetKtypeInfo(System.String typeid, System.Int32 billtype, System.String contrlName, WebServiceSucceedEventHandler<IHashObject> onSuccess) {
            // Three values go in key order typeid, billtype, contrlName, with billtype boxed from
            // Int32; the IHashObject reply goes to onSuccess.
            this.Invoke<IHashObject>("GetKtypeInfo", new HashObject(new String[] { "typeid", "billtype", "contrlName" }, new Object[] { typeid, billtype, contrlName }), onSuccess);
        }
        
        /// <method name="ImportBuyBillDetails" version="0.0.0.0" namespace="CarpaServer.Stock" url="CarpaServer/CarpaServer.Stock.StockUPShelvesService.ajax" returnType="System.Collections.IList">
        public void ImportBuyBillDetails(IHashObject billdata, IList detaillist, WebServiceSucceedEventHandler<IList> onSuccess) {
            // billdata is nested whole and detaillist is passed as an IList; the proxy places both
            // references in the values array as they are.
            this.Invoke<IList>("ImportBuyBillDetails", new HashObject(new String[] { "billdata", "detaillist" }, new Object[] { billdata, detaillist }), onSuccess);
        }

        /// <summary>
        /// Blocking form of ImportBuyBillDetails: the same two keys are sent, and the resulting
        /// IList is returned directly.
        /// </summary>
        public IList ImportBuyBillDetails(IHashObject billdata, IList detaillist) {
            return this.Invoke<IList>("ImportBuyBillDetails", new HashObject(new String[] { "billdata", "detaillist" }, new Object[] { billdata, detaillist }));
        }
    }
    
}
