/*
 * Client proxy for the MultiBarcodePrintService ajax path. Calls without arguments send an empty
 * HashObject, and the rest put each argument under a key equal to its parameter name. Most calls
 * come as a pair: a void overload that passes onSuccess to the base Invoke, and an overload that
 * returns the result directly. GetInputSetting and isUserBarCode have only the callback form. The
 * result type depends on the call and is one of IHashObject, bool, int or IList.
 */
namespace CarpaServer.Common.Proxy    
{    
    public class MultiBarcodePrintServiceProxy: Carpa.Net.PageServiceProxy
    {    
            public MultiBarcodePrintServiceProxy(): base("CarpaServer/CarpaServer.Common.MultiBarcodePrintService.ajax") {}

            /// <summary>
            /// An empty HashObject is still passed, so the call carries an argument map with no
            /// entries rather than no map at all.
            /// </summary>
            public void getPriceTitleList(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("getPriceTitleList", new Carpa.Collections.HashObject(), onSuccess); }            

            public Carpa.Collections.IHashObject getPriceTitleList()
            {            return base.Invoke<Carpa.Collections.IHashObject>("getPriceTitleList", new Carpa.Collections.HashObject()); }            
            public void GetInputSetting(Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("GetInputSetting", new Carpa.Collections.HashObject(), onSuccess); }        

            public void isUserBarCode(Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("isUserBarCode", new Carpa.Collections.HashObject(), onSuccess); }        

            /// <summary>
            /// The int id is boxed into the object array. The handler is typed for an untyped IList
            /// result.
            /// </summary>
            public void searchBarRules(int id, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
            {            base.Invoke<System.Collections.IList>("searchBarRules", new Carpa.Collections.HashObject(new string[] { "id" }, new object[] { id }), onSuccess); }            

            /// <summary>
            /// The three strings are sent in the fixed order pid, unitid, stypeid. Keys and values
            /// are matched by position, so reordering one array without the other swaps the values.
            /// </summary>
            public void searchPrickle(string pid, string unitid, string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("searchPrickle", new Carpa.Collections.HashObject(new string[] { "pid", "unitid", "stypeid" }, new object[] { pid, unitid, stypeid }), onSuccess); }            

            public Carpa.Collections.IHashObject searchPrickle(string pid, string unitid, string stypeid)
            {            return base.Invoke<Carpa.Collections.IHashObject>("searchPrickle", new Carpa.Collections.HashObject(new string[] { "pid", "unitid", "stypeid" }, new object[] { pid, unitid, stypeid })); }            
            /// <summary>
            /// The remote name is the exact string "searchOpearConfig", and editing that string
            /// changes which operation is requested.
            /// </summary>
            public void searchOpearConfig(Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
            {            base.Invoke<int>("searchOpearConfig", new Carpa.Collections.HashObject(), onSuccess); }        

            public int searchOpearConfig()
            {            return base.Invoke<int>("searchOpearConfig", new Carpa.Collections.HashObject()); }        

            /// <summary>
            /// The storage lookup sends only the strid string and expects an IHashObject in both
            /// overloads.
            /// </summary>
            public void getStorageInfo(string strid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
            {            base.Invoke<Carpa.Collections.IHashObject>("getStorageInfo", new Carpa.Collections.HashObject(new string[] { "strid" }, new object[] { strid }), onSuccess); }            

            public Carpa.Collections.IHashObject getStorageInfo(string strid)
            {            return base.Invoke<Carpa.Collections.IHashObject>("getStorageInfo", new Carpa.Collections.HashObject(new string[] { "strid" }, new object[] { strid })); }            

            /// <summary>
            /// Both overloads send "typeid" and expect a bool.
            /// </summary>
            public void CheckPtypeIsUseGoodsnumber(string typeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
            {            base.Invoke<bool>("CheckPtypeIsUseGoodsnumber", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid }), onSuccess); }            

            public bool CheckPtypeIsUseGoodsnumber(string typeid)
            {            return base.Invoke<bool>("CheckPtypeIsUseGoodsnumber", new Carpa.Collections.HashObject(new string[] { "typeid" }, new object[] { typeid })); }        

            }    
}    
