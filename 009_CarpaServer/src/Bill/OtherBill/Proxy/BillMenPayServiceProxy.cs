using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillMenPay page.
    /// </summary>
    public class BillMenPayServiceProxy : PageServiceProxy
    {
        public BillMenPayServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillMenPayService.ajax")
        {
        }

        public string CreateNewBillNumber(int fVchtype, string number, object macAddress)
        {
            return base.Invoke<string>("CreateNewBillNumber", new Carpa.Collections.HashObject(new string[] { "fVchtype", "number", "macAddress" }, new object[] { fVchtype, number, macAddress }));
        }

        public void DelMenPayDetail(int fVchcode)
        {
            base.Invoke("DelMenPayDetail", new Carpa.Collections.HashObject(new string[] { "fVchcode" }, new object[] { fVchcode }));
        }

        /// <summary>
        /// A new bill number of the vchtype (the number shown is sent along); the reply is the
        /// number's text.
        /// </summary>
        public void GetBillNumber(int vchtype, string number, string empty, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "empty" }, new object[] { vchtype, number, empty }), onSuccess);
        }

        /// <summary>
        /// The rows of the new bill, which the page's grid shows.
        /// </summary>
        public void GetNewBillData(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("GetNewBillData", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public void IncVchNumber(int fVchtype, object macAddress)
        {
            base.Invoke("IncVchNumber", new Carpa.Collections.HashObject(new string[] { "fVchtype", "macAddress" }, new object[] { fVchtype, macAddress }));
        }

        public bool Ischeckclass(string arg0, string pKey)
        {
            return base.Invoke<bool>("Ischeckclass", new Carpa.Collections.HashObject(new string[] { "arg0", "pKey" }, new object[] { arg0, pKey }));
        }

        public bool Ischeckdel(string arg0, string pKey)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "pKey" }, new object[] { arg0, pKey }));
        }

        public bool IsRepeatRec(string arg0, string arg1, string number, string arg3, string arg4)
        {
            return base.Invoke<bool>("IsRepeatRec", new Carpa.Collections.HashObject(new string[] { "arg0", "arg1", "number", "arg3", "arg4" }, new object[] { arg0, arg1, number, arg3, arg4 }));
        }

        public void LoadBillDetail(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> arg1)
        {
            base.Invoke("LoadBillDetail", new Carpa.Collections.HashObject(new string[] { "param", "arg1" }, new object[] { param, arg1 }));
        }

        public void LoadBillNdx(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> arg1)
        {
            base.Invoke("LoadBillNdx", new Carpa.Collections.HashObject(new string[] { "param", "arg1" }, new object[] { param, arg1 }));
        }

        public Carpa.Collections.IHashObject SaveMenPayDetail(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("SaveMenPayDetail", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void SaveMenPayNdx(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveMenPayNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public bool IsMenPayNdxDelete(string vchcode)
        {
            return base.Invoke<bool>("IsMenPayNdxDelete", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }
    }
}
