/*
 * Configures a goods bill that has two branch fields: BCtype for the goods side and BCtype3 for
 * settlement. InitializeHead stores the header fields under Context["InfoHeadField"] and
 * InitializeMenu stores the menu fields under Context["InfoMenuField"]. The Cash and Bank menu
 * fields name BCtype3 as their parent, and SaveBillDetail_Atype_GetBranchID returns bctypeid3, so
 * the settlement branch drives the account side. SaveCheckBillDetail runs the base checks and
 * then, when system setting 110 equals 1, asks a stored procedure about each colour entry of each
 * filled row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.vch;


namespace CarpaServer.vch
{
	public class GoodsBillService_6 : GoodsBillServiceBase
	{
		public GoodsBillService_6(PageService pgService, string strVchType) : base(pgService, strVchType) {}

		#region 固定栏位 构造栏位、菜单、加载方法
		protected override void InitializeHead()
		{
			IHashObjectList info_head_fields = new HashObjectList();
			#region
			IHashObject fld1 = new HashObject();
			fld1["name"] = "BCtype";
			fld1["datafield"] = "bctypeid";
			fld1["displayfield"] = "bcfullname";
			fld1["label"] = "机　　构：";
			// Changing the goods branch clears its own child fields. It also clears Cash and Bank,
			// even though those two hang off BCtype3.
			fld1["tag"] = "SELECTTYPE=15|CLEARCONTROL=Ktype,Etype,Dtype,Cash,Bank";
			fld1["mustinput"] = "1";
			info_head_fields.Add(fld1);
			fld1 = new HashObject();
			fld1["name"] = "BCtype3";
			fld1["datafield"] = "bctypeid3";
			fld1["displayfield"] = "bcfullname3";
			fld1["label"] = "结算机构：";
			// Changing the settlement branch clears only Cash and Bank, which are the menu fields
			// parented to BCtype3.
			fld1["tag"] = "SELECTTYPE=15|CLEARCONTROL=Cash,Bank";
			fld1["mustinput"] = "1";
			info_head_fields.Add(fld1);
			fld1 = new HashObject();
			fld1["name"] = "Etype";
			fld1["datafield"] = "etypeid";
			fld1["displayfield"] = "efullname";
			fld1["label"] = "经手　人：";
			fld1["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			fld1["mustinput"] = "1";
			info_head_fields.Add(fld1);
			fld1 = new HashObject();
			fld1["name"] = "Dtype";
			fld1["datafield"] = "dtypeid";
			fld1["displayfield"] = "dfullname";
			fld1["label"] = "部　　门：";
			fld1["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			fld1["mustinput"] = "0";
			info_head_fields.Add(fld1);
			fld1 = new HashObject();
			fld1["name"] = "Btype";
			fld1["datafield"] = "btypeid";
			fld1["displayfield"] = "bfullname";
			fld1["label"] = "往来单位：";
			// Btype has no PARENTCONTROL, so it is neither filtered by nor cleared with a branch
			// change.
			fld1["tag"] = "SELECTTYPE=1";
			fld1["mustinput"] = "1";
			info_head_fields.Add(fld1);
			fld1 = new HashObject();
			fld1["name"] = "Ktype";
			fld1["datafield"] = "ktypeid";
			fld1["displayfield"] = "kfullname";
			fld1["label"] = "退货仓库：";
			fld1["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
			fld1["mustinput"] = "1";
			info_head_fields.Add(fld1);
            // This field has no displayfield or tag, and its value is saved in the opid column.
            fld1 = new HashObject();
            fld1["name"] = "BarterType";
            fld1["label"] = "退货类型：";
            fld1["datafield"] = "opid";
            fld1["mustinput"] = "1";
            info_head_fields.Add(fld1);
			#endregion
			_Service.Context["InfoHeadField"] = info_head_fields;
		}

		protected override void InitializeMenu()
		{
			IHashObjectList info_menu_fields = new HashObjectList();
			#region 
			IHashObject fld = new HashObject();
			fld["name"] = "Preferential";
			info_menu_fields.Add(fld);
			fld = new HashObject();
			fld["name"] = "Cash";
			fld["datafield"] = "cashatypeid";
			fld["displayfield"] = "cashafullname";
			fld["tag"] = "PARENTCONTROL=BCtype3|ISMUSTPARENT=1";
			info_menu_fields.Add(fld);
			fld = new HashObject();
			fld["name"] = "CashTotal";
			// CashTotal, BankTotal and YUTotal all carry a minvalue of 0.
			fld["minvalue"] = 0;
			info_menu_fields.Add(fld);
			fld = new HashObject();
			fld["name"] = "Bank";
			fld["datafield"] = "bankatypeid";
			fld["displayfield"] = "bankafullname";
			fld["tag"] = "PARENTCONTROL=BCtype3|ISMUSTPARENT=1";
			info_menu_fields.Add(fld);
			fld = new HashObject();
			fld["name"] = "BankTotal";
			fld["minvalue"] = 0;
			info_menu_fields.Add(fld);
			fld = new HashObject();
			fld["name"] = "YUTotal";
			fld["label"] = "预付账款：";
			fld["minvalue"] = 0;
			info_menu_fields.Add(fld);
			#endregion
			_Service.Context["InfoMenuField"] = info_menu_fields;
		}

        public override void SaveCheckBillDetail(IHashObject Bill)
        {
            base.SaveCheckBillDetail(Bill);
            // iRow numbers colour entries rather than detail rows. Two filled rows with three
            // colours each are reported as rows 1–3 and 4–6, and rows skipped for an empty typeid
            // do not advance the count.
            int iRow = 0;
            // The exchange check runs only when CheckSysCon(110, 0) returns 1.
            if (AppUtils.CheckSysCon(110, 0) == 1)
            {
                foreach (HashObject detail in (IList)Bill["details"])
                {
                    // typeid is cast directly to string, so a non-string value would throw rather
                    // than being skipped.
                    if (string.IsNullOrEmpty((string)detail["typeid"]))//没有输入的行过滤
                        continue;

                    // Every filled row must carry its colour quantity list as an IList under
                    // DF_ColorQty.
                    IList arraycolor = (IList)detail[VchServiceUtils_CSDataField.DF_ColorQty];
                    int y;
                    for (y = 0; y < arraycolor.Count; y++)
                    {
                        // The procedure receives the row's own btypeid, not the bill header's. A
                        // result of 1 means the goods do not allow exchange; 2 means they were
                        // already replenished and the partner disallows exchange after
                        // replenishment.
                        int res = _dbHelper.ExecuteReturnValueProcedure("FZCheckBillExchange", detail.GetValue<string>("btypeid"), detail.GetValue<string>("typeid"), ((IHashObject)arraycolor[y]).GetValue<int>("colorid"));
                        if (res == 1)
                            VchServiceUtils.CheckError(true, "第" + (iRow + 1) + "行商品：" + detail.GetValue<string>("fullname", "") + "已设置为不允许换货，不能过帐");
                        else if (res == 2)
                            VchServiceUtils.CheckError(true, "第" + (iRow + 1) + "行商品：" + detail.GetValue<string>("fullname", "") + "已经补过货，当前往来单位设置补货不允许换货，不能过帐");
                        iRow = iRow + 1;
                    }
                    // The loop always ends with y equal to Count, so this subtraction always runs
                    // and cancels the increment below. The row's net effect on iRow is therefore
                    // +Count, and a row with no colours adds 0.
                    if (y == arraycolor.Count) { iRow = iRow - 1; }

                    iRow = iRow + 1;
                }
            }
        }

		public override string SaveBillDetail_Atype_GetBranchID(IHashObject Bill, IHashObject objSetValue)
		{
			// The account-entry branch comes from bctypeid3, the settlement branch, and defaults
			// to an empty string.
			return SaveBillDetail_GetValue<string>("bctypeid3", objSetValue, Bill, "");
		}

		#endregion
	}
}
