/*
 * Builds the field layout and save rules for a bill whose summary calls it a transfer-shipping
 * bill. InitializeHead stores the header field list under the service context key "InfoHeadField",
 * and InitializeMenu stores the menu fields under "InfoMenuField". NewBill defaults the collection
 * deadline to today. SaveBillIndex checks the receiving warehouse rule, fills "btypeid" from the
 * branch table, and then hands the bill to the base save.
 */
using System;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    /// <summary>调拨发货单据的Service</summary>
    public class GoodsBillService_222 : GoodsBillServiceBase
    {
        public GoodsBillService_222(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType) { }

        /// <summary>初始化单据表头数据域（只被调用1次）</summary>
        protected override void InitializeHead()
        {
            // The JMSLimit setting, which defaults to "0", picks tag variants. The shipping side
            // tests == "0" and the receiving side tests != "2". For example, "1" drops OPERATORID
            // from BCtype2, gives Ktype2 the current user's ID, and keeps OPERATORID=00000 on
            // BCtype and Ktype.
            string jmsCode = AppUtils.CheckUserConfig("sysdata", "JMSLimit", "0");
            IHashObjectList items = new HashObjectList();
            IHashObject item = new HashObject();

            item["name"] = "BCtype2";
            item["datafield"] = "bctypeid2";
            item["displayfield"] = "bcfullname2";
            item["label"] = "配货机构：";
            if (jmsCode == "0")
            {
                // A tag is a set of key=value pairs joined by "|". CLEARCONTROL names the three
                // fields below that declare BCtype2 as their PARENTCONTROL.
                item["tag"] = "SELECTTYPE=3|CLEARCONTROL=Etype,Dtype,Ktype2|OPERATORID=00000";
            }
            else
            {
                item["tag"] = "SELECTTYPE=3|CLEARCONTROL=Etype,Dtype,Ktype2";
            }
            item["mustinput"] = "1";
            items.Add(item);

            // Each field needs a new HashObject, because the previous instance is already in the
            // list and editing it again would change that entry.
            item = new HashObject();
            item["name"] = "Etype";
            item["datafield"] = "etypeid";
            item["displayfield"] = "efullname";
            item["label"] = "经手　人：";
            item["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            item["mustinput"] = "1";
            items.Add(item);
            item = new HashObject();
            item["name"] = "Dtype";
            item["datafield"] = "dtypeid";
            item["displayfield"] = "dfullname";
            item["label"] = "部　　门：";
            item["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            item["mustinput"] = "0";
            items.Add(item);
            item = new HashObject();
            item["name"] = "Ktype2";
            item["datafield"] = "ktypeid2";
            item["displayfield"] = "kfullname2";
            item["label"] = "发货仓库：";
            if (jmsCode == "0")
            {
                item["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                // When jmsCode is not "0", the warehouse lookup is bound to the logged-in user's
                // ID instead of 00000.
                item["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            item["mustinput"] = "1";
            items.Add(item);

            item = new HashObject();
            item["name"] = "BCtype";
            item["datafield"] = "bctypeid";
            item["displayfield"] = "bcfullname";
            item["label"] = "收货机构：";
            if (jmsCode != "2")
            {
                item["tag"] = "SELECTTYPE=16|CLEARCONTROL=Ktype|OPERATORID=00000";
            }
            else
            {
                item["tag"] = "SELECTTYPE=16|CLEARCONTROL=Ktype";
            }
            item["mustinput"] = "1";
            // This is true only for a Jm operator when the branch data field configured for this
            // bill type is "bctypeid". A non-numeric _VchType makes Convert.ToInt32 throw.
            item["isreadonly"] = AppUtils.UserInfo.IsJmOperator && (VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == item["datafield"].ToString());

            items.Add(item);
            item = new HashObject();
            item["name"] = "Ktype";
            item["datafield"] = "ktypeid";
            item["displayfield"] = "kfullname";
            item["label"] = "收货仓库：";
            if (jmsCode != "2")
            {
                item["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=00000";
            }
            else
            {
                item["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1|OPERATORID=" + AppUtils.UserInfo.UserID;
            }
            item["mustinput"] = "0";
            items.Add(item);
            // LimitTime has no displayfield; NewBill supplies its default value.
            item = new HashObject();
            item["name"] = "LimitTime";
            item["datafield"] = "limittime";
            item["label"] = "收款期限：";
            item["mustinput"] = "1";
            items.Add(item);
            item = new HashObject();
            item["name"] = "BarterType";
            item["label"] = "发货类型：";
            item["datafield"] = "opid";
            item["mustinput"] = "1";
            items.Add(item);
            // MoneyBillService_66 shows that subclasses read this list back from the same key and
            // change it.
            _Service.Context["InfoHeadField"] = items;
        }
        protected override void InitializeMenu()
        {
            IHashObjectList items = new HashObjectList();
            IHashObject item = new HashObject();
            item["name"] = "Preferential";
            items.Add(item);

            item = new HashObject();
            item["name"] = "Bank";
            item["datafield"] = "bankatypeid";
            item["displayfield"] = "bankafullname";
            // The account choice depends on the shipping branch field BCtype2 from the header.
            item["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            item["label"] = "收款账户：";
            items.Add(item);

            item = new HashObject();
            item["name"] = "BankTotal";
            item["label"] = "收款金额：";
            // minvalue is stored as an int, unlike the string flags used elsewhere.
            item["minvalue"] = 0;
            items.Add(item);
            _Service.Context["InfoMenuField"] = items;
        }
        public override Galbenia.Web.Script.IHashObject NewBill()
        {
            IHashObject item = base.NewBill();
            // Only the date part of the current time is kept before AppUtils.DateToStr formats it.
            item["limittime"] = AppUtils.DateToStr(System.DateTime.Now.Date);
            return item;
        }
        public override void SaveBillIndex(Galbenia.Web.Script.IHashObject Bill)
        {
            // When the receiving branch has no acceptance check, an empty or null ktypeid is
            // reported with the error message.
            if (!AppUtils.GetBranchCheckAndAccept(Bill.GetValue<string>("bctypeid")))
                VchServiceUtils.CheckError(string.IsNullOrEmpty(Bill.GetValue<string>("ktypeid")), "当前入库机构未启用验收流程，入库仓库必须录入！");
            // Single quotes are doubled to escape the literal, and a null bctypeid becomes an
            // empty string.
            string strSql = string.Format("Select btypeid From branch where branchid='{0}'", (Bill.GetValue<string>("bctypeid") ?? "").Replace("'", "''"));
            Galbenia.Web.Script.IHashObject result = _dbHelper.SelectFirstRow(strSql);
            // When no branch row matches, any existing btypeid stays as it is.
            if (result != null)
                Bill["btypeid"] = result.GetValue<string>("btypeid");
            // This runs last, so the base save sees the btypeid filled in above.
            base.SaveBillIndex(Bill);
        }
    }
}
