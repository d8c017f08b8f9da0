/*
 * Builds the header layout and new-row defaults for a goods bill form on top of
 * OrderBillServiceBase. InitializeHead assembles an ordered list of hash objects, one per header
 * control, and stores it in the service context under "InfoHeadField". InitializeBill runs the
 * base setup, then records a permission value. NewBill fills the delivery date of a fresh row with
 * today's date. Controls refer to each other by name in their tag strings, and every other
 * selectable control names BCtype as its parent.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.SessionState;
using System.Collections.Generic;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;

namespace CarpaServer.vch
{
	public class GoodsBillService_8 : OrderBillServiceBase
	{		
        #region 构造函数 
        public GoodsBillService_8( PageService pgService, string strVchType)
			: base(pgService, strVchType)
		{
        }
        #endregion

        protected override void InitializeHead()
        {
            IHashObjectList headlist = new HashObjectList();
            IHashObject obj = new HashObject();

            obj["name"] = "BCtype";
            obj["datafield"] = "bctypeid";
            obj["displayfield"] = "bcfullname";
            obj["label"] = "机　　构：";
            // Jm operators get select type 16 and all others 19; CLEARCONTROL names the four
            // controls that declare BCtype as their parent.
            obj["tag"] = "SELECTTYPE=" +
            (AppUtils.UserInfo.IsJmOperator ? "16" : "19") +
            "|CLEARCONTROL=Ktype,Btype,Etype,Dtype";

            // Only non-Jm operators get this extra condition appended to the lookup's where
            // clause.
            if (!AppUtils.UserInfo.IsJmOperator)
                obj["sqlforwhere"] = " And selfhelp=0 ";
            obj["mustinput"] = "1";
            // Read-only only for a Jm operator whose configured branch data field for this voucher
            // type is "bctypeid"; Convert.ToInt32 throws if _VchType cannot be converted.
            obj["isreadonly"] =
                ( 
                    (AppUtils.UserInfo.IsJmOperator && 
                    VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType))==obj["datafield"].ToString()
                    ) ? true : false
                );
            headlist.Add(obj);

            // A new object is created rather than the previous one reused, since that instance is
            // already held by headlist.
            obj = new HashObject();
            obj["name"] = "Etype";
            obj["datafield"] = "etypeid";
            obj["displayfield"] = "efullname";
            obj["label"] = "经手　人：";
            obj["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            obj["mustinput"] = "1";
            headlist.Add(obj);

            obj = new HashObject();
            obj["name"] = "Dtype";
            obj["datafield"] = "dtypeid";
            obj["displayfield"] = "dfullname";
            obj["label"] = "部　　门：";
            obj["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            obj["mustinput"] = "0";
            headlist.Add(obj);

            obj = new HashObject();
            obj["name"] = "Btype";
            obj["datafield"] = "btypeid";
            obj["displayfield"] = "bfullname";
            obj["label"] = "客　　户：";
            obj["tag"] = "SELECTTYPE=34"
                + "|PARENTCONTROL=BCtype|ISMUSTPARENT=1";

            // The customer lookup's select type depends on the parent control: "00004" gives 32,
            // and an entry keyed "default" gives 2.
            IList csbpc = new List<IHashObject>();
            csbpc.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "32" }));
            csbpc.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "2" }));

            obj["changesetbyparentcontrolid"] = csbpc;
            obj["mustinput"] = "1";
            headlist.Add(obj);

            obj = new HashObject();
            obj["name"] = "Ktype";
            obj["datafield"] = "ktypeid";
            obj["displayfield"] = "kfullname";
            obj["label"] = "发货仓库：";
            obj["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            obj["mustinput"] = "1";
            headlist.Add(obj);

            obj = new HashObject();
            obj["name"] = "LimitTime";
            obj["datafield"] = "todate";
            obj["label"] = "交货日期：";
            obj["mustinput"] = "1";
            headlist.Add(obj);

            obj = new HashObject();
            obj["name"] = "BarterType";
            obj["label"] = "发货类型：";
            obj["datafield"] = "opid";
            obj["mustinput"] = "1";
            headlist.Add(obj);

            // Stored only after every control has been added.
            _Service.Context["InfoHeadField"] = headlist;
        }
        public override void InitializeBill()
        {
            // Base setup runs first, so this value replaces anything the base wrote under
            // "subscription".
            base.InitializeBill();
            _Service.Context["subscription"] = UserLimit.SKD_YSZK;
        }

        public override IHashObject NewBill()
        {
            IHashObject row = base.NewBill();
            // .Date drops the time, so a call at 15:40 formats midnight of the same day.
            row["todate"] = AppUtils.DateToStr(DateTime.Now.Date);
            return row;
        }
    }
}
