using Carpa.Net;

namespace CarpaServer.Report.Proxy
{
    /// <summary>
    /// The page service of the client's CourseManageReport page.
    /// </summary>
    public class CourseManageReportServiceProxy : PageServiceProxy
    {
        public CourseManageReportServiceProxy()
            : base("CarpaServer/CarpaServer.Report.CourseManageReportService.ajax")
        {
        }

        public void CanModiPostBill(Carpa.Collections.IHashObject queryObj1, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CanModiPostBill", new Carpa.Collections.HashObject(new string[] { "queryObj1" }, new object[] { queryObj1 }), onSuccess);
        }

        public void Copytodraft(Carpa.Collections.IHashObject queryobj, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("Copytodraft", new Carpa.Collections.HashObject(new string[] { "queryobj" }, new object[] { queryobj }), onSuccess);
        }

        public Carpa.Collections.IHashObject CourseReportPreCheck(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CourseReportPreCheck", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        public void CreateRed(int vchcode, string redReason, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("CreateRed", new Carpa.Collections.HashObject(new string[] { "vchcode", "redReason" }, new object[] { vchcode, redReason }), onSuccess);
        }

        /// <summary>
        /// Whether a delivery bill was accepted with differences, or a delivery return bill made
        /// by such an acceptance (neither may be reversed).
        /// </summary>
        public bool IsDifferenceAccept(int vchcode)
        {
            return base.Invoke<bool>("IsDifferenceAccept", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsExistResultAllocation(int vchcode)
        {
            return base.Invoke<bool>("IsExistResultAllocation", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public int IsExistVipAtypeid(int vchcode)
        {
            return base.Invoke<int>("IsExistVipAtypeid", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void IsHasTheVchcode(int vchcode, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            base.Invoke<bool>("IsHasTheVchcode", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }), onSuccess);
        }

        public void ModifyDlyNdx(Carpa.Collections.IHashObject queryParams2, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("ModifyDlyNdx", new Carpa.Collections.HashObject(new string[] { "queryParams2" }, new object[] { queryParams2 }), onSuccess);
        }

        public void DelBillGatheringDly(int vchcode, int billbalancemode)
        {
            base.Invoke("DelBillGatheringDly", new Carpa.Collections.HashObject(new string[] { "vchcode", "billbalancemode" }, new object[] { vchcode, billbalancemode }));
        }

        public void DelPayGatheringDly(int vchcode, int billbalancemode)
        {
            base.Invoke("DelPayGatheringDly", new Carpa.Collections.HashObject(new string[] { "vchcode", "billbalancemode" }, new object[] { vchcode, billbalancemode }));
        }

        public int InsertModidlyNdx(Carpa.Collections.IHashObject queryParam)
        {
            return base.Invoke<int>("InsertModidlyNdx", new Carpa.Collections.HashObject(new string[] { "queryParam" }, new object[] { queryParam }));
        }

        public void MOdiDly(Carpa.Collections.IHashObject queryObj1)
        {
            base.Invoke("MOdiDly", new Carpa.Collections.HashObject(new string[] { "queryObj1" }, new object[] { queryObj1 }));
        }
    }
}
