using Carpa.Net;

namespace CarpaServer.Finance.Proxy
{
    /// <summary>
    /// The page service of the client's AcFtypeEdit page (the accounting subject's edit page).
    /// </summary>
    public class AcFtypeEditServiceProxy : PageServiceProxy
    {
        public AcFtypeEditServiceProxy()
            : base("CarpaServer/CarpaServer.Finance.AcFtypeEditService.ajax")
        {
        }

        /// <summary>
        /// Checks the subject before it is saved; onSuccess gets whether it may be saved.
        /// </summary>
        public void CheckBaseInfo(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckBaseInfo", new Carpa.Collections.HashObject(), onSuccess);
        }

        /// <summary>
        /// Adds the subject; "@rlttypeid" is the new id.
        /// </summary>
        public void SaveFtypeDataCreate(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            Invoke<Carpa.Collections.IHashObject>("SaveFtypeDataCreate", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// Saves the changed subject.
        /// </summary>
        public void SaveFtypeDataModify(Carpa.Collections.IHashObject data, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveFtypeDataModify", new[] { "data" }, new object[] { data }, onSuccess);
        }

        /// <summary>
        /// Nonzero when the subject's auxiliary data is in use.
        /// </summary>
        public int GetAssistIsUsed(string typeid)
        {
            return Invoke<int>("GetAssistIsUsed", new[] { "typeid" }, new object[] { typeid });
        }

        /// <summary>
        /// Whether the subject is free of relations to other base information.
        /// </summary>
        public bool CheckAtypeRelate(string typeid)
        {
            return Invoke<bool>("CheckAtypeRelate", new[] { "typeid" }, new object[] { typeid });
        }

        /// <summary>
        /// Whether the used subject's balance direction may change to fdc.
        /// </summary>
        public bool CheckModFdc(int fdc, string typeid)
        {
            return Invoke<bool>("CheckModFdc", new[] { "fdc", "typeid" }, new object[] { fdc, typeid });
        }

        /// <summary>
        /// The highest user code under the parent, which the page increments for a new subject.
        /// </summary>
        public string GetMaxUsercode(string parid)
        {
            return Invoke<string>("GetMaxUsercode", new[] { "parid" }, new object[] { parid });
        }

        /// <summary>
        /// The level of the parent subject.
        /// </summary>
        public int GetLevLen(string parid)
        {
            return Invoke<int>("GetLevLen", new[] { "parid" }, new object[] { parid });
        }

        /// <summary>
        /// The code length of subjects at level lev (with "最大长度", the longest code allowed).
        /// </summary>
        public int GetFtypeLevLen(int lev, string name)
        {
            return Invoke<int>("GetFtypeLevLen", new[] { "lev", "name" }, new object[] { lev, name });
        }

        /// <summary>
        /// The parent subject's user code.
        /// </summary>
        public string GetParidUserCode(string parid)
        {
            return Invoke<string>("GetParidUserCode", new[] { "parid" }, new object[] { parid });
        }

        /// <summary>
        /// Whether the parent subject keeps current accounts (isstock), which its children follow.
        /// </summary>
        public int GetParidIsStock(string parid)
        {
            return Invoke<int>("GetParidIsStock", new[] { "parid" }, new object[] { parid });
        }

        /// <summary>
        /// Checks the cash (1) or bank (2) flag against the parent's children: -1 when a child already
        /// uses bank, -2 when a child already uses cash.
        /// </summary>
        public int CheckSonAssist(string parid, int flag)
        {
            return Invoke<int>("CheckSonAssist", new[] { "parid", "flag" }, new object[] { parid, flag });
        }
    }
}
