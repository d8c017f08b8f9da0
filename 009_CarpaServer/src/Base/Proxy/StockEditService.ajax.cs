/*
 * Client proxy for a stock editing service at a fixed server path. Every call builds a HashObject
 * from a name array and a value array, then hands it with the method name to the base Invoke. The
 * onSuccess overloads pass the typed result to a callback, and the others return it. AddCategory,
 * Add and Save have only the callback form, and every other call has both. Most calls send a
 * single IHashObject, keyed obj or pdata in getBase. HaveDefaultStype, Ifuserinpos,
 * CheckNumOrTotal and isInDefaultStock send string identifiers instead.
 */
using Carpa.Collections;

namespace CarpaServer.Base.Proxy
{
    public class StockEditServiceProxy : Carpa.Net.PageServiceProxy
    {
        public StockEditServiceProxy() : base("CarpaServer/CarpaServer.Base.StockEditService.ajax") { }
        /// <summary>
        /// Sends the record under the key obj; the string the server returns reaches onSuccess.
        /// </summary>
        public void ExistsFullName(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            string m = "ExistsFullName";
            // The two arrays are filled index for index, so a new argument needs a slot at the
            // same position in both.
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<string>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking twin of the call above, with the same method name and key; the result is
        /// returned instead of passed to a callback.
        /// </summary>
        public string ExistsFullName(IHashObject obj)
        {
            string m = "ExistsFullName";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            return base.Invoke<string>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Sends stypeid as a plain string rather than inside a record; the bool result goes to
        /// onSuccess.
        /// </summary>
        public void HaveDefaultStype(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "HaveDefaultStype";
            string[] n = new string[1];
            n[0] = "stypeid";
            object[] p = new object[1];
            p[0] = stypeid;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        public bool HaveDefaultStype(string stypeid)
        {
            string m = "HaveDefaultStype";
            string[] n = new string[1];
            n[0] = "stypeid";
            object[] p = new object[1];
            p[0] = stypeid;
            return base.Invoke<bool>(m, new HashObject(n, p));
        }
        /// <summary>
        /// The key is the lower-case ktypeid here, copied from the parameter name.
        /// </summary>
        public void Ifuserinpos(string ktypeid, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "Ifuserinpos";
            string[] n = new string[1];
            n[0] = "ktypeid";
            object[] p = new object[1];
            p[0] = ktypeid;
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form; the int comes back as the return value.
        /// </summary>
        public int Ifuserinpos(string ktypeid)
        {
            string m = "Ifuserinpos";
            string[] n = new string[1];
            n[0] = "ktypeid";
            object[] p = new object[1];
            p[0] = ktypeid;
            return base.Invoke<int>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Here the key is Ktypeid with a capital K, spelled exactly as this parameter, unlike the
        /// lower-case key in Ifuserinpos.
        /// </summary>
        public void CheckNumOrTotal(string Ktypeid, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "CheckNumOrTotal";
            string[] n = new string[1];
            n[0] = "Ktypeid";
            object[] p = new object[1];
            p[0] = Ktypeid;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        public bool CheckNumOrTotal(string Ktypeid)
        {
            string m = "CheckNumOrTotal";
            string[] n = new string[1];
            n[0] = "Ktypeid";
            object[] p = new object[1];
            p[0] = Ktypeid;
            return base.Invoke<bool>(m, new HashObject(n, p));
        }
        /// <summary>
        /// AddCategory, Add and Save each send one obj record and report a bool through the
        /// callback; none of the three has a blocking form.
        /// </summary>
        public void AddCategory(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "AddCategory";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Add packs its record exactly as AddCategory does; only the method name sent differs.
        /// </summary>
        public void Add(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "Add";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        public void ExistsUserCode(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            string m = "ExistsUserCode";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<string>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// The same ExistsUserCode call, with the string returned directly.
        /// </summary>
        public string ExistsUserCode(IHashObject obj)
        {
            string m = "ExistsUserCode";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            return base.Invoke<string>(m, new HashObject(n, p));
        }
        /// <summary>
        /// The int result of ExistsCargoInfo arrives through onSuccess, unlike the string results
        /// of ExistsFullName and ExistsUserCode.
        /// </summary>
        public void ExistsCargoInfo(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            string m = "ExistsCargoInfo";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<int>(m, new HashObject(n, p), onSuccess);
        }
        public int ExistsCargoInfo(IHashObject obj)
        {
            string m = "ExistsCargoInfo";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            return base.Invoke<int>(m, new HashObject(n, p));
        }
        /// <summary>
        /// SyncStockInfo sends the record under obj and yields a string.
        /// </summary>
        public void SyncStockInfo(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            string m = "SyncStockInfo";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<string>(m, new HashObject(n, p), onSuccess);
        }
        public string SyncStockInfo(IHashObject obj)
        {
            string m = "SyncStockInfo";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            return base.Invoke<string>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Save, like Add, sends one obj record and hands back a bool through onSuccess.
        /// </summary>
        public void Save(IHashObject obj, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            string m = "Save";
            string[] n = new string[1];
            n[0] = "obj";
            object[] p = new object[1];
            p[0] = obj;
            base.Invoke<bool>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// getBase keys its argument as pdata, not obj, and returns a whole IHashObject rather than
        /// a scalar.
        /// </summary>
        public void getBase(IHashObject pdata, Carpa.Net.WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            string m = "getBase";
            string[] n = new string[1];
            n[0] = "pdata";
            object[] p = new object[1];
            p[0] = pdata;
            base.Invoke<IHashObject>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Returns the IHashObject from the server directly instead of through a callback.
        /// </summary>
        public IHashObject getBase(IHashObject pdata)
        {
            string m = "getBase";
            string[] n = new string[1];
            n[0] = "pdata";
            object[] p = new object[1];
            p[0] = pdata;
            return base.Invoke<IHashObject>(m, new HashObject(n, p));
        }
        /// <summary>
        /// Sends four strings, each under its own parameter name, in the order Stypeid, Ktypeid,
        /// KFullName, SFullName; the string result reaches onSuccess.
        /// </summary>
        public void isInDefaultStock(string Stypeid, string Ktypeid, string KFullName, string SFullName, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            string m = "isInDefaultStock";
            string[] n = new string[4];
            n[0] = "Stypeid";
            n[1] = "Ktypeid";
            n[2] = "KFullName";
            n[3] = "SFullName";
            object[] p = new object[4];
            p[0] = Stypeid;
            p[1] = Ktypeid;
            p[2] = KFullName;
            p[3] = SFullName;
            base.Invoke<string>(m, new HashObject(n, p), onSuccess);
        }
        /// <summary>
        /// Blocking form with the same four keys in the same order, returning the string.
        /// </summary>
        public string isInDefaultStock(string Stypeid, string Ktypeid, string KFullName, string SFullName)
        {
            string m = "isInDefaultStock";
            string[] n = new string[4];
            n[0] = "Stypeid";
            n[1] = "Ktypeid";
            n[2] = "KFullName";
            n[3] = "SFullName";
            object[] p = new object[4];
            p[0] = Stypeid;
            p[1] = Ktypeid;
            p[2] = KFullName;
            p[3] = SFullName;
            return base.Invoke<string>(m, new HashObject(n, p));
        }
    }
}
