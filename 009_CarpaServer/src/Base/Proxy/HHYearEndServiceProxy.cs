using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.HHYearEndService, as the client page that uses it calls it.
    /// </summary>
    public class HHYearEndServiceProxy : PageServiceProxy
    {
        public HHYearEndServiceProxy() : base("CarpaServer/CarpaServer.Base.HHYearEndService.ajax") { }

        public void UpSysData(string name, string value)
        {
            Invoke("UpSysData", new HashObject(new string[] {"name", "value"}, new object[] {name, value}));
        }

        public bool CheckMonthVchToVou(IHashObject data)
        {
            return Invoke<bool>("CheckMonthVchToVou", new HashObject(new string[] {"data"}, data));
        }

        public bool IsWebHostSepre()
        {
            return Invoke<bool>("IsWebHostSepre", new HashObject());
        }

        public bool IsFileExsit(string fileName)
        {
            return Invoke<bool>("IsFileExsit", new HashObject(new string[] {"fileName"}, fileName));
        }

        public void BackupDataBase(string fileName, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("BackupDataBase", new HashObject(new string[] {"fileName"}, fileName), onSuccess);
        }

        public IHashObject DealVipProjExpir(IHashObject data)
        {
            return Invoke<IHashObject>("DealVipProjExpir", new HashObject(new string[] {"data"}, data));
        }

        public void UpdateVchCountNumber(int vchcode, string macAddress, bool add)
        {
            Invoke("UpdateVchCountNumber", new HashObject(new string[] {"vchcode", "macAddress", "add"}, new object[] {vchcode, macAddress, add}));
        }

        public void OneYearBuildToEndDate(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("OneYearBuildToEndDate", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void OneYearBuild(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("OneYearBuild", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public IHashObject OneYearBuild(IHashObject data)
        {
            return Invoke<IHashObject>("OneYearBuild", new HashObject(new string[] {"data"}, data));
        }

        public void MoneYearBuild(IHashObject data, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("MoneYearBuild", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public IHashObject MoneYearBuild(IHashObject data)
        {
            return Invoke<IHashObject>("MoneYearBuild", new HashObject(new string[] {"data"}, data));
        }

        public IHashObject TradproLacc(IHashObject data)
        {
            return Invoke<IHashObject>("TradproLacc", new HashObject(new string[] {"data"}, data));
        }

        public void SetInitOver()
        {
            Invoke("SetInitOver", new HashObject());
        }

        public IHashObject CanActive(bool active)
        {
            return Invoke<IHashObject>("CanActive", new HashObject(new string[] {"active"}, active));
        }

        public void CheckRetailSaleBill(string checkType, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("CheckRetailSaleBill", new HashObject(new string[] {"checkType"}, checkType), onSuccess);
        }

        public bool CheckRetailSaleBill(string checkType)
        {
            return Invoke<bool>("CheckRetailSaleBill", new HashObject(new string[] {"checkType"}, checkType));
        }
    }
}
