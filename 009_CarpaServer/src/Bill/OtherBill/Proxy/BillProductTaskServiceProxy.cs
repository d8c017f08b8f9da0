using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillProductTask page.
    /// </summary>
    public class BillProductTaskServiceProxy : PageServiceProxy
    {
        public BillProductTaskServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillProductTaskService.ajax")
        {
        }

        /// <summary>
        /// The source orders' check before a production task is saved (returnvalue 1 with a message to confirm).
        /// </summary>
        public void CheckSourceBill(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("CheckSourceBill", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// A new bill number after the given one.
        /// </summary>
        public string CreateNewBillNumber(int vchtype, string number, string macAddress)
        {
            return base.Invoke<string>("CreateNewBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "macAddress" }, new object[] { vchtype, number, macAddress }));
        }

        /// <summary>
        /// The bill number the task takes.
        /// </summary>
        public void GetBillNumber(int vchtype, string number, string macAddress, Carpa.Net.WebServiceSucceedEventHandler<string> onSuccess)
        {
            base.Invoke<string>("GetBillNumber", new Carpa.Collections.HashObject(new string[] { "vchtype", "number", "macAddress" }, new object[] { vchtype, number, macAddress }), onSuccess);
        }

        /// <summary>
        /// The check item of a task (check_item tells whether it is finished or in use).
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

        /// <summary>
        /// Whether the task was deleted.
        /// </summary>
        public bool IsBomNdxDeleted(string vchcode)
        {
            return base.Invoke<bool>("IsBomNdxDeleted", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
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
        /// The bills of the given type that the task can be made from.
        /// </summary>
        public void LoadFoldBillData(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadFoldBillData", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The lines of a saved task.
        /// </summary>
        public void LoadProdDetail(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            base.Invoke<System.Collections.IList>("LoadProdDetail", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The header of a saved task.
        /// </summary>
        public void LoadProdNdx(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("LoadProdNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// The lines of a bill of materials.
        /// </summary>
        public System.Collections.IList OpenBomDetail(int vchcode)
        {
            return base.Invoke<System.Collections.IList>("OpenBomDetail", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// The bill of materials of a product.
        /// </summary>
        public Carpa.Collections.IHashObject OpenBomNdx(string ptypeid, int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("OpenBomNdx", new Carpa.Collections.HashObject(new string[] { "ptypeid", "vchcode" }, new object[] { ptypeid, vchcode }));
        }

        /// <summary>
        /// Saves the task's header and lines (returnValue non-zero with retmsg when it fails).
        /// </summary>
        public void SaveToBomNdx(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveToBomNdx", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// Saves the task's lines after its header.
        /// </summary>
        public void SaveToBomDetail(System.Collections.IList details, Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("SaveToBomDetail", new Carpa.Collections.HashObject(new string[] { "details", "param" }, new object[] { details, param }), onSuccess);
        }
    }
}
