/*
 * Builds four header fields for a goods bill: branch, handler, department and warehouse. It stores
 * them as a HashObjectList in the service context under "InfoHeadField". BCtype is the root field:
 * the other three name it as PARENTCONTROL with ISMUSTPARENT=1, and its CLEARCONTROL lists exactly
 * those three. Because no Btype field exists here, the clear list has no Btype entry.
 */
using System;

using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using CarpaServer.vch;

namespace CarpaServer.vch
{
    public class GoodsBillService_14 : GoodsBillServiceBase
    {
        public GoodsBillService_14(PageService pgService, string strVchType) : base(pgService, strVchType) { }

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
            // The select type is 16 for Jm operators and 23 otherwise. Changing the branch clears
            // Ktype, Etype and Dtype, which are all the fields whose parent is BCtype.
            fld1["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "23") + "|CLEARCONTROL=Ktype,Etype,Dtype";
            // Non-Jm operators get an extra SQL condition appended as raw text, which is why it
            // starts with a space.
            if (!AppUtils.UserInfo.IsJmOperator) fld1["sqlforwhere"] = " And selfhelp=0 ";
            fld1["mustinput"] = "1";
            // Read-only only when the user is a Jm operator and the configured branch data field
            // for this numeric voucher type is "bctypeid". A non-numeric _VchType makes
            // Convert.ToInt32 throw.
            fld1["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == fld1["datafield"].ToString();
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
            // Dtype is the only optional field in this header, because its mustinput is "0".
            fld1["mustinput"] = "0";
            info_head_fields.Add(fld1);
            fld1 = new HashObject();
            fld1["name"] = "Ktype";
            fld1["datafield"] = "ktypeid";
            fld1["displayfield"] = "kfullname";
            fld1["label"] = "仓　　库：";
            fld1["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            fld1["mustinput"] = "1";
            info_head_fields.Add(fld1);
            #endregion
            // The field list is stored under InfoHeadField and replaces any earlier value.
            _Service.Context["InfoHeadField"] = info_head_fields;
        }

        #endregion
    }
}
