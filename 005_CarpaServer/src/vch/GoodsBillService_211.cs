/*
 * Defines the header fields of a goods bill that ships from one branch and warehouse to a
 * receiving branch and warehouse. The bill also carries a business type, a delivery date and a
 * shipping type. InitializeHead builds the field descriptors and publishes them in the shared page
 * context under "InfoHeadField". Each descriptor names its bill column ("datafield"), display
 * column, label, required flag and tag. NewBill pre-fills the delivery date. InitializeBill puts
 * the "PHSQLimit" flag into the same context before handing off to the base initialization.
 */
using System;
using System.Data.SqlClient;
using SqlParameter = System.Data.SqlClient.SqlParameter;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    public class GoodsBillService_211 : OrderBillServiceBase
    {
        public GoodsBillService_211(Galbenia.Web.Ajax.PageService pgService, string strVchType)
            : base(pgService, strVchType) { }

        /// <summary>
        /// Each HashObject added here describes one header control, and the list keeps the order of
        /// the Add calls; the numbered markers track positions in that list.
        /// </summary>
        protected override void InitializeHead()
        {
            IHashObjectList InfoHeadField = new HashObjectList();
            IHashObject infoField = null;

            //0
            infoField = new HashObject();
            infoField["name"] = "BCtype2";
            infoField["datafield"] = "bctypeid2";
            infoField["displayfield"] = "bcfullname2";
            infoField["label"] = "发货机构：";
            // The CLEARCONTROL list names Etype, Dtype and Ktype2, and each of those three names
            // BCtype2 as PARENTCONTROL, so renaming any of these controls means updating both
            // sides of the tag pair.
            infoField["tag"] = "SELECTTYPE=7|CLEARCONTROL=Etype,Dtype,Ktype2";
            infoField["mustinput"] = "1";

            InfoHeadField.Add(infoField);
            
            infoField = new HashObject();
            infoField["name"] = "Etype";
            infoField["datafield"] = "etypeid";
            infoField["displayfield"] = "efullname";
            infoField["label"] = "经手　人：";
            infoField["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            infoField = new HashObject();
            infoField["name"] = "Dtype";
            infoField["datafield"] = "dtypeid";
            infoField["displayfield"] = "dfullname";
            infoField["label"] = "部　　门：";
            infoField["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            infoField["mustinput"] = "0";
            InfoHeadField.Add(infoField);

            //3
            infoField = new HashObject();
            infoField["name"] = "Ktype2";
            infoField["datafield"] = "ktypeid2";
            infoField["displayfield"] = "kfullname2";
            infoField["label"] = "发货仓库：";
            infoField["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            //4
            infoField = new HashObject();
            infoField["name"] = "BCtype";
            infoField["datafield"] = "bctypeid";
            infoField["displayfield"] = "bcfullname";
            infoField["label"] = "收货机构：";
            // The receiving branch clears only Ktype, the one control whose tag names BCtype as
            // its parent.
            infoField["tag"] = "SELECTTYPE=7|CLEARCONTROL=Ktype";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            // PHID has no displayfield or tag, so only its raw "phid" value is bound to the bill.
            infoField = new HashObject();
            infoField["name"] = "PHID";
            infoField["label"] = "业务类型：";
            infoField["datafield"] = "phid";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            //6
            infoField = new HashObject();
            infoField["name"] = "Ktype";
            infoField["datafield"] = "ktypeid";
            infoField["displayfield"] = "kfullname";
            infoField["label"] = "收货仓库：";
            infoField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            infoField["mustinput"] = "0";
            InfoHeadField.Add(infoField);

            //7
            infoField = new HashObject();
            // "todate" here is the same key that NewBill fills with today's date.
            infoField["name"] = "LimitTime";
            infoField["datafield"] = "todate";
            infoField["label"] = "交货日期：";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            //8
            infoField = new HashObject();
            // Like PHID, BarterType binds only a raw value, here to the "opid" column.
            infoField["name"] = "BarterType";
            infoField["label"] = "发货类型：";
            infoField["datafield"] = "opid";
            infoField["mustinput"] = "1";
            InfoHeadField.Add(infoField);

            // Assigning the key replaces any list already stored in the context under the same
            // name.
            _Service.Context["InfoHeadField"] = InfoHeadField;
        }

        public override IHashObject NewBill()
        {
            IHashObject obj = base.NewBill();
            // The date part of DateTime.Now is formatted by AppUtils.DateToStr, so a new bill
            // always opens with today as the delivery date.
            obj["todate"] = AppUtils.DateToStr(DateTime.Now.Date);
            return obj;
        }

        public override void InitializeBill()
        {
            // The flag is true only when the user config value is exactly "1"; a missing setting
            // falls back to "0" and yields false. It is written before base.InitializeBill runs,
            // so it is already in the context during the base initialization.
            _Service.Context["PHSQLimit"] = AppUtils.CheckUserConfig("sysdata", "PHSQLimit", "0") == "1";
            base.InitializeBill();
        }
        
    }
}
