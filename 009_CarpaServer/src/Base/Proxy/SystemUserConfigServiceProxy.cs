using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// Proxy of the page service CarpaServer.Base.SystemUserConfigService, as the client page that uses it calls it.
    /// </summary>
    public class SystemUserConfigServiceProxy : PageServiceProxy
    {
        public SystemUserConfigServiceProxy() : base("CarpaServer/CarpaServer.Base.SystemUserConfigService.ajax") { }

        public void GetInitOver(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("GetInitOver", new HashObject(), onSuccess);
        }

        public bool GetInitOver()
        {
            return Invoke<bool>("GetInitOver", new HashObject());
        }

        public bool IsServicePtype()
        {
            return Invoke<bool>("IsServicePtype", new HashObject());
        }

        public bool IsHasItemType()
        {
            return Invoke<bool>("IsHasItemType", new HashObject());
        }

        public bool HadPtype_MXM()
        {
            return Invoke<bool>("HadPtype_MXM", new HashObject());
        }

        public bool HadPtype_XLH()
        {
            return Invoke<bool>("HadPtype_XLH", new HashObject());
        }

        public bool HadPtype_ZHTJ()
        {
            return Invoke<bool>("HadPtype_ZHTJ", new HashObject());
        }

        public void SaveSysData(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("SaveSysData", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public IList GetAllPtype()
        {
            return Invoke<IList>("GetAllPtype", new HashObject());
        }

        public void UpdateSysCon(IList list)
        {
            Invoke("UpdateSysCon", new HashObject(new string[] {"list"}, list));
        }

        public IHashObject CutDecimal(IHashObject data)
        {
            return Invoke<IHashObject>("CutDecimal", new HashObject(new string[] {"data"}, data));
        }

        public void SaveDecimal(IHashObject data)
        {
            Invoke("SaveDecimal", new HashObject(new string[] {"data"}, data));
        }

        public void UpdateTipSetting(IList list, string displayTime)
        {
            Invoke("UpdateTipSetting", new HashObject(new string[] {"list", "displayTime"}, new object[] {list, displayTime}));
        }

        public void CheckDFloat(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            Invoke<int>("CheckDFloat", new HashObject(new string[] {"data"}, data), onSuccess);
        }

        public void SaveLogo(string imageType, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("SaveLogo", new HashObject(new string[] {"imageType"}, imageType), onSuccess);
        }

        public void DelLogo(WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DelLogo", new HashObject(), onSuccess);
        }

        public IHashObject CheckExistGatheringVch(int balanceMode)
        {
            return Invoke<IHashObject>("CheckExistGatheringVch", new HashObject(new string[] {"balanceMode"}, balanceMode));
        }
    }
}
