/*
 * Client proxy for the FixedDepartmentChangeService endpoint, where each method wraps one named
 * remote call. Every method builds a HashObject that maps a literal key to its argument and passes
 * it to Invoke along with the remote method name. Four calls come in pairs: the void overload
 * hands the typed result to an onSuccess callback, and the other blocks and returns it. DoSave,
 * doCreateVoucher and doGetOldInformation exist only in callback form.
 */
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
    public class FixedDepartmentChangeServiceProxy : Carpa.Net.PageServiceProxy
    {
        public FixedDepartmentChangeServiceProxy()
            : base("CarpaServer/CarpaServer.Vch.FixedDepartmentChangeService.ajax")
        {
        }

        /// <summary>
        /// The key string is a literal, so renaming the C# parameter leaves the name passed to
        /// Invoke unchanged; null fills the last Invoke argument.
        /// </summary>
        public void GetCurrentPeriodDate(string stypeId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("GetCurrentPeriodDate", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }), onSuccess, null);
        }

        /// <summary>
        /// This makes the same remote call as the overload above, but the two-argument Invoke
        /// returns the IHashObject result to the caller instead of using a callback.
        /// </summary>
        public Carpa.Collections.IHashObject GetCurrentPeriodDate(string stypeId)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("GetCurrentPeriodDate", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }));
        }

        /// <summary>
        /// The result is typed as int, and this overload reports it only through onSuccess.
        /// </summary>
        public void GetExistsAc_AccountsPeroid_Stype(string stypeId, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("GetExistsAc_AccountsPeroid_Stype", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }), onSuccess, null);
        }

        public int GetExistsAc_AccountsPeroid_Stype(string stypeId)
        {
            return this.Invoke<int>("GetExistsAc_AccountsPeroid_Stype", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }));
        }

        public void GetAc_FixedAssetsInitByStype(string stypeId, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            this.Invoke<int>("GetAc_FixedAssetsInitByStype", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }), onSuccess, null);
        }

        public int GetAc_FixedAssetsInitByStype(string stypeId)
        {
            return this.Invoke<int>("GetAc_FixedAssetsInitByStype", new Carpa.Collections.HashObject(new string[] { "stypeId" }, new object[] { stypeId }));
        }

        /// <summary>
        /// The whole par object is nested as one value under the key "par"; doCreateVoucher below
        /// wraps it the same way.
        /// </summary>
        public void DoSave(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("DoSave", new Carpa.Collections.HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }

        public void doCreateVoucher(Carpa.Collections.IHashObject par, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("doCreateVoucher", new Carpa.Collections.HashObject(new string[] { "par" }, new object[] { par }), onSuccess, null);
        }

        public void doGetOldInformation(string cardId, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("doGetOldInformation", new Carpa.Collections.HashObject(new string[] { "cardId" }, new object[] { cardId }), onSuccess, null);
        }

        /// <summary>
        /// The key here is the lower-case stypeid, unlike the stypeId key of the other stype-based
        /// calls, and both getVerifyID overloads use it.
        /// </summary>
        public void getVerifyID(string stypeid, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            this.Invoke<Carpa.Collections.IHashObject>("getVerifyID", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }), onSuccess, null);
        }

        public Carpa.Collections.IHashObject getVerifyID(string stypeid)
        {
            return this.Invoke<Carpa.Collections.IHashObject>("getVerifyID", new Carpa.Collections.HashObject(new string[] { "stypeid" }, new object[] { stypeid }));
        }
    }

}
