using Carpa.Net;

namespace CarpaServer.Other.Proxy
{
    /// <summary>
    /// The page service of the client's IniGuideInfo page.
    /// </summary>
    public class IniGuideInfoServiceProxy : PageServiceProxy
    {
        public IniGuideInfoServiceProxy()
            : base("CarpaServer/CarpaServer.Other.IniGuideInfoService.ajax")
        {
        }

        public Carpa.Collections.IHashObject AcIniData(int accountModel)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("AcIniData", new Carpa.Collections.HashObject(new string[] { "accountModel" }, new object[] { accountModel }));
        }

        public int ChangeFtypeLen(Carpa.Collections.IHashObject setfile, System.Collections.IList ftypelenList)
        {
            return base.Invoke<int>("ChangeFtypeLen", new Carpa.Collections.HashObject(new string[] { "setfile", "ftypelenList" }, new object[] { setfile, ftypelenList }));
        }

        public int CheckCutTypeLen(Carpa.Collections.IHashObject file)
        {
            return base.Invoke<int>("CheckCutTypeLen", new Carpa.Collections.HashObject(new string[] { "file" }, new object[] { file }));
        }

        public int Getlen(int flevel)
        {
            return base.Invoke<int>("Getlen", new Carpa.Collections.HashObject(new string[] { "flevel" }, new object[] { flevel }));
        }

        public object GetSysMonth()
        {
            return base.Invoke<object>("GetSysMonth", new Carpa.Collections.HashObject());
        }

        public string GetSysYear()
        {
            return base.Invoke<string>("GetSysYear", new Carpa.Collections.HashObject());
        }

        public System.Collections.IList GetTypeLen(string state, int arg1)
        {
            return base.Invoke<System.Collections.IList>("GetTypeLen", new Carpa.Collections.HashObject(new string[] { "state", "arg1" }, new object[] { state, arg1 }));
        }

        public void IniAcMoubleData()
        {
            base.Invoke("IniAcMoubleData", new Carpa.Collections.HashObject());
        }

        public void IniFtypeAndTypeLen(int arg0)
        {
            base.Invoke("IniFtypeAndTypeLen", new Carpa.Collections.HashObject(new string[] { "arg0" }, new object[] { arg0 }));
        }

        public System.Collections.IList LoadFPeriod(Carpa.Collections.IHashObject ihashobj)
        {
            return base.Invoke<System.Collections.IList>("LoadFPeriod", new Carpa.Collections.HashObject(new string[] { "ihashobj" }, new object[] { ihashobj }));
        }

        public System.Collections.IList LoadPeriodDate(Carpa.Collections.IHashObject ihashobj)
        {
            return base.Invoke<System.Collections.IList>("LoadPeriodDate", new Carpa.Collections.HashObject(new string[] { "ihashobj" }, new object[] { ihashobj }));
        }

        public void SavePeriod(System.Collections.IList saveList, bool isMutiYearBillConfirmed, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
            base.Invoke("SavePeriod", new Carpa.Collections.HashObject(new string[] { "saveList", "isMutiYearBillConfirmed" }, new object[] { saveList, isMutiYearBillConfirmed }), onSuccess);
        }

        public void UpdateMonthAndYearDate(Carpa.Collections.IHashObject ihashobj)
        {
            base.Invoke("UpdateMonthAndYearDate", new Carpa.Collections.HashObject(new string[] { "ihashobj" }, new object[] { ihashobj }));
        }
    }
}
