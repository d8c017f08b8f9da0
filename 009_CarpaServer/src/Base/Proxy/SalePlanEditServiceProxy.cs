using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    /// <summary>
    /// The page service of the client's sale plan edit page (Report/SalePeriod/SalePlanEditAction),
    /// beside SalePlanServiceProxy of its list page.
    /// </summary>
    public class SalePlanEditServiceProxy : PageServiceProxy
    {
        public SalePlanEditServiceProxy()
            : base("CarpaServer/CarpaServer.Base.SalePlanEditService.ajax")
        {
        }

        public bool CheckSalePlanGroupExist(string spgvchcode)
        {
            return base.Invoke<bool>("CheckSalePlanGroupExist", new HashObject(new string[] { "spgvchcode" }, new object[] { spgvchcode }));
        }

        public int GetSalePeriodItemCount(string spgvchcode)
        {
            return base.Invoke<int>("GetSalePeriodItemCount", new HashObject(new string[] { "spgvchcode" }, new object[] { spgvchcode }));
        }

        public string CheckSalePlanBaseInfoExist(string spgvchcode, string typeid, string saletype, string saleplanvchcode)
        {
            return base.Invoke<string>("CheckSalePlanBaseInfoExist", new HashObject(new string[] { "spgvchcode", "typeid", "saletype", "saleplanvchcode" },
                new object[] { spgvchcode, typeid, saletype, saleplanvchcode }));
        }

        public void SaveHead(IHashObject data, WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveHead", new HashObject(new string[] { "data" }, new object[] { data }), onSuccess);
        }

        public void BeforeSave(int vchcode)
        {
            base.Invoke("BeforeSave", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void Save(IHashObject data)
        {
            base.Invoke("Save", new HashObject(new string[] { "data" }, new object[] { data }));
        }

        public void SaveSalePlanPeriodAmount(IHashObject data)
        {
            base.Invoke("SaveSalePlanPeriodAmount", new HashObject(new string[] { "data" }, new object[] { data }));
        }
    }
}
