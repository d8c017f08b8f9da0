/*
 * Builds the header-field layout for one bill type and fills in defaults for a new bill.
 * InitializeHead puts the header fields into an ordered list of hash objects and stores it in the
 * shared service context. InitializeBill adds a subscription entry after the base setup runs.
 * NewBill then sets the delivery-date field to today.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.vch
{
    public class GoodsBillService_7 : OrderBillServiceBase
    {
        public GoodsBillService_7(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        /// <summary>
        /// Each hash object pairs a control name with its data and display fields, a label, an
        /// optional tag and a mustinput flag. The list keeps the order in which the fields are
        /// added.
        /// </summary>
        protected override void InitializeHead()
        {
            Galbenia.Web.Script.IHashObjectList rlt = new Galbenia.Web.Script.HashObjectList();
            Galbenia.Web.Script.IHashObject ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "BCtype";
            ht["datafield"] = "bctypeid";
            ht["displayfield"] = "bcfullname";
            ht["label"] = "机　　构：";
            // This CLEARCONTROL list names the same three controls (Ktype, Etype, Dtype) whose
            // tags give BCtype as PARENTCONTROL. Keep the two in step when you add or remove a
            // dependent field.
            ht["tag"] = "SELECTTYPE=15|CLEARCONTROL=Ktype,Etype,Dtype";   //需要选择机构
            ht["mustinput"] = "1";
            rlt.Add(ht);

            ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "BCtype3";
            ht["datafield"] = "bctypeid3";
            ht["displayfield"] = "bcfullname3";
            ht["label"] = "结算机构：";
            ht["tag"] = "SELECTTYPE=15";   //需要选择机构
            ht["mustinput"] = "1";
            rlt.Add(ht);


            ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "Etype";
            ht["datafield"] = "etypeid";
            ht["displayfield"] = "efullname";
            ht["label"] = "经手　人：";
            ht["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";   //需要选择机构
            ht["mustinput"] = "1";
            rlt.Add(ht);

            ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "Dtype";
            ht["datafield"] = "dtypeid";
            ht["displayfield"] = "dfullname";
            ht["label"] = "部　　门：";
            ht["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";   //需要选择机构
            // Dtype is the only header field here with mustinput set to "0".
            ht["mustinput"] = "0";
            rlt.Add(ht);

            ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "Btype";
            ht["datafield"] = "btypeid";
            ht["displayfield"] = "bfullname";
            ht["label"] = "供货单位：";
            ht["tag"] = "SELECTTYPE=1";
            ht["mustinput"] = "1";
            rlt.Add(ht);


            ht = new Galbenia.Web.Script.HashObject();

            ht["name"] = "Ktype";
            ht["datafield"] = "ktypeid";
            ht["displayfield"] = "kfullname";
            ht["label"] = "收货仓库：";
            ht["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";   //需要选择机构
            ht["mustinput"] = "1";
            rlt.Add(ht);


            // LimitTime and BarterType have no displayfield or tag. LimitTime's todate datafield
            // is the key that NewBill fills with a default.
            ht = new Galbenia.Web.Script.HashObject();
            ht["name"] = "LimitTime";
            ht["datafield"] = "todate";
            ht["label"] = "交货日期：";
            ht["mustinput"] = "1";
            rlt.Add(ht);

            ht = new Galbenia.Web.Script.HashObject();
            ht["name"] = "BarterType";
            ht["label"] = "收货类型：";
            ht["datafield"] = "opid";
            ht["mustinput"] = "1";
            rlt.Add(ht);

            // The whole list is published under InfoHeadField in the shared context.
            _Service.Context["InfoHeadField"] = rlt;
        }

        public override void InitializeBill()
        {
            // The base setup runs first, and only then is the subscription entry written.
            base.InitializeBill();
            _Service.Context["subscription"] = UserLimit.FKD_YFZK;
        }

        public override Galbenia.Web.Script.IHashObject NewBill()
        {
            Galbenia.Web.Script.IHashObject rlt = base.NewBill();
            // DateTime.Now.Date drops the time part, so the default is today's date passed through
            // AppUtils.DateToStr.
            rlt["todate"] = AppUtils.DateToStr(DateTime.Now.Date);
            return rlt;
        }
    }
}
