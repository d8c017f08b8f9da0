/*
 * Builds the field layouts for one money voucher type. InitializeHead describes four header
 * pickers and InitializeGrid describes four detail columns, each as a list of HashObject
 * dictionaries keyed by strings such as name, datafield, label, tag and mustinput. Neither method
 * returns its list; each stores it in _Service.Context under InfoHeadField or InfoGridField. The
 * header entries are linked through their tag strings: BCtype names the other three in
 * CLEARCONTROL, and each of those names BCtype as PARENTCONTROL with ISMUSTPARENT=1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    public class MoneyBillService_129 : MoneyBillServiceBase
    {
        public MoneyBillService_129(PageService pgService, string strVchType)
            : base(pgService, strVchType)
        {
        }

        protected override void InitializeHead()
        {
            IHashObjectList listHeadField = new HashObjectList();
            // The first entry uses this instance, and every later region assigns a fresh
            // HashObject before filling it. This matters because the list keeps references, so
            // refilling one object would leave every entry holding the last field's values.
            IHashObject hashObject = new HashObject();
            #region 机构
            hashObject["name"] = "BCtype";
            hashObject["datafield"] = "bctypeid";
            hashObject["displayfield"] = "bcfullname";
            hashObject["label"] = "机　　构：";
            // SELECTTYPE takes one of two codes depending on IsJmOperator. CLEARCONTROL names the
            // three header controls below that declare BCtype as their parent.
            hashObject["tag"] = "SELECTTYPE=" + (AppUtils.UserInfo.IsJmOperator ? "16" : "31") + "|CLEARCONTROL=Etype,Dtype,Btype";
            // Non-JM operators get an extra SQL condition on the lookup; for JM operators the
            // sqlforwhere key is left unset.
            if (!AppUtils.UserInfo.IsJmOperator)
                hashObject["sqlforwhere"] = " And selfhelp=0 ";
            hashObject["mustinput"] = "1";
            // True only for a JM operator whose configured branch field for this voucher type is
            // bctypeid. The && short-circuits, so Convert.ToInt32(_VchType) runs only for JM
            // operators and throws for them if _VchType is not numeric.
            hashObject["isreadonly"] = AppUtils.UserInfo.IsJmOperator && VchServiceUtils_VchSet.GetJmBill_BranchDataFeild(Convert.ToInt32(_VchType)) == hashObject["datafield"].ToString();
            listHeadField.Add(hashObject);
            #endregion
            #region 经手人
            hashObject = new HashObject();
            hashObject["name"] = "Etype";
            hashObject["datafield"] = "etypeid";
            hashObject["displayfield"] = "efullname";
            hashObject["label"] = "经手　人：";
            hashObject["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            hashObject["mustinput"] = "1";
            listHeadField.Add(hashObject);
            #endregion
            #region 部门
            hashObject = new HashObject();
            hashObject["name"] = "Dtype";
            hashObject["datafield"] = "dtypeid";
            hashObject["displayfield"] = "dfullname";
            hashObject["label"] = "部　　门：";
            hashObject["tag"] = "PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            hashObject["mustinput"] = "0";
            listHeadField.Add(hashObject);
            #endregion
            #region 往来单位
            hashObject = new HashObject();
            hashObject["name"] = "Btype";
            hashObject["datafield"] = "btypeid";
            hashObject["displayfield"] = "bfullname";
            hashObject["label"] = "往来单位：";
            hashObject["tag"] = "SELECTTYPE=65|PARENTCONTROL=BCtype|ISMUSTPARENT=1";
            // Per-parent overrides of the select type: one entry for parent control id 00004 and
            // one default entry, each carrying its own selecttype code in place of the SELECTTYPE
            // in the tag.
            IList list = new List<IHashObject>();
            list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "00004", "64" }));
            list.Add(new HashObject(new string[] { "parentcontrolid", "selecttype" }, new object[] { "default", "1" }));
            hashObject["changesetbyparentcontrolid"] = list;
            hashObject["mustinput"] = "1";
            listHeadField.Add(hashObject);
            #endregion

            _Service.Context["InfoHeadField"] = listHeadField;
        }

        protected override void InitializeGrid()
        {
            IHashObjectList listGridField = new HashObjectList();
            IHashObject hashObject = new HashObject();
            #region 收入科目编号
            // Of the four columns, only the code and name columns set a width and mustinput=1; the
            // amount and comment columns leave width unset and input optional.
            hashObject["type"] = "0";
            hashObject["datafield"] = "usercode";
            hashObject["label"] = "收入科目编号";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "1";
            hashObject["width"] = 100;
            listGridField.Add(hashObject);
            #endregion
            #region 记录往来收入的科目名称
            hashObject = new HashObject();
            hashObject["type"] = "0";
            hashObject["datafield"] = "fullname";
            hashObject["label"] = "记录往来收入的科目名称";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "1";
            hashObject["width"] = 100;
            listGridField.Add(hashObject);
            #endregion
            #region 金额
            hashObject = new HashObject();
            hashObject["type"] = "2";
            hashObject["datafield"] = "total";
            hashObject["label"] = "增加金额";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "0";
            listGridField.Add(hashObject);
            #endregion
            #region 备注
            hashObject = new HashObject();
            hashObject["type"] = "1";
            hashObject["datafield"] = "comment";
            hashObject["label"] = "备注";
            hashObject["tag"] = "";
            hashObject["visible"] = "1";
            hashObject["readonly"] = "0";
            hashObject["mustinput"] = "0";
            listGridField.Add(hashObject);
            #endregion

            _Service.Context["InfoGridField"] = listGridField;
        }
    }
}
