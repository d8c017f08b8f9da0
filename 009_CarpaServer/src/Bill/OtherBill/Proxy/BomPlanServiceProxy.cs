using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BomPlan page.
    /// </summary>
    public class BomPlanServiceProxy : PageServiceProxy
    {
        public BomPlanServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BomPlanService.ajax")
        {
        }

        /// <summary>
        /// Saves the plan's lines.
        /// </summary>
        public void BomPlanDetailInsert(System.Collections.IList details, Carpa.Collections.IHashObject param)
        {
            base.Invoke("BomPlanDetailInsert", new Carpa.Collections.HashObject(new string[] { "details", "param" }, new object[] { details, param }));
        }

        /// <summary>
        /// Saves the plan's header (returnValue, retmsg, retvchcode).
        /// </summary>
        public Carpa.Collections.IHashObject BomPlanNdxInsert(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("BomPlanNdxInsert", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Makes production tasks of the plan (negative when it cannot).
        /// </summary>
        public int BomPlanToProductTask(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("BomPlanToProductTask", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// A new bill number after the given one.
        /// </summary>
        public string CreateNewBillNumber(int vchtype, string number, string macAddress)
        {
            return base.Invoke<string>("CreateNewBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "macAddress" }, new object[] { vchtype, number, macAddress }));
        }

        /// <summary>
        /// The bill number the plan takes.
        /// </summary>
        public void GetBillNumber(int vchtype, string number, string macAddress, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "macAddress" }, new object[] { vchtype, number, macAddress }), onSuccess);
        }

        /// <summary>
        /// The check item of a plan.
        /// </summary>
        public Carpa.Collections.IHashObject GetCheckItemData(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("GetCheckItemData", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public void IncVchNumber(int vchtype, string macAddress)
        {
            base.Invoke("IncVchNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "macAddress" }, new object[] { vchtype, macAddress }));
        }

        public void IncVchNumberDraft(int vchtype, string macAddress)
        {
            base.Invoke("IncVchNumberDraft", new Carpa.Collections.HashObject(new string[] { "vchtype", "macAddress" }, new object[] { vchtype, macAddress }));
        }

        public bool IsExistBomTypeNdx(int vchcode)
        {
            return base.Invoke<bool>("IsExistBomTypeNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public bool IsExistPtypeUnit(string ptypeid, string unit)
        {
            return base.Invoke<bool>("IsExistPtypeUnit", new Carpa.Collections.HashObject(new string[] { "ptypeid", "unit" }, new object[] { ptypeid, unit }));
        }

        /// <summary>
        /// Whether another record of the table has this value in the field (where narrows the records).
        /// </summary>
        public bool IsRepeatRec(string tableName, string fieldName, string value, string fieldType, string where)
        {
            return base.Invoke<bool>("IsRepeatRec", new Carpa.Collections.HashObject(new string[] { "tableName", "fieldName", "value", "fieldType", "where" }, new object[] { tableName, fieldName, value, fieldType, where }));
        }

        /// <summary>
        /// Whether the base record (P product, E employee, D department) has been made a class.
        /// </summary>
        public bool Ischeckclass(string basicType, string typeid)
        {
            return base.Invoke<bool>("Ischeckclass", new Carpa.Collections.HashObject(new string[] { "basicType", "typeid" }, new object[] { basicType, typeid }));
        }

        /// <summary>
        /// Whether the base record (P product, E employee, D department) was deleted.
        /// </summary>
        public bool Ischeckdel(string basicType, string typeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "basicType", "typeid" }, new object[] { basicType, typeid }));
        }

        /// <summary>
        /// The lines of a saved plan.
        /// </summary>
        public void LoadProdDetail(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadProdDetail", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The header of a saved plan.
        /// </summary>
        public Carpa.Collections.IHashObject LoadProdNdx(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadProdNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }
    }
}
