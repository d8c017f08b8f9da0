/*
 * Builds the header field list for one goods bill type and stores it in the service context under
 * "InfoHeadField", where it replaces any earlier value. Each field is a HashObject of keys such as
 * name, datafield, displayfield, label, tag and mustinput. The tag is a pipe-separated string of
 * KEY=value settings. BCtype is the root field: Etype, Dtype, Btype and Ktype each name it as
 * PARENTCONTROL, and its CLEARCONTROL lists those same four fields. The list order is the order in
 * which the fields are added.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.vch;


namespace CarpaServer.vch
{
    public class GoodsBillService_139 : GoodsBillServiceBase
    {
        public GoodsBillService_139(PageService pgService, string strVchType) : base(pgService, strVchType) { }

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
            // The select type is 16 for Jm operators and 23 for everyone else. CLEARCONTROL names
            // every field that depends on BCtype, so changing the branch clears their values.
            fld1["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Etype,Dtype,Btype";
            // Only non-Jm operators get this extra SQL filter clause. It is appended as text,
            // which is why it starts with a space and "And".
            if (!AppUtils.UserInfo.IsJmOperator) fld1["sqlforwhere"] = " And selfhelp=0 ";
            fld1["mustinput"] = "1";
            // The field is read-only only when the user is a Jm operator and the branch data field
            // configured for this voucher type equals "bctypeid". Convert.ToInt32 throws if
            // _VchType is not numeric text.
            fld1["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == fld1["datafield"].ToString(); ;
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
            fld1["label"] = "收货单位：";
            fld1["tag"] = "SELECTTYPE=107|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Each entry pairs a parentcontrolid with a selecttype, and one entry uses the key
            // "default". The list is stored on the Btype field under changesetbyparentcontrolid.
            IList changeby_list = new List<IHashObject>();
            changeby_list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "96" }));
            changeby_list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "11" }));
            fld1["changesetbyparentcontrolid"] = changeby_list;
            fld1["mustinput"] = "1";
            info_head_fields.Add(fld1);
            fld1 = new HashObject();
            fld1["name"] = "Ktype";
            fld1["datafield"] = "ktypeid";
            fld1["displayfield"] = "kfullname";
            fld1["label"] = "发货仓库：";
            fld1["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            fld1["mustinput"] = "1";
            info_head_fields.Add(fld1);
            #endregion
            // Whatever InfoHeadField held before is overwritten here.
            _Service.Context["InfoHeadField"] = info_head_fields;
        }
        #endregion
    }
}
