/*
 * Wraps DataBaseCleanDataService. Each of its four calls comes in two forms, one that passes the
 * result to onSuccess and one that returns it, and both forms build the same HashObject with a
 * single entry. DataBases and GetCommand send their object under the key pdata, and the two backup
 * calls send theirs under tdata.
 */
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Tray.Proxy {
    public class DataBaseCleanDataServiceProxy : PageServiceProxy
    {
        public DataBaseCleanDataServiceProxy () : base ("CarpaServer/CarpaServer.Tray.DataBaseCleanDataService.ajax") {}
        public void DataBases (Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess) {
            // The whole pdata object is one entry, and which keys it holds is up to the caller.
            this.Invoke<System.Collections.IList>("DataBases", new Carpa.Collections.HashObject(new string[] {"pdata"}, new object[] {pdata}), onSuccess, null);
        }
        public System.Collections.IList DataBases (Carpa.Collections.IHashObject pdata) {
            return this.Invoke<System.Collections.IList>("DataBases", new Carpa.Collections.HashObject(new string[] {"pdata"}, new object[] {pdata}));
        }
        public void GetCommand (Carpa.Collections.IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess) {
            // This takes the same key and argument as DataBases, but the result is one IHashObject
            // instead of a list.
            this.Invoke<Carpa.Collections.IHashObject>("GetCommand", new Carpa.Collections.HashObject(new string[] {"pdata"}, new object[] {pdata}), onSuccess, null);
        }
        public Carpa.Collections.IHashObject GetCommand (Carpa.Collections.IHashObject pdata) {
            return this.Invoke<Carpa.Collections.IHashObject>("GetCommand", new Carpa.Collections.HashObject(new string[] {"pdata"}, new object[] {pdata}));
        }
        public void AutoBackUpDataExists (Carpa.Collections.IHashObject tdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            // Answers with a bool, and AutoBackUpData below takes the same tdata and key, so one
            // object can serve both calls.
            this.Invoke<bool>("AutoBackUpDataExists", new Carpa.Collections.HashObject(new string[] {"tdata"}, new object[] {tdata}), onSuccess, null);
        }
        public bool AutoBackUpDataExists (Carpa.Collections.IHashObject tdata) {
            return this.Invoke<bool>("AutoBackUpDataExists", new Carpa.Collections.HashObject(new string[] {"tdata"}, new object[] {tdata}));
        }
        public void AutoBackUpData (Carpa.Collections.IHashObject tdata, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess) {
            this.Invoke<bool>("AutoBackUpData", new Carpa.Collections.HashObject(new string[] {"tdata"}, new object[] {tdata}), onSuccess, null);
        }
        public bool AutoBackUpData (Carpa.Collections.IHashObject tdata) {
            // Returns the bool directly instead of passing it to onSuccess.
            return this.Invoke<bool>("AutoBackUpData", new Carpa.Collections.HashObject(new string[] {"tdata"}, new object[] {tdata}));
        }
    }
}
