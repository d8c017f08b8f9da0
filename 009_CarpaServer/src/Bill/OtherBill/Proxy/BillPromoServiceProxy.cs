using Carpa.Net;

namespace CarpaServer.Bill.OtherBill.Proxy
{
    /// <summary>
    /// The page service of the client's BillPromo page.
    /// </summary>
    public class BillPromoServiceProxy : PageServiceProxy
    {
        public BillPromoServiceProxy()
            : base("CarpaServer/CarpaServer.Bill.OtherBill.BillPromoService.ajax")
        {
        }

        public Carpa.Collections.IHashObject LoadPromoNdx(int vchcode)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("LoadPromoNdx", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// Whether the record typeid of the base information kind arg0 ("P" goods, "E" employee,
        /// "B" customer, ...) is a class (has children), as the other pages' Ischeckcalss.
        /// </summary>
        public bool Ischeckcalss(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckcalss", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        /// <summary>
        /// Whether the record is deleted.
        /// </summary>
        public bool Ischeckdel(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckdel", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        /// <summary>
        /// Whether the record is stopped.
        /// </summary>
        public bool Ischeckisstop(string arg0, string typeid)
        {
            return base.Invoke<bool>("Ischeckisstop", new Carpa.Collections.HashObject(new string[] { "arg0", "typeid" }, new object[] { arg0, typeid }));
        }

        /// <summary>
        /// The goods lines of a promotion bill (the grid's rows).
        /// </summary>
        public System.Collections.IList LoadPromoDly(int vchcode)
        {
            return base.Invoke<System.Collections.IList>("LoadPromoDly", new Carpa.Collections.HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        /// <summary>
        /// The listed customers, stores or member cards of a promotion bill (Vchcode; RoleType "BT", "KT" or "VT").
        /// </summary>
        public System.Collections.IList LoadPosPromoRoleDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("LoadPosPromoRoleDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The goods' pgmancode (0 for goods whose unit may be switched).
        /// </summary>
        public int GetPgManCode(string ptypeid)
        {
            return base.Invoke<int>("GetPgManCode", new Carpa.Collections.HashObject(new string[] { "ptypeid" }, new object[] { ptypeid }));
        }

        /// <summary>
        /// The prices of a goods in a unit (mode, ptypeid, code).
        /// </summary>
        public System.Collections.IList GetPriceInfo(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<System.Collections.IList>("GetPriceInfo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Whether another record of the table has this value in the field (where narrows the records).
        /// </summary>
        public bool IsRepeatRec(string tableName, string fieldName, string value, string fieldType, string where)
        {
            return base.Invoke<bool>("IsRepeatRec", new Carpa.Collections.HashObject(new string[] { "tableName", "fieldName", "value", "fieldType", "where" }, new object[] { tableName, fieldName, value, fieldType, where }));
        }

        /// <summary>
        /// Saves the header of a promotion bill: its vchcode, or a negative code when it cannot.
        /// </summary>
        public void SaveToPromoNDX(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
        {
            base.Invoke<int>("SaveToPromoNDX", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        /// <summary>
        /// Saves a goods line of a promotion bill (negative when it cannot).
        /// </summary>
        public int SavePromoDly(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<int>("SavePromoDly", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Keeps the listed customers, stores or member cards of a save under its DealGUID until the conflict check takes them.
        /// </summary>
        public void SaveTmpRoleData(System.Collections.IList roleData)
        {
            base.Invoke("SaveTmpRoleData", new Carpa.Collections.HashObject(new string[] { "roleData" }, new object[] { roleData }));
        }

        /// <summary>
        /// Checks the saved promotion against the others and takes its kept lists (result, @szstring).
        /// </summary>
        public Carpa.Collections.IHashObject CheckPromoConflict(Carpa.Collections.IHashObject param)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("CheckPromoConflict", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// Audits, unaudits, stops or resumes a promotion bill (flow 1 to 4): value, @szstring.
        /// </summary>
        public Carpa.Collections.IHashObject DoQrySalePromotionManagement(Carpa.Collections.IHashObject pageParam)
        {
            return base.Invoke<Carpa.Collections.IHashObject>("DoQrySalePromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }));
        }

        public void DoQrySalePromotionManagement(Carpa.Collections.IHashObject pageParam, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("DoQrySalePromotionManagement", new Carpa.Collections.HashObject(new string[] { "pageParam" }, new object[] { pageParam }), onSuccess);
        }

        /// <summary>
        /// The promotions that already hold the goods in the unit for the stores and the period (billname, cnt, vchcode).
        /// </summary>
        public System.Collections.IList PromoPtypeCount(string ptypeid, string uname, string qty, string ktypeid, string startDate, string endDate, string startTime, string endTime)
        {
            return base.Invoke<System.Collections.IList>("PromoPtypeCount", new Carpa.Collections.HashObject(new string[] { "ptypeid", "uname", "qty", "ktypeid", "startDate", "endDate", "startTime", "endTime" }, new object[] { ptypeid, uname, qty, ktypeid, startDate, endDate, startTime, endTime }));
        }

        /// <summary>
        /// The promotion bill before or after the given one (mode; result, @nreturnvchcode).
        /// </summary>
        public void GetLastNextPromo(Carpa.Collections.IHashObject param, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
            base.Invoke<Carpa.Collections.IHashObject>("GetLastNextPromo", new Carpa.Collections.HashObject(new string[] { "param" }, new object[] { param }), onSuccess);
        }

        public bool IsExistPtypeUnit(string ptypeid, string unit)
        {
            return base.Invoke<bool>("IsExistPtypeUnit", new Carpa.Collections.HashObject(new string[] { "ptypeid", "unit" }, new object[] { ptypeid, unit }));
        }
    }
}
