/*
 * Sets up a goods bill form for voucher type 224 by overriding hooks of GoodsBillServiceBase. The
 * head and menu field lists are built as hash objects and published in the service context as
 * "InfoHeadField" and "InfoMenuField". The grid is built with type 234's layout. When a saved bill
 * is loaded, handler and department are blanked in some draft/audit states. Account detail rows
 * are read from one of two tables, chosen by the bill's draft value.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Web;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
namespace CarpaServer.vch
{
	public class GoodsBillService_224 : GoodsBillServiceBase
	{
		public GoodsBillService_224(PageService pgService, string strVchType)
			: base(pgService, strVchType)
		{
		}
		protected override void InitializeHead()
		{
			IHashObjectList iArrQList = new HashObjectList();
			IHashObject oQField = new HashObject();
			oQField["name"] = "BCtype2";
			oQField["datafield"] = "bctypeid2";
			oQField["displayfield"] = "bcfullname2";
			oQField["label"] = "退货机构：";
			// The tag holds pipe-separated KEY=VALUE pairs; picking the returning organization
			// clears Dtype and Ktype2, and Ktype2 names this field as its parent.
			oQField["tag"] = "SELECTTYPE=16|CLEARCONTROL=Dtype,Ktype2";
			oQField["mustinput"] = "1";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "Etype";
			oQField["datafield"] = "etypeid";
			oQField["displayfield"] = "efullname";
			oQField["label"] = "经手　人：";
			oQField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			oQField["mustinput"] = "1";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "Dtype";
			oQField["datafield"] = "dtypeid";
			oQField["displayfield"] = "dfullname";
			oQField["label"] = "部　　门：";
			oQField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			oQField["mustinput"] = "0";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "Ktype2";
			oQField["datafield"] = "ktypeid2";
			oQField["displayfield"] = "kfullname2";
			oQField["label"] = "发货仓库：";
			oQField["tag"] = "PARENTCONTROL=BCtype2|ISMUSTPARENT=1";
			oQField["mustinput"] = "1";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "BCtype";
			oQField["datafield"] = "bctypeid";
			oQField["displayfield"] = "bcfullname";
			oQField["label"] = "收货机构：";
			// Picking the receiving organization clears Ktype, Etype and Dtype, each of which
			// names BCtype as its required parent.
			oQField["tag"] = "SELECTTYPE=3|CLEARCONTROL=Ktype,Etype,Dtype";
			oQField["mustinput"] = "1";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "Ktype";
			oQField["datafield"] = "ktypeid";
			oQField["displayfield"] = "kfullname";
			oQField["label"] = "收货仓库：";
			oQField["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			oQField["mustinput"] = "1";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "BarterType";
			oQField["label"] = "退货类型：";
			oQField["datafield"] = "opid";
			oQField["mustinput"] = "1";
			// Has no displayfield or tag; the chosen return type is stored in opid.
			iArrQList.Add(oQField);
			_Service.Context["InfoHeadField"] = iArrQList;
		}
		protected override void InitializeGrid()
		{
			string strVchType = _VchType;
			// Swaps the type to "234" only for the base call, so the grid gets that type's layout.
			// Restoring it afterwards keeps later calls using this bill's own type.
			_VchType = "234";
			base.InitializeGrid();
			_VchType = strVchType;
		}
		protected override void InitializeMenu()
		{
			IHashObjectList iArrQList = new HashObjectList();
			IHashObject oQField = new HashObject();
			oQField["name"] = "Preferential";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "Bank";
			oQField["datafield"] = "bankatypeid";
			oQField["displayfield"] = "bankafullname";
			oQField["tag"] = "SELECTTYPE=3|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			oQField["label"] = "付款账户：";
			iArrQList.Add(oQField);
			oQField = new HashObject();
			oQField["name"] = "BankTotal";
			oQField["label"] = "付款金额：";
			// The payment amount has a lower bound of 0.
			oQField["minvalue"] = 0;
			iArrQList.Add(oQField);
			_Service.Context["InfoMenuField"] = iArrQList;
			_Service.Context["PHYS_YS"] = UserLimit.PHYS_YS;
		}
		public override IHashObject NewBill()
		{
			IHashObject oBill = base.NewBill();
			// Defaults limittime to today's date; .Date drops the time of day.
			oBill["limittime"] = AppUtils.DateToStr(DateTime.Now.Date);
			return oBill;
		}
		public override int LoadBillIndex(int VchCode, IHashObject Bill)
		{
			int iRetVal = base.LoadBillIndex(VchCode, Bill);
			// A nonzero base result is passed back unchanged, and Bill is not touched.
			if (iRetVal != 0)
			{
				return iRetVal;
			}
			// Only for draft "4" whose auditstate is neither "0" nor "1" (for example "2"). In
			// that case the handler and department ids and names come back empty; otherwise the
			// bill stays as loaded.
			if (Bill["draft"].ToString() == "4" && Bill["auditstate"].ToString() != "0" && Bill["auditstate"].ToString() != "1")
			{
				Bill["etypeid"] = "";
				Bill["efullname"] = "";
				Bill["dtypeid"] = "";
				Bill["dfullname"] = "";
			}
			return 0;
		}
		public override int LoadBillDetail_Atype(int VchCode, IHashObject Bill)
		{
			IHashObject oExtend = new HashObject();
			// A draft of 2 reads account rows from "dlya"; any other value, such as 0 or 4, reads
			// from "bakdly". The table name reaches the base overload through the extend hash.
			oExtend["table"] = Bill.GetValue<int>("draft") == 2 ? "dlya" : "bakdly";
			return base.LoadBillDetail_Atype(VchCode, Bill, oExtend);
		}
	}
}
